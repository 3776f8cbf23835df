using System;
using UIKit;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Swipe event arguments.
	/// </summary>
	public class iOSSwipeEventArgs : SwipeEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSSwipeEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized</param>
		/// <param name="direction">Swipe direction</param>
		/// <param name="previous">Previous swipe event</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSSwipeEventArgs(UIPanGestureRecognizer gr, Direction direction, PanEventArgs previous) : base(gr, direction, previous) { }
    }
}
