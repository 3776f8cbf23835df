using CoreGraphics;
using UIKit;

using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS long press event arguments.
	/// </summary>
	public class iOSLongPressEventArgs : LongPressEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSLongPressEventArgs"/> class.
		/// </summary>
		/// <param name="gr">gesture recognized for the long press</param>
		/// <param name="duration">duration in ms of the long press</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSLongPressEventArgs(UIGestureRecognizer gr, long duration = 0L) : base()
        {
            iOSEventArgsHelper.Fill(this, gr);
            // Duration is in milliseconds and is computed by the caller. It is not measured here.
            Duration = duration;
        }
    }
}
