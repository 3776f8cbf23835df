/*
 * Adds touch and mouse gesture reporting to the Xamarin.Forms date picker by handing all gesture
 * work to one GestureHandler built around the control. Each gesture kind has an event whose
 * subscriptions go straight to the handler, plus a command and a command parameter whose setters
 * write straight to it. The handler is created in the constructor and is the only instance state
 * the class keeps, so it exists before any subscription or property assignment can reach it.
 * Static BindableProperty fields register matching names with the Xamarin.Forms property system,
 * but nothing here reads or writes them.
 */
using System;
using Xamarin.Forms;


namespace CALVINEX.Gestures
{
    using System;
    using System.Windows.Input;

    using Xamarin.Forms;

    /// <summary>
    /// Inherits all date-picker behaviour unchanged from Xamarin.Forms.DatePicker and adds only
    /// forwarding members, so changing how a gesture is detected or raised means changing
    /// GestureHandler, not this class.
    /// </summary>
    public class DatePicker : Xamarin.Forms.DatePicker, IGestureAwareControl
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so every forwarding member below
        /// can use it without a null check.
        /// </summary>
        private GestureHandler gestureHandler;

        /// <summary>
        /// BindableProperty.Create is called with only name, return type and declaring type, so the
        /// default value is null and the default binding mode is OneWay; the name string must match
        /// the CLR property DownCommand for XAML to pair them.
        /// </summary>
        public static readonly BindableProperty DownCommandProperty = BindableProperty.Create(
            "DownCommand",
            typeof(ICommand),
            typeof(DatePicker));

