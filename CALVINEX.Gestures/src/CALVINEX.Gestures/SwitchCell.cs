/*
 * Gives a Xamarin.Forms switch cell a full set of gesture hooks (touch, pinch, pan, swipe, rotate,
 * mouse and scroll wheel) by forwarding each one to a single GestureHandler that the cell owns.
 * The handler is built lazily, with the cell passed in as its owner. Every instance member below
 * reaches it only through the GestureHandler property, so whichever member is used first creates
 * it. Each gesture gets the same pieces: an event whose add and remove go to the handler's event,
 * a write-only command and command parameter stored on the handler, and static BindableProperty
 * fields that reuse the handler's own property objects instead of registering new ones.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
	/// <summary>
	/// Derives from the stock switch cell, so its toggle behaviour is inherited unchanged; the
	/// IGestureAwareControl contract is met through the GestureHandler property.
	/// </summary>
	public class SwitchCell : global::Xamarin.Forms.SwitchCell, IGestureAwareControl
	{
		/// <summary>
		/// Backing field for the handler; it stays null until the GestureHandler property is first
		/// read.
		/// </summary>
		private GestureHandler gestureHandler;
		/// <summary>
		/// The null-coalescing assignment creates the handler on the first read and returns that
		/// same instance on every later read, so all events, commands and parameters set through
		/// this cell land on one object. The cell itself is handed to the constructor, which gives
		/// the handler a reference to the cell it serves.
		/// </summary>
		public GestureHandler GestureHandler => gestureHandler ?? (gestureHandler = new GestureHandler(this));

		/// <summary>
		/// Adding or removing a handler goes straight to the handler's Down event. Even a remove on
		/// a fresh cell first forces the handler to be created.
		/// </summary>
		public event EventHandler<DownUpEventArgs> Down { add { GestureHandler.Down += value; } remove { GestureHandler.Down -= value; } }
		/// <summary>
		/// In this static initializer the name GestureHandler binds to the type rather than the
		/// instance property. C# allows either reading when a property and its type share a name,
		/// and only the type's static member fits here. The field therefore holds the very
		/// BindableProperty object declared by GestureHandler, and nothing is registered for
		/// SwitchCell itself.
		/// </summary>
		public static readonly BindableProperty DownCommandProperty = GestureHandler.DownCommandProperty;
		/// <summary>
		/// Set-only: the command is stored on the handler and cannot be read back from the cell.
		/// Code that needs the current value must read it through the GestureHandler property.
		/// </summary>
		public ICommand DownCommand { set { GestureHandler.DownCommand = value; } }
		public static readonly BindableProperty DownCommandParameterProperty = GestureHandler.DownCommandParameterProperty;
		/// <summary>
		/// Like the command, only a setter is exposed, and the value is passed unchanged to the
		/// handler's matching property.
		/// </summary>
		public object DownCommandParameter { set { GestureHandler.DownCommandParameter = value; } }

		/// <summary>
		/// Up mirrors Down in shape and shares DownUpEventArgs with it, so one subscriber method
		/// can serve both events.
		/// </summary>
		public event EventHandler<DownUpEventArgs> Up { add { GestureHandler.Up += value; } remove { GestureHandler.Up -= value; } }
		public static readonly BindableProperty UpCommandProperty = GestureHandler.UpCommandProperty;
		public ICommand UpCommand { set { GestureHandler.UpCommand = value; } }
		public static readonly BindableProperty UpCommandParameterProperty = GestureHandler.UpCommandParameterProperty;
		public object UpCommandParameter { set { GestureHandler.UpCommandParameter = value; } }

		/// <summary>
		/// Tapping, Tapped and DoubleTapped all carry TapEventArgs, and each has its own command
		/// and parameter on the handler.
		/// </summary>
		public event EventHandler<TapEventArgs> Tapping { add { GestureHandler.Tapping += value; } remove { GestureHandler.Tapping -= value; } }
		public static readonly BindableProperty TappingCommandProperty = GestureHandler.TappingCommandProperty;
		public ICommand TappingCommand { set { GestureHandler.TappingCommand = value; } }
		public static readonly BindableProperty TappingCommandParameterProperty = GestureHandler.TappingCommandParameterProperty;
		public object TappingCommandParameter { set { GestureHandler.TappingCommandParameter = value; } }

		public event EventHandler<TapEventArgs> Tapped { add { GestureHandler.Tapped += value; } remove { GestureHandler.Tapped -= value; } }
		public static readonly BindableProperty TappedCommandProperty = GestureHandler.TappedCommandProperty;
		public ICommand TappedCommand { set { GestureHandler.TappedCommand = value; } }
		public static readonly BindableProperty TappedCommandParameterProperty = GestureHandler.TappedCommandParameterProperty;
		public object TappedCommandParameter { set { GestureHandler.TappedCommandParameter = value; } }

		public event EventHandler<TapEventArgs> DoubleTapped { add { GestureHandler.DoubleTapped += value; } remove { GestureHandler.DoubleTapped -= value; } }
		public static readonly BindableProperty DoubleTappedCommandProperty = GestureHandler.DoubleTappedCommandProperty;
		public ICommand DoubleTappedCommand { set { GestureHandler.DoubleTappedCommand = value; } }
        public static readonly BindableProperty DoubleTappedCommandParameterProperty = GestureHandler.DoubleTappedCommandParameterProperty;
		public object DoubleTappedCommandParameter { set { GestureHandler.DoubleTappedCommandParameter = value; } }

		/// <summary>
		/// LongPressing and LongPressed share LongPressEventArgs. Their command, parameter and
		/// bindable-property members follow the same forwarding pattern as Down.
		/// </summary>
		public event EventHandler<LongPressEventArgs> LongPressing { add { GestureHandler.LongPressing += value; } remove { GestureHandler.LongPressing -= value; } }
		public static readonly BindableProperty LongPressingCommandProperty = GestureHandler.LongPressingCommandProperty;
		public ICommand LongPressingCommand { set { GestureHandler.LongPressingCommand = value; } }
		public static readonly BindableProperty LongPressingCommandParameterProperty = GestureHandler.LongPressingCommandParameterProperty;
		public object LongPressingCommandParameter { set { GestureHandler.LongPressingCommandParameter = value; } }

		public event EventHandler<LongPressEventArgs> LongPressed { add { GestureHandler.LongPressed += value; } remove { GestureHandler.LongPressed -= value; } }
		public static readonly BindableProperty LongPressedCommandProperty = GestureHandler.LongPressedCommandProperty;
		public ICommand LongPressedCommand { set { GestureHandler.LongPressedCommand = value; } }
		public static readonly BindableProperty LongPressedCommandParameterProperty = GestureHandler.LongPressedCommandParameterProperty;
		public object LongPressedCommandParameter { set { GestureHandler.LongPressedCommandParameter = value; } }

		/// <summary>
		/// Pinching and Pinched share PinchEventArgs, and each maps one-to-one onto the handler
		/// member of the same name.
		/// </summary>
		public event EventHandler<PinchEventArgs> Pinching { add { GestureHandler.Pinching += value; } remove { GestureHandler.Pinching -= value; } }
		public static readonly BindableProperty PinchingCommandProperty = GestureHandler.PinchingCommandProperty;
		public ICommand PinchingCommand { set { GestureHandler.PinchingCommand = value; } }
		public static readonly BindableProperty PinchingCommandParameterProperty = GestureHandler.PinchingCommandParameterProperty;
		public object PinchingCommandParameter { set { GestureHandler.PinchingCommandParameter = value; } }

		public event EventHandler<PinchEventArgs> Pinched { add { GestureHandler.Pinched += value; } remove { GestureHandler.Pinched -= value; } }
		public static readonly BindableProperty PinchedCommandProperty = GestureHandler.PinchedCommandProperty;
		public ICommand PinchedCommand { set { GestureHandler.PinchedCommand = value; } }
		public static readonly BindableProperty PinchedCommandParameterProperty = GestureHandler.PinchedCommandParameterProperty;
		public object PinchedCommandParameter { set { GestureHandler.PinchedCommandParameter = value; } }

		/// <summary>
		/// Panning and Panned share PanEventArgs. As elsewhere, assigning PanningCommand also
		/// instantiates the handler if nothing has touched it yet.
		/// </summary>
		public event EventHandler<PanEventArgs> Panning { add { GestureHandler.Panning += value; } remove { GestureHandler.Panning -= value; } }
		public static readonly BindableProperty PanningCommandProperty = GestureHandler.PanningCommandProperty;
		public ICommand PanningCommand { set { GestureHandler.PanningCommand = value; } }
		public static readonly BindableProperty PanningCommandParameterProperty = GestureHandler.PanningCommandParameterProperty;
		public object PanningCommandParameter { set { GestureHandler.PanningCommandParameter = value; } }

		public event EventHandler<PanEventArgs> Panned { add { GestureHandler.Panned += value; } remove { GestureHandler.Panned -= value; } }
		public static readonly BindableProperty PannedCommandProperty = GestureHandler.PannedCommandProperty;
		public ICommand PannedCommand { set { GestureHandler.PannedCommand = value; } }
		public static readonly BindableProperty PannedCommandParameterProperty = GestureHandler.PannedCommandParameterProperty;
		public object PannedCommandParameter { set { GestureHandler.PannedCommandParameter = value; } }

		/// <summary>
		/// Swiped is the only gesture in this list with no matching in-progress member; pinch, pan
		/// and rotate each come in pairs.
		/// </summary>
		public event EventHandler<SwipeEventArgs> Swiped { add { GestureHandler.Swiped += value; } remove { GestureHandler.Swiped -= value; } }
		public static readonly BindableProperty SwipedCommandProperty = GestureHandler.SwipedCommandProperty;
		public ICommand SwipedCommand { set { GestureHandler.SwipedCommand = value; } }
		public static readonly BindableProperty SwipedCommandParameterProperty = GestureHandler.SwipedCommandParameterProperty;
		public object SwipedCommandParameter { set { GestureHandler.SwipedCommandParameter = value; } }

		/// <summary>
		/// Rotating and Rotated share RotateEventArgs and forward to the handler exactly like the
		/// pinch and pan pairs above.
		/// </summary>
		public event EventHandler<RotateEventArgs> Rotating { add { GestureHandler.Rotating += value; } remove { GestureHandler.Rotating -= value; } }
		public static readonly BindableProperty RotatingCommandProperty = GestureHandler.RotatingCommandProperty;
		public ICommand RotatingCommand { set { GestureHandler.RotatingCommand = value; } }
		public static readonly BindableProperty RotatingCommandParameterProperty = GestureHandler.RotatingCommandParameterProperty;
		public object RotatingCommandParameter { set { GestureHandler.RotatingCommandParameter = value; } }

		public event EventHandler<RotateEventArgs> Rotated { add { GestureHandler.Rotated += value; } remove { GestureHandler.Rotated -= value; } }
		public static readonly BindableProperty RotatedCommandProperty = GestureHandler.RotatedCommandProperty;
		public ICommand RotatedCommand { set { GestureHandler.RotatedCommand = value; } }
		public static readonly BindableProperty RotatedCommandParameterProperty = GestureHandler.RotatedCommandParameterProperty;
		public object RotatedCommandParameter { set { GestureHandler.RotatedCommandParameter = value; } }

		/// <summary>
		/// MouseEntered, MouseMoved and MouseExited all carry MouseEventArgs and each forwards to
		/// the identically named handler member.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseEntered { add { GestureHandler.MouseEntered += value; } remove { GestureHandler.MouseEntered -= value; } }
		public static readonly BindableProperty MouseEnteredCommandProperty = GestureHandler.MouseEnteredCommandProperty;
		public ICommand MouseEnteredCommand { set { GestureHandler.MouseEnteredCommand = value; } }
		public static readonly BindableProperty MouseEnteredCommandParameterProperty = GestureHandler.MouseEnteredCommandParameterProperty;
		public object MouseEnteredCommandParameter { set { GestureHandler.MouseEnteredCommandParameter = value; } }

		public event EventHandler<MouseEventArgs> MouseMoved { add { GestureHandler.MouseMoved += value; } remove { GestureHandler.MouseMoved -= value; } }
		public static readonly BindableProperty MouseMovedCommandProperty = GestureHandler.MouseMovedCommandProperty;
		public ICommand MouseMovedCommand { set { GestureHandler.MouseMovedCommand = value; } }
		public static readonly BindableProperty MouseMovedCommandParameterProperty = GestureHandler.MouseMovedCommandParameterProperty;
		public object MouseMovedCommandParameter { set { GestureHandler.MouseMovedCommandParameter = value; } }

		public event EventHandler<MouseEventArgs> MouseExited { add { GestureHandler.MouseExited += value; } remove { GestureHandler.MouseExited -= value; } }
		public static readonly BindableProperty MouseExitedCommandProperty = GestureHandler.MouseExitedCommandProperty;
		public ICommand MouseExitedCommand { set { GestureHandler.MouseExitedCommand = value; } }
		public static readonly BindableProperty MouseExitedCommandParameterProperty = GestureHandler.MouseExitedCommandParameterProperty;
		public object MouseExitedCommandParameter { set { GestureHandler.MouseExitedCommandParameter = value; } }

		/// <summary>
		/// ScrollWheelChanged uses its own ScrollWheelEventArgs and ends the list of forwarded
		/// gestures. A new gesture would need an event, a command setter, a parameter setter and
		/// both property fields here in the same shape, with matching members on GestureHandler for
		/// them to forward to.
		/// </summary>
		public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged { add { GestureHandler.ScrollWheelChanged += value; } remove { GestureHandler.ScrollWheelChanged -= value; } }
		public static readonly BindableProperty ScrollWheelChangedCommandProperty = GestureHandler.ScrollWheelChangedCommandProperty;
		public ICommand ScrollWheelChangedCommand { set { GestureHandler.ScrollWheelChangedCommand = value; } }
		public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = GestureHandler.ScrollWheelChangedCommandParameterProperty;
		/// <summary>
		/// The parameter is stored on the handler alongside ScrollWheelChangedCommand; the cell
		/// keeps no copy of any command or parameter, so the handler is the single source for them.
		/// </summary>
		public object ScrollWheelChangedCommandParameter { set { GestureHandler.ScrollWheelChangedCommandParameter = value; } }
	}
}
