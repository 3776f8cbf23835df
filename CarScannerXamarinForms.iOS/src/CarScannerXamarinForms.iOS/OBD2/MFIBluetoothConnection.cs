/*
 * Serial link to an MFi accessory through ExternalAccessory sessions. ConnectAsync picks a
 * connected accessory, opens an EASession on its first protocol and polls until the output stream
 * opens. It then opens input, hooks stream events and subscribes to the accessory disconnect
 * notification. InStream_OnEvent copies incoming bytes into the slots of an NSInputStreamBuffer.
 * Connected and the two open flags are shared between ConnectAsync and the stream event handlers.
 * Disconect and Dispose close both streams, and a disconnect notification runs both in turn.
 */
using System;
using CarScannerXamarinForms.OBD2;
using System.Net.Sockets;
using System.Threading.Tasks;
using Foundation;
using ExternalAccessory;
using System.Collections.Concurrent;
[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.OBD2.MFIBluetoothConnection))]
namespace CarScannerXamarinForms.iOS.OBD2
{
    public class MFIBluetoothConnection : IBluetoothConnection, IOBDConnection, IDisposable
    {
        /// <summary>
        /// These setters discard their values, so the options have no effect on this connection.
        /// </summary>
        public bool KeepAlive { set { } }
        public bool NoDelay { set { } }
        /// <summary>
        /// ConnectAsync sets this true once output is open, and OutStream_OnEvent sets it when both
        /// open flags are set. Disconect clears it; Dispose clears it unless it returns early.
        /// </summary>
        public bool Connected { get; protected set; }

        // Dispose flags
        bool wasDisposed = false;
        bool isDisposed = false;
        /// <summary>
        /// Set true at the start of ConnectAsync and never reset; Dispose closes streams only when
        /// it is true.
        /// </summary>
        bool isRunning = false;

        protected NSInputStream inStream;
        protected NSOutputStream outStream;

        protected volatile bool outStreamOpened;
        protected volatile bool inStreamOpened;
        /// <summary>
        /// Slot buffer that InStream_OnEvent fills; ConnectAsync creates it before the input stream
        /// opens.
        /// </summary>
        NSInputStreamBuffer inBuffer;
		
		string serialNumber;

        int bytesLeft;

		/// <summary>
		/// Observer token kept so that resubscribing or Dispose can remove the previous observer.
		/// </summary>
		NSObject disconnectNotificationToken;

        void InStream_OnEvent(object sender, NSStreamEventArgs e)
        {
            // On input open: if output isn't flagged open yet, a write is issued on the output
            // stream; otherwise input is flagged open.
            if (e.StreamEvent == NSStreamEvent.OpenCompleted)
            {
                if (!outStreamOpened)
                    outStream.Write(new byte[] { 1 }, 0);
                else
                    inStreamOpened = true;
            }
            else if (e.StreamEvent == NSStreamEvent.HasBytesAvailable)
            {
                // The slot index wraps with the modulo: with 4 slots and CurrentSlot 6, slot 2 is
                // filled. At most MaxSize bytes are read.
                var slot = inBuffer.Slots[(inBuffer.CurrentSlot) % inBuffer.TotalNumberOfSlots];
                var dataSize = (int)inStream.Read(slot, (nuint)inBuffer.MaxSize);

                // Length is recorded only for a positive read, but the slot still advances after a
                // zero or negative result, leaving that slot's length unchanged.
                if (dataSize > 0)
                {
                    inBuffer.SetCurrentSlotLength(dataSize);
                }

                inBuffer.NextSlot();
            }
        }

        void OutStream_OnEvent(object sender, NSStreamEventArgs e)
        {
            if(e.StreamEvent==NSStreamEvent.OpenCompleted)
            {
                outStreamOpened = true;

                // Connected goes true here only if input was flagged open first.
                if (inStreamOpened)
                    Connected = true;
            }
        }

        /// <summary>
        /// Delegates are cleared before Close so no further events reach the handlers. The fields
        /// are nulled, so a repeat call only clears Connected.
        /// </summary>
        public void Disconect()
        {
            if (outStream != null)
            {
                outStream.Delegate = null;
                outStreamOpened = false;
                outStream.Close();
                outStream = null;
            }


            if (inStream != null)
            {
                inStream.Delegate = null;
                inStreamOpened = false;
                inStream.Close();
                inStream = null;
            }


            Connected = false;
        }

