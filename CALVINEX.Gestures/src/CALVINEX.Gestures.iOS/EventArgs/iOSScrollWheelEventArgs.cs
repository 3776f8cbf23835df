using CoreGraphics;
using UIKit;
using static CALVINEX.Gestures.iOS.EventArgs.iOSEventArgsHelper;
using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Scroll wheel event arguments.
	/// </summary>
	public class iOSScrollWheelEventArgs : ScrollWheelEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSScrollWheelEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSScrollWheelEventArgs(UIPanGestureRecognizer gr) : base(gr)
        {
            FillMouse(this, gr);
            // OnScroll resets the translation after each report, so this is the scroll since the
            // last event.
            ScrollDelta = ToPoint(gr.TranslationInView(gr.View));
        }
    }
}
