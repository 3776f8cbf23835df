/*
 * Forwards the BLE plugin's discovery and scan-timeout events to the manager's own callbacks.
 */
using System;
using Plugin.BLE.Abstractions.EventArgs;

namespace CarScannerXamarinForms.iOS.OBD2
{
	public partial class MFIDevicesManager
	{
		void Ble_DeviceDiscovered (object sender, DeviceEventArgs e)
		{
			if (deviceDiscovered != null) {
				// A device's name and id reach the callback as plain strings.
				deviceDiscovered (e.Device.Name, e.Device.Id.ToString ());
			}
		}

		void Adapter_ScanTimeoutElapsed (object sender, EventArgs e)
		{
			if (scanFinished != null) {
				scanFinished ();
			}
		}
	}
}
