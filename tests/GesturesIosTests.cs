/*
 * Tests the CALVINEX.Gestures iOS renderers. Each test renders a gesture-enabled control through
 * Platform.CreateRenderer, finds a recognizer the renderer attached to the native view, and feeds
 * it states and points through the stub's Deliver helpers. It then checks the events the control
 * raised. Recognizer picks a recognizer by type and an optional predicate. Pan picks the touch pan
 * recognizer, told apart from the scroll-wheel pan by its zero AllowedScrollTypesMask. The tests
 * cover taps on each registered view, cell recognizers, touch down and up until disposal, long
 * press and hover, swipes from pan velocity, and running totals for pan, pinch, rotation and
 * scroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALVINEX.Gestures;
using CALVINEX.Gestures.iOS.EventArgs;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

public class GesturesIosTests
{
	static UIView Render(VisualElement control) => Platform.CreateRenderer(control).NativeView;

	/// <summary>
	/// First throws when no recognizer of the type passes the predicate, so a missing recognizer
	/// fails the test here.
	/// </summary>
	static T Recognizer<T>(UIView view, Func<T, bool> which = null) where T : UIGestureRecognizer =>
		view.GestureRecognizers.OfType<T>().First(which ?? (r => true));

	static UIPanGestureRecognizer Pan(UIView view) => Recognizer<UIPanGestureRecognizer>(view, r => r.AllowedScrollTypesMask == 0);

	/// <summary>
	/// Each type must be rendered by CALVINEX.Gestures.iOS.Renderers.&lt;type name&gt;Renderer,
	/// which the tap test checks.
	/// </summary>
	public static TheoryData<Type> Views => new TheoryData<Type>
	{
		typeof(CALVINEX.Gestures.ListView), typeof(CALVINEX.Gestures.StackLayout), typeof(CALVINEX.Gestures.AbsoluteLayout),
		typeof(CALVINEX.Gestures.Frame), typeof(CALVINEX.Gestures.TimePicker), typeof(CALVINEX.Gestures.DatePicker),
	};

	[Theory]
	[MemberData(nameof(Views))]
	public void RegisteredRendererReportsATapOnItsViewToTheControl(Type type)
	{
		var control = (VisualElement)Activator.CreateInstance(type);
		var renderer = Platform.CreateRenderer(control);
		var window = new UIView(new CGRect(0, 0, 400, 800));
		window.AddSubview(renderer.NativeView);
		renderer.NativeView.Frame = new CGRect(10, 20, 100, 50);
		var tapped = new List<(object, TapEventArgs)>();
		// Tapped is attached by name, so one test serves every type in Views.
		type.GetEvent("Tapped").AddEventHandler(control, new EventHandler<TapEventArgs>((s, e) => tapped.Add((s, e))));

		Recognizer<UITapGestureRecognizer>(renderer.NativeView, r => r.NumberOfTapsRequired == 1).Deliver(UIGestureRecognizerState.Recognized, new CGPoint(5, 6));

		Assert.Equal("CALVINEX.Gestures.iOS.Renderers." + type.Name + "Renderer", renderer.GetType().FullName);
		var (sender, e) = Assert.Single(tapped);
		Assert.Same(control, sender);
		// The touch point (5, 6) is reported as delivered, and ViewPosition matches the native
		// frame set above: x 10, y 20, width 100.
		Assert.Equal((1, 5.0, 6.0, 10.0, 20.0, 100.0), (e.NumberOfTaps, e.Touches[0].X, e.Touches[0].Y, e.ViewPosition.X, e.ViewPosition.Y, e.ViewPosition.Width));
	}

	[Theory]
	[InlineData(typeof(CALVINEX.Gestures.TextCell))]
	[InlineData(typeof(CALVINEX.Gestures.SwitchCell))]
	public void CellRendererAttachesRecognizersToItsTableCell(Type type)
	{
		var cell = (Cell)Activator.CreateInstance(type);
		// The renderer type comes from the Registrar for this cell type, so the test also checks
		// that it is registered.
		var renderer = (CellRenderer)Activator.CreateInstance(Xamarin.Forms.Internals.Registrar.GetHandlerType(type));
		var tableCell = renderer.GetCell(cell, null, new UITableView());
		object sender = null;
		// The sender is kept only when the event reports two taps.
		type.GetEvent("DoubleTapped").AddEventHandler(cell, new EventHandler<TapEventArgs>((s, e) => sender = e.NumberOfTaps == 2 ? s : null));

		Recognizer<UITapGestureRecognizer>(tableCell, r => r.NumberOfTapsRequired == 2).Deliver(UIGestureRecognizerState.Recognized, new CGPoint(1, 1));

		Assert.Same(cell, sender);
	}

	[Fact]
	public void TouchesBeganAndEndedAreDownAndUpUntilTheRendererIsDisposed()
	{
		var frame = new CALVINEX.Gestures.Frame();
		var renderer = Platform.CreateRenderer(frame);
		var view = renderer.NativeView;
		var events = new List<string>();
		frame.Down += (s, e) => events.Add($"Down {e.TriggeringTouches.Length} {e.TriggeringTouches[1].X}");
		frame.Up += (s, e) => events.Add($"Up {e.NumberOfTouches}");

		// Down reports both began touches, the second at x 30; Up reports the one ended touch.
		view.DeliverTouchesBegan(new CGPoint(1, 2), new CGPoint(30, 40));
		view.DeliverTouchesEnded(new CGPoint(30, 40));
		// After Dispose a further touch raises nothing, and the view is left with no recognizers.
		renderer.Dispose();
		view.DeliverTouchesBegan(new CGPoint(1, 2));

		Assert.Equal(new[] { "Down 2 30", "Up 1" }, events);
		Assert.Empty(view.GestureRecognizers);
	}

	[Fact]
	public void LongPressReportsItsDurationAndMouseItsPointer()
	{
		var stack = new CALVINEX.Gestures.StackLayout();
		var view = Render(stack);
		var events = new List<string>();
		// Both long-press events must report a duration of at least 500, and a Cancelled state
		// gives LongPressed with Cancelled true.
		stack.LongPressing += (s, e) => events.Add($"LongPressing {e.Duration >= 500}");
		stack.LongPressed += (s, e) => events.Add($"LongPressed {e.Duration >= 500} {e.Cancelled}");
		stack.MouseEntered += (s, e) => events.Add($"MouseEntered {e.Touches[0].X} {e.Sources[0]}");
		stack.MouseMoved += (s, e) => events.Add($"MouseMoved {e.Touches[0].X}");
		stack.MouseExited += (s, e) => events.Add("MouseExited");
		var longPress = Recognizer<UILongPressGestureRecognizer>(view);
		var hover = Recognizer<UIHoverGestureRecognizer>(view);

		longPress.Deliver(UIGestureRecognizerState.Began, new CGPoint(3, 3));
		longPress.Deliver(UIGestureRecognizerState.Cancelled, new CGPoint(3, 3));
		// Hover Began, Changed and Ended become MouseEntered, MouseMoved and MouseExited, with the
		// touch x and a Mouse source.
		hover.Deliver(UIGestureRecognizerState.Began, new CGPoint(7, 1));
		hover.Deliver(UIGestureRecognizerState.Changed, new CGPoint(9, 1));
		hover.Deliver(UIGestureRecognizerState.Ended, new CGPoint(9, 1));

		Assert.Equal(new[] { "LongPressing True", "LongPressed True True", "MouseEntered 7 Mouse", "MouseMoved 9", "MouseExited" }, events);
	}

	[Theory]
	[InlineData(1200, 50, Direction.Right)]
	[InlineData(-900, 0, Direction.Left)]
	[InlineData(0, -800, Direction.Up)]
	[InlineData(30, 700, Direction.Down)]
	[InlineData(600, 600, Direction.NotClear)]
	[InlineData(200, 0, null)]
	public void PanEndingFastIsASwipeInTheDirectionOfItsVelocity(double vx, double vy, Direction? expected)
	{
		var frame = new CALVINEX.Gestures.Frame();
		var pan = Pan(Render(frame));
		Direction? swiped = null;
		frame.Swiped += (s, e) => swiped = e.Direction;

		// The second point is the velocity, the same at Began and Ended.
		pan.Deliver(UIGestureRecognizerState.Began, new CGPoint(1, 1), new CGPoint(vx, vy), new CGPoint(5, 5));
		pan.Deliver(UIGestureRecognizerState.Ended, new CGPoint(30, 30), new CGPoint(vx, vy), new CGPoint(5, 5));

		Assert.Equal(expected, swiped);
	}

	[Fact]
	public void PanPinchRotateAndScrollKeepTheirTotalsOverASequence()
	{
		var layout = new CALVINEX.Gestures.AbsoluteLayout();
		var view = Render(layout);
		var events = new List<string>();
		layout.Panning += (s, e) => events.Add($"Panning {e.DeltaDistance} {e.TotalDistance}");
		layout.Panned += (s, e) => events.Add($"Panned {e.DeltaDistance} {e.TotalDistance}");
		layout.Pinching += (s, e) => events.Add($"Pinching {e.DeltaScale:0.##} {e.TotalScale:0.##}");
		layout.Pinched += (s, e) => events.Add($"Pinched {e.DeltaScale:0.##} {e.TotalScale:0.##}");
		layout.Rotating += (s, e) => events.Add($"Rotating {e.DeltaAngle:0.#} {e.TotalAngle:0.#}");
		layout.Rotated += (s, e) => events.Add($"Rotated {e.DeltaAngle:0.#} {e.TotalAngle:0.#}");
		layout.ScrollWheelChanged += (s, e) => events.Add($"Scroll {e.ScrollDelta} {e.Sources[0]}");
		var pan = Pan(view);
		var pinch = Recognizer<UIPinchGestureRecognizer>(view);
		var rotate = Recognizer<UIRotationGestureRecognizer>(view);
		var scroll = Recognizer<UIPanGestureRecognizer>(view, r => r.AllowedScrollTypesMask != 0);
		var states = new[] { UIGestureRecognizerState.Began, UIGestureRecognizerState.Changed, UIGestureRecognizerState.Ended };

		// Pan points (10,0), (20,-5) and (30,-10) give deltas (10,0), (10,-5) and (10,-5). Scale
		// 1.5, 2 and 2.5 gives ratio deltas 1.5, 1.33 and 1.25. Rotation steps of pi/6 give 30
		// degrees each, for totals of 30, 60 and 90. Scroll steps -10 each time.
		for (int i = 0; i < 3; i++)
		{
			pan.Deliver(states[i], new CGPoint(10 * (i + 1), -5 * i), new CGPoint(0, 0), new CGPoint(0, 0));
			pinch.Scale = (nfloat)(1 + 0.5 * (i + 1));
			pinch.Deliver(states[i], new CGPoint(0, 0), new CGPoint(9, 9));
			rotate.Rotation = (nfloat)(Math.PI / 6 * (i + 1));
			rotate.Deliver(states[i], new CGPoint(0, 0), new CGPoint(9, 9));
			scroll.Deliver(states[i], new CGPoint(0, -10 * (i + 1)), new CGPoint(0, 0));
		}

		// Events come in pan, pinch, rotate, scroll order at each step, and the Ended step raises
		// no scroll event.
		Assert.Equal(new[]
		{
			"Panning {X=10 Y=0} {X=10 Y=0}", "Pinching 1.5 1.5", "Rotating 30 30", "Scroll {X=0 Y=-10} Mouse",
			"Panning {X=10 Y=-5} {X=20 Y=-5}", "Pinching 1.33 2", "Rotating 30 60", "Scroll {X=0 Y=-10} Mouse",
			"Panned {X=10 Y=-5} {X=30 Y=-10}", "Pinched 1.25 2.5", "Rotated 30 90",
		}, events);
	}
}
