/*
 * Shadows Forms' NavigationPage name in this namespace and adds only a settable BarHeight.
 */
namespace CarScannerXamarinForms
{
    public class NavigationPage : Xamarin.Forms.NavigationPage
    {
        public int BarHeight { get; set; }
    }
}
