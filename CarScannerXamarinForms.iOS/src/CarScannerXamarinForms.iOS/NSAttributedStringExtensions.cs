/*
 * Builds an attributed string whose tail, from a start index to the end, is a tappable mailto
 * link.
 */
using Foundation;
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    public static class NSAttributedStringExtensions
    {
        public static NSAttributedString GetFormattedEmail(string text, int start)
        {
            var email = text.Substring(start);
            var attributedString = new NSMutableAttributedString(text);
            attributedString.AddAttribute(UIStringAttributeKey.Link, new NSUrl("mailto:" + email), new NSRange(start, email.Length));
            return attributedString;
        }
    }
}
