// Stand-in for Google Mobile Ads (Xamarin.Google.iOS.MobileAds): the SDK's request configuration and the banner view.
// The ad network is a plain stand-in: a banner has no ad to serve unless the host's part gives one (ServedAdNetwork).
using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Google.MobileAds
{
	public partial class RequestConfiguration : NSObject
	{
		public string[] TestDeviceIdentifiers { get; set; }
	}

	public partial class MobileAds : NSObject
	{
		public static readonly string SimulatorId = "Simulator";

		public static MobileAds SharedInstance { get; } = new MobileAds();

		public RequestConfiguration RequestConfiguration { get; } = new RequestConfiguration();
	}

	public partial struct AdSize
	{
		public CGSize Size;
	}

	public static partial class AdSizeCons
	{
		public static AdSize Banner => new AdSize { Size = new CGSize(320, 50) };
	}

	public partial class Request : NSObject
	{
		public static Request GetDefaultRequest() => new Request();

		public string[] TestDevices { get; set; }
	}

	public partial class BannerViewErrorEventArgs : EventArgs
	{
		public BannerViewErrorEventArgs(NSError error) { Error = error; }
		public NSError Error { get; }
	}

	public partial class BannerView : UIView
	{
		/// <summary>The host's part: the ad network whose ad the next requests get; null: no ad to serve.</summary>
		public static string ServedAdNetwork { get; set; }

		public BannerView(AdSize adSize) : base(new CGRect(CGPoint.Empty, adSize.Size)) { }

		public string AdUnitID { get; set; }
		public UIViewController RootViewController { get; set; }
		public string AdNetworkClassName { get; private set; }

		public event EventHandler AdReceived;
		public event EventHandler<BannerViewErrorEventArgs> ReceiveAdFailed;

		public void LoadRequest(Request request)
		{
			var network = ServedAdNetwork;
			if (network == null)
			{
				ReceiveAdFailed?.Invoke(this, new BannerViewErrorEventArgs(new NSError(new NSString("com.google.admob"), 1, "Request Error: No ad to show.")));
				return;
			}
			AdNetworkClassName = network;
			AdReceived?.Invoke(this, EventArgs.Empty);
		}
	}
}
