// Stand-in for Xamarin.iOS ExternalAccessory (MFi accessories; the device is plain): the accessory manager lists the
// accessories the host plugged in (PlugIn / Unplug, the host's part); an EASession hands the accessory's input and
// output streams over in-memory pipes whose other ends the accessory holds (Send writes to the app); unplugging posts
// DidDisconnectNotification through the notification centre.
using System.Collections.Generic;
using Foundation;

namespace ExternalAccessory
{
	public partial class EAAccessory : NSObject
	{
		internal readonly NSStreamPipe ToApp = new NSStreamPipe();
		internal readonly NSStreamPipe FromApp = new NSStreamPipe();

		public EAAccessory(string name, string serialNumber, params string[] protocolStrings)
		{
			Name = name;
			SerialNumber = serialNumber;
			ProtocolStrings = protocolStrings;
		}

		public string Name { get; }
		public string SerialNumber { get; }
		public string[] ProtocolStrings { get; }

		/// <summary>The host's part: the accessory sends these bytes to the app.</summary>
		public void Send(byte[] data) => ToApp.Write(data, data.Length);

	}

	public partial class EAAccessoryManager : NSObject
	{
		public static EAAccessoryManager SharedAccessoryManager { get; } = new EAAccessoryManager();

		public static NSString DidDisconnectNotification { get; } = new NSString("EAAccessoryDidDisconnectNotification");

		readonly List<EAAccessory> plugged = new List<EAAccessory>();

		public EAAccessory[] ConnectedAccessories { get { lock (plugged) return plugged.ToArray(); } }

		/// <summary>The host's part: an accessory is plugged in (or paired and in range).</summary>
		public void PlugIn(EAAccessory accessory)
		{
			lock (plugged)
				plugged.Add(accessory);
		}

		/// <summary>The host's part: the accessory goes away.</summary>
		public void Unplug(EAAccessory accessory)
		{
			lock (plugged)
				plugged.Remove(accessory);
			NSNotificationCenter.DefaultCenter.PostNotificationName(DidDisconnectNotification, accessory);
		}
	}

	public partial class EASession : NSObject
	{
		/// <summary>
		/// The protocol is not checked against ProtocolStrings here; iOS gives no session for an
		/// unsupported protocol.
		/// </summary>
		public EASession(EAAccessory accessory, string protocol)
		{
			Accessory = accessory;
			ProtocolString = protocol;
			InputStream = new NSInputStream(accessory.ToApp);
			OutputStream = new NSOutputStream(accessory.FromApp);
		}

		public EAAccessory Accessory { get; }
		public string ProtocolString { get; }
		public NSInputStream InputStream { get; }
		public NSOutputStream OutputStream { get; }
	}
}
