/*
 * Implements IRequestReview by opening the App Store write-review page for the app through an itms
 * URL.
 */
using CarScannerXamarinForms.iOS;
using Foundation;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.RequestReview))]
namespace CarScannerXamarinForms.iOS
{
    public class RequestReview : IRequestReview
    {
        public void Request(bool forceOpenMarket)
        {
            UIApplication.SharedApplication.OpenUrl(new NSUrl("itms://apps.apple.com/app/id0000000000?action=write-review"));
        }
    }
}
