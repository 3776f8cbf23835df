// Stand-in for Xamarin.Forms: DependencyService.RegisterSingleton, which hands an existing instance to the shared app.
namespace Xamarin.Forms
{
	public static partial class DependencyService
	{
		public static void RegisterSingleton<T>(T instance) where T : class
		{
			// Keyed by the runtime type, where Xamarin.Forms keys it by T.
			Internals.Registrar.RegisterDependency(instance.GetType());
			lock (globalInstances)
				globalInstances[instance.GetType()] = instance;
		}
	}
}
