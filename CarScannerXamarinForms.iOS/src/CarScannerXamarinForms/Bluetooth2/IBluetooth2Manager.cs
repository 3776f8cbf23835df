/*
 * Contract for a Bluetooth manager: state flags plus events for discovery, on/off changes and scan
 * end.
 */
namespace CarScannerXamarinForms.Bluetooth2
{
    /// <summary>
    /// A discovered device arrives as two plain strings, name then id, not as a device object.
    /// </summary>
    public delegate void DeviceDiscoveredDelegate(string name, string id);

    public delegate void BluetoothStateChangedDelegate(bool isOn);

    public delegate void BluetoothScanFinishedDelegate();

    public interface IBluetooth2Manager
    {
        bool IsOn { get; }
        bool IsAvailable { get; }
        bool CanChangeState { get; }
        event DeviceDiscoveredDelegate OnDeviceDiscovered;
        event BluetoothStateChangedDelegate OnStateChanged;
        event BluetoothScanFinishedDelegate OnScanFinished;
    }
}
