using CoreGraphics;
using UIKit;
using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Pinch event arguments.
	/// </summary>
	public class iOSPinchEventArgs : PinchEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSPinchEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized</param>
		/// <param name="previous">Previous pinch event</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSPinchEventArgs(UIGestureRecognizer gr, PinchEventArgs previous) : base(gr, previous)
        {
            iOSEventArgsHelper.Fill(this, gr);
            TotalScale = ((UIPinchGestureRecognizer)gr).Scale;
            // The delta is a ratio, not a difference. Totals 1.5 and then 1.8 give 1.2. With no
            // previous event, the delta equals the total.
            DeltaScale = TotalScale / (previous?.TotalScale ?? 1);
        }
    }
}
