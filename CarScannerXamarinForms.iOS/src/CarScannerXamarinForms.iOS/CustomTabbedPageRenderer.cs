/*
 * Registers a TabbedRenderer subclass for every TabbedPage; it adds no behaviour of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CarScannerXamarinForms.iOS;
using UIKit;

[assembly: ExportRenderer(typeof(TabbedPage), typeof(CustomTabbedPageRenderer))]
namespace CarScannerXamarinForms.iOS
{
    public class CustomTabbedPageRenderer : TabbedRenderer
    {
    }
}
