/*
 * Wraps the Xamarin.Forms StackLayout so a layout can report touch, mouse and scroll-wheel
 * gestures through one GestureHandler built in the constructor. Every gesture is exposed in three
 * ways, and each one forwards straight into that handler: a C# event whose add and remove go to
 * the handler's event, a BindableProperty for a command and its parameter, and a write-only CLR
 * property that sets the same handler member directly. The layout keeps no gesture state of its
 * own, so the handler is the only place where subscriptions, commands and parameters are held.
 * XAML bindings reach the handler through the BindableProperty change callbacks, while code can
 * use either the events or the CLR setters.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>
    /// Adds nothing to layout behaviour; it only passes gesture members through to the handler and
    /// exposes it through IGestureAwareControl. The same pattern repeats for each of the eighteen
    /// gestures below, so a new gesture needs all five parts (event, command property, parameter
    /// property and both CLR setters) to match the others.
    /// </summary>
    public class StackLayout : Xamarin.Forms.StackLayout, IGestureAwareControl
    {
        /// <summary>
        /// Created once in the constructor and never reassigned in this class, so every forwarder
        /// below reaches the same handler for the whole life of the control. The BindableProperty
        /// callbacks read this field on the instance they are given, which is why it has to be set
        /// before any property value arrives.
        /// </summary>
        private GestureHandler gestureHandler;

        /// <summary>
        /// Exposes the handler instance itself rather than a copy of its settings, so callers that
        /// change it through this getter affect the same state the forwarders below use.
        /// </summary>
        public GestureHandler GestureHandler
        {
            get { return gestureHandler; }
        }

        /// <summary>
        /// Passes this layout to the handler so it is tied to this control. All the event add and
        /// remove accessors and the property setters dereference the field set here.
        /// </summary>
        public StackLayout()
        {
            gestureHandler = new GestureHandler(this);
        }

        /// <summary>
        /// Adding or removing a delegate here changes only the handler's Down event, so the
        /// delegate list lives in the handler and not in the layout. Subscribing twice adds the
        /// delegate twice, as with any multicast delegate on the handler's side.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Down
        {
            add { gestureHandler.Down += value; }
            remove { gestureHandler.Down -= value; }
        }

        /// <summary>
        /// When the stored value changes, the callback casts the bindable object back to this
        /// StackLayout (safe because the property is declared for this type) and copies the new
        /// command into the handler. Example: a binding that gives a command sets the handler's
        /// DownCommand to it, and a later null from the binding sets it back to null. Because the
        /// default is null, setting null at the start is not a change and does not run the
        /// callback.
        /// </summary>
        public static readonly BindableProperty DownCommandProperty =
            BindableProperty.Create(nameof(DownCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.DownCommand = (ICommand)newValue);

        /// <summary>
        /// Write-only and separate from DownCommandProperty: it sets the handler directly and
        /// leaves the value stored in the BindableProperty untouched, so GetValue on the property
        /// reports only what came through SetValue or a binding.
        /// </summary>
        public ICommand DownCommand
        {
            set { gestureHandler.DownCommand = value; }
        }

        /// <summary>
        /// Typed as object, so any value including null can be bound, and the callback passes it to
        /// the handler without a cast.
        /// </summary>
        public static readonly BindableProperty DownCommandParameterProperty =
            BindableProperty.Create(nameof(DownCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.DownCommandParameter = newValue);

        /// <summary>
        /// Sets the handler's parameter directly, bypassing DownCommandParameterProperty, in the
        /// same way as the command setter above.
        /// </summary>
        public object DownCommandParameter
        {
            set { gestureHandler.DownCommandParameter = value; }
        }

        /// <summary>
        /// Uses DownUpEventArgs, the same argument type as Down, and the two are forwarded
        /// separately to the handler's Up and Down events.
        /// </summary>
        public event EventHandler<DownUpEventArgs> Up
        {
            add { gestureHandler.Up += value; }
            remove { gestureHandler.Up -= value; }
        }

        /// <summary>
        /// Same callback shape as the Down command: cast the bindable to StackLayout, cast the new
        /// value to ICommand and store it in the handler's UpCommand.
        /// </summary>
        public static readonly BindableProperty UpCommandProperty =
            BindableProperty.Create(nameof(UpCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.UpCommand = (ICommand)newValue);

        public ICommand UpCommand
        {
            set { gestureHandler.UpCommand = value; }
        }

        /// <summary>
        /// Parameter for the Up command. Updating it does not touch UpCommand, since each parameter
        /// is kept in its own handler member.
        /// </summary>
        public static readonly BindableProperty UpCommandParameterProperty =
            BindableProperty.Create(nameof(UpCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.UpCommandParameter = newValue);

        public object UpCommandParameter
        {
            set { gestureHandler.UpCommandParameter = value; }
        }

        /// <summary>
        /// Tapping, Tapped and DoubleTapped all share TapEventArgs but are three separate handler
        /// events, so a delegate added to one is not called for the others.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapping
        {
            add { gestureHandler.Tapping += value; }
            remove { gestureHandler.Tapping -= value; }
        }

        /// <summary>
        /// Example of the binding path: XAML sets TappingCommand through a binding, SetValue stores
        /// the command, the value differs from the null default, so the callback runs and assigns
        /// gestureHandler.TappingCommand on this instance.
        /// </summary>
        public static readonly BindableProperty TappingCommandProperty =
            BindableProperty.Create(nameof(TappingCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.TappingCommand = (ICommand)newValue);

        public ICommand TappingCommand
        {
            set { gestureHandler.TappingCommand = value; }
        }

        /// <summary>
        /// Parameter for the Tapping command, stored separately from the Tapped and DoubleTapped
        /// parameters.
        /// </summary>
        public static readonly BindableProperty TappingCommandParameterProperty =
            BindableProperty.Create(nameof(TappingCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.TappingCommandParameter = newValue);

        public object TappingCommandParameter
        {
            set { gestureHandler.TappingCommandParameter = value; }
        }

        /// <summary>
        /// Forwards to the handler's Tapped event. The layout raises nothing itself.
        /// </summary>
        public event EventHandler<TapEventArgs> Tapped
        {
            add { gestureHandler.Tapped += value; }
            remove { gestureHandler.Tapped -= value; }
        }

        /// <summary>
        /// Binding TappedCommand updates only the handler's TappedCommand member, so the Tapped
        /// event subscribers above keep receiving calls unchanged.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.TappedCommand = (ICommand)newValue);

        public ICommand TappedCommand
        {
            set { gestureHandler.TappedCommand = value; }
        }

        /// <summary>
        /// Any object is accepted and passed through as is.
        /// </summary>
        public static readonly BindableProperty TappedCommandParameterProperty =
            BindableProperty.Create(nameof(TappedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.TappedCommandParameter = newValue);

        public object TappedCommandParameter
        {
            set { gestureHandler.TappedCommandParameter = value; }
        }

        /// <summary>
        /// Forwards to the handler's DoubleTapped event, which is separate from Tapped and Tapping.
        /// </summary>
        public event EventHandler<TapEventArgs> DoubleTapped
        {
            add { gestureHandler.DoubleTapped += value; }
            remove { gestureHandler.DoubleTapped -= value; }
        }

        /// <summary>
        /// The cast (ICommand)newValue succeeds for null, so clearing the binding stores null in
        /// the handler's DoubleTappedCommand.
        /// </summary>
        public static readonly BindableProperty DoubleTappedCommandProperty =
            BindableProperty.Create(nameof(DoubleTappedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.DoubleTappedCommand = (ICommand)newValue);

        public ICommand DoubleTappedCommand
        {
            set { gestureHandler.DoubleTappedCommand = value; }
        }

        /// <summary>
        /// Parameter for the DoubleTapped command, copied to the handler each time the stored value
        /// changes.
        /// </summary>
        public static readonly BindableProperty DoubleTappedCommandParameterProperty =
            BindableProperty.Create(nameof(DoubleTappedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.DoubleTappedCommandParameter = newValue);

        public object DoubleTappedCommandParameter
        {
            set { gestureHandler.DoubleTappedCommandParameter = value; }
        }

        /// <summary>
        /// LongPressing and LongPressed share LongPressEventArgs and are forwarded to two distinct
        /// handler events.
        /// </summary>
        public event EventHandler<LongPressEventArgs> LongPressing
        {
            add { gestureHandler.LongPressing += value; }
            remove { gestureHandler.LongPressing -= value; }
        }

        /// <summary>
        /// Copies the LongPressing command into the handler whenever the bindable value changes.
        /// </summary>
        public static readonly BindableProperty LongPressingCommandProperty =
            BindableProperty.Create(nameof(LongPressingCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.LongPressingCommand = (ICommand)newValue);

        public ICommand LongPressingCommand
        {
            set { gestureHandler.LongPressingCommand = value; }
        }

        /// <summary>
        /// Parameter for the LongPressing command, kept apart from the LongPressed parameter.
        /// </summary>
        public static readonly BindableProperty LongPressingCommandParameterProperty =
            BindableProperty.Create(nameof(LongPressingCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.LongPressingCommandParameter = newValue);

        public object LongPressingCommandParameter
        {
            set { gestureHandler.LongPressingCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's LongPressed event.
        /// </summary>
        public event EventHandler<LongPressEventArgs> LongPressed
        {
            add { gestureHandler.LongPressed += value; }
            remove { gestureHandler.LongPressed -= value; }
        }

        /// <summary>
        /// Same callback pattern as every command property here, targeting the handler's
        /// LongPressedCommand.
        /// </summary>
        public static readonly BindableProperty LongPressedCommandProperty =
            BindableProperty.Create(nameof(LongPressedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.LongPressedCommand = (ICommand)newValue);

        public ICommand LongPressedCommand
        {
            set { gestureHandler.LongPressedCommand = value; }
        }

        /// <summary>
        /// Parameter for the LongPressed command.
        /// </summary>
        public static readonly BindableProperty LongPressedCommandParameterProperty =
            BindableProperty.Create(nameof(LongPressedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.LongPressedCommandParameter = newValue);

        public object LongPressedCommandParameter
        {
            set { gestureHandler.LongPressedCommandParameter = value; }
        }

        /// <summary>
        /// Pinching and Pinched share PinchEventArgs and map to two separate handler events.
        /// </summary>
        public event EventHandler<PinchEventArgs> Pinching
        {
            add { gestureHandler.Pinching += value; }
            remove { gestureHandler.Pinching -= value; }
        }

        /// <summary>
        /// Stores the bound command in the handler's PinchingCommand after the cast to ICommand.
        /// </summary>
        public static readonly BindableProperty PinchingCommandProperty =
            BindableProperty.Create(nameof(PinchingCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PinchingCommand = (ICommand)newValue);

        public ICommand PinchingCommand
        {
            set { gestureHandler.PinchingCommand = value; }
        }

        /// <summary>
        /// Parameter for the Pinching command, passed to the handler unchanged.
        /// </summary>
        public static readonly BindableProperty PinchingCommandParameterProperty =
            BindableProperty.Create(nameof(PinchingCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PinchingCommandParameter = newValue);

        public object PinchingCommandParameter
        {
            set { gestureHandler.PinchingCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's Pinched event.
        /// </summary>
        public event EventHandler<PinchEventArgs> Pinched
        {
            add { gestureHandler.Pinched += value; }
            remove { gestureHandler.Pinched -= value; }
        }

        /// <summary>
        /// Updates the handler's PinchedCommand whenever the stored value changes.
        /// </summary>
        public static readonly BindableProperty PinchedCommandProperty =
            BindableProperty.Create(nameof(PinchedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PinchedCommand = (ICommand)newValue);

        public ICommand PinchedCommand
        {
            set { gestureHandler.PinchedCommand = value; }
        }

        /// <summary>
        /// Parameter for the Pinched command.
        /// </summary>
        public static readonly BindableProperty PinchedCommandParameterProperty =
            BindableProperty.Create(nameof(PinchedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PinchedCommandParameter = newValue);

        public object PinchedCommandParameter
        {
            set { gestureHandler.PinchedCommandParameter = value; }
        }

        /// <summary>
        /// Panning and Panned share PanEventArgs and map to separate handler events.
        /// </summary>
        public event EventHandler<PanEventArgs> Panning
        {
            add { gestureHandler.Panning += value; }
            remove { gestureHandler.Panning -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's PanningCommand.
        /// </summary>
        public static readonly BindableProperty PanningCommandProperty =
            BindableProperty.Create(nameof(PanningCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PanningCommand = (ICommand)newValue);

        public ICommand PanningCommand
        {
            set { gestureHandler.PanningCommand = value; }
        }

        /// <summary>
        /// Parameter for the Panning command.
        /// </summary>
        public static readonly BindableProperty PanningCommandParameterProperty =
            BindableProperty.Create(nameof(PanningCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PanningCommandParameter = newValue);

        public object PanningCommandParameter
        {
            set { gestureHandler.PanningCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's Panned event.
        /// </summary>
        public event EventHandler<PanEventArgs> Panned
        {
            add { gestureHandler.Panned += value; }
            remove { gestureHandler.Panned -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's PannedCommand.
        /// </summary>
        public static readonly BindableProperty PannedCommandProperty =
            BindableProperty.Create(nameof(PannedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PannedCommand = (ICommand)newValue);

        public ICommand PannedCommand
        {
            set { gestureHandler.PannedCommand = value; }
        }

        /// <summary>
        /// Parameter for the Panned command.
        /// </summary>
        public static readonly BindableProperty PannedCommandParameterProperty =
            BindableProperty.Create(nameof(PannedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.PannedCommandParameter = newValue);

        public object PannedCommandParameter
        {
            set { gestureHandler.PannedCommandParameter = value; }
        }

        /// <summary>
        /// Swiped is the only swipe member on this layout; it has no matching in-progress event,
        /// and it uses SwipeEventArgs.
        /// </summary>
        public event EventHandler<SwipeEventArgs> Swiped
        {
            add { gestureHandler.Swiped += value; }
            remove { gestureHandler.Swiped -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's SwipedCommand.
        /// </summary>
        public static readonly BindableProperty SwipedCommandProperty =
            BindableProperty.Create(nameof(SwipedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.SwipedCommand = (ICommand)newValue);

        public ICommand SwipedCommand
        {
            set { gestureHandler.SwipedCommand = value; }
        }

        /// <summary>
        /// Parameter for the Swiped command.
        /// </summary>
        public static readonly BindableProperty SwipedCommandParameterProperty =
            BindableProperty.Create(nameof(SwipedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.SwipedCommandParameter = newValue);

        public object SwipedCommandParameter
        {
            set { gestureHandler.SwipedCommandParameter = value; }
        }

        /// <summary>
        /// Rotating and Rotated share RotateEventArgs and map to separate handler events.
        /// </summary>
        public event EventHandler<RotateEventArgs> Rotating
        {
            add { gestureHandler.Rotating += value; }
            remove { gestureHandler.Rotating -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's RotatingCommand.
        /// </summary>
        public static readonly BindableProperty RotatingCommandProperty =
            BindableProperty.Create(nameof(RotatingCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.RotatingCommand = (ICommand)newValue);

        public ICommand RotatingCommand
        {
            set { gestureHandler.RotatingCommand = value; }
        }

        /// <summary>
        /// Parameter for the Rotating command.
        /// </summary>
        public static readonly BindableProperty RotatingCommandParameterProperty =
            BindableProperty.Create(nameof(RotatingCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.RotatingCommandParameter = newValue);

        public object RotatingCommandParameter
        {
            set { gestureHandler.RotatingCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's Rotated event.
        /// </summary>
        public event EventHandler<RotateEventArgs> Rotated
        {
            add { gestureHandler.Rotated += value; }
            remove { gestureHandler.Rotated -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's RotatedCommand.
        /// </summary>
        public static readonly BindableProperty RotatedCommandProperty =
            BindableProperty.Create(nameof(RotatedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.RotatedCommand = (ICommand)newValue);

        public ICommand RotatedCommand
        {
            set { gestureHandler.RotatedCommand = value; }
        }

        /// <summary>
        /// Parameter for the Rotated command.
        /// </summary>
        public static readonly BindableProperty RotatedCommandParameterProperty =
            BindableProperty.Create(nameof(RotatedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.RotatedCommandParameter = newValue);

        public object RotatedCommandParameter
        {
            set { gestureHandler.RotatedCommandParameter = value; }
        }

        /// <summary>
        /// MouseEntered, MouseMoved and MouseExited share MouseEventArgs and are three independent
        /// handler events.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseEntered
        {
            add { gestureHandler.MouseEntered += value; }
            remove { gestureHandler.MouseEntered -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's MouseEnteredCommand.
        /// </summary>
        public static readonly BindableProperty MouseEnteredCommandProperty =
            BindableProperty.Create(nameof(MouseEnteredCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseEnteredCommand = (ICommand)newValue);

        public ICommand MouseEnteredCommand
        {
            set { gestureHandler.MouseEnteredCommand = value; }
        }

        /// <summary>
        /// Parameter for the MouseEntered command.
        /// </summary>
        public static readonly BindableProperty MouseEnteredCommandParameterProperty =
            BindableProperty.Create(nameof(MouseEnteredCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseEnteredCommandParameter = newValue);

        public object MouseEnteredCommandParameter
        {
            set { gestureHandler.MouseEnteredCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's MouseMoved event.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseMoved
        {
            add { gestureHandler.MouseMoved += value; }
            remove { gestureHandler.MouseMoved -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's MouseMovedCommand.
        /// </summary>
        public static readonly BindableProperty MouseMovedCommandProperty =
            BindableProperty.Create(nameof(MouseMovedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseMovedCommand = (ICommand)newValue);

        public ICommand MouseMovedCommand
        {
            set { gestureHandler.MouseMovedCommand = value; }
        }

        /// <summary>
        /// Parameter for the MouseMoved command.
        /// </summary>
        public static readonly BindableProperty MouseMovedCommandParameterProperty =
            BindableProperty.Create(nameof(MouseMovedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseMovedCommandParameter = newValue);

        public object MouseMovedCommandParameter
        {
            set { gestureHandler.MouseMovedCommandParameter = value; }
        }

        /// <summary>
        /// Forwards subscriptions to the handler's MouseExited event.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseExited
        {
            add { gestureHandler.MouseExited += value; }
            remove { gestureHandler.MouseExited -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's MouseExitedCommand.
        /// </summary>
        public static readonly BindableProperty MouseExitedCommandProperty =
            BindableProperty.Create(nameof(MouseExitedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseExitedCommand = (ICommand)newValue);

        public ICommand MouseExitedCommand
        {
            set { gestureHandler.MouseExitedCommand = value; }
        }

        /// <summary>
        /// Parameter for the MouseExited command.
        /// </summary>
        public static readonly BindableProperty MouseExitedCommandParameterProperty =
            BindableProperty.Create(nameof(MouseExitedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.MouseExitedCommandParameter = newValue);

        public object MouseExitedCommandParameter
        {
            set { gestureHandler.MouseExitedCommandParameter = value; }
        }

        /// <summary>
        /// The last gesture group. ScrollWheelChanged uses its own ScrollWheelEventArgs and
        /// forwards to the handler like the events above.
        /// </summary>
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged
        {
            add { gestureHandler.ScrollWheelChanged += value; }
            remove { gestureHandler.ScrollWheelChanged -= value; }
        }

        /// <summary>
        /// Copies the bound command into the handler's ScrollWheelChangedCommand.
        /// </summary>
        public static readonly BindableProperty ScrollWheelChangedCommandProperty =
            BindableProperty.Create(nameof(ScrollWheelChangedCommand), typeof(ICommand), typeof(StackLayout), default(ICommand), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.ScrollWheelChangedCommand = (ICommand)newValue);

        public ICommand ScrollWheelChangedCommand
        {
            set { gestureHandler.ScrollWheelChangedCommand = value; }
        }

        /// <summary>
        /// Parameter for the ScrollWheelChanged command. As with every parameter property, it is
        /// stored apart from its command, so the two can be bound or set in either order.
        /// </summary>
        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty =
            BindableProperty.Create(nameof(ScrollWheelChangedCommandParameter), typeof(object), typeof(StackLayout), default(object), propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).gestureHandler.ScrollWheelChangedCommandParameter = newValue);

        /// <summary>
        /// Writes straight to the handler and skips ScrollWheelChangedCommandParameterProperty,
        /// matching the other CLR setters.
        /// </summary>
        public object ScrollWheelChangedCommandParameter
        {
            set { gestureHandler.ScrollWheelChangedCommandParameter = value; }
        }
    }
}
