using Foundation;
using UIKit;

using CoreAnimation;
using CoreGraphics;

using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Event Arguments helper
	/// </summary>
	public static class iOSEventArgsHelper
	{
		/// <summary>
		/// The mouse source.
		/// </summary>
		private readonly static TouchSource[] MouseSource;

		/// <summary>
		/// Initializes the <see cref="T:CALVINEX.Gestures.iOS.EventArgs.iOSEventArgsHelper"/> class.
		/// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		static iOSEventArgsHelper()
		{
			// A single array is shared by every mouse event, so no event may change its contents.
			MouseSource = new[] { TouchSource.Mouse };
		}

		/// <summary>
		/// Fills what every event has from the touches of the recognizer: their positions in its view and their source,
		/// the view's position on the screen and whether the gesture was cancelled.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <param name="gr">The gesture recognizer.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		public static void Fill(BaseGestureEventArgs e, UIGestureRecognizer gr)
		{
			// There is one point per touch. With no touches, Touches and Sources are both empty
			// arrays.
			var touches = new Xamarin.Forms.Point[gr.NumberOfTouches];
			for (int i = 0; i < touches.Length; i++)
				touches[i] = ToPoint(gr.LocationOfTouch(i, gr.View));
			e.Touches = touches;
			// Sources is kept the same length as Touches, with Touch in every slot.
			e.Sources = Array.ConvertAll(touches, t => TouchSource.Touch);
			FillView(e, gr);
		}

		/// <summary>
		/// Fills what every event has from the mouse pointer of the recognizer.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <param name="gr">The gesture recognizer.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillMouse(BaseGestureEventArgs e, UIGestureRecognizer gr)
		{
			// A pointer has one position, so Touches always has exactly one entry here.
			e.Touches = new[] { ToPoint(gr.LocationInView(gr.View)) };
			e.Sources = MouseSource;
			FillView(e, gr);
		}

		/// <summary>
		/// Converts a point of UIKit.
		/// </summary>
		/// <param name="point">The point.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		public static Xamarin.Forms.Point ToPoint(CGPoint point)
		{
			return new Xamarin.Forms.Point(point.X, point.Y);
		}

	    [MethodImpl(MethodImplOptions.NoInlining)]
		static void FillView(BaseGestureEventArgs e, UIGestureRecognizer gr)
		{
			// A null target converts to window coordinates, so ViewPosition is the view's
			// rectangle in its window.
			var position = gr.View.ConvertRectToView(gr.View.Bounds, null);
			e.ViewPosition = new Xamarin.Forms.Rectangle(position.X, position.Y, position.Width, position.Height);
			// Cancelled is true only in the Cancelled state, so failed gestures are not counted as
			// cancelled.
			e.Cancelled = gr.State == UIGestureRecognizerState.Cancelled;
		}
	}
}
