using System;
using System.Threading.Tasks;

namespace CarScannerXamarinForms.OBD2
{
    public static class PCLMFIDeviceManager
    {
        /// <summary>
        /// Gives the accessory manager a moment to list an accessory that is still connecting.
        /// </summary>
        public static Task RetryAccessoryConnection()
        {
            // Only waits one second; any retry is up to the caller.
            return Task.Delay(TimeSpan.FromSeconds(1));
        }
    }
}
