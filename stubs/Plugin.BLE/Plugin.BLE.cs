// Stand-in for Plugin.BLE (Bluetooth LE plugin): the contracts and event args MFIDevicesManager attaches to and
// detaches from. Plain: nothing here scans.
using System;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
	public interface IBluetoothLE
	{
		event EventHandler<BluetoothStateChangedArgs> StateChanged;
	}

	public interface IAdapter
	{
		event EventHandler<DeviceEventArgs> DeviceDiscovered;
		event EventHandler ScanTimeoutElapsed;
		Task StopScanningForDevicesAsync();
	}

	public interface IDevice
	{
		Guid Id { get; }
		string Name { get; }
	}
}

namespace Plugin.BLE.Abstractions.EventArgs
{
	using Plugin.BLE.Abstractions.Contracts;

	public class BluetoothStateChangedArgs : System.EventArgs { }

	public class DeviceEventArgs : System.EventArgs
	{
		public IDevice Device { get; set; }
	}
}
