/*
 * Fixed English texts returned by the Ok and Error properties.
 */
namespace CarScannerXamarinForms
{
    public static class AppResources
    {
        public static string Ok => "OK";

        public static string Error => "Error";
    }
}
