/*
 * Starts the app through AppDelegate and checks the result. App must be the current application
 * with MyShell at the root of the key window, the shared payment observer must be on the queue,
 * and each DependencyService interface must resolve to its iOS implementation. The second test
 * runs UIApplication.Main on scripted console input and checks that the app ends with its payment
 * observer off the queue. Both tests reset the delegate, window and Application.Current.
 */
using System;
using System.IO;
using CarScannerXamarinForms;
using CarScannerXamarinForms.Bluetooth2;
using CarScannerXamarinForms.Common;
using CarScannerXamarinForms.OBD2;
using CarScannerXamarinForms.iOS;
using CarScannerXamarinForms.iOS.Common;
using CarScannerXamarinForms.iOS.InApp;
using CarScannerXamarinForms.iOS.OBD2;
using Foundation;
using StoreKit;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

public class StartTests
{
	[Fact]
	public void FinishedLaunchingLoadsAppWithMyShellAndRegistersThePlatformServices()
	{
		var uiApplication = UIApplication.SharedApplication;
		var appDelegate = new AppDelegate();
		try
		{
			Assert.True(appDelegate.FinishedLaunching(uiApplication, new NSDictionary()));

			Assert.IsType<App>(Xamarin.Forms.Application.Current);
			Assert.Same(appDelegate.Window, uiApplication.KeyWindow);
			// The root view controller is a Forms renderer, and its Element is the shell.
			var root = Assert.IsAssignableFrom<IVisualElementRenderer>(appDelegate.Window.RootViewController);
			Assert.IsType<MyShell>(root.Element);
			Assert.Contains(NewPaymentObserver.Instance, SKPaymentQueue.DefaultQueue.TransactionObservers);

			Assert.IsType<ScreenKeeper>(DependencyService.Get<IScreenKeeper>());
			Assert.IsType<StatusBarImplementation>(DependencyService.Get<IStatusBar>());
			Assert.IsType<RequestReview>(DependencyService.Get<IRequestReview>());
			Assert.IsType<iCloudKeyValue>(DependencyService.Get<IKeyPairStorage>());
			Assert.IsType<WiFiHelper>(DependencyService.Get<IWiFiHelper>());
			Assert.IsType<JsonProxy>(DependencyService.Get<IJson>());
			Assert.IsType<PhotoPickerService>(DependencyService.Get<IPhotoPickerService>());
			Assert.IsType<UmpSdkConsent>(DependencyService.Get<IUMPConsent>());
			Assert.IsType<CustomInAppImplementation>(DependencyService.Get<ICustomInAppManager>());
			Assert.IsType<TCPConnection>(DependencyService.Get<ITCPConnection>());
			Assert.IsType<MFIBluetoothConnection>(DependencyService.Get<IBluetoothConnection>());
			Assert.IsType<MFIDevicesManager>(DependencyService.Get<IBluetooth2Manager>());
		}
		finally
		{
			appDelegate.WillTerminate(uiApplication);
			appDelegate.Window?.Dispose();
			Xamarin.Forms.Application.Current = null;
		}
	}

	[Fact]
	public void EndOfHostInputTerminatesTheAppLeavingNoPaymentObserver()
	{
		var input = Console.In;
		var output = Console.Out;
		// Main reads these two lines as host input and returns once the input runs out; console
		// output is sent to a discarded writer.
		Console.SetIn(new StringReader("background\nforeground\n"));
		Console.SetOut(new StringWriter());
		try
		{
			UIApplication.Main(new string[0], null, typeof(AppDelegate));

			Assert.IsType<AppDelegate>(UIApplication.SharedApplication.Delegate);
			Assert.NotNull(NewPaymentObserver.Instance);
			// The observer instance still exists after termination but is no longer registered
			// with the payment queue.
			Assert.DoesNotContain(NewPaymentObserver.Instance, SKPaymentQueue.DefaultQueue.TransactionObservers);
		}
		finally
		{
			Console.SetIn(input);
			Console.SetOut(output);
			UIApplication.SharedApplication.Delegate.Window?.Dispose();
			// Clearing the delegate and Application.Current stops the next test from inheriting
			// this run.
			UIApplication.SharedApplication.Delegate = null;
			Xamarin.Forms.Application.Current = null;
		}
	}
}
