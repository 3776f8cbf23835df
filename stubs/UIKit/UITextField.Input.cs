// Stand-in for Xamarin.iOS UIKit: the keyboard type and the change filter of UITextField. Typing is the host's part
// (TypeText).
using Foundation;

namespace UIKit
{
	/// <summary>
	/// Only Default here; UIKit defines many more keyboard types.
	/// </summary>
	public enum UIKeyboardType { Default }

	public delegate bool UITextFieldChange(UITextField textField, NSRange range, string replacementString);

	public partial class UITextField
	{
		public UIKeyboardType KeyboardType { get; set; }

		public UITextFieldChange ShouldChangeCharacters { get; set; }

		/// <summary>The host's part: the user types text at the end of the field; false when ShouldChangeCharacters refuses it.</summary>
		public bool TypeText(string text)
		{
			var current = Text ?? "";
			if (ShouldChangeCharacters != null && !ShouldChangeCharacters(this, new NSRange(current.Length, 0), text))
				return false;
			Text = current + text;
			return true;
		}
	}
}
