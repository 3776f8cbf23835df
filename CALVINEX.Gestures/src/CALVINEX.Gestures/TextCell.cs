/*
 * Exposes gesture events, commands and command parameters on a Xamarin.Forms text cell by
 * forwarding each member to one GestureHandler owned by the cell. That handler is created lazily
 * on first use and is shared by every forwarded member, so all subscriptions and assignments made
 * through this cell land on the same instance. The static BindableProperty fields are aliases of
 * the handler type's own static fields rather than newly registered properties. The cell keeps no
 * gesture state of its own and needs no set-up call before any member is used.
 */
using System;
using System.Windows.Input;

namespace CALVINEX.Gestures
{
    /// <summary>
    /// Derives from the stock Xamarin.Forms TextCell and adds the IGestureAwareControl surface, so
    /// it can stand in wherever the base cell is used while also carrying gesture members.
    /// </summary>
    public class TextCell : Xamarin.Forms.TextCell, IGestureAwareControl
    {
        /// <summary>
        /// Backing field for the lazily created handler; it stays null until any gesture member of
        /// this cell is touched.
        /// </summary>
        GestureHandler gestureHandler;
        /// <summary>
        /// The null-coalescing assignment creates the handler once and returns the same instance
        /// afterwards. For example, setting TappedCommand and then subscribing to Tapped both reach
        /// this getter: the first call finds null and stores a new handler built with this cell,
        /// and the second finds it set and reuses it. Replacing this with a plain new
        /// GestureHandler per access would scatter commands and events across separate handlers.
        /// </summary>
        public GestureHandler GestureHandler => this.gestureHandler ?? (this.gestureHandler = new GestureHandler(this));
        /// <summary>
        /// Assigns the very BindableProperty object held by GestureHandler, so code that refers to
        /// TextCell.DownCommandProperty and code that refers to GestureHandler.DownCommandProperty
        /// use one identical key.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty DownCommandProperty = GestureHandler.DownCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty DownCommandParameterProperty = GestureHandler.DownCommandParameterProperty;
        /// <summary>
        /// Both add and remove go through the GestureHandler property, so even unsubscribing from a
        /// cell that never had a handler causes one to be created. The handler list itself lives in
        /// the handler, not in this cell.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Down { add { GestureHandler.Down += value; } remove { GestureHandler.Down -= value; } }
        /// <summary>
        /// Setter-only, so the assigned command cannot be read back through this property; any read
        /// must go through GestureHandler or through the bindable property.
        /// </summary>
        public ICommand DownCommand { set { GestureHandler.DownCommand = value; } }
        /// <summary>
        /// Like the command, the parameter is only stored on the handler; this cell holds no copy
        /// of either.
        /// </summary>
        public object DownCommandParameter { set { GestureHandler.DownCommandParameter = value; } }
        /// <summary>
        /// Up shares DownUpEventArgs with Down, so one method can handle both events.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty UpCommandProperty = GestureHandler.UpCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty UpCommandParameterProperty = GestureHandler.UpCommandParameterProperty;
        public event EventHandler<DownUpEventArgs> Up { add { GestureHandler.Up += value; } remove { GestureHandler.Up -= value; } }
        public ICommand UpCommand { set { GestureHandler.UpCommand = value; } }
        public object UpCommandParameter { set { GestureHandler.UpCommandParameter = value; } }
        /// <summary>
        /// The tap group of three events, Tapping, Tapped and DoubleTapped, all use TapEventArgs
        /// and follow the same four-member forwarding pattern as Down.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TappingCommandProperty = GestureHandler.TappingCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty TappingCommandParameterProperty = GestureHandler.TappingCommandParameterProperty;
        public event EventHandler<TapEventArgs> Tapping { add { GestureHandler.Tapping += value; } remove { GestureHandler.Tapping -= value; } }
        public ICommand TappingCommand { set { GestureHandler.TappingCommand = value; } }
        public object TappingCommandParameter { set { GestureHandler.TappingCommandParameter = value; } }
        /// <summary>
        /// Each event here has a matching command and command parameter setter, and every one of
        /// them is passed to the same handler instance.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TappedCommandProperty = GestureHandler.TappedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty TappedCommandParameterProperty = GestureHandler.TappedCommandParameterProperty;
        public event EventHandler<TapEventArgs> Tapped { add { GestureHandler.Tapped += value; } remove { GestureHandler.Tapped -= value; } }
        public ICommand TappedCommand { set { GestureHandler.TappedCommand = value; } }
        public object TappedCommandParameter { set { GestureHandler.TappedCommandParameter = value; } }
        /// <summary>
        /// DoubleTapped has its own bindable property pair, separate from Tapped, so each can be
        /// bound to a different command.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty DoubleTappedCommandProperty = GestureHandler.DoubleTappedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty DoubleTappedCommandParameterProperty = GestureHandler.DoubleTappedCommandParameterProperty;
        public event EventHandler<TapEventArgs> DoubleTapped { add { GestureHandler.DoubleTapped += value; } remove { GestureHandler.DoubleTapped -= value; } }
        public ICommand DoubleTappedCommand { set { GestureHandler.DoubleTappedCommand = value; } }
        public object DoubleTappedCommandParameter { set { GestureHandler.DoubleTappedCommandParameter = value; } }
        /// <summary>
        /// LongPressing and LongPressed both carry LongPressEventArgs.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty LongPressingCommandProperty = GestureHandler.LongPressingCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty LongPressingCommandParameterProperty = GestureHandler.LongPressingCommandParameterProperty;
        public event EventHandler<LongPressEventArgs> LongPressing { add { GestureHandler.LongPressing += value; } remove { GestureHandler.LongPressing -= value; } }
        public ICommand LongPressingCommand { set { GestureHandler.LongPressingCommand = value; } }
        public object LongPressingCommandParameter { set { GestureHandler.LongPressingCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty LongPressedCommandProperty = GestureHandler.LongPressedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty LongPressedCommandParameterProperty = GestureHandler.LongPressedCommandParameterProperty;
        public event EventHandler<LongPressEventArgs> LongPressed { add { GestureHandler.LongPressed += value; } remove { GestureHandler.LongPressed -= value; } }
        public ICommand LongPressedCommand { set { GestureHandler.LongPressedCommand = value; } }
        public object LongPressedCommandParameter { set { GestureHandler.LongPressedCommandParameter = value; } }
        /// <summary>
        /// Pinching and Pinched both carry PinchEventArgs; the static fields again reuse the
        /// handler's BindableProperty objects.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty PinchingCommandProperty = GestureHandler.PinchingCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty PinchingCommandParameterProperty = GestureHandler.PinchingCommandParameterProperty;
        public event EventHandler<PinchEventArgs> Pinching { add { GestureHandler.Pinching += value; } remove { GestureHandler.Pinching -= value; } }
        public ICommand PinchingCommand { set { GestureHandler.PinchingCommand = value; } }
        public object PinchingCommandParameter { set { GestureHandler.PinchingCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty PinchedCommandProperty = GestureHandler.PinchedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty PinchedCommandParameterProperty = GestureHandler.PinchedCommandParameterProperty;
        public event EventHandler<PinchEventArgs> Pinched { add { GestureHandler.Pinched += value; } remove { GestureHandler.Pinched -= value; } }
        public ICommand PinchedCommand { set { GestureHandler.PinchedCommand = value; } }
        public object PinchedCommandParameter { set { GestureHandler.PinchedCommandParameter = value; } }
        /// <summary>
        /// Panning and Panned both carry PanEventArgs.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty PanningCommandProperty = GestureHandler.PanningCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty PanningCommandParameterProperty = GestureHandler.PanningCommandParameterProperty;
        public event EventHandler<PanEventArgs> Panning { add { GestureHandler.Panning += value; } remove { GestureHandler.Panning -= value; } }
        public ICommand PanningCommand { set { GestureHandler.PanningCommand = value; } }
        public object PanningCommandParameter { set { GestureHandler.PanningCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty PannedCommandProperty = GestureHandler.PannedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty PannedCommandParameterProperty = GestureHandler.PannedCommandParameterProperty;
        public event EventHandler<PanEventArgs> Panned { add { GestureHandler.Panned += value; } remove { GestureHandler.Panned -= value; } }
        public ICommand PannedCommand { set { GestureHandler.PannedCommand = value; } }
        public object PannedCommandParameter { set { GestureHandler.PannedCommandParameter = value; } }
        /// <summary>
        /// Swiped stands alone here, with no second event in its group, and uses SwipeEventArgs.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty SwipedCommandProperty = GestureHandler.SwipedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty SwipedCommandParameterProperty = GestureHandler.SwipedCommandParameterProperty;
        public event EventHandler<SwipeEventArgs> Swiped { add { GestureHandler.Swiped += value; } remove { GestureHandler.Swiped -= value; } }
        public ICommand SwipedCommand { set { GestureHandler.SwipedCommand = value; } }
        public object SwipedCommandParameter { set { GestureHandler.SwipedCommandParameter = value; } }
        /// <summary>
        /// Rotating and Rotated both carry RotateEventArgs.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty RotatingCommandProperty = GestureHandler.RotatingCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty RotatingCommandParameterProperty = GestureHandler.RotatingCommandParameterProperty;
        public event EventHandler<RotateEventArgs> Rotating { add { GestureHandler.Rotating += value; } remove { GestureHandler.Rotating -= value; } }
        public ICommand RotatingCommand { set { GestureHandler.RotatingCommand = value; } }
        public object RotatingCommandParameter { set { GestureHandler.RotatingCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty RotatedCommandProperty = GestureHandler.RotatedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty RotatedCommandParameterProperty = GestureHandler.RotatedCommandParameterProperty;
        public event EventHandler<RotateEventArgs> Rotated { add { GestureHandler.Rotated += value; } remove { GestureHandler.Rotated -= value; } }
        public ICommand RotatedCommand { set { GestureHandler.RotatedCommand = value; } }
        public object RotatedCommandParameter { set { GestureHandler.RotatedCommandParameter = value; } }
        /// <summary>
        /// MouseEntered, MouseMoved and MouseExited all carry MouseEventArgs and forward in the
        /// same way as the touch gestures.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty MouseEnteredCommandProperty = GestureHandler.MouseEnteredCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty MouseEnteredCommandParameterProperty = GestureHandler.MouseEnteredCommandParameterProperty;
        public event EventHandler<MouseEventArgs> MouseEntered { add { GestureHandler.MouseEntered += value; } remove { GestureHandler.MouseEntered -= value; } }
        public ICommand MouseEnteredCommand { set { GestureHandler.MouseEnteredCommand = value; } }
        public object MouseEnteredCommandParameter { set { GestureHandler.MouseEnteredCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty MouseMovedCommandProperty = GestureHandler.MouseMovedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty MouseMovedCommandParameterProperty = GestureHandler.MouseMovedCommandParameterProperty;
        public event EventHandler<MouseEventArgs> MouseMoved { add { GestureHandler.MouseMoved += value; } remove { GestureHandler.MouseMoved -= value; } }
        public ICommand MouseMovedCommand { set { GestureHandler.MouseMovedCommand = value; } }
        public object MouseMovedCommandParameter { set { GestureHandler.MouseMovedCommandParameter = value; } }
        public static readonly Xamarin.Forms.BindableProperty MouseExitedCommandProperty = GestureHandler.MouseExitedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty MouseExitedCommandParameterProperty = GestureHandler.MouseExitedCommandParameterProperty;
        public event EventHandler<MouseEventArgs> MouseExited { add { GestureHandler.MouseExited += value; } remove { GestureHandler.MouseExited -= value; } }
        public ICommand MouseExitedCommand { set { GestureHandler.MouseExitedCommand = value; } }
        public object MouseExitedCommandParameter { set { GestureHandler.MouseExitedCommandParameter = value; } }
        /// <summary>
        /// ScrollWheelChanged is the last forwarded group and uses ScrollWheelEventArgs; like every
        /// group above, adding a member here means declaring the two static aliases, the event
        /// accessors and both setters against GestureHandler.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty ScrollWheelChangedCommandProperty = GestureHandler.ScrollWheelChangedCommandProperty;
        public static readonly Xamarin.Forms.BindableProperty ScrollWheelChangedCommandParameterProperty = GestureHandler.ScrollWheelChangedCommandParameterProperty;
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged { add { GestureHandler.ScrollWheelChanged += value; } remove { GestureHandler.ScrollWheelChanged -= value; } }
        public ICommand ScrollWheelChangedCommand { set { GestureHandler.ScrollWheelChangedCommand = value; } }
        public object ScrollWheelChangedCommandParameter { set { GestureHandler.ScrollWheelChangedCommandParameter = value; } }
        /// <summary>
        /// The constructor only runs the base TextCell constructor and does not create the handler,
        /// so a cell whose gesture members are never touched never allocates one.
        /// </summary>
        public TextCell() : base()
        {
        }
    }
}
