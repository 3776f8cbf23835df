/*
 * Opens the system mail composer with one file attached as generic binary data under its own file
 * name, and dismisses the composer on any finish. When the device cannot send mail it returns
 * without notice.
 */
using MessageUI;
using Foundation;
using Xamarin.Forms;

[assembly: Dependency(typeof(CarScannerXamarinForms.iOS.Common.SendEmailWithFile))]
namespace CarScannerXamarinForms.iOS.Common
{
	public class SendEmailWithFile
	{
		public void SendEmail(string file)
		{
			if (!MFMailComposeViewController.CanSendMail)
				return;
			var mailController = new MFMailComposeViewController();
			mailController.AddAttachmentData(NSData.FromFile(file), "application/octet-stream", System.IO.Path.GetFileName(file));
			mailController.Finished += (sender, e) => e.Controller.DismissViewController(true, null);
			UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(mailController, true, null);
		}
	}
}
