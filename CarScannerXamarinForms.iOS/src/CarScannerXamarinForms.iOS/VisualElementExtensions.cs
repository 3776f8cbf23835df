using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace CarScannerXamarinForms.iOS
{
    public static class VisualElementExtensions
    {
        /// <summary>
        /// Applies the theme to the native window the element is shown in
        /// </summary>
        public static void SetAppTheme(this VisualElement element, OSAppTheme theme)
        {
            // Does nothing until the element's renderer sits in a window; the cast relies on both
            // enums numbering Unspecified, Light and Dark as 0, 1 and 2.
            var window = Platform.GetRenderer(element)?.NativeView.Window;
            if (window != null)
                window.OverrideUserInterfaceStyle = (UIUserInterfaceStyle)theme;
        }
    }
}
