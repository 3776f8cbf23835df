using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using CarScannerXamarinForms;
using CarScannerXamarinForms.iOS;
using CarScannerXamarinForms.iOS.Common;
using CoreLocation;
using Foundation;
using NetworkExtension;
using Newtonsoft.Json;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using Application = Xamarin.Forms.Application;

public class DeviceServicesTests
{
	[Fact]
	public void ScreenKeeperKeepsTheScreenOnAndLetsItOff()
	{
		var keeper = new ScreenKeeper();
		keeper.KeepScreenOn();
		Assert.True(UIApplication.SharedApplication.IdleTimerDisabled);
		Assert.True(keeper.IsScreenForcedOn);
		keeper.LetScreenOff();
		Assert.False(UIApplication.SharedApplication.IdleTimerDisabled);
		Assert.False(keeper.IsScreenForcedOn);
	}

	/// <summary>
	/// On the first model, hiding the bar sets BarHeight to -1 on whichever page is MainPage; on
	/// the second model it stays at its starting 5.
	/// </summary>
	[Theory]
	[InlineData("iPhone14,5", "navigation", -1)]
	[InlineData("iPhone14,5", "tabbed", -1)]
	[InlineData("iPhone14,5", "shell", -1)]
	[InlineData("iPhone10,3", "navigation", 5)]
	public void StatusBarHidesAndShowsAndSetsBarHeightOnCutoutModels(string model, string page, int heightWhenHidden)
	{
		var previousApp = Application.Current;
		var previousModel = Xamarin.Essentials.DeviceInfo.Model;
		try
		{
			var app = new Application();
			Xamarin.Essentials.DeviceInfo.Model = model;
			var navigation = new CarScannerXamarinForms.NavigationPage { BarHeight = 5 };
			var tabbed = new CarScannerXamarinForms.TabbedPage { BarHeight = 5 };
			var shell = new MyShell { BarHeight = 5 };
			app.MainPage = page == "navigation" ? navigation : page == "tabbed" ? tabbed : shell;
			// Reads BarHeight back from whichever of the three pages this row made MainPage.
			int BarHeight() => page == "navigation" ? navigation.BarHeight : page == "tabbed" ? tabbed.BarHeight : shell.BarHeight;

			var statusBar = new StatusBarImplementation();
			statusBar.HideStatusBar();
			Assert.True(UIApplication.SharedApplication.StatusBarHidden);
			Assert.Equal(heightWhenHidden, BarHeight());

			statusBar.ShowStatusBar();
			Assert.False(UIApplication.SharedApplication.StatusBarHidden);
			// Showing the bar sets BarHeight to 0 on every row, including the model where hiding
			// left it at 5.
			Assert.Equal(0, BarHeight());
		}
		finally
		{
			Application.Current = previousApp;
			Xamarin.Essentials.DeviceInfo.Model = previousModel;
		}
	}

	[Fact]
	public void RequestOpensTheReviewPage()
	{
		new RequestReview().Request(false);
		var opened = UIApplication.SharedApplication.OpenedUrls;
		// Request(false) opens the store's write-review URL for the app; the URL is then removed
		// from the shared OpenedUrls list.
		Assert.Equal("itms://apps.apple.com/app/id0000000000?action=write-review", opened[opened.Count - 1]);
		opened.RemoveAt(opened.Count - 1);
	}

	[Fact]
	public void ICloudKeyValueKeepsEachKindOfValue()
	{
		var store = NSUbiquitousKeyValueStore.DefaultStore;
		var storage = new iCloudKeyValue();
		try
		{
			storage.SetBool("b", true);
			storage.SetString("s", "text");
			storage.SetLong("l", 42);
			storage.SetDouble("d", 1.5);
			Assert.True(store.GetBool("b"));
			Assert.Equal("text", store.GetString("s"));
			// The 42 stored with SetLong is read back through GetDouble.
			Assert.Equal(42, store.GetDouble("l"));
			Assert.Equal(1.5, store.GetDouble("d"));
		}
		finally
		{
			// DefaultStore is shared, so the test keys are removed even if an assertion fails.
			foreach (var key in new[] { "b", "s", "l", "d" })
				store.Remove(key);
		}
	}

