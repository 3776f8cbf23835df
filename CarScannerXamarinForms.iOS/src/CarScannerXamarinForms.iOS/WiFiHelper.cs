/*
 * Joins a Wi-Fi network by SSID using an NEHotspotConfiguration with the shared WPA2 password from
 * Constants. Location services must be on; otherwise it opens location settings and returns false.
 * It then asks for when-in-use location permission and applies the configuration. The result is
 * true on success or when already connected, and each error code maps to an alert or a silent
 * false.
 */
using System;
using System.Threading.Tasks;
using CarScannerXamarinForms.Common;
using CoreLocation;
using Foundation;
using NetworkExtension;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.WiFiHelper))]
namespace CarScannerXamarinForms.iOS
{
    public class WiFiHelper : IWiFiHelper
    {
        /// <summary>
        /// Held in a field so the manager stays referenced after RequestLocation returns.
        /// </summary>
        CLLocationManager locationManager;

        public async Task<bool> ConnectWPA2Wifi(string ssid)
        {
            if (!LocationHelper.IsLocationOnGloballyEnabled())
            {
                //Location is disabled
                LocationHelper.OpenLocation();
                return false;
            }

            // The permission request is not awaited; the hotspot configuration is applied right
            // after the request starts.
            RequestLocation();
            NEHotspotConfiguration hotspotConfiguration = new NEHotspotConfiguration(ssid, Constants.WPA2_PASSWORD, false);
            // JoinOnce false keeps the configuration after the app leaves the foreground.
            hotspotConfiguration.JoinOnce = false;
            NSError error = null;
            try
            {
                // A failure surfaces as NSErrorException; its NSError is captured and classified
                // below.
                await NEHotspotConfigurationManager.SharedManager.ApplyConfigurationAsync(hotspotConfiguration);
            }
            catch (NSErrorException ex)
            {
                error = ex.Error;
            }
            if (error is not null)
            {
                if (error.Code == (long)NEHotspotConfigurationError.AlreadyAssociated)
                {
                    // The alert is not awaited, so the method returns true while the alert may
                    // still be on screen.
                    Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Information", $"WiFi has already been connected", AppResources.Ok);
                    return true;
                }
                else if (error.Code == (long)NEHotspotConfigurationError.InvalidSsid)
                {
                    Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppResources.Error, $"The SSID {ssid} is invalid", AppResources.Ok);
                    return false;
                }
                // A user denial returns false without any alert.
                if (error.Code == (long)NEHotspotConfigurationError.UserDenied)
                {
                    return false;
                }
                else
                {
                    // Any other code shows the SSID, password, error code and description, and
                    // waits for the alert to be dismissed before returning false.
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppResources.Error, $"Something went wrong, please open WiFi settings and manually connect to {ssid} using {Constants.WPA2_PASSWORD} password. Error code: {error.Code}, description: {error.Description}", AppResources.Ok);
                    return false;
                }
            }
            return true;
        }

        void RequestLocation()
        {
            locationManager = new CLLocationManager();
            locationManager.AuthorizationChanged += (sender, e) =>
            {
            };
            locationManager.RequestWhenInUseAuthorization();
        }
    }
}
