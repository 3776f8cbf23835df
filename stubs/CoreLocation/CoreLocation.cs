// Stand-in for Xamarin.iOS CoreLocation: the location manager that the Wi-Fi join asks. The device is plain: the
// host sets whether location services are on; an authorization request is granted.
using System;
using Foundation;

namespace CoreLocation
{
	public enum CLAuthorizationStatus { NotDetermined, Denied, AuthorizedWhenInUse }

	public class CLAuthorizationChangedEventArgs : EventArgs
	{
		public CLAuthorizationChangedEventArgs(CLAuthorizationStatus status) { Status = status; }
		public CLAuthorizationStatus Status { get; }
	}

	public class CLLocationManager : NSObject
	{
		/// <summary>Whether location services are on in the device's settings (set by the host).</summary>
		public static bool LocationServicesEnabled { get; set; } = true;

		public static CLAuthorizationStatus Status { get; set; }

		public event EventHandler<CLAuthorizationChangedEventArgs> AuthorizationChanged;

		/// <summary>
		/// Always granted at once here; iOS prompts the user, asynchronously.
		/// </summary>
		public void RequestWhenInUseAuthorization()
		{
			Status = CLAuthorizationStatus.AuthorizedWhenInUse;
			AuthorizationChanged?.Invoke(this, new CLAuthorizationChangedEventArgs(Status));
		}
	}
}
