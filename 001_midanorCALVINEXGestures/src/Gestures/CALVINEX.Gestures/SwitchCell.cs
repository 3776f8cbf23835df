using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
	public class SwitchCell : global::Xamarin.Forms.SwitchCell, IGestureAwareControl
	{
		private GestureHandler gestureHandler;
		public GestureHandler GestureHandler { get; }

		public event EventHandler<DownUpEventArgs> Down = null;
		public static readonly BindableProperty DownCommandProperty = null;
		public ICommand DownCommand { set { } }
		public static readonly BindableProperty DownCommandParameterProperty = null;
		public object DownCommandParameter { set { } }

		public event EventHandler<DownUpEventArgs> Up = null;
		public static readonly BindableProperty UpCommandProperty = null;
		public ICommand UpCommand { set { } }
		public static readonly BindableProperty UpCommandParameterProperty = null;
		public object UpCommandParameter { set { } }

		public event EventHandler<TapEventArgs> Tapping = null;
		public static readonly BindableProperty TappingCommandProperty = null;
		public ICommand TappingCommand { set { } }
		public static readonly BindableProperty TappingCommandParameterProperty = null;
		public object TappingCommandParameter { set { } }

		public event EventHandler<TapEventArgs> Tapped = null;
		public static readonly BindableProperty TappedCommandProperty = null;
		public ICommand TappedCommand { set { } }
		public static readonly BindableProperty TappedCommandParameterProperty = null;
		public object TappedCommandParameter { set { } }

		public event EventHandler<TapEventArgs> DoubleTapped = null;
		public static readonly BindableProperty DoubleTappedCommandProperty = null;
		public ICommand DoubleTappedCommand { set { } }
        public static readonly BindableProperty DoubleTappedCommandParameterProperty = null;
		public object DoubleTappedCommandParameter { set { } }

		public event EventHandler<LongPressEventArgs> LongPressing = null;
		public static readonly BindableProperty LongPressingCommandProperty = null;
		public ICommand LongPressingCommand { set { } }
		public static readonly BindableProperty LongPressingCommandParameterProperty = null;
		public object LongPressingCommandParameter { set { } }

		public event EventHandler<LongPressEventArgs> LongPressed = null;
		public static readonly BindableProperty LongPressedCommandProperty = null;
		public ICommand LongPressedCommand { set { } }
		public static readonly BindableProperty LongPressedCommandParameterProperty = null;
		public object LongPressedCommandParameter { set { } }

		public event EventHandler<PinchEventArgs> Pinching = null;
		public static readonly BindableProperty PinchingCommandProperty = null;
		public ICommand PinchingCommand { set { } }
		public static readonly BindableProperty PinchingCommandParameterProperty = null;
		public object PinchingCommandParameter { set { } }

		public event EventHandler<PinchEventArgs> Pinched = null;
		public static readonly BindableProperty PinchedCommandProperty = null;
		public ICommand PinchedCommand { set { } }
		public static readonly BindableProperty PinchedCommandParameterProperty = null;
		public object PinchedCommandParameter { set { } }

		public event EventHandler<PanEventArgs> Panning = null;
		public static readonly BindableProperty PanningCommandProperty = null;
		public ICommand PanningCommand { set { } }
		public static readonly BindableProperty PanningCommandParameterProperty = null;
		public object PanningCommandParameter { set { } }

		public event EventHandler<PanEventArgs> Panned = null;
		public static readonly BindableProperty PannedCommandProperty = null;
		public ICommand PannedCommand { set { } }
		public static readonly BindableProperty PannedCommandParameterProperty = null;
		public object PannedCommandParameter { set { } }

		public event EventHandler<SwipeEventArgs> Swiped = null;
		public static readonly BindableProperty SwipedCommandProperty = null;
		public ICommand SwipedCommand { set { } }
		public static readonly BindableProperty SwipedCommandParameterProperty = null;
		public object SwipedCommandParameter { set { } }

		public event EventHandler<RotateEventArgs> Rotating = null;
		public static readonly BindableProperty RotatingCommandProperty = null;
		public ICommand RotatingCommand { set { } }
		public static readonly BindableProperty RotatingCommandParameterProperty = null;
		public object RotatingCommandParameter { set { } }

		public event EventHandler<RotateEventArgs> Rotated = null;
		public static readonly BindableProperty RotatedCommandProperty = null;
		public ICommand RotatedCommand { set { } }
		public static readonly BindableProperty RotatedCommandParameterProperty = null;
		public object RotatedCommandParameter { set { } }

		public event EventHandler<MouseEventArgs> MouseEntered = null;
		public static readonly BindableProperty MouseEnteredCommandProperty = null;
		public ICommand MouseEnteredCommand { set { } }
		public static readonly BindableProperty MouseEnteredCommandParameterProperty = null;
		public object MouseEnteredCommandParameter { set { } }

		public event EventHandler<MouseEventArgs> MouseMoved = null;
		public static readonly BindableProperty MouseMovedCommandProperty = null;
		public ICommand MouseMovedCommand { set { } }
		public static readonly BindableProperty MouseMovedCommandParameterProperty = null;
		public object MouseMovedCommandParameter { set { } }

		public event EventHandler<MouseEventArgs> MouseExited = null;
		public static readonly BindableProperty MouseExitedCommandProperty = null;
		public ICommand MouseExitedCommand { set { } }
		public static readonly BindableProperty MouseExitedCommandParameterProperty = null;
		public object MouseExitedCommandParameter { set { } }

		public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged = null;
		public static readonly BindableProperty ScrollWheelChangedCommandProperty = null;
		public ICommand ScrollWheelChangedCommand { set { } }
		public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = null;
		public object ScrollWheelChangedCommandParameter { set { } }
	}
}
