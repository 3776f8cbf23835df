/*
 * Builds a page around a gesture-aware frame, prints the data of each of its events, then has the
 * iOS platform create the frame's renderer and plays a tap, a pan and a pinch on the native view's
 * recognizers. It ends by disposing the renderer and printing how many recognizers are left.
 */
using System;
using System.Linq;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace GesturesExample
{
    /// <summary>
    /// A page with a CALVINEX.Gestures.Frame: its renderer is made as the app's platform would make it, then a tap, a
    /// pan that ends in a swipe and a pinch are played on its native view, and every event prints its data.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Xamarin.Forms needs Init before elements are created or renderers are looked up.
            Forms.Init();

            var frame = new CALVINEX.Gestures.Frame();
            frame.Down += (s, e) => Console.WriteLine($"Down        at {Touches(e)}");
            frame.Up += (s, e) => Console.WriteLine($"Up          at {Touches(e)}");
            frame.Tapped += (s, e) => Console.WriteLine($"Tapped      {e.NumberOfTaps} tap(s) at {Touches(e)}, view at {e.ViewPosition.X},{e.ViewPosition.Y}");
            frame.Panning += (s, e) => Console.WriteLine($"Panning     delta {e.DeltaDistance} total {e.TotalDistance} velocity {e.Velocity}");
            frame.Panned += (s, e) => Console.WriteLine($"Panned      total {e.TotalDistance}");
            frame.Swiped += (s, e) => Console.WriteLine($"Swiped      {e.Direction}");
            frame.Pinching += (s, e) => Console.WriteLine($"Pinching    delta {e.DeltaScale:0.###} total {e.TotalScale:0.###} with {e.NumberOfTouches} fingers");
            frame.Pinched += (s, e) => Console.WriteLine($"Pinched     total {e.TotalScale:0.###}");
            frame.TappedCommand = new Command(p => Console.WriteLine($"TappedCommand runs with \"{p}\""));
            frame.TappedCommandParameter = "frame tapped";
            var page = new ContentPage { Content = frame };

            var renderer = Platform.CreateRenderer(frame);
            var view = renderer.NativeView;
            view.Frame = new CGRect(20, 100, 350, 200); // where the layout puts the frame on the page
            Console.WriteLine($"{page.GetType().Name} holds {frame.GetType().FullName}, rendered by {renderer.GetType().FullName} with {view.GestureRecognizers.Length} recognizers");

            // The host's part: what the touch screen and UIKit would deliver.
            Console.WriteLine("-- tap");
            // The touch begins and ends at one point, as a tap does, well inside the 350 by 200
            // view.
            view.DeliverTouchesBegan(new CGPoint(50, 60));
            view.DeliverTouchesEnded(new CGPoint(50, 60));
            // The view holds two tap recognizers, and NumberOfTapsRequired == 1 selects the
            // single-tap one. In NativeGestureHandler, its Recognized state raises Tapping and
            // then Tapped.
            view.GestureRecognizers.OfType<UITapGestureRecognizer>().First(r => r.NumberOfTapsRequired == 1)
                .Deliver(UIGestureRecognizerState.Recognized, new CGPoint(50, 60));

            Console.WriteLine("-- pan ending in a swipe");
            // The scroll-wheel pan allows every scroll type, so the pan that allows none is the
            // touch pan.
            var pan = view.GestureRecognizers.OfType<UIPanGestureRecognizer>().First(r => r.AllowedScrollTypesMask == 0);
            pan.Deliver(UIGestureRecognizerState.Began, new CGPoint(5, 0), new CGPoint(200, 0), new CGPoint(105, 60));
            pan.Deliver(UIGestureRecognizerState.Changed, new CGPoint(60, 4), new CGPoint(900, 40), new CGPoint(160, 64));
            // At Ended, NativeGestureHandler raises Panned. It also raises Swiped when the
            // reported velocity reaches 500 points per second.
            pan.Deliver(UIGestureRecognizerState.Ended, new CGPoint(120, 6), new CGPoint(1200, 50), new CGPoint(220, 66));

            Console.WriteLine("-- pinch");
            var pinch = view.GestureRecognizers.OfType<UIPinchGestureRecognizer>().First();
            // Each pass sets the scale before delivering the state, so the recognizer holds 1.1,
            // 1.5 and 1.8 in turn. Began and Changed print Pinching, and Ended prints Pinched.
            foreach (var (state, scale) in new[] { (UIGestureRecognizerState.Began, 1.1), (UIGestureRecognizerState.Changed, 1.5), (UIGestureRecognizerState.Ended, 1.8) })
            {
                pinch.Scale = (nfloat)scale;
                pinch.Deliver(state, new CGPoint(100, 100), new CGPoint(200, 150));
            }

            renderer.Dispose();
            // The count shows whether disposal took the recognizers off the view.
            Console.WriteLine($"Renderer disposed: {view.GestureRecognizers.Length} recognizers left");
        }

        /// <summary>
        /// Joins the points with spaces, so an event without touches gives an empty string.
        /// </summary>
        static string Touches(CALVINEX.Gestures.BaseGestureEventArgs e) => string.Join(" ", e.Touches);
    }
}
