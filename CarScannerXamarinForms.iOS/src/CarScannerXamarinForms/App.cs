/*
 * Application root whose main page is a MyShell made in the constructor.
 */
using Xamarin.Forms;

namespace CarScannerXamarinForms
{
    public class App : Application
    {
        public static class Constants
        {
            public const string BundleId = "com.ovz.carscanner";
        }

        public App()
        {
            MainPage = new MyShell();
        }
    }
}
