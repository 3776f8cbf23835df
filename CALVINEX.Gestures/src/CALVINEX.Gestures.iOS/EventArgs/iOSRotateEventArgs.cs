using UIKit;
using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Rotate event arguments.
	/// </summary>
	public class iOSRotateEventArgs : RotateEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSRotateEventArgs"/> class.
		/// </summary>
		/// <param name="gr">Gesture recognized</param>
		/// <param name="previous">Previous rotate event</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSRotateEventArgs(UIGestureRecognizer gr, RotateEventArgs previous) : base(gr, previous)
        {
            iOSEventArgsHelper.Fill(this, gr);
            // UIKit gives radians, and these are turned into degrees: a rotation of π/2 becomes
            // 90.
            TotalAngle = ((UIRotationGestureRecognizer)gr).Rotation * 180 / Math.PI;
            // With no previous event, the delta equals the total angle.
            DeltaAngle = TotalAngle - (previous?.TotalAngle ?? 0);
        }
    }
}
