/*
 * Attaches nine UIKit recognizers to a native view for a gesture-aware control and turns their
 * callbacks into calls on the control's GestureHandler. Attach builds one handler per view,
 * records it in a table keyed weakly by the view, and Detach looks it up to remove exactly those
 * recognizers. Continuous gestures pass their state through Report, which maps Began and Changed
 * to the "-ing" call and Ended and Cancelled to the "-ed" call. For pan, pinch, rotation and
 * hover, each args is built from the previous one, and Began starts a new chain.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Foundation;
using UIKit;

using CALVINEX.Gestures.iOS.EventArgs;

namespace CALVINEX.Gestures.iOS
{
    /// <summary>
    /// Joins a native view to a control: attaches the UIKit gesture recognizers to the view and reports what they
    /// recognize to the control's <see cref="GestureHandler"/>.
    /// </summary>
    public class NativeGestureHandler
    {
        /// <summary>
        /// The lowest speed, in points per second, at which a pan that ends is a swipe.
        /// </summary>
        const double SwipeVelocity = 500;

        /// <summary>
        /// The handler of each view that has recognizers attached.
        /// </summary>
        static readonly ConditionalWeakTable<UIView, NativeGestureHandler> handlers = new ConditionalWeakTable<UIView, NativeGestureHandler>();

        /// <summary>
        /// Every recognizer, the Down/Up one included, reports to this one handler.
        /// </summary>
        readonly GestureHandler gestureHandler;
        /// <summary>
        /// Kept so Detach removes these recognizers and leaves any others on the view alone.
        /// </summary>
        readonly UIGestureRecognizer[] recognizers;
        readonly Stopwatch longPressTime = new Stopwatch();
        /// <summary>
        /// The last args of each continuous gesture. The next args is built from it, except at
        /// Began, where null is passed so totals start afresh.
        /// </summary>
        PanEventArgs previousPan;
        PinchEventArgs previousPinch;
        RotateEventArgs previousRotate;
        iOSMouseEventArgs previousMouse;

        NativeGestureHandler(UIView view, GestureHandler gestureHandler)
        {
            this.gestureHandler = gestureHandler;
            // The last pan allows every scroll type but no touch types, so only scroll input
            // drives it and it never competes with the touch pan above it.
            recognizers = new UIGestureRecognizer[]
            {
                new DownUpGestureRecognizer(gestureHandler),
                new UITapGestureRecognizer(OnTap),
                new UITapGestureRecognizer(OnDoubleTap) { NumberOfTapsRequired = 2 },
                new UILongPressGestureRecognizer(OnLongPress),
                new UIPanGestureRecognizer(OnPan),
                new UIPinchGestureRecognizer(OnPinch),
                new UIRotationGestureRecognizer(OnRotate),
                new UIHoverGestureRecognizer(OnHover),
                new UIPanGestureRecognizer(OnScroll) { AllowedScrollTypesMask = UIScrollTypeMask.All, AllowedTouchTypes = new NSNumber[0] },
            };
            foreach (var recognizer in recognizers)
                view.AddGestureRecognizer(recognizer);
        }

        /// <summary>
        /// Attaches the recognizers to the view when the element is an <see cref="IGestureAwareControl"/>, after
        /// detaching those of the view's previous element.
        /// </summary>
        /// <param name="view">The renderer's native view, or the cell renderer's table cell.</param>
        /// <param name="element">The renderer's element.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Attach(UIView view, object element)
        {
            // Detaching first lets a renderer call Attach again for a new element. Without it, the
            // old recognizers would stay and handlers.Add would throw on the existing key. A null
            // view or a control that is not gesture-aware ends with nothing attached.
            Detach(view);
            if (view != null && element is IGestureAwareControl control)
                handlers.Add(view, new NativeGestureHandler(view, control.GestureHandler));
        }

        /// <summary>
        /// Detaches the recognizers from the view.
        /// </summary>
        /// <param name="view">The renderer's native view.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Detach(UIView view)
        {
            // A null view, or a view that never got a handler, is left as it is.
            if (view == null || !handlers.TryGetValue(view, out var handler))
                return;
            foreach (var recognizer in handler.recognizers)
                view.RemoveGestureRecognizer(recognizer);
            // Removing the entry lets a later Attach add a new handler for the same view.
            handlers.Remove(view);
        }

        /// <summary>
        /// The direction of a swipe from the angle of its velocity: within 30° of an axis, or not clear.
        /// </summary>
        /// <param name="velocity">The velocity.</param>
        static Direction GetDirection(Xamarin.Forms.Point velocity)
        {
            // Atan2 gives -180° to 180°, and UIKit's Y grows downward, so positive angles point
            // down. For example, (1200, 50) gives about 2.4°, which is Right. (0, 800) gives 90°,
            // which is Down. (-600, -600) gives -135°, which is within 30° of no axis, so the
            // result is NotClear.
            var angle = Math.Atan2(velocity.Y, velocity.X) * 180 / Math.PI;
            if (Math.Abs(angle) <= 30)
                return Direction.Right;
            if (Math.Abs(angle) >= 150)
                return Direction.Left;
            if (Math.Abs(angle - 90) <= 30)
                return Direction.Down;
            if (Math.Abs(angle + 90) <= 30)
                return Direction.Up;
            return Direction.NotClear;
        }

        /// <summary>
        /// Possible and Failed reach neither callback. Recognized has the same value as Ended, so
        /// it counts as an end.
        /// </summary>
        static void Report<T>(UIGestureRecognizerState state, T e, Action<T> ing, Action<T> ed)
        {
            if (state == UIGestureRecognizerState.Began || state == UIGestureRecognizerState.Changed)
                ing(e);
            else if (state == UIGestureRecognizerState.Ended || state == UIGestureRecognizerState.Cancelled)
                ed(e);
        }

        void OnTap(UITapGestureRecognizer gr)
        {
            if (gr.State != UIGestureRecognizerState.Recognized)
                return;
            // The two calls get separate args objects, so a Handled flag set during Tapping is not
            // seen by Tapped.
            gestureHandler.OnTapping(new iOSTapEventArgs(gr, 1));
            gestureHandler.OnTapped(new iOSTapEventArgs(gr, 1));
        }

        void OnDoubleTap(UITapGestureRecognizer gr)
        {
            if (gr.State == UIGestureRecognizerState.Recognized)
                gestureHandler.OnDoubleTapped(new iOSTapEventArgs(gr, 2));
        }

        void OnLongPress(UILongPressGestureRecognizer gr)
        {
            if (gr.State == UIGestureRecognizerState.Began)
                longPressTime.Restart();
            // UIKit reports Began only after MinimumPressDuration has passed, so that time is
            // added to the time since Began. For example, a 0.5 s minimum and 300 ms after Began
            // give 800 ms.
            var duration = (long)(gr.MinimumPressDuration * 1000) + longPressTime.ElapsedMilliseconds;
            Report(gr.State, new iOSLongPressEventArgs(gr, duration), gestureHandler.OnLongPressing, gestureHandler.OnLongPressed);
        }

        void OnPan(UIPanGestureRecognizer gr)
        {
            // Assigning previousPan in the same expression makes this args the base of the next
            // one.
            var e = previousPan = new iOSPanEventArgs(gr, gr.State == UIGestureRecognizerState.Began ? null : previousPan);
            Report(gr.State, e, gestureHandler.OnPanning, gestureHandler.OnPanned);
            var speed = Math.Sqrt(e.Velocity.X * e.Velocity.X + e.Velocity.Y * e.Velocity.Y);
            // The swipe is checked after Report, so Panned comes before Swiped, and a cancelled
            // pan never swipes. For example, a velocity of (1200, 50) gives a speed of about 1201,
            // which passes 500.
            if (gr.State == UIGestureRecognizerState.Ended && speed >= SwipeVelocity)
                gestureHandler.OnSwiped(new iOSSwipeEventArgs(gr, GetDirection(e.Velocity), e));
        }

        void OnPinch(UIPinchGestureRecognizer gr)
        {
            var e = previousPinch = new iOSPinchEventArgs(gr, gr.State == UIGestureRecognizerState.Began ? null : previousPinch);
            Report(gr.State, e, gestureHandler.OnPinching, gestureHandler.OnPinched);
        }

        void OnRotate(UIRotationGestureRecognizer gr)
        {
            var e = previousRotate = new iOSRotateEventArgs(gr, gr.State == UIGestureRecognizerState.Began ? null : previousRotate);
            Report(gr.State, e, gestureHandler.OnRotating, gestureHandler.OnRotated);
        }

        void OnHover(UIHoverGestureRecognizer gr)
        {
            var e = previousMouse = new iOSMouseEventArgs(gr, gr.State == UIGestureRecognizerState.Began ? null : previousMouse);
            // Began, Changed and Ended or Cancelled of the hover map to entered, moved and exited.
            if (gr.State == UIGestureRecognizerState.Began)
                gestureHandler.OnMouseEntered(e);
            else if (gr.State == UIGestureRecognizerState.Changed)
                gestureHandler.OnMouseMoved(e);
            else if (gr.State == UIGestureRecognizerState.Ended || gr.State == UIGestureRecognizerState.Cancelled)
                gestureHandler.OnMouseExited(e);
        }

        void OnScroll(UIPanGestureRecognizer gr)
        {
            if (gr.State != UIGestureRecognizerState.Began && gr.State != UIGestureRecognizerState.Changed)
                return;
            gestureHandler.OnScrollWheelChanged(new iOSScrollWheelEventArgs(gr));
            // The pan's translation accumulates from Began. Resetting it after each report makes
            // the next reading the scroll since this event.
            gr.SetTranslation(CoreGraphics.CGPoint.Empty, gr.View);
        }

        /// <summary>
        /// Reports the touches that begin and end on the view, without recognizing a gesture of its own.
        /// </summary>
        class DownUpGestureRecognizer : UIGestureRecognizer
        {
            readonly GestureHandler gestureHandler;

            public DownUpGestureRecognizer(GestureHandler gestureHandler)
            {
                this.gestureHandler = gestureHandler;
            }

            public override void TouchesBegan(NSSet touches, UIEvent evt)
            {
                base.TouchesBegan(touches, evt);
                // The base call comes first. The state is never changed, so this recognizer
                // reports touches without recognizing a gesture or blocking the others.
                gestureHandler.OnDown(new iOSDownUpEventArgs(this, touches.ToArray<UITouch>()));
            }

            public override void TouchesEnded(NSSet touches, UIEvent evt)
            {
                base.TouchesEnded(touches, evt);
                gestureHandler.OnUp(new iOSDownUpEventArgs(this, touches.ToArray<UITouch>()));
            }
        }
    }
}
