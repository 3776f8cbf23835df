// Stand-in for Xamarin.iOS MessageUI: the mail composer. The device's mail account is a plain stand-in (CanSendMail,
// the host's part): the composer keeps its attachments, and the user's sending or cancelling is the host's part (Finish).
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;

namespace MessageUI
{
	public enum MFMailComposeResult { Cancelled, Saved, Sent, Failed }

	public partial class MFComposeResultEventArgs : EventArgs
	{
		public MFComposeResultEventArgs(MFMailComposeViewController controller, MFMailComposeResult result) { Controller = controller; Result = result; }
		public MFMailComposeViewController Controller { get; }
		public MFMailComposeResult Result { get; }
	}

	public partial class MFMailComposeViewController : UIViewController
	{
		/// <summary>The host's part: whether the device has a mail account set up.</summary>
		public static bool CanSendMail { get; set; } = true;

		/// <summary>With no mail account the composer cannot be made, as on a device.</summary>
		public MFMailComposeViewController()
		{
			if (!CanSendMail)
				throw new InvalidOperationException("MFMailComposeViewController: no mail account is set up on this device.");
		}

		/// <summary>The files attached so far, as the mail would carry them.</summary>
		public List<(NSData Data, string MimeType, string FileName)> Attachments { get; } = new List<(NSData, string, string)>();

		public event EventHandler<MFComposeResultEventArgs> Finished;

		public void AddAttachmentData(NSData attachment, string mimeType, string fileName) => Attachments.Add((attachment, mimeType, fileName));

		/// <summary>The host's part: the user sends, saves or cancels the mail.</summary>
		public void Finish(MFMailComposeResult result) => Finished?.Invoke(this, new MFComposeResultEventArgs(this, result));
	}
}