        /// <summary>
        /// Returns true for the first matching accessory whose output opens. Returns false when
        /// none qualifies, or when an exception is thrown; the exception is logged and not passed
        /// on. A null or empty serialNumber matches any accessory.
        /// </summary>
        public async Task<bool> ConnectAsync(string serialNumber)
		{
            var debugStream = new PCLDebugStream();

            debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync");
            debugStream.WriteLine("If you are stuck in this step, please make sure to check following:");
            debugStream.WriteLine("Your Info.plist file is filled with is MFi accessory manager and BT name");
            debugStream.WriteLine("You allowed your app to access bluetooth");

            isRunning = true;

            this.serialNumber = serialNumber;

            try
            {
                var accessory = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;

                // With no accessory listed, one reconnection attempt is awaited and the list is
                // read again. If it is still empty, the loop is skipped and false is returned.
                if (accessory.Length == 0)
                {
                    await PCLMFIDeviceManager.RetryAccessoryConnection();
                    accessory = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;
                }
                else
                {
                    debugStream.WriteLine("IOS have a cached session with car");
                }

                debugStream.WriteLine("Apple have {0} accessories available", accessory.Length);

                foreach (var acc in accessory)
                {
                    debugStream.WriteLine("Checking {0} {1}", acc.Name, acc.SerialNumber);

                    if ((string.IsNullOrEmpty(serialNumber) || acc.SerialNumber == serialNumber))
                    {
                        debugStream.WriteLine("Accessory found {0} {1}", acc.Name, acc.SerialNumber);

                        // The session always uses the first protocol string; for an accessory with
                        // none, the index throws and the catch turns that into false.
                        var eaSession = new EASession(
                            accessory: acc,
                            protocol: acc.ProtocolStrings[0]);

                        debugStream.WriteLine("EASesesion created");

                        debugStream.WriteLine("{0} subsystems available", acc.ProtocolStrings.Length);
                        // This loop only logs protocols. Names containing scan or car, ignoring
                        // case, are flagged in the log but do not change the protocol used.
                        foreach (var str in acc.ProtocolStrings)
                        {
                            debugStream.WriteLine(str);

                            if ((str.ToLower().Contains("scan") || str.ToLower().Contains("car")))
                            {
                                debugStream.WriteLine("OBD protocol supported: " + str);
                            }
                        }


                        if (eaSession != null)
                        {
                            var output = eaSession.OutputStream;

                            if (output != null)
                            {
                                debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync output stream OK");
                                output.Open();
                                bool sleepOk = false;
                                // Polls the output status up to 50 times at 50 ms intervals, about
                                // 2.5 s in all, and leaves early once the stream is open.
                                for (int t = 0; t < 50; t++)
                                {
                                    debugStream.WriteLine("Sleep!");
                                    await Task.Delay(50);
                                    if (output.Status == NSStreamStatus.Open)
                                    {
                                        debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync Connection open");
                                        break;
                                    }
                                }
                               
                                debugStream.WriteLine("Connection open: " + (output.Status == NSStreamStatus.Open));

                                // If output never opened, this accessory is abandoned and the loop
                                // moves on to the next matching one.
                                if (output.Status == NSStreamStatus.Open)
                                {
                                    Connected = true;
                                    output.Schedule(NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);


                                    var input = inStream = eaSession.InputStream;

                                    if (input != null)
                                    {
                                        debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync intput stream OK");
                                        // The buffer exists before Open so the first
                                        // bytes-available event has slots to read into.
                                        // inStreamOpened is then set without waiting for
                                        // OpenCompleted.
                                        inBuffer = new NSInputStreamBuffer(input);
                                        input.Delegate = new MyNSStreamDelegate();
                                        input.Schedule(NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);
                                        input.Open();
                                        inStreamOpened = true;
                                    }
                                    else
                                    {
                                        debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync input stream NOT OK");
                                    }
                                    // outStream is assigned only on this success path; Dispose
                                    // relies on it to tell a live connection from none.
                                    output.OnEvent += OutStream_OnEvent;
                                    outStream = output;
                                    if (inStream != null)
                                        inStream.OnEvent += InStream_OnEvent;

                                    SubscribeOnDisconnectEvents();

                                    if (input != null)
                                    {
                                        await Task.Delay(250);
                                    }
                                    return true;
                                }
                            }
                            else
                            {
                                debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync output stream NOT OK");
                            }
                        }
                        else
                        {
                            debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync EASession NOT OK");
                        }
                    }
                }
                debugStream.WriteLine("MFIBluetoothConnection.ConnectAsync FALSE!!!");
                return false;
            }catch(Exception ex)
            {
                debugStream.WriteLine("Catched exeption! Please, look below for details");
                debugStream.WriteLine(ex);
            }
            return false;
        }

        /// <summary>
        /// NeedFlush is never assigned, so it is always false; the timeout setter discards its
        /// value.
        /// </summary>
        public bool NeedFlush { get; }
        public int ConnectionTimeoutSeconds { set { } }

        /// <summary>
        /// A previous observer is removed first so repeated connects do not stack callbacks. The
        /// handler does not inspect the notification, so any accessory disconnect closes this
        /// connection.
        /// </summary>
        private void SubscribeOnDisconnectEvents()
        {
            var name = EAAccessoryManager.DidDisconnectNotification;
            if (disconnectNotificationToken != null)
                Foundation.NSNotificationCenter.DefaultCenter.RemoveObserver(disconnectNotificationToken);
            
            disconnectNotificationToken = Foundation.NSNotificationCenter.DefaultCenter.AddObserver(
                name,
                delegate (NSNotification notification) {
                    OnDidDisconnect(notification);
                }
            );
        }

        void OnDidDisconnect(Foundation.NSNotification notification)
        {
            // Disconect already closes and nulls the streams, so the following Dispose only
            // removes the observer and returns at the null output check.
            Disconect();
            Dispose();
        }

        #region IDisposable Support
        /// <summary>
        /// Removes the observer, then returns early with Connected unchanged if there is no output
        /// stream. Otherwise each stream is closed only when isRunning is true. With no input
        /// stream, Connected is cleared and it returns.
        /// </summary>
        public void Dispose()
        {
            if(disconnectNotificationToken!=null)
                Foundation.NSNotificationCenter.DefaultCenter.RemoveObserver(disconnectNotificationToken);

            if (outStream == null)
                return;

            if (isRunning)
            {
                outStream.Delegate = null;
                outStreamOpened = false;
                outStream.Close();
                outStream = null;
            }

            if (inStream == null)
            {
                Connected = false;
                return;
            }

            if (isRunning)
            {
                inStream.Delegate = null;
                inStreamOpened = false;
                inStream.Close();
                inStream = null;
            }

            Connected = false;
        }
        #endregion
    }
}
