/*
 * Tests the two OBD2 transports. The TCP connection runs against a loopback listener, and the MFi
 * Bluetooth connection runs against accessories plugged into the shared EAAccessoryManager. The
 * last two tests follow the input buffer, which copies arriving accessory bytes into a ring of
 * slots, either through the connection's private "inBuffer" field or by building one directly. The
 * manager is process-wide, so each test unplugs its accessories in a finally block.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CarScannerXamarinForms.iOS.OBD2;
using CarScannerXamarinForms.OBD2;
using ExternalAccessory;
using Foundation;
using Xunit;

public class Obd2Tests
{
	static EAAccessoryManager Manager => EAAccessoryManager.SharedAccessoryManager;

	/// <summary>
	/// Every accessory made here offers the "com.obdlink" protocol, which the connection tests look
	/// for.
	/// </summary>
	static EAAccessory NewAccessory(string serial) => new EAAccessory("OBDLink MX+", serial, "com.obdlink");

	[Fact]
	public async Task TcpConnectionConnectsToLoopbackListenerAndDisconnects()
	{
		// Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		try
		{
			var connection = new TCPConnection();
			var connected = await connection.Connect("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, new PCLDebugStream());
			Assert.True(connected);
			Assert.True(connection.Connected);

			// Accepts the connection that Connect already opened, so the server side can observe
			// the disconnect.
			using var server = await listener.AcceptTcpClientAsync();
			connection.Disconect();
			Assert.False(connection.Connected);
			var read = server.GetStream().ReadAsync(new byte[1], 0, 1);
			// A read of 0 bytes means the peer closed the connection. The 5 s race keeps the test
			// from hanging, and Assert.Same checks that the read won.
			Assert.Same(read, await Task.WhenAny(read, Task.Delay(5000)));
			Assert.Equal(0, read.Result);
		}
		finally
		{
			listener.Stop();
		}
	}

	[Fact]
	public async Task TcpConnectionToClosedLoopbackPortFails()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var port = ((IPEndPoint)listener.LocalEndpoint).Port;
		// Starting and then stopping the listener yields a port that nothing listens on, so
		// Connect must report failure.
		listener.Stop();

		var connection = new TCPConnection();
		Assert.False(await connection.Connect("127.0.0.1:" + port, new PCLDebugStream()));
		Assert.False(connection.Connected);
	}

	[Theory]
	[InlineData("A1", null, true)]
	[InlineData("A1", "A1", true)]
	[InlineData("A1", "B2", false)]
	public async Task MfiConnectAsyncFindsAccessoryBySerialOrAny(string plugged, string wanted, bool expected)
	{
		var accessory = NewAccessory(plugged);
		Manager.PlugIn(accessory);
		var connection = new MFIBluetoothConnection();
		try
		{
			Assert.Equal(expected, await connection.ConnectAsync(wanted));
			Assert.Equal(expected, connection.Connected);
		}
		finally
		{
			connection.Dispose();
			Manager.Unplug(accessory);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public async Task MfiConnectAsyncWithNoAccessoryRetriesOnce(bool plugInDuringRetry)
	{
		var accessory = NewAccessory("R1");
		var connection = new MFIBluetoothConnection();
		try
		{
			var connect = connection.ConnectAsync(null);
			// No accessory exists when ConnectAsync starts. One plugged in 300 ms later is still
			// picked up, and the call succeeds only in that case.
			await Task.Delay(300);
			if (plugInDuringRetry)
				Manager.PlugIn(accessory);
			Assert.Equal(plugInDuringRetry, await connect);
		}
		finally
		{
			connection.Dispose();
			Manager.Unplug(accessory);
		}
	}

	[Fact]
	public async Task MfiUnplugDisconnectsAndRemovesObserver()
	{
		var accessory = NewAccessory("U1");
		var observers = NSNotificationCenter.DefaultCenter.ObserverCount(EAAccessoryManager.DidDisconnectNotification);
		Manager.PlugIn(accessory);
		var connection = new MFIBluetoothConnection();
		Assert.True(await connection.ConnectAsync("U1"));
		// Connecting adds one DidDisconnect observer. Unplugging marks the connection disconnected
		// and removes that observer, restoring the original count.
		Assert.Equal(observers + 1, NSNotificationCenter.DefaultCenter.ObserverCount(EAAccessoryManager.DidDisconnectNotification));

		Manager.Unplug(accessory);

		Assert.False(connection.Connected);
		Assert.Equal(observers, NSNotificationCenter.DefaultCenter.ObserverCount(EAAccessoryManager.DidDisconnectNotification));
	}

	[Fact]
	public void ConnectToDeviceOpensASessionOnTheGivenAccessoryAndProtocol()
	{
		var first = NewAccessory("D1");
		// Plugged in second and offering two protocols, so a correct result shows ConnectToDevice
		// used the given accessory and protocol rather than the first plugged or first listed.
		var wanted = new EAAccessory("OBDLink CX", "D2", "com.other", "com.obdlink");
		Manager.PlugIn(first);
		Manager.PlugIn(wanted);
		EASession session = null;
		try
		{
			session = MFIDevicesManager.ConnectToDevice(wanted, "com.obdlink");
			Assert.Same(wanted, session.Accessory);
			Assert.Equal("com.obdlink", session.ProtocolString);
			Assert.Equal(NSStreamStatus.Open, session.InputStream.Status);
			Assert.Equal(NSStreamStatus.Open, session.OutputStream.Status);
		}
		finally
		{
			// session stays null if ConnectToDevice threw, hence the null-conditional closes.
			session?.InputStream.Close();
			session?.OutputStream.Close();
			Manager.Unplug(first);
			Manager.Unplug(wanted);
		}
	}

	// Bytes already waiting when the session opens land in the buffer's first slot.
	[Fact]
	public async Task InputBufferTakesBytesSentBeforeConnectAsyncIntoSlot0()
	{
		var accessory = NewAccessory("E1");
		Manager.PlugIn(accessory);
		accessory.Send(new byte[] { 0x41, 0x3E });
		var connection = new MFIBluetoothConnection();
		try
		{
			Assert.True(await connection.ConnectAsync("E1"));
			var buffer = (NSInputStreamBuffer)typeof(MFIBluetoothConnection).GetField("inBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection);
			// CurrentSlot reaching 1 means slot 0 was filled and the pointer moved on; the slice
			// checks only the first two bytes of that slot.
			Assert.True(SpinWait.SpinUntil(() => buffer.CurrentSlot == 1, 2000));
			Assert.Equal(2, buffer.SlotLengths[0]);
			Assert.Equal(new byte[] { 0x41, 0x3E }, buffer.Slots[0][..2]);
		}
		finally
		{
			connection.Dispose();
			Manager.Unplug(accessory);
		}
	}

	// The accessory's bytes fill one slot per arrival, through the connection's stream events or the buffer's own
	// read loop, and the ring wraps to slot 0 after its last slot.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public async Task InputBufferFillsSlotsFromAccessoryAndWraps(bool throughConnection)
	{
		var accessory = NewAccessory("B1");
		Manager.PlugIn(accessory);
		var connection = new MFIBluetoothConnection();
		NSInputStreamBuffer buffer;
		if (throughConnection)
		{
			Assert.True(await connection.ConnectAsync("B1"));
			buffer = (NSInputStreamBuffer)typeof(MFIBluetoothConnection).GetField("inBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection);
		}
		else
		{
			// Without a connection, the test builds the session and buffer itself and must start
			// the read loop. It stops the loop only in this case, because otherwise the connection
			// owns the buffer.
			buffer = new NSInputStreamBuffer(new EASession(accessory, "com.obdlink").InputStream);
			buffer.Start();
		}
		try
		{
			// After send n, CurrentSlot is n mod TotalNumberOfSlots. With 4 slots, for example,
			// sends 1–4 fill slots 0–3 and send 5 overwrites slot 0, leaving CurrentSlot at 1.
			for (int n = 1; n <= buffer.TotalNumberOfSlots + 1; n++)
			{
				accessory.Send(new byte[] { (byte)n, 0x3E });
				Assert.True(SpinWait.SpinUntil(() => buffer.CurrentSlot == n % buffer.TotalNumberOfSlots, 2000), "slot " + n);
			}
			Assert.Equal(2, buffer.SlotLengths[1]);
			Assert.Equal(2, buffer.Slots[1][0]);
			// Slot 0 now holds the final send, whose first byte is TotalNumberOfSlots + 1, while
			// slot 1 still holds send 2.
			Assert.Equal(buffer.TotalNumberOfSlots + 1, buffer.Slots[0][0]);
			Assert.Equal(0x3E, buffer.Slots[0][1]);
		}
		finally
		{
			if (!throughConnection)
				buffer.Stop();
			connection.Dispose();
			Manager.Unplug(accessory);
		}
	}
}
