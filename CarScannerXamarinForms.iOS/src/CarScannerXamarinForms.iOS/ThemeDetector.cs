/*
 * Empty class with only a parameterless constructor; it holds no state or behaviour.
 */
using CarScannerXamarinForms;
using CarScannerXamarinForms.iOS;
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public class ThemeDetector
    {
        public ThemeDetector()
        {
        }
    }
}
