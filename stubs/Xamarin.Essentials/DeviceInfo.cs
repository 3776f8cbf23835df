// Stand-in for Xamarin.Essentials DeviceInfo: the host device's hardware model identifier; a test or the host sets it.
namespace Xamarin.Essentials
{
	public static partial class DeviceInfo
	{
		/// <summary>The host's device: its model identifier, as "iPhone14,5".</summary>
		public static string Model { get; set; } = "iPhone14,5";
	}
}
