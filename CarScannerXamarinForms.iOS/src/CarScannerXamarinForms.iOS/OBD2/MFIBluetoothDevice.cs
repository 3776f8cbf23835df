/*
 * Wraps an ExternalAccessory accessory as a Bluetooth device entry. Name and Id come from the
 * accessory's name and serial number, and Paired and IsValid are always true. PropertyChanged
 * handlers are stored but never raised here.
 */
using Foundation;
using CarScannerXamarinForms.Bluetooth2;
using ExternalAccessory;
using System.ComponentModel;

namespace CarScannerXamarinForms.iOS.OBD2
{
	public class MFIBluetoothDevice : IBluetooth2Device, INotifyPropertyChanged
	{
		EAAccessory nativeDevice;

		private PropertyChangedEventHandler propertyChanged = null;

		public MFIBluetoothDevice(EAAccessory nativeDevice)
		{
			this.nativeDevice=nativeDevice;
		}

		public string Name {
			get
			{
				return nativeDevice.Name;
			}
		}

		public string Id {
			get
			{
				return nativeDevice.SerialNumber;
			}
		}

		public bool Paired
		{
			get
			{
				return true;
			}
		}

		public bool IsValid {
			get
			{
				return true;
			}
		}

		#region Properties

		public event PropertyChangedEventHandler PropertyChanged{ add { propertyChanged += value; } remove { propertyChanged -= value; } }

		#endregion
	}
}
