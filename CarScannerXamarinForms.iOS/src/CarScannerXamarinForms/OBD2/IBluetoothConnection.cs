/*
 * Contract for opening a Bluetooth link by serial number, with a settable timeout.
 */
using System.Threading.Tasks;

namespace CarScannerXamarinForms.OBD2
{
    public interface IBluetoothConnection
    {
        int ConnectionTimeoutSeconds { set; }
        Task<bool> ConnectAsync(string serialNumber);
    }
}
