/*
 * Shell page that only adds a settable BarHeight value.
 */
using Xamarin.Forms;

namespace CarScannerXamarinForms
{
    public class MyShell : Shell
    {
        public int BarHeight { get; set; }
    }
}
