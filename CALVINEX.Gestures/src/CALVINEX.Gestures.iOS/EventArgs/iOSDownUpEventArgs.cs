using UIKit;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS down up event arguments.
	/// </summary>
	public class iOSDownUpEventArgs : DownUpEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSDownUpEventArgs"/> class.
		/// </summary>
		/// <param name="gr">The gesture recognized</param>
		/// <param name="triggeringTouches">The touch events defining the gesture</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSDownUpEventArgs(UIGestureRecognizer gr, UITouch[] triggeringTouches)
        {
            iOSEventArgsHelper.Fill(this, gr);
            // Holds only the touches that began or ended in this call. Touches, filled above,
            // holds every touch the recognizer tracks.
            TriggeringTouches = System.Array.ConvertAll(triggeringTouches, t => iOSEventArgsHelper.ToPoint(t.LocationInView(gr.View)));
        }
    }
}
