using System;
using Xamarin.Forms;
using System.Windows.Input;

namespace CALVINEX.Gestures
{
    public class Frame : Xamarin.Forms.Frame, IGestureAwareControl
    {
        GestureHandler gestureHandler;

        public GestureHandler GestureHandler
        {
            get
            {
                return gestureHandler;
            }
        }

        public event EventHandler<DownUpEventArgs> Down;

        public static readonly BindableProperty DownCommandProperty = BindableProperty.Create(
            "DownCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand DownCommand
        {
            set { SetValue(DownCommandProperty, value); }
        }

        public static readonly BindableProperty DownCommandParameterProperty = BindableProperty.Create(
            "DownCommandParameter", typeof(object), typeof(Frame), null);

        public object DownCommandParameter
        {
            set { SetValue(DownCommandParameterProperty, value); }
        }


        public event EventHandler<DownUpEventArgs> Up;

        public static readonly BindableProperty UpCommandProperty = BindableProperty.Create(
      "UpCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand UpCommand
        {
            set { SetValue(UpCommandProperty, value); }
        }

        public static readonly BindableProperty UpCommandParameterProperty = BindableProperty.Create(
            "UpCommandParameter", typeof(object), typeof(Frame), null);

        public object UpCommandParameter
        {
            set { SetValue(UpCommandParameterProperty, value); }
        }

        public event EventHandler<TapEventArgs> Tapping;

        public static readonly BindableProperty TappingCommandProperty = BindableProperty.Create(
            "TappingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand TappingCommand
        {
            set { SetValue(TappingCommandProperty, value); }
        }

        public static readonly BindableProperty TappingCommandParameterProperty = BindableProperty.Create(
            "TappingCommandParameter", typeof(object), typeof(Frame), null);

        public object TappingCommandParameter
        {
            set { SetValue(TappingCommandParameterProperty, value); }
        }


        public event EventHandler<TapEventArgs> Tapped;

        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(
            "TappedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand TappedCommand
        {
            set { SetValue(TappedCommandProperty, value); }
        }

        public static readonly BindableProperty TappedCommandParameterProperty = BindableProperty.Create(
            "TappedCommandParameter", typeof(object), typeof(Frame), null);

        public object TappedCommandParameter
        {
            set { SetValue(TappedCommandParameterProperty, value); }
        }


        public event EventHandler<TapEventArgs> DoubleTapped;

        public static readonly BindableProperty DoubleTappedCommandProperty = BindableProperty.Create(
            "DoubleTappedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand DoubleTappedCommand
        {
            set { SetValue(DoubleTappedCommandProperty, value); }
        }

        public static readonly BindableProperty DoubleTappedCommandParameterProperty = BindableProperty.Create(
            "DoubleTappedCommandParameter", typeof(object), typeof(Frame), null);

        public object DoubleTappedCommandParameter
        {
            set { SetValue(DoubleTappedCommandParameterProperty, value); }
        }


        public event EventHandler<LongPressEventArgs> LongPressing;

        public static readonly BindableProperty LongPressingCommandProperty = BindableProperty.Create(
            "LongPressingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand LongPressingCommand
        {
            set { SetValue(LongPressingCommandProperty, value); }
        }

        public static readonly BindableProperty LongPressingCommandParameterProperty = BindableProperty.Create(
            "LongPressingCommandParameter", typeof(object), typeof(Frame), null);

        public object LongPressingCommandParameter
        {
            set { SetValue(LongPressingCommandParameterProperty, value); }
        }

        public event EventHandler<LongPressEventArgs> LongPressed;

        public static readonly BindableProperty LongPressedCommandProperty = BindableProperty.Create(
            "LongPressedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand LongPressedCommand
        {
            set { SetValue(LongPressedCommandProperty, value); }
        }

        public static readonly BindableProperty LongPressedCommandParameterProperty = BindableProperty.Create(
            "LongPressedCommandParameter", typeof(object), typeof(Frame), null);

        public object LongPressedCommandParameter
        {
            set { SetValue(LongPressedCommandParameterProperty, value); }
        }

        public event EventHandler<PinchEventArgs> Pinching;

        public static readonly BindableProperty PinchingCommandProperty = BindableProperty.Create(
            "PinchingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PinchingCommand
        {
            set { SetValue(PinchingCommandProperty, value); }
        }

        public static readonly BindableProperty PinchingCommandParameterProperty = BindableProperty.Create(
            "PinchingCommandParameter", typeof(object), typeof(Frame), null);

        public object PinchingCommandParameter
        {
            set { SetValue(PinchingCommandParameterProperty, value); }
        }


        public event EventHandler<PinchEventArgs> Pinched;

        public static readonly BindableProperty PinchedCommandProperty = BindableProperty.Create(
            "PinchedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PinchedCommand
        {
            set { SetValue(PinchedCommandProperty, value); }
        }

        public static readonly BindableProperty PinchedCommandParameterProperty = BindableProperty.Create(
            "PinchedCommandParameter", typeof(object), typeof(Frame), null);

        public object PinchedCommandParameter
        {
            set { SetValue(PinchedCommandParameterProperty, value); }
        }


        public event EventHandler<PanEventArgs> Panning;

        public static readonly BindableProperty PanningCommandProperty = BindableProperty.Create(
            "PanningCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PanningCommand
        {
            set { SetValue(PanningCommandProperty, value); }
        }

        public static readonly BindableProperty PanningCommandParameterProperty = BindableProperty.Create(
            "PanningCommandParameter", typeof(object), typeof(Frame), null);

        public object PanningCommandParameter
        {
            set { SetValue(PanningCommandParameterProperty, value); }
        }


        public event EventHandler<PanEventArgs> Panned;

        public static readonly BindableProperty PannedCommandProperty = BindableProperty.Create(
            "PannedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand PannedCommand
        {
            set { SetValue(PannedCommandProperty, value); }
        }

        public static readonly BindableProperty PannedCommandParameterProperty = BindableProperty.Create(
            "PannedCommandParameter", typeof(object), typeof(Frame), null);

        public object PannedCommandParameter
        {
            set { SetValue(PannedCommandParameterProperty, value); }
        }


        public event EventHandler<SwipeEventArgs> Swiped;

        public static readonly BindableProperty SwipedCommandProperty = BindableProperty.Create(
            "SwipedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand SwipedCommand
        {
            set { SetValue(SwipedCommandProperty, value); }
        }

        public static readonly BindableProperty SwipedCommandParameterProperty = BindableProperty.Create(
            "SwipedCommandParameter", typeof(object), typeof(Frame), null);

        public object SwipedCommandParameter
        {
            set { SetValue(SwipedCommandParameterProperty, value); }
        }


        public event EventHandler<RotateEventArgs> Rotating;

        public static readonly BindableProperty RotatingCommandProperty = BindableProperty.Create(
            "RotatingCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand RotatingCommand
        {
            set { SetValue(RotatingCommandProperty, value); }
        }

        public static readonly BindableProperty RotatingCommandParameterProperty = BindableProperty.Create(
            "RotatingCommandParameter", typeof(object), typeof(Frame), null);

        public object RotatingCommandParameter
        {
            set { SetValue(RotatingCommandParameterProperty, value); }
        }


        public event EventHandler<RotateEventArgs> Rotated;

        public static readonly BindableProperty RotatedCommandProperty = BindableProperty.Create(
            "RotatedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand RotatedCommand
        {
            set { SetValue(RotatedCommandProperty, value); }
        }

        public static readonly BindableProperty RotatedCommandParameterProperty = BindableProperty.Create(
            "RotatedCommandParameter", typeof(object), typeof(Frame), null);

        public object RotatedCommandParameter
        {
            set { SetValue(RotatedCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseEntered;

        public static readonly BindableProperty MouseEnteredCommandProperty = BindableProperty.Create(
            "MouseEnteredCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseEnteredCommand
        {
            set { SetValue(MouseEnteredCommandProperty, value); }
        }

        public static readonly BindableProperty MouseEnteredCommandParameterProperty = BindableProperty.Create(
            "MouseEnteredCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseEnteredCommandParameter
        {
            set { SetValue(MouseEnteredCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseMoved;

        public static readonly BindableProperty MouseMovedCommandProperty = BindableProperty.Create(
            "MouseMovedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseMovedCommand
        {
            set { SetValue(MouseMovedCommandProperty, value); }
        }

        public static readonly BindableProperty MouseMovedCommandParameterProperty = BindableProperty.Create(
            "MouseMovedCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseMovedCommandParameter
        {
            set { SetValue(MouseMovedCommandParameterProperty, value); }
        }

        public event EventHandler<MouseEventArgs> MouseExited;

        public static readonly BindableProperty MouseExitedCommandProperty = BindableProperty.Create(
            "MouseExitedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand MouseExitedCommand
        {
            set { SetValue(MouseExitedCommandProperty, value); }
        }

        public static readonly BindableProperty MouseExitedCommandParameterProperty = BindableProperty.Create(
            "MouseExitedCommandParameter", typeof(object), typeof(Frame), null);

        public object MouseExitedCommandParameter
        {
            set { SetValue(MouseExitedCommandParameterProperty, value); }
        }

        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged;

        public static readonly BindableProperty ScrollWheelChangedCommandProperty = BindableProperty.Create(
            "ScrollWheelChangedCommand", typeof(ICommand), typeof(Frame), null);

        public ICommand ScrollWheelChangedCommand
        {
            set { SetValue(ScrollWheelChangedCommandProperty, value); }
        }

        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = BindableProperty.Create(
            "ScrollWheelChangedCommandParameter", typeof(object), typeof(Frame), null);

        public object ScrollWheelChangedCommandParameter
        {
            set { SetValue(ScrollWheelChangedCommandParameterProperty, value); }
        }

    }
}
