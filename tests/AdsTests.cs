using System;
using System.Threading.Tasks;
using AppTrackingTransparency;
using CarScannerXamarinForms.Common;
using CarScannerXamarinForms.iOS.Common;
using Foundation;
using Google.MobileAds;
using Google.UserMessagingPlatform;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

public class AdsTests : IDisposable
{
	readonly UIWindow window = new UIWindow { RootViewController = new UIViewController() };
	readonly ConsentInformation consent = ConsentInformation.SharedInstance;

	public AdsTests()
	{
		window.MakeKeyAndVisible();
	}

	public void Dispose()
	{
		// ConsentForm.Presented is static and later tests assert whether it is null, so a form
		// left unanswered is answered here.
		ConsentForm.Presented?.Answer();
		consent.ConsentStatus = ConsentStatus.Unknown;
		consent.CanRequestAds = false;
		consent.UpdateError = null;
		ATTrackingManager.UserAnswer = ATTrackingManagerAuthorizationStatus.Denied;
		BannerView.ServedAdNetwork = null;
		UserCachedData.SessionCache.IsAdsDisplayable = false;
		window.Dispose();
	}

	static IUMPConsent Consent => DependencyService.Get<IUMPConsent>();

	/// <summary>
	/// The form is expected when consent is required, when force is true even though consent is not
	/// required, and when the status is unknown; answering it must then let ads show.
	/// </summary>
	[Theory]
	[InlineData(ConsentStatus.Required, false)]
	[InlineData(ConsentStatus.NotRequired, true)]
	[InlineData(ConsentStatus.Unknown, false)]
	public async Task ValidateConsentPresentsTheFormWhenRequiredForcedOrUnknownAndTheAnswerLetsAdsShow(ConsentStatus status, bool force)
	{
		consent.ConsentStatus = status;

		// The error callback fails the test, so any error reported here counts as a failure.
		await Consent.ValidateConsent(force, text => Assert.Fail(text), new CarScannerXamarinForms.Common.MobileAds.RequestConfiguration());

		Assert.NotNull(ConsentForm.Presented);
		ConsentForm.Presented.Answer();
		Assert.True(Consent.CanDisplayAds);
		Assert.True(UserCachedData.SessionCache.IsAdsDisplayable);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public async Task ValidateConsentWhenNotRequiredFollowsCanRequestAds(bool canRequestAds)
	{
		consent.ConsentStatus = ConsentStatus.NotRequired;
		consent.CanRequestAds = canRequestAds;
		// IsAdsDisplayable starts at the opposite of the expected value, so the assertion proves
		// ValidateConsent wrote it rather than left it.
		UserCachedData.SessionCache.IsAdsDisplayable = !canRequestAds;

		await Consent.ValidateConsent(false, text => Assert.Fail(text), new CarScannerXamarinForms.Common.MobileAds.RequestConfiguration());

		Assert.Null(ConsentForm.Presented);
		Assert.Equal(canRequestAds, Consent.CanDisplayAds);
		Assert.Equal(canRequestAds, UserCachedData.SessionCache.IsAdsDisplayable);
	}

	[Fact]
	public async Task ValidateConsentGivesAnUpdateErrorsTextToTheCallback()
	{
		consent.ConsentStatus = ConsentStatus.Required;
		// The callback must receive exactly this error's text, and no form is shown after the
		// update fails.
		consent.UpdateError = new NSError(new NSString("UMP"), 7, "No consent server");
		string reported = null;

		await Consent.ValidateConsent(false, text => reported = text, new CarScannerXamarinForms.Common.MobileAds.RequestConfiguration());

		Assert.Equal("No consent server", reported);
		Assert.Null(ConsentForm.Presented);
	}

	[Theory]
	[InlineData(ConsentStatus.Required, true)]
	[InlineData(ConsentStatus.NotRequired, false)]
	public void DisplayConsentIfRequiredPresentsTheFormOnlyWhenRequired(ConsentStatus status, bool presented)
	{
		consent.ConsentStatus = status;

		Consent.DisplayConsentIfRequired();

		Assert.Equal(presented, ConsentForm.Presented != null);
	}

	/// <summary>
	/// A null served network makes the banner report a failed load; the AdMob adapter name makes it
	/// report a loaded one.
	/// </summary>
	[Theory]
	[InlineData(null, false)]
	[InlineData("GADMAdapterGoogleAdMobAds", true)]
	public async Task AdMobRendererShowsABannerOnTheAdMobViewAndReportsLoadedOrFailed(string servedAdNetwork, bool loaded)
	{
		consent.ConsentStatus = ConsentStatus.NotRequired;
		BannerView.ServedAdNetwork = servedAdNetwork;
		var view = new AdMobView();
		var reported = new TaskCompletionSource<bool>();
		view.AdLoaded += (s, e) => reported.TrySetResult(true);
		view.AdFailedToLoad += (s, e) => reported.TrySetResult(false);

		var renderer = Platform.CreateRenderer(view);

		// The renderer's native view must hold exactly one subview: the banner, with the app's ad
		// unit ID and the key window's root controller.
		var banner = Assert.IsType<BannerView>(Assert.Single(renderer.NativeView.Subviews));
		Assert.Equal("ca-app-pub-0000000000000000/0000000000", banner.AdUnitID);
		Assert.Same(window.RootViewController, banner.RootViewController);
		// The five-second delay bounds the wait: if neither ad event fires, the delay task wins
		// and Assert.Same fails instead of hanging.
		Assert.Same(reported.Task, await Task.WhenAny(reported.Task, Task.Delay(5000)));
		Assert.Equal(loaded, await reported.Task);
	}

	/// <summary>
	/// Only an Authorized answer gives true; Denied gives false.
	/// </summary>
	[Theory]
	[InlineData(ATTrackingManagerAuthorizationStatus.Denied, false)]
	[InlineData(ATTrackingManagerAuthorizationStatus.Authorized, true)]
	public async Task TrackingRequestHelperIsTrueOnlyWhenAuthorized(ATTrackingManagerAuthorizationStatus answer, bool expected)
	{
		ATTrackingManager.UserAnswer = answer;

		Assert.Equal(expected, await TrackingRequestHelper.AskTrackingPermissionAsync());
	}
}
