// Stand-in for Google's User Messaging Platform (consent): the consent information and the consent form. The consent
// server is a plain stand-in whose answers are the host's part (ConsentStatus, CanRequestAds, UpdateError); a presented
// form waits for the user's answer, also the host's part (Answer).
using System;
using Foundation;
using UIKit;

namespace Google.UserMessagingPlatform
{
	public enum ConsentStatus { Unknown, Required, NotRequired, Obtained }

	public partial class RequestParameters : NSObject
	{
		public bool TagForUnderAgeOfConsent { get; set; }
	}

	public partial class ConsentInformation : NSObject
	{
		public static ConsentInformation SharedInstance { get; } = new ConsentInformation();

		/// <summary>The host's part: the status that the consent server keeps for this user.</summary>
		public ConsentStatus ConsentStatus { get; set; }

		/// <summary>The host's part: whether the consent server lets ads be requested.</summary>
		public bool CanRequestAds { get; set; }

		/// <summary>The host's part: the error the consent server answers an update with; null: none.</summary>
		public NSError UpdateError { get; set; }

		public void RequestConsentInfoUpdate(RequestParameters parameters, Action<NSError> completionHandler) => completionHandler(UpdateError);
	}

	public partial class ConsentForm : NSObject
	{
		Action<NSError> dismissed;

		/// <summary>The form on screen, waiting for the user's answer; null when none is.</summary>
		public static ConsentForm Presented { get; private set; }

		public static void LoadWithCompletionHandler(Action<ConsentForm, NSError> completionHandler) => completionHandler(new ConsentForm(), null);

		public void PresentFromViewController(UIViewController viewController, Action<NSError> completionHandler)
		{
			dismissed = completionHandler;
			Presented = this;
		}

		/// <summary>The host's part: the user answers the form, which closes; consent is then obtained and ads may be requested.</summary>
		public void Answer()
		{
			ConsentInformation.SharedInstance.ConsentStatus = ConsentStatus.Obtained;
			ConsentInformation.SharedInstance.CanRequestAds = true;
			Presented = null;
			dismissed?.Invoke(null);
		}
	}
}
