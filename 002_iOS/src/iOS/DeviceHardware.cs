using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public static class DeviceHardware
    {
        /// <summary>The model number of the device, e.g. "10,3" for "iPhone10,3".</summary>
        public static string Model => UIDevice.CurrentDevice.Model.Replace("iPhone", "");
    }
}
