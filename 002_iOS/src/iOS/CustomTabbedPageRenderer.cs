using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CarScannerXamarinForms.iOS;
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public class CustomTabbedPageRenderer : TabbedRenderer
    {
    }
}
