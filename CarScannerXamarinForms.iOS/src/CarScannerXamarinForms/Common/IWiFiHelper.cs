/*
 * Contract for joining a WPA2 Wi-Fi network by SSID; the task gives success.
 */
using System.Threading.Tasks;

namespace CarScannerXamarinForms.Common
{
    public interface IWiFiHelper
    {
        Task<bool> ConnectWPA2Wifi(string ssid);
    }
}
