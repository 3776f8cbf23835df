/*
 * Tests the iOS dialog, photo picker, mail and debug-log services that the app registers. Each
 * test gets a fresh key window, whose root controller receives presented pickers and composers,
 * plus a ContentPage and a temporary folder, and all three are disposed afterwards. The
 * constructor calls PresentAlertCustom.Init, and the page dialogs then appear in their own window,
 * where ShownAlert finds them. Dialog tests start the call without awaiting it, press a button
 * through the stub helper, and then await the answer. The debug-log tests point HOME at the
 * temporary folder so that Documents/debug.log is written there, and restore HOME in finally.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CarScannerXamarinForms.Common;
using CarScannerXamarinForms.iOS;
using CarScannerXamarinForms.iOS.Common;
using CarScannerXamarinForms.OBD2;
using MessageUI;
using UIKit;
using Xamarin.Forms;
using Xunit;

public class AlertsTests : IDisposable
{
	// The smallest JPEG file: start-of-image, an empty comment and end-of-image markers.
	static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xFE, 0x00, 0x02, 0xFF, 0xD9 };

	readonly UIWindow window = new UIWindow { RootViewController = new UIViewController() };
	/// <summary>
	/// Each test instance gets its own temporary folder, and Dispose deletes it with everything in
	/// it.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;
	readonly ContentPage page = new ContentPage();

	public AlertsTests()
	{
		window.MakeKeyAndVisible();
		PresentAlertCustom.Init();
	}

	public void Dispose()
	{
		window.Dispose();
		Directory.Delete(folder, true);
	}

	// PresentAlertCustom shows each alert in a window of its own, made key above the app's window.
	static UIAlertController ShownAlert()
	{
		var key = UIApplication.SharedApplication.KeyWindow;
		// Checking the window level tells the alert's window apart from the test's own window
		// before its presented alert is read.
		Assert.Equal(UIWindowLevel.Alert + 1, key.WindowLevel);
		return Assert.IsType<UIAlertController>(key.RootViewController.PresentedViewController);
	}

	[Theory]
	[InlineData("Yes", true)]
	[InlineData("No", false)]
	public async Task DisplayAlertAnswersWhetherAcceptWasPressedAndClosesItsWindow(string pressed, bool expected)
	{
		var answer = page.DisplayAlert("Delete log?", "It cannot be undone", "Yes", "No");
		var alert = ShownAlert();
		// The cancel button "No" comes first in the action list, ahead of the accept button "Yes".
		Assert.Equal(new[] { "No", "Yes" }, Array.ConvertAll(alert.Actions, a => a.Title));

		alert.PressAction(pressed);

		Assert.Equal(expected, await answer);
		// After the press the alert's window is gone and the test's window is key again.
		Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
	}

	[Theory]
	[InlineData("ELM327 v2.1")]
	[InlineData("Forget all")]
	[InlineData("Cancel")]
	public async Task DisplayActionSheetAnswersThePressedButtonsText(string pressed)
	{
		var answer = page.DisplayActionSheet("Adapter", "Cancel", "Forget all", "ELM327 v1.5", "ELM327 v2.1");
		var sheet = ShownAlert();
		Assert.Equal(UIAlertControllerStyle.ActionSheet, sheet.PreferredStyle);
		// The destruction button is given the Destructive style, which marks it apart from the
		// others.
		Assert.Equal(UIAlertActionStyle.Destructive, Array.Find(sheet.Actions, a => a.Title == "Forget all").Style);

		sheet.PressAction(pressed);

		// Each of the cancel, destruction and other buttons answers with its own title.
		Assert.Equal(pressed, await answer);
	}

	[Theory]
	[InlineData("Save", "12345")]
	[InlineData("Cancel", null)]
	public async Task DisplayPromptAsyncAnswersTheTypedTextWithinMaxLengthOrNullOnCancel(string pressed, string expected)
	{
		var answer = page.DisplayPromptAsync("PIN", "Adapter PIN", "Save", "Cancel", "0000", maxLength: 5, initialValue: "12");
		var prompt = ShownAlert();
		var field = Assert.Single(prompt.TextFields);
		Assert.Equal("0000", field.Placeholder);

		// The initial "12" plus "345" makes five characters, exactly maxLength; a sixth is
		// refused, so TypeText returns false. Save then answers "12345", and Cancel answers null
		// even though text was typed.
		Assert.True(field.TypeText("345"));
		Assert.False(field.TypeText("6"));
		prompt.PressAction(pressed);

		Assert.Equal(expected, await answer);
	}

	[Fact]
	public void BusyPagesShowTheNetworkActivityIndicatorUntilAllAreDone()
	{
		var other = new ContentPage();

		// Two pages are busy at once; the indicator must stay visible while either is busy and
		// hide only after both are done.
		page.IsBusy = true;
		other.IsBusy = true;
		page.IsBusy = false;
		Assert.True(UIApplication.SharedApplication.NetworkActivityIndicatorVisible);
		other.IsBusy = false;
		Assert.False(UIApplication.SharedApplication.NetworkActivityIndicatorVisible);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public async Task PhotoPickerServiceGivesThePickedImagesJpegDataOrNullWhenCancelled(bool pick)
	{
		var path = Path.Combine(folder, "dashboard.jpg");
		File.WriteAllBytes(path, Jpeg);

		// The call is started without awaiting, so the picker can be found on the root controller
		// and answered before the stream is awaited.
		var image = DependencyService.Get<IPhotoPickerService>().GetImageStreamAsync();
		var picker = Assert.IsType<UIImagePickerController>(window.RootViewController.PresentedViewController);
		if (pick)
			picker.PickImage(path);
		else
			picker.CancelPicking();

		var stream = await image;
		// The picker is dismissed whether an image was picked or picking was cancelled.
		Assert.Null(window.RootViewController.PresentedViewController);
		if (!pick)
		{
			Assert.Null(stream);
			return;
		}
		var data = new MemoryStream();
		stream.CopyTo(data);
		// The stream must give back the file's bytes unchanged.
		Assert.Equal(Jpeg, data.ToArray());
	}

	[Fact]
	public void SendEmailPresentsAComposerWithTheFileAttached()
	{
		var path = Path.Combine(folder, "log.txt");
		File.WriteAllText(path, "ATZ\r\nELM327 v1.5");

		DependencyService.Get<SendEmailWithFile>().SendEmail(path);

		var composer = Assert.IsType<MFMailComposeViewController>(window.RootViewController.PresentedViewController);
		var attachment = Assert.Single(composer.Attachments);
		Assert.Equal("log.txt", attachment.FileName);
		// The attachment's data is the log file's text, read back unchanged.
		Assert.Equal("ATZ\r\nELM327 v1.5", new StreamReader(attachment.Data.AsStream()).ReadToEnd());
		composer.Finish(MFMailComposeResult.Sent);
		Assert.Null(window.RootViewController.PresentedViewController);

		// With no mail account on the device no composer is made or shown.
		MFMailComposeViewController.CanSendMail = false;
		try
		{
			DependencyService.Get<SendEmailWithFile>().SendEmail(path);
			Assert.Null(window.RootViewController.PresentedViewController);
		}
		finally
		{
			// CanSendMail is static, so it is restored even if an assertion fails.
			MFMailComposeViewController.CanSendMail = true;
		}
	}

	[Fact]
	public void DebugStreamAppendsToTheLogInTheDocumentsFolderClearsAndCloses()
	{
		var home = Environment.GetEnvironmentVariable("HOME");
		// DebugStream puts its log under HOME/Documents, so HOME is pointed at the temporary
		// folder.
		Environment.SetEnvironmentVariable("HOME", folder);
		try
		{
			var log = Path.Combine(folder, "Documents", "debug.log");
			var debug = new DebugStream();

			debug.Write(new byte[] { (byte)'A', (byte)'T' });
			debug.WriteByte((byte)'Z');
			// ReadShared is needed because DebugStream still holds the log open while these reads
			// happen.
			Assert.Equal("ATZ", ReadShared(log));
			debug.Clear();
			Assert.Equal("", ReadShared(log));
			debug.Write(new byte[] { (byte)'O', (byte)'K' });
			// While the stream is open, an exclusive open of the log must throw, which shows
			// DebugStream holds the file.
			Assert.Throws<IOException>(() => File.Open(log, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose());
			debug.Close();
			// After Close the exclusive open succeeds, so Close released the file.
			File.Open(log, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
			debug.WriteByte((byte)'!');
			debug.Close();
			// "ATZ" was cleared, "OK" was written, and the WriteByte after Close was appended,
			// giving "OK!".
			Assert.Equal("OK!", File.ReadAllText(log));
		}
		finally
		{
			Environment.SetEnvironmentVariable("HOME", home);
		}
	}

	[Fact]
	public void LinesLoggedThroughPclDebugStreamReachTheDebugLog()
	{
		var home = Environment.GetEnvironmentVariable("HOME");
		Environment.SetEnvironmentVariable("HOME", folder);
		// The shared DebugStream is closed first, so its next write opens the log under the
		// temporary HOME and not a file it opened earlier.
		var debug = DependencyService.Get<DebugStream>();
		try
		{
			debug.Close();
			var log = new PCLDebugStream();
			log.WriteLine("MFIBluetoothConnection.ConnectAsync");
			log.WriteLine("Accessory found {0} {1}", "OBDLink MX+", "A1");
			// The format arguments are filled in, and each line ends with a bare "\n".
			Assert.Equal("MFIBluetoothConnection.ConnectAsync\nAccessory found OBDLink MX+ A1\n", ReadShared(Path.Combine(folder, "Documents", "debug.log")));
		}
		finally
		{
			// Closed again so the log in the temporary folder is released before Dispose deletes
			// the folder.
			debug.Close();
			Environment.SetEnvironmentVariable("HOME", home);
		}
	}

	static string ReadShared(string path)
	{
		// FileShare.ReadWrite lets the log be read while DebugStream keeps it open for writing.
		using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			return new StreamReader(stream).ReadToEnd();
	}
}
