using UIKit;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
    /// <summary>
    /// iOS tap event arguments.
    /// </summary>
    public class iOSTapEventArgs : TapEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSTapEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized.</param>
		/// <param name="numberOfTaps">Number of taps.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSTapEventArgs(UITapGestureRecognizer gr, int numberOfTaps) : base()
        {
            iOSEventArgsHelper.Fill(this, gr);
            // The caller passes the count: 1 from the single-tap recognizer and 2 from the
            // double-tap one.
            NumberOfTaps = numberOfTaps;
        }
    }
}