        /// <summary>
        /// Typed as object so any value, including null, can be stored as the parameter; each
        /// command property below is paired with a parameter property built the same way.
        /// </summary>
        public static readonly BindableProperty DownCommandParameterProperty =
            BindableProperty.Create(
                "DownCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// Follows the same pattern as DownCommandProperty; renaming the string without renaming
        /// the CLR property breaks that pairing.
        /// </summary>
        public static readonly BindableProperty UpCommandProperty = BindableProperty.Create(
            "UpCommand",
            typeof(ICommand),
            typeof(DatePicker));

        public static readonly BindableProperty UpCommandParameterProperty =
            BindableProperty.Create(
                "UpCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// The -ing and the -ed registrations, such as TappingCommand and TappedCommand, are
        /// separate properties with separate handler slots, so binding one does not set the other.
        /// </summary>
        public static readonly BindableProperty TappingCommandProperty =
            BindableProperty.Create(
                "TappingCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty TappingCommandParameterProperty =
            BindableProperty.Create(
                "TappingCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(
                "TappedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty TappedCommandParameterProperty =
            BindableProperty.Create(
                "TappedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty DoubleTappedCommandProperty =
            BindableProperty.Create(
                "DoubleTappedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty DoubleTappedCommandParameterProperty =
            BindableProperty.Create(
                "DoubleTappedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty LongPressingCommandProperty =
            BindableProperty.Create(
                "LongPressingCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty LongPressingCommandParameterProperty =
            BindableProperty.Create(
                "LongPressingCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty LongPressedCommandProperty =
            BindableProperty.Create(
                "LongPressedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty LongPressedCommandParameterProperty =
            BindableProperty.Create(
                "LongPressedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// Pinch, pan and rotate each get the same -ing and -ed pair of command registrations as
        /// tap and long press, each with its own parameter property.
        /// </summary>
        public static readonly BindableProperty PinchingCommandProperty =
            BindableProperty.Create(
                "PinchingCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty PinchingCommandParameterProperty =
            BindableProperty.Create(
                "PinchingCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty PinchedCommandProperty =
            BindableProperty.Create(
                "PinchedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty PinchedCommandParameterProperty =
            BindableProperty.Create(
                "PinchedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty PanningCommandProperty =
            BindableProperty.Create(
                "PanningCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty PanningCommandParameterProperty =
            BindableProperty.Create(
                "PanningCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty PannedCommandProperty =
            BindableProperty.Create(
                "PannedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty PannedCommandParameterProperty =
            BindableProperty.Create(
                "PannedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// Swipe has a single command and parameter pair, with no -ing counterpart, matching the
        /// single Swiped event further down.
        /// </summary>
        public static readonly BindableProperty SwipedCommandProperty =
            BindableProperty.Create(
                "SwipedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty SwipedCommandParameterProperty =
            BindableProperty.Create(
                "SwipedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty RotatingCommandProperty =
            BindableProperty.Create(
                "RotatingCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty RotatingCommandParameterProperty =
            BindableProperty.Create(
                "RotatingCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty RotatedCommandProperty =
            BindableProperty.Create(
                "RotatedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty RotatedCommandParameterProperty =
            BindableProperty.Create(
                "RotatedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// The three mouse registrations and the scroll wheel one below follow the same
        /// default-null, OneWay pattern as the touch gestures.
        /// </summary>
        public static readonly BindableProperty MouseEnteredCommandProperty =
            BindableProperty.Create(
                "MouseEnteredCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty MouseEnteredCommandParameterProperty =
            BindableProperty.Create(
                "MouseEnteredCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty MouseMovedCommandProperty =
            BindableProperty.Create(
                "MouseMovedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty MouseMovedCommandParameterProperty =
            BindableProperty.Create(
                "MouseMovedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty MouseExitedCommandProperty =
            BindableProperty.Create(
                "MouseExitedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty MouseExitedCommandParameterProperty =
            BindableProperty.Create(
                "MouseExitedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// The last registration; every event below has one command and one parameter property
        /// registered above, 23 pairs in all.
        /// </summary>
        public static readonly BindableProperty ScrollWheelChangedCommandProperty =
            BindableProperty.Create(
                "ScrollWheelChangedCommand",
                typeof(ICommand),
                typeof(DatePicker));

        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty =
            BindableProperty.Create(
                "ScrollWheelChangedCommandParameter",
                typeof(object),
                typeof(DatePicker));

        /// <summary>
        /// Returns the same handler instance the constructor built, so code holding the control can
        /// reach the handler directly instead of going through the forwarding members.
        /// </summary>
        public GestureHandler GestureHandler
        {
            get { return gestureHandler; }
        }

        /// <summary>
        /// The base DatePicker constructor runs first, then the handler is built with this control,
        /// so the handler receives a fully constructed base control.
        /// </summary>
        public DatePicker()
        {
            // Must stay in the constructor: every event accessor and command setter dereferences
            // gestureHandler and would throw NullReferenceException if it ran before this
            // assignment.
            gestureHandler = new GestureHandler(this);
        }

        /// <summary>
        /// Custom add and remove accessors keep no delegate in this class; subscribers are stored
        /// on the handler, so whatever raises the handler's Down event reaches them with the
        /// handler's own sender and arguments.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Down { add { gestureHandler.Down += value; } remove { gestureHandler.Down -= value; } }

        /// <summary>
        /// Write-only: C# code cannot read it back, and assigning null passes null to the handler.
        /// Values applied through DownCommandProperty with SetValue or a binding go to the property
        /// store and do not pass through this setter.
        /// </summary>
        public ICommand DownCommand
        {
            set { gestureHandler.DownCommand = value; }
        }

        /// <summary>
        /// Like the command setter, this writes only to the handler and never to
        /// DownCommandParameterProperty, so GetValue on that property does not show values set
        /// here.
        /// </summary>
        public object DownCommandParameter
        {
            set { gestureHandler.DownCommandParameter = value; }
        }

        /// <summary>
        /// Same forwarding as Down; Up subscribers live on the handler under its Up event.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Up { add { gestureHandler.Up += value; } remove { gestureHandler.Up -= value; } }

        public ICommand UpCommand
        {
            set { gestureHandler.UpCommand = value; }
        }

        public object UpCommandParameter
        {
            set { gestureHandler.UpCommandParameter = value; }
        }

        /// <summary>
        /// Tapping, Tapped and DoubleTapped share TapEventArgs but are three separate handler
        /// events, so a subscriber to one receives nothing from the others.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapping { add { gestureHandler.Tapping += value; } remove { gestureHandler.Tapping -= value; } }

        public ICommand TappingCommand
        {
            set { gestureHandler.TappingCommand = value; }
        }

        public object TappingCommandParameter
        {
            set { gestureHandler.TappingCommandParameter = value; }
        }

        /// <summary>
        /// Subscribing the same delegate twice adds it twice to the handler's invocation list, as
        /// with any multicast delegate, so it would then run twice per raise.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapped { add { gestureHandler.Tapped += value; } remove { gestureHandler.Tapped -= value; } }

        public ICommand TappedCommand
        {
            set { gestureHandler.TappedCommand = value; }
        }

        public object TappedCommandParameter
        {
            set { gestureHandler.TappedCommandParameter = value; }
        }

        /// <summary>
        /// DoubleTapped has its own command slot; setting DoubleTappedCommand does not affect
        /// TappedCommand or TappingCommand.
        /// </summary>
        public event EventHandler<TapEventArgs> DoubleTapped { add { gestureHandler.DoubleTapped += value; } remove { gestureHandler.DoubleTapped -= value; } }

        public ICommand DoubleTappedCommand
        {
            set { gestureHandler.DoubleTappedCommand = value; }
        }

        public object DoubleTappedCommandParameter
        {
            set { gestureHandler.DoubleTappedCommandParameter = value; }
        }

        /// <summary>
        /// LongPressing and LongPressed share LongPressEventArgs and forward to two distinct
        /// handler events.
        /// </summary>
        public event EventHandler<LongPressEventArgs> LongPressing { add { gestureHandler.LongPressing += value; } remove { gestureHandler.LongPressing -= value; } }

        public ICommand LongPressingCommand
        {
            set { gestureHandler.LongPressingCommand = value; }
        }

        public object LongPressingCommandParameter
        {
            set { gestureHandler.LongPressingCommandParameter = value; }
        }

        public event EventHandler<LongPressEventArgs> LongPressed { add { gestureHandler.LongPressed += value; } remove { gestureHandler.LongPressed -= value; } }

        public ICommand LongPressedCommand
        {
            set { gestureHandler.LongPressedCommand = value; }
        }

        public object LongPressedCommandParameter
        {
            set { gestureHandler.LongPressedCommandParameter = value; }
        }

        /// <summary>
        /// Pinching and Pinched share PinchEventArgs; each has its own command and parameter
        /// setters below.
        /// </summary>
        public event EventHandler<PinchEventArgs> Pinching { add { gestureHandler.Pinching += value; } remove { gestureHandler.Pinching -= value; } }

        public ICommand PinchingCommand
        {
            set { gestureHandler.PinchingCommand = value; }
        }

        public object PinchingCommandParameter
        {
            set { gestureHandler.PinchingCommandParameter = value; }
        }

        public event EventHandler<PinchEventArgs> Pinched { add { gestureHandler.Pinched += value; } remove { gestureHandler.Pinched -= value; } }

        public ICommand PinchedCommand
        {
            set { gestureHandler.PinchedCommand = value; }
        }

        public object PinchedCommandParameter
        {
            set { gestureHandler.PinchedCommandParameter = value; }
        }

        /// <summary>
        /// Panning and Panned share PanEventArgs and forward to two distinct handler events.
        /// </summary>
        public event EventHandler<PanEventArgs> Panning { add { gestureHandler.Panning += value; } remove { gestureHandler.Panning -= value; } }

        public ICommand PanningCommand
        {
            set { gestureHandler.PanningCommand = value; }
        }

        public object PanningCommandParameter
        {
            set { gestureHandler.PanningCommandParameter = value; }
        }

        public event EventHandler<PanEventArgs> Panned { add { gestureHandler.Panned += value; } remove { gestureHandler.Panned -= value; } }

        public ICommand PannedCommand
        {
            set { gestureHandler.PannedCommand = value; }
        }

        public object PannedCommandParameter
        {
            set { gestureHandler.PannedCommandParameter = value; }
        }

        /// <summary>
        /// Swiped is the one touch gesture here with a single event rather than an -ing and -ed
        /// pair.
        /// </summary>
        public event EventHandler<SwipeEventArgs> Swiped { add { gestureHandler.Swiped += value; } remove { gestureHandler.Swiped -= value; } }

        public ICommand SwipedCommand
        {
            set { gestureHandler.SwipedCommand = value; }
        }

        public object SwipedCommandParameter
        {
            set { gestureHandler.SwipedCommandParameter = value; }
        }

        /// <summary>
        /// Rotating and Rotated share RotateEventArgs and follow the same forwarding as the pinch
        /// and pan pairs.
        /// </summary>
        public event EventHandler<RotateEventArgs> Rotating { add { gestureHandler.Rotating += value; } remove { gestureHandler.Rotating -= value; } }

        public ICommand RotatingCommand
        {
            set { gestureHandler.RotatingCommand = value; }
        }

        public object RotatingCommandParameter
        {
            set { gestureHandler.RotatingCommandParameter = value; }
        }

        public event EventHandler<RotateEventArgs> Rotated { add { gestureHandler.Rotated += value; } remove { gestureHandler.Rotated -= value; } }

        public ICommand RotatedCommand
        {
            set { gestureHandler.RotatedCommand = value; }
        }

        public object RotatedCommandParameter
        {
            set { gestureHandler.RotatedCommandParameter = value; }
        }

        /// <summary>
        /// MouseEntered, MouseMoved and MouseExited share MouseEventArgs but are forwarded to three
        /// separate handler events.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseEntered { add { gestureHandler.MouseEntered += value; } remove { gestureHandler.MouseEntered -= value; } }

        public ICommand MouseEnteredCommand
        {
            set { gestureHandler.MouseEnteredCommand = value; }
        }

        public object MouseEnteredCommandParameter
        {
            set { gestureHandler.MouseEnteredCommandParameter = value; }
        }

        public event EventHandler<MouseEventArgs> MouseMoved { add { gestureHandler.MouseMoved += value; } remove { gestureHandler.MouseMoved -= value; } }

        public ICommand MouseMovedCommand
        {
            set { gestureHandler.MouseMovedCommand = value; }
        }

        public object MouseMovedCommandParameter
        {
            set { gestureHandler.MouseMovedCommandParameter = value; }
        }

        public event EventHandler<MouseEventArgs> MouseExited { add { gestureHandler.MouseExited += value; } remove { gestureHandler.MouseExited -= value; } }

        public ICommand MouseExitedCommand
        {
            set { gestureHandler.MouseExitedCommand = value; }
        }

        public object MouseExitedCommandParameter
        {
            set { gestureHandler.MouseExitedCommandParameter = value; }
        }

        /// <summary>
        /// ScrollWheelChanged is the only event using ScrollWheelEventArgs; like the rest,
        /// unsubscribing goes to the handler's remove accessor.
        /// </summary>
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged { add { gestureHandler.ScrollWheelChanged += value; } remove { gestureHandler.ScrollWheelChanged -= value; } }

        public ICommand ScrollWheelChangedCommand
        {
            set { gestureHandler.ScrollWheelChangedCommand = value; }
        }

        public object ScrollWheelChangedCommandParameter
        {
            // Like every setter in this class, this one keeps no copy of the value, so the handler
            // is the only place it can be read after assignment.
            set { gestureHandler.ScrollWheelChangedCommandParameter = value; }
        }
    }
}
