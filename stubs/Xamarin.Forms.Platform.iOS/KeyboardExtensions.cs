// Stand-in for Xamarin.Forms.Platform.iOS: the keyboard of a Forms entry as a UIKit keyboard type.
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public static partial class KeyboardExtensions
	{
		public static UIKeyboardType ToUIKeyboardType(this Keyboard keyboard) => UIKeyboardType.Default;
	}
}
