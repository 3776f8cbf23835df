/*
 * Ad request options: two optional flags and a list of test device ids.
 */
namespace CarScannerXamarinForms.Common.MobileAds
{
    public class RequestConfiguration
    {
        public bool? underAge;
        public bool? tagForChildrenDirectedTreatment;
        public string[] testDevices;
    }
}
