using System;
using Xamarin.Forms;


namespace CALVINEX.Gestures
{
    using System;
    using System.Windows.Input;

    using Xamarin.Forms;

    public class DatePicker : Xamarin.Forms.DatePicker, IGestureAwareControl
    {
        private GestureHandler gestureHandler;

        public static readonly BindableProperty DownCommandProperty = BindableProperty.Create(
            "DownCommand",
            typeof(ICommand),
            typeof(DatePicker));

        public static readonly BindableProperty DownCommandParameterProperty =
            BindableProperty.Create(
                "DownCommandParameter",
                typeof(object),
                typeof(DatePicker));

        public static readonly BindableProperty UpCommandProperty = BindableProperty.Create(
            "UpCommand",
            typeof(ICommand),
            typeof(DatePicker));

        public static readonly BindableProperty UpCommandParameterProperty =
            BindableProperty.Create(
                "UpCommandParameter",
                typeof(object),
                typeof(DatePicker));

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

        public GestureHandler GestureHandler
        {
            get { return gestureHandler; }
        }

        public event EventHandler<DownUpEventArgs> Down;

        public ICommand DownCommand
        {
            set { SetValue(DownCommandProperty, value); }
        }

        public object DownCommandParameter
        {
            set { SetValue(DownCommandParameterProperty, value); }
        }

        public event EventHandler<DownUpEventArgs> Up;

        public ICommand UpCommand
        {
            set { SetValue(UpCommandProperty, value); }
        }

        public object UpCommandParameter
        {
            set { SetValue(UpCommandParameterProperty, value); }
        }

        public event EventHandler<TapEventArgs> Tapping;

        public ICommand TappingCommand
        {
            set { SetValue(TappingCommandProperty, value); }
        }

        public object TappingCommandParameter
        {
            set { SetValue(TappingCommandParameterProperty, value); }
        }

        public event EventHandler<TapEventArgs> Tapped;

        public ICommand TappedCommand
        {
            set { SetValue(TappedCommandProperty, value); }
        }

        public object TappedCommandParameter
        {
            set { SetValue(TappedCommandParameterProperty, value); }
        }

        public event EventHandler<TapEventArgs> DoubleTapped;

        public ICommand DoubleTappedCommand
        {
            set { SetValue(DoubleTappedCommandProperty, value); }
        }

        public object DoubleTappedCommandParameter
        {
            set { SetValue(DoubleTappedCommandParameterProperty, value); }
        }

        public event EventHandler<LongPressEventArgs> LongPressing;

        public ICommand LongPressingCommand
        {
            set { SetValue(LongPressingCommandProperty, value); }
        }

        public object LongPressingCommandParameter
        {
            set { SetValue(LongPressingCommandParameterProperty, value); }
        }

        public event EventHandler<LongPressEventArgs> LongPressed;

        public ICommand LongPressedCommand
        {
            set { SetValue(LongPressedCommandProperty, value); }
        }

        public object LongPressedCommandParameter
        {
            set { SetValue(LongPressedCommandParameterProperty, value); }
        }

        public event EventHandler<PinchEventArgs> Pinching;

        public ICommand PinchingCommand
        {
            set { SetValue(PinchingCommandProperty, value); }
        }

        public object PinchingCommandParameter
        {
            set { SetValue(PinchingCommandParameterProperty, value); }
        }

        public event EventHandler<PinchEventArgs> Pinched;

        public ICommand PinchedCommand
        {
            set { SetValue(PinchedCommandProperty, value); }
        }

        public object PinchedCommandParameter
        {
            set { SetValue(PinchedCommandParameterProperty, value); }
        }

        public event EventHandler<PanEventArgs> Panning;

        public ICommand PanningCommand
        {
            set { SetValue(PanningCommandProperty, value); }
        }

        public object PanningCommandParameter
        {
            set { SetValue(PanningCommandParameterProperty, value); }
        }

        public event EventHandler<PanEventArgs> Panned;

        public ICommand PannedCommand
        {
            set { SetValue(PannedCommandProperty, value); }
        }

        public object PannedCommandParameter
        {
            set { SetValue(PannedCommandParameterProperty, value); }
        }

        public event EventHandler<SwipeEventArgs> Swiped;

        public ICommand SwipedCommand
        {
            set { SetValue(SwipedCommandProperty, value); }
        }

        public object SwipedCommandParameter
        {
            set { SetValue(SwipedCommandParameterProperty, value); }
        }

        public event EventHandler<RotateEventArgs> Rotating;

        public ICommand RotatingCommand
        {
            set { SetValue(RotatingCommandProperty, value); }
        }

        public object RotatingCommandParameter
        {
            set { SetValue(RotatingCommandParameterProperty, value); }
        }

        public event EventHandler<RotateEventArgs> Rotated;

        public ICommand RotatedCommand
        {
            set { SetValue(RotatedCommandProperty, value); }
        }

        public object RotatedCommandParameter
        {
            set { SetValue(RotatedCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseEntered;

        public ICommand MouseEnteredCommand
        {
            set { SetValue(MouseEnteredCommandProperty, value); }
        }

        public object MouseEnteredCommandParameter
        {
            set { SetValue(MouseEnteredCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseMoved;

        public ICommand MouseMovedCommand
        {
            set { SetValue(MouseMovedCommandProperty, value); }
        }

        public object MouseMovedCommandParameter
        {
            set { SetValue(MouseMovedCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseExited;

        public ICommand MouseExitedCommand
        {
            set { SetValue(MouseExitedCommandProperty, value); }
        }

        public object MouseExitedCommandParameter
        {
            set { SetValue(MouseExitedCommandParameterProperty, value); }
        }

        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged;

        public ICommand ScrollWheelChangedCommand
        {
            set { SetValue(ScrollWheelChangedCommandProperty, value); }
        }

        public object ScrollWheelChangedCommandParameter
        {
            set { SetValue(ScrollWheelChangedCommandParameterProperty, value); }
        }
    }
}
