using static CALVINEX.Gestures.iOS.EventArgs.iOSMouseEventArgs;
using static CALVINEX.Gestures.iOS.EventArgs.iOSEventArgsHelper;
using UIKit;
using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Pan event arguments.
	/// </summary>
	public class iOSPanEventArgs : PanEventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSPanEventArgs"/> class.
		/// </summary>
		/// <param name="gr">The pan gesture recognized</param>
		/// <param name="previous">Previous pan event</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSPanEventArgs(UIPanGestureRecognizer gr, BaseGestureEventArgs previous) : base(gr, previous)
        {
            Fill(this, gr);
            // On Began there is no previous pan, so the previous total is (0,0) and the delta
            // equals the total.
            var previousTotal = (previous as PanEventArgs)?.TotalDistance ?? default(Xamarin.Forms.Point);
            TotalDistance = ToPoint(gr.TranslationInView(gr.View));
            // For example, totals (60,4) and then (120,6) give a delta of (60,2).
            DeltaDistance = new Xamarin.Forms.Point(TotalDistance.X - previousTotal.X, TotalDistance.Y - previousTotal.Y);
            Velocity = ToPoint(gr.VelocityInView(gr.View));
        }

    }
}
