// Stand-in for Xamarin.iOS UIKit UIApplication.Main and the OS around a running app: it launches the delegate, prints
// what the key window shows, passes the host events read from standard input (one a line) to the delegate and, when
// input ends, terminates the app.
using System;
using System.Collections.Generic;
using Foundation;
using Xamarin.Forms.Platform.iOS;

namespace UIKit
{
	public partial class UIApplication
	{
		/// <summary>The host events the stand-in OS understands, by the line that sends them.</summary>
		public static readonly Dictionary<string, Action<UIApplication>> HostEvents = new Dictionary<string, Action<UIApplication>>
		{
			{ "background", app => app.Delegate.DidEnterBackground(app) },
			{ "foreground", app => app.Delegate.WillEnterForeground(app) },
			{ "carplay connect", app => Console.Write(CarPlay.CPTemplateApplicationScene.ConnectCar()) },
			{ "carplay disconnect", app => CarPlay.CPTemplateApplicationScene.DisconnectCar() },
		};

		public static void Main(string[] args, Type principalClass, Type delegateClass)
		{
			var app = SharedApplication;
			app.Delegate = (UIApplicationDelegate)Activator.CreateInstance(delegateClass);
			app.Delegate.FinishedLaunching(app, new NSDictionary());

			var root = app.KeyWindow?.RootViewController;
			Console.WriteLine($"Key window shows {root?.GetType().FullName ?? "nothing"}" +
				(root is IVisualElementRenderer renderer ? $" with page {renderer.Element?.GetType().FullName}" : ""));

			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
					continue;
				if (HostEvents.TryGetValue(line, out var hostEvent))
				{
					hostEvent(app);
					Console.WriteLine($"{line}: delivered");
				}
				else
					Console.WriteLine($"Unknown host event '{line}'; known: {string.Join(", ", HostEvents.Keys)}");
			}

			app.Delegate.WillTerminate(app);
			Console.WriteLine($"Input ended: WillTerminate sent to {app.Delegate.GetType().Name}");
		}
	}
}
