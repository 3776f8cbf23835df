using Xamarin.Forms;

namespace CarScannerXamarinForms
{
    public class MyShell : Shell
    {
    }
}
