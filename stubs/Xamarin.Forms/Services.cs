// Stand-in for Xamarin.Forms: DependencyService, the registration attributes and their registrar, MessagingCenter,
// Device and Command, doing their work as the project relies on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public partial class DependencyAttribute : Attribute
	{
		public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
		public Type Implementor { get; }
	}

	public abstract partial class HandlerAttribute : Attribute
	{
		protected HandlerAttribute(Type handler, Type target) { HandlerType = handler; TargetType = target; }
		public Type HandlerType { get; }
		public Type TargetType { get; }
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class ExportCellAttribute : HandlerAttribute
	{
		public ExportCellAttribute(Type handler, Type target) : base(handler, target) { }
	}

	public static partial class Forms
	{
		public static bool IsInitialized { get; private set; }

		/// <summary>Registers what the loaded assemblies declare with [assembly: Dependency / ExportRenderer / ExportCell].</summary>
		public static void Init()
		{
			Internals.Registrar.RegisterAll();
			IsInitialized = true;
		}
	}

	public static partial class DependencyService
	{
		static readonly Dictionary<Type, object> globalInstances = new Dictionary<Type, object>();

		public static void Register<TImpl>() where TImpl : class => Internals.Registrar.RegisterDependency(typeof(TImpl));

		public static T Get<T>() where T : class
		{
			Internals.Registrar.RegisterAll();
			var implementor = Internals.Registrar.Dependencies.FirstOrDefault(t => typeof(T).IsAssignableFrom(t));
			if (implementor == null)
				return null;
			lock (globalInstances)
			{
				if (!globalInstances.TryGetValue(implementor, out var instance))
					globalInstances[implementor] = instance = Activator.CreateInstance(implementor, true);
				return (T)instance;
			}
		}
	}

	public static partial class MessagingCenter
	{
		class Subscription
		{
			public WeakReference Subscriber;
			public string Message;
			public Type SenderType;
			public Type ArgsType;
			public Delegate Callback;
		}

		static readonly List<Subscription> subscriptions = new List<Subscription>();

		/// <summary>
		/// The source argument is ignored, so every sender of a matching type is delivered, whereas
		/// Xamarin.Forms limits delivery to a non-null source.
		/// </summary>
		public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class =>
			Add(subscriber, message, typeof(TSender), typeof(TArgs), callback);

		public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class =>
			Add(subscriber, message, typeof(TSender), null, callback);

		/// <summary>
		/// A null subscriber or callback is accepted here; Xamarin.Forms throws
		/// ArgumentNullException for either.
		/// </summary>
		static void Add(object subscriber, string message, Type senderType, Type argsType, Delegate callback)
		{
			lock (subscriptions)
				subscriptions.Add(new Subscription { Subscriber = new WeakReference(subscriber), Message = message, SenderType = senderType, ArgsType = argsType, Callback = callback });
		}

		public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class => Remove(subscriber, message, typeof(TSender), typeof(TArgs));

		public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class => Remove(subscriber, message, typeof(TSender), null);

		static void Remove(object subscriber, string message, Type senderType, Type argsType)
		{
			lock (subscriptions)
				subscriptions.RemoveAll(s => s.Subscriber.Target == subscriber && s.Message == message && s.SenderType == senderType && s.ArgsType == argsType);
		}

		public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class => Deliver(sender, message, typeof(TSender), typeof(TArgs), args);

		public static void Send<TSender>(TSender sender, string message) where TSender : class => Deliver(sender, message, typeof(TSender), null, null);

		static void Deliver(object sender, string message, Type senderType, Type argsType, object args)
		{
			Subscription[] current;
			lock (subscriptions)
			{
				subscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
				current = subscriptions.Where(s => s.Message == message && s.SenderType.IsAssignableFrom(senderType) && s.ArgsType == argsType).ToArray();
			}
			foreach (var s in current)
			{
				if (argsType == null)
					s.Callback.DynamicInvoke(sender);
				else
					s.Callback.DynamicInvoke(sender, args);
			}
		}
	}

	public enum TargetIdiom { Unsupported, Phone, Tablet, Desktop, TV, Watch }

	public static partial class Device
	{
		public const string iOS = "iOS";

		/// <summary>
		/// Fixed to iOS in this stub; Xamarin.Forms reports the platform it actually runs on.
		/// </summary>
		public static string RuntimePlatform => iOS;

		/// <summary>
		/// Settable, with a fixed Phone default; Xamarin.Forms sets the idiom from the device and
		/// has no public setter.
		/// </summary>
		public static TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;

		/// <summary>The stand-in has no UI thread of its own: the action runs at once on the caller's thread.</summary>
		public static void BeginInvokeOnMainThread(Action action) => action();
	}

	public partial class Command : ICommand
	{
		readonly Action<object> execute;
		readonly Func<object, bool> canExecute;

		/// <summary>
		/// A null execute is accepted here and fails only on Execute; Xamarin.Forms throws
		/// ArgumentNullException in the constructor.
		/// </summary>
		public Command(Action<object> execute, Func<object, bool> canExecute = null) { this.execute = execute; this.canExecute = canExecute; }
		public Command(Action execute, Func<bool> canExecute = null) : this(_ => execute(), canExecute == null ? null : _ => canExecute()) { }

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

		public void Execute(object parameter) => execute(parameter);

		public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}
}

namespace Xamarin.Forms.Internals
{
	/// <summary>Keeps what the assemblies register: dependency implementations and the handler (renderer) of each element type.</summary>
	public static partial class Registrar
	{
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
		static readonly List<Type> dependencies = new List<Type>();
		static readonly Dictionary<Type, Type> handlers = new Dictionary<Type, Type>();

		public static IEnumerable<Type> Dependencies { get { lock (scanned) return dependencies.ToArray(); } }

		internal static void RegisterDependency(Type implementor)
		{
			lock (scanned)
				if (!dependencies.Contains(implementor))
					dependencies.Add(implementor);
		}

		public static void RegisterAll()
		{
			lock (scanned)
			{
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (assembly.IsDynamic || !scanned.Add(assembly))
						continue;
					foreach (var attribute in assembly.GetCustomAttributes())
					{
						if (attribute is DependencyAttribute dependency && !dependencies.Contains(dependency.Implementor))
							dependencies.Add(dependency.Implementor);
						else if (attribute is HandlerAttribute handler)
							handlers[handler.HandlerType] = handler.TargetType;
					}
				}
			}
		}

		/// <summary>The renderer type registered for the element's type, or for its nearest base type.</summary>
		public static Type GetHandlerType(Type elementType)
		{
			RegisterAll();
			lock (scanned)
			{
				for (var type = elementType; type != null; type = type.BaseType)
					if (handlers.TryGetValue(type, out var handler))
						return handler;
			}
			return null;
		}
	}
}
