/*
 * Read-only Bluetooth device: name, id, pairing and validity flags.
 */
namespace CarScannerXamarinForms.Bluetooth2
{
    public interface IBluetooth2Device
    {
        string Name { get; }
        string Id { get; }
        bool Paired { get; }
        bool IsValid { get; }
    }
}