	/// <summary>
	/// Rows: joining succeeds; the SSID is already joined, which gives true plus an alert; an empty
	/// SSID is rejected with an alert; the user refuses, which gives false and no alert; the join
	/// fails with an alert naming its code; location services are off, which gives false and opens
	/// one URL.
	/// </summary>
	[Theory]
	[InlineData("joined", "OBDII", true, null)]
	[InlineData("already", "OBDII", true, "WiFi has already been connected")]
	[InlineData("invalid", "", false, "The SSID  is invalid")]
	[InlineData("refused", "OBDII", false, null)]
	[InlineData("failure", "OBDII", false, "Error code: 3,")]
	[InlineData("location off", "OBDII", false, null)]
	public async Task ConnectWPA2WifiAnswersEachOutcome(string outcome, string ssid, bool expected, string alertPart)
	{
		var previousApp = Application.Current;
		var manager = NEHotspotConfigurationManager.SharedManager;
		var alerts = new List<AlertArguments>();
		var subscriber = new object();
		// Every alert the page would show is captured and answered at once with false, so
		// ConnectWPA2Wifi never waits on a button.
		MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (p, a) => { alerts.Add(a); a.SetResult(false); });
		var opened = UIApplication.SharedApplication.OpenedUrls;
		// Only the URLs this call opens are counted, and finally removes just those.
		var openedBefore = opened.Count;
		try
		{
			new Application().MainPage = new ContentPage();
			// The network already in use is the requested SSID for the "already" row and "Home"
			// for all the others.
			manager.JoinedSsid = outcome == "already" ? ssid : "Home";
			manager.UserRefuses = outcome == "refused";
			manager.Failure = outcome == "failure" ? NEHotspotConfigurationError.Internal : null;
			CLLocationManager.LocationServicesEnabled = outcome != "location off";

			Assert.Equal(expected, await new WiFiHelper().ConnectWPA2Wifi(ssid));

			Assert.Equal(alertPart == null ? 0 : 1, alerts.Count);
			if (alertPart != null)
				Assert.Contains(alertPart, alerts[0].Message);
			// Only a successful join or an already-joined network leaves the SSID joined; every
			// other outcome leaves "Home".
			Assert.Equal(outcome == "joined" || outcome == "already" ? ssid : "Home", manager.JoinedSsid);
			Assert.Equal(outcome == "location off" ? 1 : 0, opened.Count - openedBefore);
		}
		finally
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
			opened.RemoveRange(openedBefore, opened.Count - openedBefore);
			manager.JoinedSsid = null;
			manager.UserRefuses = false;
			manager.Failure = null;
			CLLocationManager.LocationServicesEnabled = true;
			// The authorization status is reset as well, since the call under test may change it.
			CLLocationManager.Status = CLAuthorizationStatus.NotDetermined;
			Application.Current = previousApp;
		}
	}

	[Fact]
	public void JsonProxySerializesToTheStream()
	{
		var stream = new MemoryStream();
		new JsonProxy().SerializeToStream(stream, new { Name = "Speed", Value = 42 });
		// The output has no whitespace, and the properties keep their declared order.
		Assert.Equal("{\"Name\":\"Speed\",\"Value\":42}", Encoding.UTF8.GetString(stream.ToArray()));
	}

	[Fact]
	public void ColorConverterWritesAARRGGBBAndReadsItBack()
	{
		var color = Color.FromRgba(0x33, 0x66, 0x99, 0xCC);
		var json = JsonConvert.SerializeObject(color, new ColorConverter());
		// The converter writes alpha first: alpha CC, then red 33, green 66 and blue 99 give
		// "CC336699", which reads back as an equal colour.
		Assert.Equal("\"CC336699\"", json);
		Assert.Equal(color, JsonConvert.DeserializeObject<Color>(json, new ColorConverter()));
	}
}
