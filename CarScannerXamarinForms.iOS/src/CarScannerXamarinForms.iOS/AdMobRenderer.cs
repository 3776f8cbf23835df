/*
 * Renders the shared AdMobView as a Google Mobile Ads banner on iOS. When the element is attached,
 * it first asks for App Tracking Transparency authorization. Then, on the main thread, it runs the
 * UMP consent check through the IUMPConsent dependency service, and only after that builds the
 * BannerView, hooks its load events and adds it as a subview. A background thread issues the load
 * request up to three times, five seconds apart. The banner's success or failure events are
 * forwarded to the AdMobView so shared code learns the outcome.
 */
using CarScannerXamarinForms.Common;
using Google.MobileAds;
using System;
using System.Diagnostics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(AdMobView), typeof(CarScannerXamarinForms.iOS.AdMobRenderer))]
namespace CarScannerXamarinForms.iOS
{
    public class AdMobRenderer : ViewRenderer
    {
        private const string AdmobID = "ca-app-pub-0000000000000000/0000000000";
        /// <summary>
        /// Set in OnElementChanged; LoadAd reads it from a background thread and stops retrying if
        /// it is null.
        /// </summary>
        Google.MobileAds.BannerView adView;

        bool viewOnScreen;
        /// <summary>
        /// Element cast to AdMobView, kept so the banner's event handlers can report back to it.
        /// </summary>
        AdMobView adViewRef;

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            CarScannerXamarinForms.Common.IUMPConsent consent = DependencyService.Get<CarScannerXamarinForms.Common.IUMPConsent>();
            // Consent and banner setup run only inside the tracking-authorization callback,
            // whatever status comes back; BeginInvokeOnMainThread moves them to the UI thread
            // because UIKit views must be created there.
            AppTrackingTransparency.ATTrackingManager.RequestTrackingAuthorization((status) => Device.BeginInvokeOnMainThread(async () =>
                 {
                     // All fields null, so no under-age, child-directed or test-device settings
                     // are passed to the consent check.
                     CarScannerXamarinForms.Common.MobileAds.RequestConfiguration requestConfiguration = new CarScannerXamarinForms.Common.MobileAds.RequestConfiguration()
                     {
                         underAge = null,
                         tagForChildrenDirectedTreatment = null,
                         testDevices = null
                     };
                     // Consent errors are only written to the debug log; once the await returns,
                     // the banner is still created.
                     await consent.ValidateConsent(false, (text) =>
                     {
                         Debug.WriteLine("UMP consent error: " + text);
                     },
                         requestConfiguration
                     );
                     {
                         // Element can be null if the renderer was detached before the
                         // asynchronous callbacks reached this point.
                         if (Element != null)
                         {
                             adViewRef = (AdMobView)Element;

                             adView = new BannerView(AdSizeCons.Banner)
                             {
                                 AdUnitID = AdmobID,
                                 RootViewController = UIApplication.SharedApplication.KeyWindow.RootViewController
                             };

                             adView.AdReceived += AdViewWindow_AdReceived;
                             adView.ReceiveAdFailed += AdViewWindow_ReceiveAdFailed;
                             // Loading runs on its own thread because LoadAd sleeps between
                             // retries, which must not block the UI thread.
                             new System.Threading.Thread(new System.Threading.ThreadStart(LoadAd)).Start();

                             Add(adView);
                             viewOnScreen = true;
                         }
                     }
                 }));
        }

        private void AdViewWindow_AdReceived(object sender, EventArgs e)
        {
            adViewRef.ForceAdLoaded();
        }

        private void AdViewWindow_ReceiveAdFailed(object sender, BannerViewErrorEventArgs e)
        {
            adViewRef.ForceAdFailedToLoad();
        }


        /// <summary>
        /// Requests an ad up to three times. Each pass queues LoadRequest on the main thread. After
        /// the first and second passes it waits five seconds, then retries only if the view still
        /// exists and AdNetworkClassName is still null. Trace: pass 0 loads, sleeps, sees null and
        /// continues; pass 1 does the same; pass 2 loads and breaks at once without waiting.
        /// </summary>
        private void LoadAd()
        {
            {
                Google.MobileAds.Request request = Google.MobileAds.Request.GetDefaultRequest();
                // Registers MobileAds.SimulatorId as the request's only test device.
                request.TestDevices = new string[1] { MobileAds.SimulatorId };
                if (adView != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        Device.BeginInvokeOnMainThread(() => adView.LoadRequest(request));
                        if(i == 2)
                            break;
                        System.Threading.Thread.Sleep(5000);
                        if (adView == null)
                            break;
                        if (adView.AdNetworkClassName == null)
                            continue;
                        else
                            break;
                    }
                }
            }
        }
    }
}
