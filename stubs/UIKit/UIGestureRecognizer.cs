// Stand-in for Xamarin.iOS UIKit: gesture recognizers, touches, a view's recognizers and point conversion between
// views. The touch screen is the host's: Deliver sets a recognizer's state and touches as UIKit would after reading
// the screen and runs its targets; DeliverTouchesBegan/Ended hand touches to the recognizers as UIKit's touch
// delivery would.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized = Ended }

	[Flags]
	public enum UIScrollTypeMask : ulong { Discrete = 1, Continuous = 2, All = 3 }

	public partial class UIEvent : NSObject
	{
	}

	public partial class UITouch : NSObject
	{
		readonly CGPoint location;

		public UITouch(UIView view, CGPoint location) { View = view; this.location = location; }

		public UIView View { get; }

		public CGPoint LocationInView(UIView view) => View.ConvertPointToView(location, view);
	}

	public partial class UIGestureRecognizer : NSObject
	{
		readonly List<Action> targets = new List<Action>();
		UITouch[] touches = new UITouch[0];

		public UIView View { get; internal set; }
		public UIGestureRecognizerState State { get; set; }
		public NSNumber[] AllowedTouchTypes { get; set; }
		public nint NumberOfTouches => touches.Length;

		public void AddTarget(Action action) => targets.Add(action);

		public CGPoint LocationOfTouch(nint touchIndex, UIView inView) => touches[touchIndex].LocationInView(inView);

		public CGPoint LocationInView(UIView view)
		{
			nfloat x = 0, y = 0;
			foreach (var touch in touches)
			{
				var p = touch.LocationInView(view);
				x += p.X / touches.Length;
				y += p.Y / touches.Length;
			}
			return new CGPoint(x, y);
		}

		public virtual void TouchesBegan(NSSet touches, UIEvent evt) { }

		public virtual void TouchesEnded(NSSet touches, UIEvent evt) { }

		/// <summary>The host's part: UIKit has read the screen; the recognizer is in <paramref name="state"/> with
		/// fingers at these points of its view, and its targets run.</summary>
		public void Deliver(UIGestureRecognizerState state, params CGPoint[] touchesInView)
		{
			State = state;
			touches = Array.ConvertAll(touchesInView, p => new UITouch(View, p));
			foreach (var target in targets.ToArray())
				target();
		}

		internal void ReceiveTouches(UITouch[] delivered, bool began)
		{
			touches = delivered;
			var set = NSSet.MakeNSObjectSet(delivered);
			if (began)
				TouchesBegan(set, new UIEvent());
			else
				TouchesEnded(set, new UIEvent());
		}
	}

	public partial class UITapGestureRecognizer : UIGestureRecognizer
	{
		public UITapGestureRecognizer(Action<UITapGestureRecognizer> action) { AddTarget(() => action(this)); }
		public nuint NumberOfTapsRequired { get; set; } = 1;
	}

	public partial class UILongPressGestureRecognizer : UIGestureRecognizer
	{
		public UILongPressGestureRecognizer(Action<UILongPressGestureRecognizer> action) { AddTarget(() => action(this)); }
		public double MinimumPressDuration { get; set; } = 0.5;
	}

	public partial class UIPinchGestureRecognizer : UIGestureRecognizer
	{
		public UIPinchGestureRecognizer(Action<UIPinchGestureRecognizer> action) { AddTarget(() => action(this)); }
		public nfloat Scale { get; set; } = 1;
	}

	public partial class UIRotationGestureRecognizer : UIGestureRecognizer
	{
		public UIRotationGestureRecognizer(Action<UIRotationGestureRecognizer> action) { AddTarget(() => action(this)); }
		/// <summary>Radians.</summary>
		public nfloat Rotation { get; set; }
	}

	public partial class UIHoverGestureRecognizer : UIGestureRecognizer
	{
		public UIHoverGestureRecognizer(Action<UIHoverGestureRecognizer> action) { AddTarget(() => action(this)); }
	}

	public partial class UIPanGestureRecognizer : UIGestureRecognizer
	{
		CGPoint translation, origin, velocity;

		public UIPanGestureRecognizer(Action<UIPanGestureRecognizer> action) { AddTarget(() => action(this)); }

		public UIScrollTypeMask AllowedScrollTypesMask { get; set; }

		public CGPoint TranslationInView(UIView view) => new CGPoint(translation.X - origin.X, translation.Y - origin.Y);

		public void SetTranslation(CGPoint translation, UIView view) => origin = new CGPoint(this.translation.X - translation.X, this.translation.Y - translation.Y);

		public CGPoint VelocityInView(UIView view) => velocity;

		/// <summary>The host's part: as <see cref="UIGestureRecognizer.Deliver"/>, with the movement since the pan
		/// began (finger or scroll wheel) and its speed in points per second.</summary>
		public void Deliver(UIGestureRecognizerState state, CGPoint translation, CGPoint velocity, params CGPoint[] touchesInView)
		{
			if (state == UIGestureRecognizerState.Began)
				origin = CGPoint.Empty;
			this.translation = translation;
			this.velocity = velocity;
			Deliver(state, touchesInView);
		}
	}

	public partial class UIView
	{
		readonly List<UIGestureRecognizer> gestureRecognizers = new List<UIGestureRecognizer>();

		public UIGestureRecognizer[] GestureRecognizers => gestureRecognizers.ToArray();

		public void AddGestureRecognizer(UIGestureRecognizer gestureRecognizer)
		{
			gestureRecognizers.Add(gestureRecognizer);
			gestureRecognizer.View = this;
		}

		public void RemoveGestureRecognizer(UIGestureRecognizer gestureRecognizer)
		{
			if (gestureRecognizers.Remove(gestureRecognizer))
				gestureRecognizer.View = null;
		}

		CGPoint OriginInWindow()
		{
			nfloat x = 0, y = 0;
			for (var view = this; view != null; view = view.Superview)
			{
				x += view.Frame.X;
				y += view.Frame.Y;
			}
			return new CGPoint(x, y);
		}

		/// <summary>The point of this view in <paramref name="toView"/>'s coordinates (the window's where null).</summary>
		public CGPoint ConvertPointToView(CGPoint point, UIView toView)
		{
			var from = OriginInWindow();
			var to = toView?.OriginInWindow() ?? CGPoint.Empty;
			return new CGPoint(point.X + from.X - to.X, point.Y + from.Y - to.Y);
		}

		public CGRect ConvertRectToView(CGRect rect, UIView toView) => new CGRect(ConvertPointToView(rect.Location, toView), rect.Size);

		/// <summary>The host's part: fingers touch down on this view at these points; the recognizers of the view and
		/// of the views that hold it get the touches.</summary>
		public void DeliverTouchesBegan(params CGPoint[] locations) => DeliverTouches(locations, true);

		/// <summary>The host's part: fingers lift from this view at these points.</summary>
		public void DeliverTouchesEnded(params CGPoint[] locations) => DeliverTouches(locations, false);

		void DeliverTouches(CGPoint[] locations, bool began)
		{
			var touches = Array.ConvertAll(locations, p => new UITouch(this, p));
			for (var view = this; view != null; view = view.Superview)
				foreach (var recognizer in view.GestureRecognizers)
					recognizer.ReceiveTouches(touches, began);
		}
	}
}
