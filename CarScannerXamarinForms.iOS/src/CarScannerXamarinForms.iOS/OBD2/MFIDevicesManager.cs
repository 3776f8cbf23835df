/*
 * Bluetooth manager for MFi accessories that reports the adapter as always on, always available
 * and not switchable by the app. It keeps handlers for discovery, state and scan-finished events
 * in private delegate fields. A static helper opens a session's streams on the main run loop.
 * Dispose detaches from the BLE objects and stops scanning.
 */
using System;
using System.Linq;
using Foundation;
using ExternalAccessory;
using CarScannerXamarinForms.Bluetooth2;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.OBD2.MFIDevicesManager))]
namespace CarScannerXamarinForms.iOS.OBD2
{
	public partial class MFIDevicesManager : IBluetooth2Manager, IDisposable
	{
		IBluetoothLE ble;
		IAdapter adapter;

		public MFIDevicesManager()
		{

		}

		public bool IsOn { 
			get
			{
				return true;
			}
		}

		public bool IsAvailable { 
			get
			{
				return true;
			}
		}

		public bool CanChangeState { 
			get
			{
				return false;
			}
		}
		
		private DeviceDiscoveredDelegate deviceDiscovered = null;

		public event DeviceDiscoveredDelegate OnDeviceDiscovered {
			add { deviceDiscovered += value; }
			remove { deviceDiscovered -= value; }
		}

		private BluetoothStateChangedDelegate stateChanged = null;
		private BluetoothScanFinishedDelegate scanFinished = null;

		public event BluetoothStateChangedDelegate OnStateChanged {
			add { stateChanged += value; }
			remove { stateChanged -= value; }
		}

		/// <summary>
		/// Forwards IsOn, which is always true, so subscribers get true whatever state the event
		/// carries.
		/// </summary>
		void Ble_StateChanged (object sender, BluetoothStateChangedArgs e)
		{
			if (stateChanged != null) {
				stateChanged (this.IsOn);
			}
		}


		public event BluetoothScanFinishedDelegate OnScanFinished {
			add { scanFinished += value; }
			remove { scanFinished -= value; }
		}


		/// <summary>
		/// Returns null when no accessory at all is connected, without checking whether device is
		/// among them. Otherwise both streams are opened, then scheduled on the main run loop so
		/// their events arrive on the main thread.
		/// </summary>
		public static EASession ConnectToDevice(ExternalAccessory.EAAccessory device,string protocol)
		{
			if (EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories.Length > 0) {
				var eaSession = new EASession (
					accessory: device,
					protocol: protocol);

				if (eaSession != null) {
					if (eaSession.InputStream != null) {
						eaSession.InputStream.Open ();
					}
					if (eaSession.OutputStream != null) {
						eaSession.OutputStream.Open ();
					}

					eaSession.OutputStream.Schedule (NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);
					eaSession.InputStream.Schedule(NSRunLoop.Main,NSRunLoop.NSDefaultRunLoopMode);
				}
				return eaSession;
			}
			return null;
		}
		
		static string[] SupportedProtocols;

		#region IDisposable implementation

		public void Dispose ()
		{
			if (ble != null)
				ble.StateChanged-=Ble_StateChanged;

			if (adapter!=null) {
				adapter.DeviceDiscovered -= Ble_DeviceDiscovered;
				adapter.ScanTimeoutElapsed-=Adapter_ScanTimeoutElapsed;
				// The returned task is not awaited, so Dispose returns before scanning has
				// stopped.
				adapter.StopScanningForDevicesAsync ();
			}
		}

		#endregion
	}
}
