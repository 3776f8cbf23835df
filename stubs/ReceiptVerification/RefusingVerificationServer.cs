// Stand-in for Car Scanner's receipt-verification servers (the storereceipt_receipt_*.php pages): an HTTP server on
// 127.0.0.1 that answers every verification request with a refusal. It is reached only through the server list that
// StoreReceiptParser.OnlineVerification takes as its overrideServerList.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ReceiptVerification
{
	public sealed class RefusingVerificationServer : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly List<string> pages = new List<string>();
		readonly byte[] body;

		/// <param name="refusal">The negative status the server answers with.</param>
		public RefusingVerificationServer(int refusal)
		{
			if (refusal >= 0)
				throw new ArgumentException("The stand-in only refuses: give a negative status.", nameof(refusal));
			body = Encoding.UTF8.GetBytes("{\"Data\":\"" + refusal.ToString(CultureInfo.InvariantCulture) + "\",\"Signature\":0}");
			listener.Start();
			_ = Serve();
		}

		public string Url(string page) => $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/{page}";

		/// <summary>The pages asked for, in order.</summary>
		public string[] Pages { get { lock (pages) return pages.ToArray(); } }

		async Task Serve()
		{
			try
			{
				while (true)
				{
					using (var client = await listener.AcceptTcpClientAsync())
					using (var stream = client.GetStream())
					using (var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, true))
					{
						var requestLine = await reader.ReadLineAsync() ?? "";
						while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
						var target = requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "";
						lock (pages)
							pages.Add(target.Split('?')[0].TrimStart('/'));
						var head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
						await stream.WriteAsync(head, 0, head.Length);
						await stream.WriteAsync(body, 0, body.Length);
					}
				}
			}
			catch (ObjectDisposedException) { }
			catch (SocketException) { }
		}

		public void Dispose() => listener.Stop();
	}
}
