using System;
using System.Threading.Tasks;
using Foundation;
using CarScannerXamarinForms.Common;
using CarScannerXamarinForms.OBD2;
using Google.MobileAds;
using Google.UserMessagingPlatform;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.Common.UmpSdkConsent))]
namespace CarScannerXamarinForms.iOS.Common
{
    public class UmpSdkConsent : IUMPConsent
    {
        private static bool canDisplayAds = false;
        public bool CanDisplayAds
        {
            get
            {
                return canDisplayAds;
            }
        }
        public void Display(bool forceDisplay)
        {
            ConsentForm.LoadWithCompletionHandler(
                (ConsentForm form, NSError loadError) =>
                {
                    if (loadError != null)
                    {
                        // Handle the error.
                        Console.WriteLine("ERROR LoadWithCompletionHandler: " + loadError.LocalizedDescription);
                    }
                    else
                    {
                        if (ConsentInformation.SharedInstance.ConsentStatus == ConsentStatus.Required || forceDisplay)
                        {
                            // The consent form status is "required", so present the consent form.
                            form.PresentFromViewController(
                                UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController,
                                (NSError presentError) =>
                                {
                                    if (presentError != null)
                                    {
                                        // Handle the error.
                                        Console.WriteLine("ERROR PresentFromViewController: " + presentError.LocalizedDescription);
                                    }
                                    UpdateCanDisplayAdsStatus();
                                }
                            );
                        }
                        else
                        {
                            // Handle the case where the consent form status is "not required". For example:
                            UpdateCanDisplayAdsStatus();
                        }
                    }
                }
            );
        }

        public Task ValidateConsent(bool forceDisplay, Action<string> onError, CarScannerXamarinForms.Common.MobileAds.RequestConfiguration requestConfiguration)
        {
            var completion = new TaskCompletionSource<bool>();
            var parameters = new RequestParameters { TagForUnderAgeOfConsent = requestConfiguration.underAge == true };
            ConsentInformation.SharedInstance.RequestConsentInfoUpdate(parameters,
                (NSError error) =>
                {
                    if (error != null)
                    {
                        onError(error.LocalizedDescription);
                    }
                    else if (ConsentInformation.SharedInstance.ConsentStatus == ConsentStatus.Required || forceDisplay)
                    {
                        LoadAndDisplayForm();
                    }
                    else
                    {
                        UpdateCanDisplayAdsStatus();
                    }
                    completion.TrySetResult(true);
                }
            );
            return completion.Task;
        }

        private void LoadAndDisplayForm()
        {
            ConsentForm.LoadWithCompletionHandler(
                (ConsentForm form, NSError loadError) =>
                {
                    if (loadError != null)
                    {
                        // Handle the error.
                        Console.WriteLine("ERROR LoadWithCompletionHandler: " + loadError.LocalizedDescription);
                    }
                    else
                    {
                        // Consent form is loaded, we can now present it
                        form.PresentFromViewController(
                            UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController,
                            (NSError presentError) =>
                            {
                                if (presentError != null)
                                {
                                    // Handle the error.
                                    Console.WriteLine("ERROR PresentFromViewController: " + presentError.LocalizedDescription);
                                }

                                // The consent has completed or it has been skipped.
                                // The SDK auto-manages whether a form needs to be shown, so ignore the error param.
                                UpdateCanDisplayAdsStatus();
                            }
                        );
                    }
                }
            );
        }

        private void UpdateCanDisplayAdsStatus()
        {
            if (ConsentInformation.SharedInstance.ConsentStatus == ConsentStatus.Unknown)
            {
                // CMP not called yet
                // restart
                ForceDisplayConsentForm();
                return;
            }

#if DEBUG
            var hashedIds = new[] { "YOUR_TEST_DEVICE_ID" };

            MobileAds.SharedInstance.RequestConfiguration.TestDeviceIdentifiers = hashedIds;
#endif

            PCLDebugStream debugStream = new PCLDebugStream();
            debugStream.WriteLine(DateTime.Now.ToString() + ": MAIN ACTIVITY");
            debugStream.WriteLine("CanRequestAds: " + ConsentInformation.SharedInstance.CanRequestAds);
            debugStream.WriteLine("ConsentStatus: " + ConsentInformation.SharedInstance.ConsentStatus);
            switch (ConsentInformation.SharedInstance.ConsentStatus)
            {
                case ConsentStatus.Required:
                    debugStream.WriteLine("Status Required");
                    canDisplayAds = false;
                    break;
                case ConsentStatus.Obtained:
                    debugStream.WriteLine("Status Obtained");
                    canDisplayAds = true;
                    break;
                case ConsentStatus.NotRequired:
                    debugStream.WriteLine("Status: Not Required");
                    canDisplayAds = ConsentInformation.SharedInstance.CanRequestAds;
                    break;
                default:
                case ConsentStatus.Unknown:
                    debugStream.WriteLine("Status: UNKNOWN");
                    debugStream.WriteLine("error: status is Unknown and cannot request ads (it's a bug)");
                    canDisplayAds = false;
                    break;
            }
            UserCachedData.SessionCache.IsAdsDisplayable = canDisplayAds;
            debugStream.WriteLine($"Can Show Ads: {canDisplayAds}");
        }

        public void DisplayConsentIfRequired()
        {
            if (ConsentInformation.SharedInstance.ConsentStatus == ConsentStatus.Required)
                Display(false);
        }

        public void ForceDisplayConsentForm()
        {
            Display(true);
        }
    }
}
