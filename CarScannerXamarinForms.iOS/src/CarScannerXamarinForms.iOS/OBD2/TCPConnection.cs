/*
 * Opens a TCP connection to an OBD adapter given as "host:port" and registers the class with
 * Xamarin.Forms DependencyService. Set KeepAlive and NoDelay before calling Connect, which applies
 * them to the socket only after the connection succeeds. Connect waits at most five seconds.
 * Disconect closes the client and clears Connected.
 */
using System;
using Foundation;
using CarScannerXamarinForms.OBD2;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.OBD2.TCPConnection))]
namespace CarScannerXamarinForms.iOS.OBD2
{
    public class TCPConnection : ITCPConnection, IOBDConnection
    {
        System.Net.Sockets.TcpClient client;
        System.Net.Sockets.NetworkStream netStream;

        bool m_KeepAlive = false;
        public bool KeepAlive
        {
            set
            {
                m_KeepAlive = value;
            }
        }

        bool m_NoDelay = false;
        public bool NoDelay
        {
            set
            {
                m_NoDelay = value;
            }
        }

        bool m_Connected = false;
        public bool Connected
        {
            get
            {
                return m_Connected;
            }
            private set
            {
                m_Connected = value;
            }
        }

        /// <summary>
        /// Always reports false to callers.
        /// </summary>
        public bool NeedFlush => false;

        bool m_Bind = false;
        public bool Bind
        {
            set
            {
                m_Bind = value;
            }
        }

        public TCPConnection() {    }

        public async System.Threading.Tasks.Task<bool> Connect(string server_port, PCLDebugStream debugStream)
        {
            // For example, "host:35000" gives the server "host" and port 35000. Without a colon,
            // or with a non-numeric port, the indexing or Parse call throws.
            var serverAndPort = server_port.Split(':');
            var server = serverAndPort[0];
            var port = Int32.Parse(serverAndPort[1]);

            client = new System.Net.Sockets.TcpClient();

            // Races the connect against a five-second delay. If the delay finishes first,
            // client.Connected is still false, so the client is closed and false is returned.
            await System.Threading.Tasks.Task.WhenAny(new[] { client.ConnectAsync(server, port), System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(5)) });
            
            m_Connected = client.Connected;

            if (!client.Connected) { client.Close(); return false; }

            client.NoDelay = m_NoDelay;
            client.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, m_KeepAlive);
            netStream = client.GetStream();
            return client.Connected;
        }

        public void Disconect()
        {
            // The null-conditional skips Close when Connect was never called. Connected is cleared
            // in either case.
            client?.Close();
            m_Connected = false;
        }
    }
}
