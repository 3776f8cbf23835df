using System;
using System.Windows.Input;
using CALVINEX.Gestures;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
	/// <summary>
	/// AbsoluteLayout.
	/// </summary>	
	public class AbsoluteLayout : Xamarin.Forms.AbsoluteLayout, IGestureAwareControl
	{
		#region IGestureAwareControl implementation

		// internal handler of Gestures
		private GestureHandler gestureHandler;

		// Gesture handler for this View
		public GestureHandler GestureHandler
		{
			// The command setters reach the handler through this getter, while the events use the
			// field. Both are the same object, because the field is assigned only in the
			// constructor.
			get
			{
				return gestureHandler;
			}
		}

		// Creates the handler early to ensure it's always available.
		public AbsoluteLayout()
		{
			// This is created before any event subscription or setter can run, so every add,
			// remove and setter below has a handler to forward to. The handler is given this
			// layout.
			gestureHandler = new GestureHandler(this);
		}

		#region IGestureAwareControl implementation

		// Fires after Touch down.
		public event EventHandler<DownUpEventArgs> Down { add { gestureHandler.Down += value; } remove { gestureHandler.Down -= value; } }

		// Command that is executed after Touch Down.
		public ICommand DownCommand
		{
			set
			{
				// This setter is write-only because the command is kept by the handler, not by the
				// layout, so it cannot be read back here. The Down event and this command both go
				// to that one handler.
				this.GestureHandler.DownCommand = value;
			}
		}

		// A required parameter to pass to DownCommand
		public object DownCommandParameter
		{
			set
			{
				// The parameter is stored apart from the command, so setting one leaves the other
				// as it was here.
				this.GestureHandler.DownCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Fires after Touch up.
		public event EventHandler<DownUpEventArgs> Up { add { gestureHandler.Up += value; } remove { gestureHandler.Up -= value; } }
		
		// Command that is executed after Touch up.
		public ICommand UpCommand
		{
			set
			{
				// This forwards the same way as DownCommand, and nothing is stored on the layout.
				this.GestureHandler.UpCommand = value;
			}
		}
		
		// A required parameter to pass to UpCommand
		public object UpCommandParameter
		{
			set
			{
				// Only the parameter is replaced, and UpCommand is left untouched.
				this.GestureHandler.UpCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Fires while tapping.
		public event EventHandler<TapEventArgs> Tapping { add { gestureHandler.Tapping += value; } remove { gestureHandler.Tapping -= value; } }


		// Command that is executed while tapping.
		public ICommand TappingCommand
		{
			set
			{
				// A null value is passed on to the handler as it is.
				this.GestureHandler.TappingCommand = value;
			}
		}

		// A required parameter to pass to TappingCommand
		public object TappingCommandParameter
		{
			set
			{
				// Only the parameter is written, so it can be set before or after TappingCommand.
				this.GestureHandler.TappingCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Fires when UIGestureRecognizerState.Ended.
		public event EventHandler<TapEventArgs> Tapped { add { gestureHandler.Tapped += value; } remove { gestureHandler.Tapped -= value; } }

		// Command that is executed when UIGestureRecognizerState.Ended.
		public ICommand TappedCommand
		{
			set
			{
				// Tapped and Tapping keep separate commands on the handler, and setting one does
				// not touch the other.
				this.GestureHandler.TappedCommand = value;
			}
		}

		// A required parameter to pass to TappedCommand
		public object TappedCommandParameter
		{
			set
			{
				// Only the parameter for TappedCommand is written.
				this.GestureHandler.TappedCommandParameter = value;
			}
		}
		#endregion


		#region IGestureAwareControl implementation

		// Fires double tapping.
		public event EventHandler<TapEventArgs> DoubleTapped { add { gestureHandler.DoubleTapped += value; } remove { gestureHandler.DoubleTapped -= value; } }

		// Command that is executed after double tapping.
		public ICommand DoubleTappedCommand
		{
			set
			{
				// DoubleTapped has its own command slot on the handler, apart from Tapped.
				this.GestureHandler.DoubleTappedCommand = value;
			}
		}

		// A required parameter to pass to DoubleTappedCommand
		public object DoubleTappedCommandParameter
		{
			set
			{
				// Only the parameter for DoubleTappedCommand is written.
				this.GestureHandler.DoubleTappedCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Long pressing movement.
		public event EventHandler<LongPressEventArgs> LongPressing { add { gestureHandler.LongPressing += value; } remove { gestureHandler.LongPressing -= value; } }

		// Command that is executed after Long pressing recognized.
		public ICommand LongPressingCommand
		{
			set
			{
				// LongPressing and LongPressed keep separate commands, so each must be set on its
				// own.
				this.GestureHandler.LongPressingCommand = value;
			}
		}

		// A required parameter to pass to LongPressingCommand
		public object LongPressingCommandParameter
		{
			set
			{
				// Only the parameter for LongPressingCommand is written.
				this.GestureHandler.LongPressingCommandParameter = value;
			}
		}
	
		#endregion


		#region IGestureAwareControl implementation

		// Fires when Long press recognized (UIGestureRecognizerState.Ended).
		public event EventHandler<LongPressEventArgs> LongPressed { add { gestureHandler.LongPressed += value; } remove { gestureHandler.LongPressed -= value; } }

		// Command that is executed when Long press recognized.
		public ICommand LongPressedCommand
		{
			set
			{
				// This replaces whatever LongPressedCommand the handler held before.
				this.GestureHandler.LongPressedCommand = value;
			}
		}

		// A required parameter to pass to LongPressedCommand
		public object LongPressedCommandParameter
		{
			set
			{
				// Only the parameter for LongPressedCommand is written.
				this.GestureHandler.LongPressedCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Pinching up.
		public event EventHandler<PinchEventArgs> Pinching { add { gestureHandler.Pinching += value; } remove { gestureHandler.Pinching -= value; } }

		// Command that is executed after Pinching up.
		public ICommand PinchingCommand
		{
			set
			{
				// Pinching and Pinched keep separate commands on the handler.
				this.GestureHandler.PinchingCommand = value;
			}
		}

		// A required parameter to pass to PinchingCommand
		public object PinchingCommandParameter
		{
			set
			{
				// Only the parameter for PinchingCommand is written.
				this.GestureHandler.PinchingCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Pinching transform applied.
		public event EventHandler<PinchEventArgs> Pinched { add { gestureHandler.Pinched += value; } remove { gestureHandler.Pinched -= value; } }
		
		// Command that is executed after the pinching transform is applied.
		public ICommand PinchedCommand
		{
			set
			{
				// This replaces whatever PinchedCommand the handler held before.
				this.GestureHandler.PinchedCommand = value;
			}
		}
		
		// A required parameter to pass to PinchedCommand
		public object PinchedCommandParameter
		{
			set
			{
				// Only the parameter for PinchedCommand is written.
				this.GestureHandler.PinchedCommandParameter = value;
			}
		}
		
		#endregion


		#region IGestureAwareControl implementation

		// fires when pan gesture in progress.
		public event EventHandler<PanEventArgs> Panning { add { gestureHandler.Panning += value; } remove { gestureHandler.Panning -= value; } }

		// Command that is executed while pan gesture in progress.
		public ICommand PanningCommand
		{
			set
			{
				// Panning and Panned keep separate commands on the handler.
				this.GestureHandler.PanningCommand = value;
			}
		}

		// A required parameter to pass to PanningCommand
		public object PanningCommandParameter
		{
			set
			{
				// Only the parameter for PanningCommand is written.
				this.GestureHandler.PanningCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Fires when Pan recognized (panning is ended)
		public event EventHandler<PanEventArgs> Panned { add { gestureHandler.Panned += value; } remove { gestureHandler.Panned -= value; } }

		// Command that is executed after Pan recognized.
		public ICommand PannedCommand
		{
			set
			{
				// This replaces whatever PannedCommand the handler held before.
				this.GestureHandler.PannedCommand = value;
			}
		}

		// A required parameter to pass to PannedCommand
		public object PannedCommandParameter
		{
			set
			{
				// Only the parameter for PannedCommand is written.
				this.GestureHandler.PannedCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		// Fires when swipe recognized.
		public event EventHandler<SwipeEventArgs> Swiped { add { gestureHandler.Swiped += value; } remove { gestureHandler.Swiped -= value; } }

		// Command that is executed when swipe recognized.
		public ICommand SwipedCommand
		{
			set
			{
				// Swiped has a single command here, with no in-progress counterpart.
				this.GestureHandler.SwipedCommand = value;
			}
		}

		// A required parameter to pass to SwipedCommand
		public object SwipedCommandParameter
		{
			set
			{
				// Only the parameter for SwipedCommand is written.
				this.GestureHandler.SwipedCommandParameter = value;
			}
		}

		#endregion

		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs while user taps with two fingers and rotates.
		/// </summary>
		public event EventHandler<RotateEventArgs> Rotating { add { gestureHandler.Rotating += value; } remove { gestureHandler.Rotating -= value; } }

		/// <summary>
		/// Command that is executed while user taps with two fingers and rotates.
		/// </summary>
		public ICommand RotatingCommand
		{
			set
			{
				// Rotating and Rotated keep separate commands on the handler.
				this.GestureHandler.RotatingCommand = value;
			}
		}

		/// <summary>
		/// A required parameter to pass to RotatingCommand
		/// </summary>
		public object RotatingCommandParameter
		{ 
			set
			{
				// Only the parameter for RotatingCommand is written.
				this.GestureHandler.RotatingCommandParameter = value;
			}
		}

		#endregion
			
		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs when user taps with two fingers and rotates.
		/// </summary>
		public event EventHandler<RotateEventArgs> Rotated { add { gestureHandler.Rotated += value; } remove { gestureHandler.Rotated -= value; } }

		/// <summary>
		/// Command that is executed when user taps with two fingers and rotates.
		/// </summary>
		public ICommand RotatedCommand
		{
			set
			{
				// This replaces whatever RotatedCommand the handler held before.
				this.GestureHandler.RotatedCommand = value;
			}
		}

		/// <summary>
		/// A required parameter to pass to RotatedCommand
		/// </summary>
		public object RotatedCommandParameter
		{ 
			set
			{
				// Only the parameter for RotatedCommand is written.
				this.GestureHandler.RotatedCommandParameter = value;
			}
		}

		#endregion


		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs when mouse did enter to the view.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseEntered { add { gestureHandler.MouseEntered += value; } remove { gestureHandler.MouseEntered -= value; } }
		
		/// <summary>
		/// Command that is executed when mouse did enter to the view.
		/// </summary>
		public ICommand MouseEnteredCommand
		{
			set
			{
				// The three mouse commands are kept apart, so entering, moving and exiting can
				// each have their own.
				this.GestureHandler.MouseEnteredCommand = value;
			}
		}		
		/// <summary>
		/// A required parameter to pass to MouseEnteredCommand 
		/// </summary>
		public object MouseEnteredCommandParameter { 
			set
			{
				// Only the parameter for MouseEnteredCommand is written.
				this.GestureHandler.MouseEnteredCommandParameter = value;
			}
		}

		#endregion
		
		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs while mouse is moved.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseMoved { add { gestureHandler.MouseMoved += value; } remove { gestureHandler.MouseMoved -= value; } }
		
		/// <summary>
		/// Command that is executed when mouse is moved.
		/// </summary>
		public ICommand MouseMovedCommand
		{
			set
			{
				// This replaces whatever MouseMovedCommand the handler held before.
				this.GestureHandler.MouseMovedCommand = value;
			}
		}		
		/// <summary>
		/// A required parameter to pass to MouseMovedCommand 
		/// </summary>
		public object MouseMovedCommandParameter { 
			set
			{
				// Only the parameter for MouseMovedCommand is written.
				this.GestureHandler.MouseMovedCommandParameter = value;
			}
		}

		#endregion
		
		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs when mouse did exit the view.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseExited { add { gestureHandler.MouseExited += value; } remove { gestureHandler.MouseExited -= value; } }
		
		/// <summary>
		/// Command that is executed when mouse did exit the view.
		/// </summary>
		public ICommand MouseExitedCommand
		{
			set
			{
				// This replaces whatever MouseExitedCommand the handler held before.
				this.GestureHandler.MouseExitedCommand = value;
			}
		}		
		/// <summary>
		/// A required parameter to pass to MouseExitedCommand 
		/// </summary>
		public object MouseExitedCommandParameter { 
			set
			{
				// Only the parameter for MouseExitedCommand is written.
				this.GestureHandler.MouseExitedCommandParameter = value;
			}
		}

		#endregion

		#region IGestureAwareControl implementation

		/// <summary>
		/// Occurs when scroll wheel is used.
		/// </summary>
		public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged { add { gestureHandler.ScrollWheelChanged += value; } remove { gestureHandler.ScrollWheelChanged -= value; } }
		
		/// <summary>
		/// Command that is executed when scroll wheel is used.
		/// </summary>
		public ICommand ScrollWheelChangedCommand
		{
			set
			{
				// This replaces whatever ScrollWheelChangedCommand the handler held before.
				this.GestureHandler.ScrollWheelChangedCommand = value;
			}
		}		
		/// <summary>
		/// A required parameter to pass to ScrollWheelChangedCommand 
		/// </summary>
		public object ScrollWheelChangedCommandParameter
		{
			set
			{
				// Only the parameter for ScrollWheelChangedCommand is written.
				this.GestureHandler.ScrollWheelChangedCommandParameter = value;
			}
		}

		#endregion

		#endregion

		// A bindable property for handling the Down event
		public static readonly BindableProperty DownCommandProperty = BindableProperty.Create("Down", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Down event
		public static readonly BindableProperty DownCommandParameterProperty = BindableProperty.Create("DownParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Up event
		public static readonly BindableProperty UpCommandProperty = BindableProperty.Create("Up", typeof(ICommand), typeof(AbsoluteLayout), null);
		
		// A bindable property for handling the parameter for the Up event
		public static readonly BindableProperty UpCommandParameterProperty = BindableProperty.Create("UpParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Tapping event
		public static readonly BindableProperty TappingCommandProperty = BindableProperty.Create("Tapping", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Tapping event
		public static readonly BindableProperty TappingCommandParameterProperty = BindableProperty.Create("TappingParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Tapped event
		public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create("Tapped", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Tapped event
		public static readonly BindableProperty TappedCommandParameterProperty = BindableProperty.Create("TappedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the DoubleTapped event
		public static readonly BindableProperty DoubleTappedCommandProperty = BindableProperty.Create("DoubleTapped", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the DoubleTapped event
		public static readonly BindableProperty DoubleTappedCommandParameterProperty = BindableProperty.Create("DoubleTappedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the LongPressing event
		public static readonly BindableProperty LongPressingCommandProperty = BindableProperty.Create("LongPressing", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the LongPressing event
		public static readonly BindableProperty LongPressingCommandParameterProperty = BindableProperty.Create("LongPressingParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the LongPressed event
		public static readonly BindableProperty LongPressedCommandProperty = BindableProperty.Create("LongPressed", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the LongPressed event
		public static readonly BindableProperty LongPressedCommandParameterProperty = BindableProperty.Create("LongPressedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Pinching event
		public static readonly BindableProperty PinchingCommandProperty = BindableProperty.Create("Pinching", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Pinching event
		public static readonly BindableProperty PinchingCommandParameterProperty = BindableProperty.Create("PinchingParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Pinched event
		public static readonly BindableProperty PinchedCommandProperty = BindableProperty.Create("Pinched", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Pinched event
		public static readonly BindableProperty PinchedCommandParameterProperty = BindableProperty.Create("PinchedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Panning event
		public static readonly BindableProperty PanningCommandProperty = BindableProperty.Create("Panning", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Panning event
		public static readonly BindableProperty PanningCommandParameterProperty = BindableProperty.Create("PanningParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Panned event
		public static readonly BindableProperty PannedCommandProperty = BindableProperty.Create("Panned", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Panned event
		public static readonly BindableProperty PannedCommandParameterProperty = BindableProperty.Create("PannedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Swiped event
		public static readonly BindableProperty SwipedCommandProperty = BindableProperty.Create("Swiped", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Swiped event
		public static readonly BindableProperty SwipedCommandParameterProperty = BindableProperty.Create("SwipedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Rotating event
		public static readonly BindableProperty RotatingCommandProperty = BindableProperty.Create("Rotating", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Rotating event
		public static readonly BindableProperty RotatingCommandParameterProperty = BindableProperty.Create("RotatingParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling the Rotated event
		public static readonly BindableProperty RotatedCommandProperty = BindableProperty.Create("Rotated", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the Rotated event
		public static readonly BindableProperty RotatedCommandParameterProperty = BindableProperty.Create("RotatedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling MouseEntered event
		public static readonly BindableProperty MouseEnteredCommandProperty = BindableProperty.Create("MouseEntered", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for MouseEntered event
		public static readonly BindableProperty MouseEnteredCommandParameterProperty = BindableProperty.Create("MouseEnteredParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling MouseMoved event
		public static readonly BindableProperty MouseMovedCommandProperty = BindableProperty.Create("MouseMoved", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for MouseMoved event
		public static readonly BindableProperty MouseMovedCommandParameterProperty = BindableProperty.Create("MouseMovedParameter", typeof(Object), typeof(AbsoluteLayout), null);

		// A bindable property for handling MouseExited event
		public static readonly BindableProperty MouseExitedCommandProperty = BindableProperty.Create("MouseExited", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for MouseExited event
		public static readonly BindableProperty MouseExitedCommandParameterProperty = BindableProperty.Create("MouseExitedParameter", typeof(Object), typeof(AbsoluteLayout), null);
		
		// A bindable property for handling the ScrollWheelChanged event
		public static readonly BindableProperty ScrollWheelChangedCommandProperty = BindableProperty.Create("ScrollWheelChanged", typeof(ICommand), typeof(AbsoluteLayout), null);

		// A bindable property for handling the parameter for the ScrollWheelChanged event
		public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = BindableProperty.Create("ScrollWheelChangedParameter", typeof(Object), typeof(AbsoluteLayout), null);
	}
}
