/*
 * Checks the device-wide location services switch and opens the system settings at the location
 * privacy screen.
 */
using CoreLocation;
using Foundation;
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public static class LocationHelper
    {
        public static bool IsLocationOnGloballyEnabled()
        {
            // This is the global switch, not this app's own permission.
            return CLLocationManager.LocationServicesEnabled;
        }

        public static void OpenLocation()
        {
            UIApplication.SharedApplication.OpenUrl(new NSUrl("App-Prefs:Privacy&path=LOCATION"));
        }
    }
}
