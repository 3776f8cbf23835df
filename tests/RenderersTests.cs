/*
 * Checks that Platform.CreateRenderer picks the iOS app's renderers for Forms elements and that
 * they set up the native views. The gradient tests cover colours, and points and frame across
 * resizes. The other tests cover a label turned into a mailto link, the page renderer applying the
 * stored "AppTheme" preference to its window or to the key window, and the date picker's cleared
 * input assistant groups. The constructor runs before each test, loading the app assembly and
 * calling Forms.Init.
 */
using System.Reflection;
using CarScannerXamarinForms;
using CarScannerXamarinForms.iOS;
using Controls.iOS.Renderers;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Essentials.Controls;
using Xamarin.Forms.Platform.iOS;
using Xunit;

public class RenderersTests
{
	public RenderersTests()
	{
		// On a device the app's assembly is loaded before Forms.Init registers its renderers.
		Assembly.Load("CarScannerXamarinForms.iOS");
		Forms.Init();
	}

	/// <summary>
	/// Compares to 6 decimal places, since the points are nfloat values computed by the renderer.
	/// </summary>
	static void AssertPoint(double x, double y, CGPoint point)
	{
		Assert.Equal(x, (double)point.X, 6);
		Assert.Equal(y, (double)point.Y, 6);
	}

	[Theory]
	[InlineData(0, 0, 0.5, 1, 0.5)]
	[InlineData(90, 0.5, 1, 0.5, 0)]
	[InlineData(45, 0.5, 1, 0.5, 0)]
	public void GradientLayerRendererColoursTheLayerAndComputesItsPointsOnEachSizeChange(double angle, double startX, double startY, double endX, double endY)
	{
		var gradient = new GradientLayer { Colors = new[] { Color.FromRgb(255, 0, 0), Color.FromRgb(0, 0, 255) }, Angle = angle };
		var renderer = Assert.IsType<GradientLayerRenderer>(Platform.CreateRenderer(gradient));
		var layer = Assert.IsType<CAGradientLayer>(renderer.Layer);

		// Components are red, green, blue and alpha, so the first colour is opaque red and the
		// second opaque blue.
		Assert.Equal(new nfloat[] { 1, 0, 0, 1 }, layer.Colors[0].Components);
		Assert.Equal(new nfloat[] { 0, 0, 1, 1 }, layer.Colors[1].Components);

		gradient.Layout(new Rectangle(0, 0, 200, 100));
		AssertPoint(startX, startY, layer.StartPoint);
		AssertPoint(endX, endY, layer.EndPoint);
		// The layer's frame follows the element's bounds after each Layout.
		Assert.Equal(new CGRect(0, 0, 200, 100), layer.Frame);

		gradient.Layout(new Rectangle(0, 0, 100, 300));
		AssertPoint(startX, startY, layer.StartPoint);
		AssertPoint(endX, endY, layer.EndPoint);
		Assert.Equal(new CGRect(0, 0, 100, 300), layer.Frame);

		gradient.Layout(new Rectangle(0, 0, 92, 92));
		AssertPoint(startX, startY, layer.StartPoint);
		AssertPoint(endX, endY, layer.EndPoint);
	}

	[Fact]
	public void HyperLinkLabelRendererShowsTheTextAsAnEmailLink()
	{
		var renderer = Assert.IsType<HyperLinkLabelRenderer>(Platform.CreateRenderer(new HyperLinkLabel { Text = "support@example.com" }));
		var label = renderer.Control;

		Assert.Equal("support@example.com", label.AttributedText.Value);
		var link = label.AttributedText.GetAttribute(UIStringAttributeKey.Link, 0, out var range);
		Assert.Equal("mailto:support@example.com", Assert.IsType<NSUrl>(link).AbsoluteString);
		// The link covers the whole text: 19 characters from index 0, the length of the address.
		Assert.Equal((0, 19), ((int)range.Location, (int)range.Length));
		Assert.Equal(14, (double)label.Font.PointSize);
		Assert.Equal((0, 0, 0, 1), ((double)label.TextColor.Red, (double)label.TextColor.Green, (double)label.TextColor.Blue, (double)label.TextColor.Alpha));
		Assert.Equal(UITextAlignment.Left, label.TextAlignment);
		Assert.Equal(0, (int)label.Lines);
	}

	[Theory]
	[InlineData(OSAppTheme.Dark, UIUserInterfaceStyle.Dark)]
	[InlineData(null, UIUserInterfaceStyle.Unspecified)]
	public void PageRendererAppliesTheStoredThemeToTheWindow(OSAppTheme? storedTheme, UIUserInterfaceStyle expected)
	{
		if (storedTheme != null)
			Preferences.Set("AppTheme", (int)storedTheme);
		// A page not yet in a window (as on a first start) keeps its renderer.
		Assert.IsType<CarScannerXamarinForms.iOS.CustomRenderers.PageRenderer>(Platform.CreateRenderer(new ContentPage()));
		var window = new UIWindow { OverrideUserInterfaceStyle = UIUserInterfaceStyle.Light };
		var renderer = new CarScannerXamarinForms.iOS.CustomRenderers.PageRenderer();
		// The renderer's view is put in a window before SetElement, so the theme has a window to
		// apply to.
		window.AddSubview(renderer.View);
		try
		{
			renderer.SetElement(new ContentPage());

			Assert.Equal(expected, window.OverrideUserInterfaceStyle);
		}
		finally
		{
			Preferences.Remove("AppTheme");
			window.Dispose();
		}
	}

	[Fact]
	public void PageRendererAppliesTheStoredThemeToTheKeyWindowForAPageUnderTheAppsShell()
	{
		Preferences.Set("AppTheme", (int)OSAppTheme.Dark);
		var appDelegate = new AppDelegate();
		try
		{
			appDelegate.FinishedLaunching(UIApplication.SharedApplication, new NSDictionary());
			// The page is parented under the shell's main page, and the renderer then sets the
			// theme on the application's key window.
			Platform.CreateRenderer(new ContentPage { Parent = Xamarin.Forms.Application.Current.MainPage });

			Assert.Equal(UIUserInterfaceStyle.Dark, UIApplication.SharedApplication.KeyWindow.OverrideUserInterfaceStyle);
		}
		finally
		{
			Preferences.Remove("AppTheme");
			// Terminating, disposing the window and clearing Application.Current keep the next
			// test from seeing this app.
			appDelegate.WillTerminate(UIApplication.SharedApplication);
			appDelegate.Window?.Dispose();
			Xamarin.Forms.Application.Current = null;
		}
	}

	[Fact]
	public void FixDatePickerRendererClearsTheInputAssistantBarGroups()
	{
		var renderer = Assert.IsAssignableFrom<DatePickerRenderer>(Platform.CreateRenderer(new DatePicker()));

		Assert.Null(renderer.Control.InputAssistantItem.LeadingBarButtonGroups);
		Assert.Null(renderer.Control.InputAssistantItem.TrailingBarButtonGroups);
	}
}
