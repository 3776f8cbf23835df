/*
 * Extends the Xamarin.Forms frame with eighteen gesture, mouse and scroll-wheel events, each with
 * a command and a command parameter. All of them are delegated to one GestureHandler, which the
 * constructor builds around this instance. Each event's add and remove accessors, and each command
 * or parameter setter, pass straight through to the same-named member of that handler. The Frame
 * therefore stores no subscribers and no commands of its own. Each command and parameter also has
 * a static BindableProperty with a null default, and the handler already exists before any
 * subscription or setter, including from XAML, can run.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;

namespace CALVINEX.Gestures
{
    /// <summary>
    /// Inside this namespace the simple name Frame resolves to this class, so the base type has to
    /// be written fully qualified to avoid naming itself as its own base.
    /// </summary>
    public class Frame : Xamarin.Forms.Frame, IGestureAwareControl
    {
        /// <summary>
        /// Assigned only in the constructor and never reassigned in this class; every forwarding
        /// accessor below dereferences it without a null check, relying on that assignment.
        /// </summary>
        GestureHandler gestureHandler;

        /// <summary>
        /// Getter only, so callers can reach the handler but cannot swap it; the instance built in
        /// the constructor is the one every forwarded event and command uses for the life of this
        /// Frame.
        /// </summary>
        public GestureHandler GestureHandler
        {
            get
            {
                return gestureHandler;
            }
        }

        public Frame()
        {
            // Passing this gives the handler a reference back to the control it serves; because it
            // runs in the constructor, later subscriptions and setters always find a non-null
            // handler.
            gestureHandler = new GestureHandler(this);
        }

        /// <summary>
        /// Subscribing adds the delegate to the handler's Down event, not to a field here, so
        /// unsubscribing must pass the same delegate instance; Down and Up both carry
        /// DownUpEventArgs.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Down { add { gestureHandler.Down += value; } remove { gestureHandler.Down -= value; } }

        /// <summary>
        /// Registered under the literal name "DownCommand" with return type ICommand, declaring
        /// type Frame and a null default, so the name string matches the CLR property below.
        /// </summary>
        public static readonly BindableProperty DownCommandProperty = BindableProperty.Create(
            "DownCommand", typeof(ICommand), typeof(Frame), null);

        /// <summary>
        /// Write-only, with no getter; the setter hands the command directly to the handler rather
        /// than calling SetValue on DownCommandProperty.
        /// </summary>
        public ICommand DownCommand
        {
            set { gestureHandler.DownCommand = value; }
        }

        /// <summary>
        /// Typed as object, so any value, null included, can be supplied alongside the command.
        /// </summary>
        public static readonly BindableProperty DownCommandParameterProperty = BindableProperty.Create(
            "DownCommandParameter", typeof(object), typeof(Frame), null);

        /// <summary>
        /// Like the command setter, it writes only to the handler; assigning in either order ends
        /// with both values on the handler.
        /// </summary>
        public object DownCommandParameter
        {
            set { gestureHandler.DownCommandParameter = value; }
        }


        /// <summary>
        /// Up shares DownUpEventArgs with Down, so one method with that signature can be attached
        /// to both.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Up { add { gestureHandler.Up += value; } remove { gestureHandler.Up -= value; } }

        /// <summary>
        /// Same registration shape as DownCommandProperty; only the name string differs, and it
        /// must keep matching the UpCommand property name.
        /// </summary>
        public static readonly BindableProperty UpCommandProperty = BindableProperty.Create(
      "UpCommand", typeof(ICommand), typeof(Frame), null);

        /// <summary>
        /// Forwarded straight to the handler's UpCommand, independent of whatever DownCommand
        /// holds.
        /// </summary>
        public ICommand UpCommand
        {
            set { gestureHandler.UpCommand = value; }
        }

        public static readonly BindableProperty UpCommandParameterProperty = BindableProperty.Create(
            "UpCommandParameter", typeof(object), typeof(Frame), null);

        public object UpCommandParameter
        {
            set { gestureHandler.UpCommandParameter = value; }
        }

        /// <summary>
        /// Tapping, Tapped and DoubleTapped all carry TapEventArgs, so a single handler method can
        /// serve any of the three.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapping { add { gestureHandler.Tapping += value; } remove { gestureHandler.Tapping -= value; } }

        public static readonly BindableProperty TappingCommandProperty = BindableProperty.Create(
            "TappingCommand", typeof(ICommand), typeof(Frame), null);

        /// <summary>
        /// Each tap-related command is a separate handler member; setting this one leaves
        /// TappedCommand and DoubleTappedCommand unchanged.
        /// </summary>
        public ICommand TappingCommand
        {
            set { gestureHandler.TappingCommand = value; }
        }

        public static readonly BindableProperty TappingCommandParameterProperty = BindableProperty.Create(
            "TappingCommandParameter", typeof(object), typeof(Frame), null);

        public object TappingCommandParameter
        {
            set { gestureHandler.TappingCommandParameter = value; }
        }


        /// <summary>
        /// Forwards to the handler's Tapped event; subscribers added here and on Tapping are kept
        /// in separate invocation lists.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapped { add { gestureHandler.Tapped += value; } remove { gestureHandler.Tapped -= value; } }

        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(
            "TappedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand TappedCommand
        {
            set { gestureHandler.TappedCommand = value; }
        }

        public static readonly BindableProperty TappedCommandParameterProperty = BindableProperty.Create(
            "TappedCommandParameter", typeof(object), typeof(Frame), null);

        public object TappedCommandParameter
        {
            set { gestureHandler.TappedCommandParameter = value; }
        }


        /// <summary>
        /// Forwards to the handler's DoubleTapped event, the third event using TapEventArgs.
        /// </summary>
        public event EventHandler<TapEventArgs> DoubleTapped { add { gestureHandler.DoubleTapped += value; } remove { gestureHandler.DoubleTapped -= value; } }

        public static readonly BindableProperty DoubleTappedCommandProperty = BindableProperty.Create(
            "DoubleTappedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand DoubleTappedCommand
        {
            set { gestureHandler.DoubleTappedCommand = value; }
        }

        public static readonly BindableProperty DoubleTappedCommandParameterProperty = BindableProperty.Create(
            "DoubleTappedCommandParameter", typeof(object), typeof(Frame), null);

        public object DoubleTappedCommandParameter
        {
            set { gestureHandler.DoubleTappedCommandParameter = value; }
        }


        /// <summary>
        /// LongPressing and LongPressed share LongPressEventArgs and, like the other pairs, are
        /// separate events on the handler.
        /// </summary>
        public event EventHandler<LongPressEventArgs> LongPressing { add { gestureHandler.LongPressing += value; } remove { gestureHandler.LongPressing -= value; } }

        public static readonly BindableProperty LongPressingCommandProperty = BindableProperty.Create(
            "LongPressingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand LongPressingCommand
        {
            set { gestureHandler.LongPressingCommand = value; }
        }

        public static readonly BindableProperty LongPressingCommandParameterProperty = BindableProperty.Create(
            "LongPressingCommandParameter", typeof(object), typeof(Frame), null);

        public object LongPressingCommandParameter
        {
            set { gestureHandler.LongPressingCommandParameter = value; }
        }

        /// <summary>
        /// Forwards to the handler's LongPressed event.
        /// </summary>
        public event EventHandler<LongPressEventArgs> LongPressed { add { gestureHandler.LongPressed += value; } remove { gestureHandler.LongPressed -= value; } }

        public static readonly BindableProperty LongPressedCommandProperty = BindableProperty.Create(
            "LongPressedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand LongPressedCommand
        {
            // Assigning null passes null to the handler like any other value; no check is made
            // here.
            set { gestureHandler.LongPressedCommand = value; }
        }

        public static readonly BindableProperty LongPressedCommandParameterProperty = BindableProperty.Create(
            "LongPressedCommandParameter", typeof(object), typeof(Frame), null);

        public object LongPressedCommandParameter
        {
            set { gestureHandler.LongPressedCommandParameter = value; }
        }

        /// <summary>
        /// Pinching and Pinched both carry PinchEventArgs.
        /// </summary>
        public event EventHandler<PinchEventArgs> Pinching { add { gestureHandler.Pinching += value; } remove { gestureHandler.Pinching -= value; } }

        public static readonly BindableProperty PinchingCommandProperty = BindableProperty.Create(
            "PinchingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PinchingCommand
        {
            set { gestureHandler.PinchingCommand = value; }
        }

        public static readonly BindableProperty PinchingCommandParameterProperty = BindableProperty.Create(
            "PinchingCommandParameter", typeof(object), typeof(Frame), null);

        public object PinchingCommandParameter
        {
            set { gestureHandler.PinchingCommandParameter = value; }
        }


        /// <summary>
        /// Forwards to the handler's Pinched event.
        /// </summary>
        public event EventHandler<PinchEventArgs> Pinched { add { gestureHandler.Pinched += value; } remove { gestureHandler.Pinched -= value; } }

        public static readonly BindableProperty PinchedCommandProperty = BindableProperty.Create(
            "PinchedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PinchedCommand
        {
            set { gestureHandler.PinchedCommand = value; }
        }

        public static readonly BindableProperty PinchedCommandParameterProperty = BindableProperty.Create(
            "PinchedCommandParameter", typeof(object), typeof(Frame), null);

        public object PinchedCommandParameter
        {
            set { gestureHandler.PinchedCommandParameter = value; }
        }


        /// <summary>
        /// Panning and Panned both carry PanEventArgs.
        /// </summary>
        public event EventHandler<PanEventArgs> Panning { add { gestureHandler.Panning += value; } remove { gestureHandler.Panning -= value; } }

        public static readonly BindableProperty PanningCommandProperty = BindableProperty.Create(
            "PanningCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PanningCommand
        {
            set { gestureHandler.PanningCommand = value; }
        }

        public static readonly BindableProperty PanningCommandParameterProperty = BindableProperty.Create(
            "PanningCommandParameter", typeof(object), typeof(Frame), null);

        public object PanningCommandParameter
        {
            set { gestureHandler.PanningCommandParameter = value; }
        }


        /// <summary>
        /// Forwards to the handler's Panned event.
        /// </summary>
        public event EventHandler<PanEventArgs> Panned { add { gestureHandler.Panned += value; } remove { gestureHandler.Panned -= value; } }

        public static readonly BindableProperty PannedCommandProperty = BindableProperty.Create(
            "PannedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PannedCommand
        {
            set { gestureHandler.PannedCommand = value; }
        }

        public static readonly BindableProperty PannedCommandParameterProperty = BindableProperty.Create(
            "PannedCommandParameter", typeof(object), typeof(Frame), null);

        public object PannedCommandParameter
        {
            set { gestureHandler.PannedCommandParameter = value; }
        }


        /// <summary>
        /// Swiped is the only event here that carries SwipeEventArgs, and it has no companion
        /// event.
        /// </summary>
        public event EventHandler<SwipeEventArgs> Swiped { add { gestureHandler.Swiped += value; } remove { gestureHandler.Swiped -= value; } }

        public static readonly BindableProperty SwipedCommandProperty = BindableProperty.Create(
            "SwipedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand SwipedCommand
        {
            // Forwarded straight to the handler like the other commands.
            set { gestureHandler.SwipedCommand = value; }
        }

        public static readonly BindableProperty SwipedCommandParameterProperty = BindableProperty.Create(
            "SwipedCommandParameter", typeof(object), typeof(Frame), null);

        public object SwipedCommandParameter
        {
            set { gestureHandler.SwipedCommandParameter = value; }
        }


        /// <summary>
        /// Rotating and Rotated both carry RotateEventArgs.
        /// </summary>
        public event EventHandler<RotateEventArgs> Rotating { add { gestureHandler.Rotating += value; } remove { gestureHandler.Rotating -= value; } }

        public static readonly BindableProperty RotatingCommandProperty = BindableProperty.Create(
            "RotatingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand RotatingCommand
        {
            set { gestureHandler.RotatingCommand = value; }
        }

        public static readonly BindableProperty RotatingCommandParameterProperty = BindableProperty.Create(
            "RotatingCommandParameter", typeof(object), typeof(Frame), null);

        public object RotatingCommandParameter
        {
            set { gestureHandler.RotatingCommandParameter = value; }
        }


        /// <summary>
        /// Forwards to the handler's Rotated event.
        /// </summary>
        public event EventHandler<RotateEventArgs> Rotated { add { gestureHandler.Rotated += value; } remove { gestureHandler.Rotated -= value; } }

        public static readonly BindableProperty RotatedCommandProperty = BindableProperty.Create(
            "RotatedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand RotatedCommand
        {
            set { gestureHandler.RotatedCommand = value; }
        }

        public static readonly BindableProperty RotatedCommandParameterProperty = BindableProperty.Create(
            "RotatedCommandParameter", typeof(object), typeof(Frame), null);

        public object RotatedCommandParameter
        {
            set { gestureHandler.RotatedCommandParameter = value; }
        }

        /// <summary>
        /// MouseEntered, MouseMoved and MouseExited all carry MouseEventArgs, so one method can
        /// observe all three.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseEntered { add { gestureHandler.MouseEntered += value; } remove { gestureHandler.MouseEntered -= value; } }

        public static readonly BindableProperty MouseEnteredCommandProperty = BindableProperty.Create(
            "MouseEnteredCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseEnteredCommand
        {
            // Each mouse command is its own handler member, so setting this one does not touch
            // MouseMovedCommand or MouseExitedCommand.
            set { gestureHandler.MouseEnteredCommand = value; }
        }

        public static readonly BindableProperty MouseEnteredCommandParameterProperty = BindableProperty.Create(
            "MouseEnteredCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseEnteredCommandParameter
        {
            set { gestureHandler.MouseEnteredCommandParameter = value; }
        }

        /// <summary>
        /// Forwards to the handler's MouseMoved event.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseMoved { add { gestureHandler.MouseMoved += value; } remove { gestureHandler.MouseMoved -= value; } }

        public static readonly BindableProperty MouseMovedCommandProperty = BindableProperty.Create(
            "MouseMovedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseMovedCommand
        {
            set { gestureHandler.MouseMovedCommand = value; }
        }

        public static readonly BindableProperty MouseMovedCommandParameterProperty = BindableProperty.Create(
            "MouseMovedCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseMovedCommandParameter
        {
            set { gestureHandler.MouseMovedCommandParameter = value; }
        }

        /// <summary>
        /// Forwards to the handler's MouseExited event, the last of the three events using
        /// MouseEventArgs.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseExited { add { gestureHandler.MouseExited += value; } remove { gestureHandler.MouseExited -= value; } }

        public static readonly BindableProperty MouseExitedCommandProperty = BindableProperty.Create(
            "MouseExitedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseExitedCommand
        {
            set { gestureHandler.MouseExitedCommand = value; }
        }

        public static readonly BindableProperty MouseExitedCommandParameterProperty = BindableProperty.Create(
            "MouseExitedCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseExitedCommandParameter
        {
            set { gestureHandler.MouseExitedCommandParameter = value; }
        }

        /// <summary>
        /// ScrollWheelChanged is the only event here that carries ScrollWheelEventArgs.
        /// </summary>
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged { add { gestureHandler.ScrollWheelChanged += value; } remove { gestureHandler.ScrollWheelChanged -= value; } }

        /// <summary>
        /// Same registration shape as the other command properties, with a null default and
        /// declaring type Frame.
        /// </summary>
        public static readonly BindableProperty ScrollWheelChangedCommandProperty = BindableProperty.Create(
            "ScrollWheelChangedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand ScrollWheelChangedCommand
        {
            set { gestureHandler.ScrollWheelChangedCommand = value; }
        }

        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = BindableProperty.Create(
            "ScrollWheelChangedCommandParameter", typeof(object), typeof(Frame), null);

        /// <summary>
        /// Last of the eighteen command and parameter pairs; like the rest, it only writes to the
        /// handler and can't be read back through this property.
        /// </summary>
        public object ScrollWheelChangedCommandParameter
        {
            set { gestureHandler.ScrollWheelChangedCommandParameter = value; }
        }

    }
}
