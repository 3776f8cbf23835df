/*
 * Shadows Forms' TabbedPage name here and adds only a settable BarHeight.
 */
namespace CarScannerXamarinForms
{
    public class TabbedPage : Xamarin.Forms.TabbedPage
    {
        public int BarHeight { get; set; }
    }
}
