using Xamarin.Essentials;

namespace CarScannerXamarinForms.iOS
{
    /// <summary>
    /// Only the "iPhone" prefix is stripped; other model names pass through unchanged.
    /// </summary>
    public static class DeviceHardware
    {
        /// <summary>The model number of the device, e.g. "10,3" for "iPhone10,3".</summary>
        public static string Model => DeviceInfo.Model.Replace("iPhone", "");
    }
}
