/*
 * Reports whether the app runs on an iPad, from the interface idiom.
 */
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public static class DeviceHelper
    {
        public static bool IsTablet => UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad;
    }
}
