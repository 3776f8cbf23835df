/*
 * Holds, for one control, an event, a command and a command parameter for each of eighteen gesture
 * events: down and up, taps, long press, pinch, pan, swipe, rotation, mouse hover and scroll
 * wheel. The platform calls a gesture's On… method, which hands its event, command, parameter and
 * args to Raise. Raise raises the event with the control as sender and then runs the command. The
 * static BindableProperty fields declare a name and type for each command and parameter, with
 * GestureHandler as the declaring type.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>Keeps the gesture events and commands of a control. The platform reports each gesture through the
    /// On… method of its event: the event is raised with the control as sender, and its command runs.</summary>
    public class GestureHandler
    {
        /// <summary>The control whose gestures are handled: the sender of the events</summary>
        readonly IGestureAwareControl control;

        /// <summary>Creates the handler of <paramref name="control"/></summary>
        public GestureHandler(IGestureAwareControl control)
        {
            // Stored as given, without a null check. It becomes the sender of every event raised
            // through Raise.
            this.control = control;
        }

        /// <summary>
        /// NativeGestureHandler's Down/Up recognizer raises this from TouchesBegan, with the
        /// touches of that call.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Down;
        /// <summary>
        /// A plain auto-property: Raise reads the value here, not through DownCommandProperty.
        /// </summary>
        public ICommand DownCommand { get; set; }
        /// <summary>
        /// When this is null, the command receives the DownUpEventArgs instead.
        /// </summary>
        public object DownCommandParameter { get; set; }
        /// <summary>
        /// No default value is given to Create, so it defaults to null.
        /// </summary>
        public static readonly BindableProperty DownCommandProperty = Create(nameof(DownCommand), typeof(ICommand));
        public static readonly BindableProperty DownCommandParameterProperty = Create(nameof(DownCommandParameter), typeof(object));
        public void OnDown(DownUpEventArgs e) => Raise(Down, DownCommand, DownCommandParameter, e);

        public event EventHandler<DownUpEventArgs> Up;
        public ICommand UpCommand { get; set; }
        public object UpCommandParameter { get; set; }
        public static readonly BindableProperty UpCommandProperty = Create(nameof(UpCommand), typeof(ICommand));
        public static readonly BindableProperty UpCommandParameterProperty = Create(nameof(UpCommandParameter), typeof(object));
        /// <summary>
        /// Called from TouchesEnded of the same recognizer, once per set of ended touches.
        /// </summary>
        public void OnUp(DownUpEventArgs e) => Raise(Up, UpCommand, UpCommandParameter, e);

        public event EventHandler<TapEventArgs> Tapping;
        public ICommand TappingCommand { get; set; }
        public object TappingCommandParameter { get; set; }
        public static readonly BindableProperty TappingCommandProperty = Create(nameof(TappingCommand), typeof(ICommand));
        public static readonly BindableProperty TappingCommandParameterProperty = Create(nameof(TappingCommandParameter), typeof(object));
        /// <summary>
        /// Called just before OnTapped for each recognized single tap, so Tapping subscribers and
        /// their command run first.
        /// </summary>
        public void OnTapping(TapEventArgs e) => Raise(Tapping, TappingCommand, TappingCommandParameter, e);

        public event EventHandler<TapEventArgs> Tapped;
        public ICommand TappedCommand { get; set; }
        public object TappedCommandParameter { get; set; }
        public static readonly BindableProperty TappedCommandProperty = Create(nameof(TappedCommand), typeof(ICommand));
        public static readonly BindableProperty TappedCommandParameterProperty = Create(nameof(TappedCommandParameter), typeof(object));
        /// <summary>
        /// TappedCommand runs last of all for a tap, after TappingCommand and the Tapped event.
        /// </summary>
        public void OnTapped(TapEventArgs e) => Raise(Tapped, TappedCommand, TappedCommandParameter, e);

        public event EventHandler<TapEventArgs> DoubleTapped;
        public ICommand DoubleTappedCommand { get; set; }
        public object DoubleTappedCommandParameter { get; set; }
        public static readonly BindableProperty DoubleTappedCommandProperty = Create(nameof(DoubleTappedCommand), typeof(ICommand));
        public static readonly BindableProperty DoubleTappedCommandParameterProperty = Create(nameof(DoubleTappedCommandParameter), typeof(object));
        /// <summary>
        /// Only the two-tap recognizer calls this, with NumberOfTaps 2, and no Tapping event comes
        /// before it.
        /// </summary>
        public void OnDoubleTapped(TapEventArgs e) => Raise(DoubleTapped, DoubleTappedCommand, DoubleTappedCommandParameter, e);

        public event EventHandler<LongPressEventArgs> LongPressing;
        public ICommand LongPressingCommand { get; set; }
        public object LongPressingCommandParameter { get; set; }
        public static readonly BindableProperty LongPressingCommandProperty = Create(nameof(LongPressingCommand), typeof(ICommand));
        public static readonly BindableProperty LongPressingCommandParameterProperty = Create(nameof(LongPressingCommandParameter), typeof(object));
        /// <summary>
        /// Raised for Began and Changed of a long press, with Duration counting the minimum press
        /// time plus the time since Began.
        /// </summary>
        public void OnLongPressing(LongPressEventArgs e) => Raise(LongPressing, LongPressingCommand, LongPressingCommandParameter, e);

        public event EventHandler<LongPressEventArgs> LongPressed;
        public ICommand LongPressedCommand { get; set; }
        public object LongPressedCommandParameter { get; set; }
        public static readonly BindableProperty LongPressedCommandProperty = Create(nameof(LongPressedCommand), typeof(ICommand));
        public static readonly BindableProperty LongPressedCommandParameterProperty = Create(nameof(LongPressedCommandParameter), typeof(object));
        /// <summary>
        /// Both Ended and Cancelled of a long press arrive here.
        /// </summary>
        public void OnLongPressed(LongPressEventArgs e) => Raise(LongPressed, LongPressedCommand, LongPressedCommandParameter, e);

        public event EventHandler<PinchEventArgs> Pinching;
        public ICommand PinchingCommand { get; set; }
        public object PinchingCommandParameter { get; set; }
        public static readonly BindableProperty PinchingCommandProperty = Create(nameof(PinchingCommand), typeof(ICommand));
        public static readonly BindableProperty PinchingCommandParameterProperty = Create(nameof(PinchingCommandParameter), typeof(object));
        /// <summary>
        /// Pinching covers Began and Changed. Each args after Began is built from the one before
        /// it.
        /// </summary>
        public void OnPinching(PinchEventArgs e) => Raise(Pinching, PinchingCommand, PinchingCommandParameter, e);

        public event EventHandler<PinchEventArgs> Pinched;
        public ICommand PinchedCommand { get; set; }
        public object PinchedCommandParameter { get; set; }
        public static readonly BindableProperty PinchedCommandProperty = Create(nameof(PinchedCommand), typeof(ICommand));
        public static readonly BindableProperty PinchedCommandParameterProperty = Create(nameof(PinchedCommandParameter), typeof(object));
        /// <summary>
        /// Ended and Cancelled of a pinch both raise Pinched.
        /// </summary>
        public void OnPinched(PinchEventArgs e) => Raise(Pinched, PinchedCommand, PinchedCommandParameter, e);

        public event EventHandler<PanEventArgs> Panning;
        public ICommand PanningCommand { get; set; }
        public object PanningCommandParameter { get; set; }
        public static readonly BindableProperty PanningCommandProperty = Create(nameof(PanningCommand), typeof(ICommand));
        public static readonly BindableProperty PanningCommandParameterProperty = Create(nameof(PanningCommandParameter), typeof(object));
        /// <summary>
        /// Only the touch pan raises this, while the scroll-wheel pan goes to OnScrollWheelChanged.
        /// </summary>
        public void OnPanning(PanEventArgs e) => Raise(Panning, PanningCommand, PanningCommandParameter, e);

        public event EventHandler<PanEventArgs> Panned;
        public ICommand PannedCommand { get; set; }
        public object PannedCommandParameter { get; set; }
        public static readonly BindableProperty PannedCommandProperty = Create(nameof(PannedCommand), typeof(ICommand));
        public static readonly BindableProperty PannedCommandParameterProperty = Create(nameof(PannedCommandParameter), typeof(object));
        /// <summary>
        /// For an ending pan this runs before OnSwiped, so Panned subscribers see the end of the
        /// pan first.
        /// </summary>
        public void OnPanned(PanEventArgs e) => Raise(Panned, PannedCommand, PannedCommandParameter, e);

        public event EventHandler<SwipeEventArgs> Swiped;
        public ICommand SwipedCommand { get; set; }
        public object SwipedCommandParameter { get; set; }
        public static readonly BindableProperty SwipedCommandProperty = Create(nameof(SwipedCommand), typeof(ICommand));
        public static readonly BindableProperty SwipedCommandParameterProperty = Create(nameof(SwipedCommandParameter), typeof(object));
        /// <summary>
        /// Reached only by a pan that ends at 500 points per second or more. Its args take the
        /// touches, sources and view position of the last pan args.
        /// </summary>
        public void OnSwiped(SwipeEventArgs e) => Raise(Swiped, SwipedCommand, SwipedCommandParameter, e);

        public event EventHandler<RotateEventArgs> Rotating;
        public ICommand RotatingCommand { get; set; }
        public object RotatingCommandParameter { get; set; }
        public static readonly BindableProperty RotatingCommandProperty = Create(nameof(RotatingCommand), typeof(ICommand));
        public static readonly BindableProperty RotatingCommandParameterProperty = Create(nameof(RotatingCommandParameter), typeof(object));
        /// <summary>
        /// Fed by the rotation recognizer's Began and Changed states.
        /// </summary>
        public void OnRotating(RotateEventArgs e) => Raise(Rotating, RotatingCommand, RotatingCommandParameter, e);

        public event EventHandler<RotateEventArgs> Rotated;
        public ICommand RotatedCommand { get; set; }
        public object RotatedCommandParameter { get; set; }
        public static readonly BindableProperty RotatedCommandProperty = Create(nameof(RotatedCommand), typeof(ICommand));
        public static readonly BindableProperty RotatedCommandParameterProperty = Create(nameof(RotatedCommandParameter), typeof(object));
        /// <summary>
        /// Fed by Ended and Cancelled of a rotation.
        /// </summary>
        public void OnRotated(RotateEventArgs e) => Raise(Rotated, RotatedCommand, RotatedCommandParameter, e);

        public event EventHandler<MouseEventArgs> MouseEntered;
        public ICommand MouseEnteredCommand { get; set; }
        public object MouseEnteredCommandParameter { get; set; }
        public static readonly BindableProperty MouseEnteredCommandProperty = Create(nameof(MouseEnteredCommand), typeof(ICommand));
        public static readonly BindableProperty MouseEnteredCommandParameterProperty = Create(nameof(MouseEnteredCommandParameter), typeof(object));
        /// <summary>
        /// Raised when the hover recognizer begins, as a pointer comes over the view.
        /// </summary>
        public void OnMouseEntered(MouseEventArgs e) => Raise(MouseEntered, MouseEnteredCommand, MouseEnteredCommandParameter, e);

        public event EventHandler<MouseEventArgs> MouseMoved;
        public ICommand MouseMovedCommand { get; set; }
        public object MouseMovedCommandParameter { get; set; }
        public static readonly BindableProperty MouseMovedCommandProperty = Create(nameof(MouseMovedCommand), typeof(ICommand));
        public static readonly BindableProperty MouseMovedCommandParameterProperty = Create(nameof(MouseMovedCommandParameter), typeof(object));
        /// <summary>
        /// Raised for each Changed state of the hover recognizer.
        /// </summary>
        public void OnMouseMoved(MouseEventArgs e) => Raise(MouseMoved, MouseMovedCommand, MouseMovedCommandParameter, e);

        public event EventHandler<MouseEventArgs> MouseExited;
        public ICommand MouseExitedCommand { get; set; }
        public object MouseExitedCommandParameter { get; set; }
        public static readonly BindableProperty MouseExitedCommandProperty = Create(nameof(MouseExitedCommand), typeof(ICommand));
        public static readonly BindableProperty MouseExitedCommandParameterProperty = Create(nameof(MouseExitedCommandParameter), typeof(object));
        /// <summary>
        /// Ended and Cancelled of a hover both end up here.
        /// </summary>
        public void OnMouseExited(MouseEventArgs e) => Raise(MouseExited, MouseExitedCommand, MouseExitedCommandParameter, e);

        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged;
        public ICommand ScrollWheelChangedCommand { get; set; }
        public object ScrollWheelChangedCommandParameter { get; set; }
        public static readonly BindableProperty ScrollWheelChangedCommandProperty = Create(nameof(ScrollWheelChangedCommand), typeof(ICommand));
        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = Create(nameof(ScrollWheelChangedCommandParameter), typeof(object));
        /// <summary>
        /// Called only for Began and Changed. The translation is reset after each call, so each
        /// args holds the scroll since the previous one.
        /// </summary>
        public void OnScrollWheelChanged(ScrollWheelEventArgs e) => Raise(ScrollWheelChanged, ScrollWheelChangedCommand, ScrollWheelChangedCommandParameter, e);

        /// <summary>
        /// Shared by all 36 BindableProperty fields above.
        /// </summary>
        static BindableProperty Create(string propertyName, Type returnType) => BindableProperty.Create(propertyName, returnType, typeof(GestureHandler));

        /// <summary>Raises the event with the control as sender, then runs the command with its parameter (the event
        /// args where none is set) when it can execute</summary>
        void Raise<T>(EventHandler<T> handler, ICommand command, object parameter, T e)
        {
            // The null-conditional call skips the event when nobody subscribed. A Handled flag set
            // by a subscriber does not stop the command.
            handler?.Invoke(control, e);
            // For example, with TappedCommandParameter "x" the command receives "x"; without a
            // parameter it receives the TapEventArgs.
            var commandParameter = parameter ?? e;
            // CanExecute gets the same value as Execute. A null command, or false from CanExecute,
            // skips the command without notice.
            if (command != null && command.CanExecute(commandParameter))
                command.Execute(commandParameter);
        }
    }
}
