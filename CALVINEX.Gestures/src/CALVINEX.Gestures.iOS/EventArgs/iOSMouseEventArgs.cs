using CoreGraphics;
using UIKit;

using static CALVINEX.Gestures.iOS.EventArgs.iOSEventArgsHelper;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
    /// <summary>
    /// iOS mouse event arguments.
    /// </summary>
    public class iOSMouseEventArgs : MouseEventArgs
    {
		/// <summary>
		/// The last timestamp.
		/// </summary>
		private readonly long Timestamp;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSMouseEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized</param>
		/// <param name="previous">Previous mouse event</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSMouseEventArgs(UIHoverGestureRecognizer gr, iOSMouseEventArgs previous) : base()
        {
            // Touches gets the single pointer position and Sources gets the shared Mouse source.
            FillMouse(this, gr);
        }
    }
}
