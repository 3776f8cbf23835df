/*
 * Adds gesture, mouse and scroll-wheel input to the Xamarin.Forms time picker by routing
 * everything through one GestureHandler that the constructor creates and hands this control. Each
 * input kind gets the same trio of members: an event whose add and remove accessors forward to the
 * matching event on the handler, a set-only ICommand property, and a set-only parameter property
 * whose setter writes into the handler. Each command and parameter also has a static
 * BindableProperty registered with only a name, a return type and an owner type. The control keeps
 * no gesture state of its own. The only shared state is the handler reference, which every
 * accessor and setter reads, so it must be assigned before any of them runs.
 */
using CALVINEX.Gestures;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace CALVINEX.Gestures
{
    /// <summary>
    /// Time selection comes unchanged from the base picker, and no base member is overridden here.
    /// The global:: prefix is needed because inside this namespace the plain name TimePicker means
    /// this class. That same rule makes every typeof(TimePicker) below register its properties on
    /// this subclass, not on the base picker.
    /// </summary>
    public class TimePicker : global::Xamarin.Forms.TimePicker, IGestureAwareControl
    {
        /// <summary>
        /// This is the control's only state. It is written once in the constructor and read by
        /// every member below. Replacing it later would strand the subscribers and commands already
        /// forwarded to the old instance.
        /// </summary>
        private GestureHandler gestureHandler;
        public GestureHandler GestureHandler
        {
            // Returns the same instance that all the forwarding members use. Subscribing or
            // setting a command on it directly therefore has the same effect as going through the
            // control's own members.
            get { return gestureHandler; }
        }

        // Creates the handler early to ensure it's always available.
        public TimePicker()
        {
            // Every event accessor and setter dereferences this field. Passing this ties the new
            // handler to this one control instance.
            gestureHandler = new GestureHandler(this);
        }

        // Maps the Down event and DownCommand & DownCommandParameter properties.
        #region Down
        public event EventHandler<DownUpEventArgs> Down
        {
            // The subscriber is stored on the handler's Down event, not on this control. For
            // example, picker.Down += OnDown runs gestureHandler.Down += OnDown, and raising the
            // event is left entirely to the handler.
            add { gestureHandler.Down += value; }
            // Removal is forwarded unchanged, so it must pass the same delegate that was added for
            // the handler's event to drop it.
            remove { gestureHandler.Down -= value; }
        }

        /// <summary>
        /// The string must stay equal to the CLR property name DownCommand, and the field must keep
        /// the Property suffix. Xamarin.Forms pairs bindable properties with their fields by these
        /// names, so renaming one without the other breaks the pairing.
        /// </summary>
        public static readonly BindableProperty DownCommandProperty =
            BindableProperty.Create("DownCommand", typeof(ICommand), typeof(TimePicker));

        /// <summary>
        /// There is no getter, so the value lives only on the handler. This setter never calls
        /// SetValue, so GetValue(DownCommandProperty) keeps returning the registered default, which
        /// is null.
        /// </summary>
        public ICommand DownCommand
        {
            // DownCommandProperty is registered without a propertyChanged callback. The handler
            // therefore receives a command only when this setter runs.
            set { gestureHandler.DownCommand = value; }
        }

        /// <summary>
        /// Typed as object, so any value, including null, is accepted here and passed on without
        /// checks.
        /// </summary>
        public static readonly BindableProperty DownCommandParameterProperty =
            BindableProperty.Create("DownCommandParameter", typeof(object), typeof(TimePicker));

        public object DownCommandParameter
        {
            // This setter writes only the parameter, so setting it leaves the Down command on the
            // handler untouched, and the reverse also holds.
            set { gestureHandler.DownCommandParameter = value; }
        }
        
        #endregion // Down

        // Maps the Up event and UpCommand & UpCommandParameter properties.
        #region Up
        public event EventHandler<DownUpEventArgs> Up
        {
            // Up uses the same DownUpEventArgs as Down. One method with that signature can
            // therefore be subscribed to both, though each accessor still targets its own event on
            // the handler.
            add { gestureHandler.Up += value; }
            remove { gestureHandler.Up -= value; }
        }

        /// <summary>
        /// Registered the same way as the Down pair: name, return type and owner only. That leaves
        /// the default value null and registers no validation or change callback.
        /// </summary>
        public static readonly BindableProperty UpCommandProperty =
            BindableProperty.Create("UpCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand UpCommand
        {
            // Assigning null hands null straight to the handler. Nothing in this class checks or
            // keeps the command it replaces.
            set { gestureHandler.UpCommand = value; }
        }

        public static readonly BindableProperty UpCommandParameterProperty =
            BindableProperty.Create("UpCommandParameter", typeof(object), typeof(TimePicker));

        public object UpCommandParameter
        {
            // Writes only to the handler. The UpCommandParameterProperty registered above is not
            // updated by this assignment.
            set { gestureHandler.UpCommandParameter = value; }
        }
        
        #endregion // Up

        // Maps the Tapping event and TappingCommand & TappingCommandParameter properties.
        #region Tapping
        public event EventHandler<TapEventArgs> Tapping
        {
            // Tapping, Tapped and DoubleTapped all carry TapEventArgs. Each still forwards to its
            // own event on the handler, so a subscriber added to one is not called for the others
            // through this code.
            add { gestureHandler.Tapping += value; }
            remove { gestureHandler.Tapping -= value; }
        }

        /// <summary>
        /// Follows the same naming rule as every registration here: the string, the CLR property
        /// and the field prefix must all read TappingCommand.
        /// </summary>
        public static readonly BindableProperty TappingCommandProperty =
            BindableProperty.Create("TappingCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand TappingCommand
        {
            // Setting this twice leaves the handler with the second command as far as this class
            // is concerned. The control records neither value.
            set { gestureHandler.TappingCommand = value; }
        }

        public static readonly BindableProperty TappingCommandParameterProperty =
            BindableProperty.Create("TappingCommandParameter", typeof(object), typeof(TimePicker));

        public object TappingCommandParameter
        {
            set { gestureHandler.TappingCommandParameter = value; }
        }
        
        #endregion // Tapping

        // Maps the Tapped event and TappedCommand & TappedCommandParameter properties.
        #region Tapped
        public event EventHandler<TapEventArgs> Tapped
        {
            // Forwards to the handler's Tapped event, a separate event from Tapping. Handlers
            // meant for both must be subscribed twice.
            add { gestureHandler.Tapped += value; }
            remove { gestureHandler.Tapped -= value; }
        }

        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create("TappedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand TappedCommand
        {
            // Has the same set-only shape as the other command properties, so code that needs to
            // read the current TappedCommand has to ask the handler.
            set { gestureHandler.TappedCommand = value; }
        }

        public static readonly BindableProperty TappedCommandParameterProperty =
            BindableProperty.Create("TappedCommandParameter", typeof(object), typeof(TimePicker));
       
        public object TappedCommandParameter
        {
            set { gestureHandler.TappedCommandParameter = value; }
        }
        #endregion // Tapped

        // Maps the DoubleTapped event and DoubleTappedCommand & DoubleTappedCommandParameter properties.
        #region DoubleTapped
        public event EventHandler<TapEventArgs> DoubleTapped
        {
            // When adding or editing a region, the handler member named on both accessors and in
            // both setters must match the region. For example, pointing this accessor at
            // gestureHandler.Tapped would still compile, because the argument types agree.
            add { gestureHandler.DoubleTapped += value; }
            remove { gestureHandler.DoubleTapped -= value; }
        }

        public static readonly BindableProperty DoubleTappedCommandProperty =
            BindableProperty.Create("DoubleTappedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand DoubleTappedCommand
        {
            // Assigned to the handler's DoubleTappedCommand, distinct from TappedCommand. A single
            // command meant for both must be set on each property.
            set { gestureHandler.DoubleTappedCommand = value; }
        }

        public static readonly BindableProperty DoubleTappedCommandParameterProperty =
            BindableProperty.Create("DoubleTappedCommandParameter", typeof(object), typeof(TimePicker));

        public object DoubleTappedCommandParameter
        {
            set { gestureHandler.DoubleTappedCommandParameter = value; }
        }
        #endregion // DoubleTapped

        // Maps the LongPressing event and LongPressingCommand & LongPressingCommandParameter properties.
        #region LongPressing
        public event EventHandler<LongPressEventArgs> LongPressing
        {
            // LongPressing and LongPressed share LongPressEventArgs, the same pairing of an -ing
            // and an -ed event that the tap, pinch, pan and rotate regions use.
            add { gestureHandler.LongPressing += value; }
            remove { gestureHandler.LongPressing -= value; }
        }

        public static readonly BindableProperty LongPressingCommandProperty =
            BindableProperty.Create("LongPressingCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand LongPressingCommand
        {
            // Like every command setter here, this is one plain assignment with no null check or
            // type conversion. Any ICommand implementation is accepted.
            set { gestureHandler.LongPressingCommand = value; }
        }

        public static readonly BindableProperty LongPressingCommandParameterProperty =
            BindableProperty.Create("LongPressingCommandParameter", typeof(object), typeof(TimePicker));

        public object LongPressingCommandParameter
        {
            set { gestureHandler.LongPressingCommandParameter = value; }
        }
        
        #endregion // LongPressing

        // Maps the LongPressed event and LongPressedCommand & LongPressedCommandParameter properties.
        #region LongPressed
        public event EventHandler<LongPressEventArgs> LongPressed
        {
            // Add and remove go to the handler's LongPressed event. A subscriber attached here can
            // equally be removed through GestureHandler.LongPressed, since both paths reach the
            // same event.
            add { gestureHandler.LongPressed += value; }
            remove { gestureHandler.LongPressed -= value; }
        }

        public static readonly BindableProperty LongPressedCommandProperty =
            BindableProperty.Create("LongPressedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand LongPressedCommand
        {
            // Writes the handler's LongPressedCommand, which is separate from LongPressingCommand
            // set above.
            set { gestureHandler.LongPressedCommand = value; }
        }

        public static readonly BindableProperty LongPressedCommandParameterProperty =
            BindableProperty.Create("LongPressedCommandParameter", typeof(object), typeof(TimePicker));

        public object LongPressedCommandParameter
        {
            set { gestureHandler.LongPressedCommandParameter = value; }
        }
        #endregion // LongPressed

        // Maps the Pinching event and PinchingCommand & PinchingCommandParameter properties.
        #region Pinching
        public event EventHandler<PinchEventArgs> Pinching
        {
            // Pinching and Pinched both carry PinchEventArgs, so a single handler method can serve
            // both events.
            add { gestureHandler.Pinching += value; }
            remove { gestureHandler.Pinching -= value; }
        }

        public static readonly BindableProperty PinchingCommandProperty =
            BindableProperty.Create("PinchingCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand PinchingCommand
        {
            // Has no getter, so a binding or style that needs to read PinchingCommand back from
            // the control finds only the registered default.
            set { gestureHandler.PinchingCommand = value; }
        }

        public static readonly BindableProperty PinchingCommandParameterProperty =
            BindableProperty.Create("PinchingCommandParameter", typeof(object), typeof(TimePicker));

        public object PinchingCommandParameter
        {
            set { gestureHandler.PinchingCommandParameter = value; }
        }
        
        #endregion // Pinching

        // Maps the Pinched event and PinchedCommand & PinchedCommandParameter properties.
        #region Pinched
        public event EventHandler<PinchEventArgs> Pinched
        {
            // Forwards to the handler's Pinched event. The control itself keeps no invocation list
            // to clear or inspect.
            add { gestureHandler.Pinched += value; }
            remove { gestureHandler.Pinched -= value; }
        }

        public static readonly BindableProperty PinchedCommandProperty =
            BindableProperty.Create("PinchedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand PinchedCommand
        {
            // The value is passed to the handler as given. Setting PinchedCommand does not touch
            // the Pinching command or parameter.
            set { gestureHandler.PinchedCommand = value; }
        }

        public static readonly BindableProperty PinchedCommandParameterProperty =
            BindableProperty.Create("PinchedCommandParameter", typeof(object), typeof(TimePicker));

        public object PinchedCommandParameter
        {
            set { gestureHandler.PinchedCommandParameter = value; }
        }
        #endregion // Pinched

        // Maps the Panning event and PanningCommand & PanningCommandParameter properties.
        #region Panning
        public event EventHandler<PanEventArgs> Panning
        {
            // Panning and Panned share PanEventArgs and follow the same forwarding pattern as the
            // other paired events.
            add { gestureHandler.Panning += value; }
            remove { gestureHandler.Panning -= value; }
        }

        public static readonly BindableProperty PanningCommandProperty =
            BindableProperty.Create("PanningCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand PanningCommand
        {
            // Writes only the handler's PanningCommand. PanningCommandProperty registered above is
            // left at its default.
            set { gestureHandler.PanningCommand = value; }
        }

        public static readonly BindableProperty PanningCommandParameterProperty =
            BindableProperty.Create("PanningCommandParameter", typeof(object), typeof(TimePicker));

        public object PanningCommandParameter
        {
            set { gestureHandler.PanningCommandParameter = value; }
        }
        
        #endregion // Panning

        // Maps the Panned event and PannedCommand & PannedCommandParameter properties.
        #region Panned
        public event EventHandler<PanEventArgs> Panned
        {
            // Subscriptions made here live on the handler, which the GestureHandler property
            // exposes. Code holding that reference sees the same Panned subscribers.
            add { gestureHandler.Panned += value; }
            remove { gestureHandler.Panned -= value; }
        }

        public static readonly BindableProperty PannedCommandProperty =
            BindableProperty.Create("PannedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand PannedCommand
        {
            // Another plain forward. Unlike the -ing and -ed pairs, each command property here
            // targets exactly one handler command.
            set { gestureHandler.PannedCommand = value; }
        }

        public static readonly BindableProperty PannedCommandParameterProperty =
            BindableProperty.Create("PannedCommandParameter", typeof(object), typeof(TimePicker));

        public object PannedCommandParameter
        {
            set { gestureHandler.PannedCommandParameter = value; }
        }
        #endregion // Panned

        // Maps the Swiped event and SwipedCommand & SwipedCommandParameter properties.
        #region Swiped
        public event EventHandler<SwipeEventArgs> Swiped
        {
            // Swiped is the only gesture here without an in-progress counterpart, so
            // SwipeEventArgs is used by this single event.
            add { gestureHandler.Swiped += value; }
            remove { gestureHandler.Swiped -= value; }
        }

        public static readonly BindableProperty SwipedCommandProperty =
            BindableProperty.Create("SwipedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand SwipedCommand
        {
            // Because Swiped has no in-progress event, this command and its parameter are the only
            // swipe settings the control passes to the handler.
            set { gestureHandler.SwipedCommand = value; }
        }

        public static readonly BindableProperty SwipedCommandParameterProperty =
            BindableProperty.Create("SwipedCommandParameter", typeof(object), typeof(TimePicker));

        public object SwipedCommandParameter
        {
            set { gestureHandler.SwipedCommandParameter = value; }
        }
        
        #endregion // Swiped

        // Maps the Rotating event and RotatingCommand & RotatingCommandParameter properties.
        #region Rotating
        public event EventHandler<RotateEventArgs> Rotating
        {
            // Rotating and Rotated share RotateEventArgs, and each forwards to its own handler
            // event.
            add { gestureHandler.Rotating += value; }
            remove { gestureHandler.Rotating -= value; }
        }

        public static readonly BindableProperty RotatingCommandProperty =
            BindableProperty.Create("RotatingCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand RotatingCommand
        {
            // Set-only like the rest. Reading RotatingCommand back requires going through the
            // handler.
            set { gestureHandler.RotatingCommand = value; }
        }

        public static readonly BindableProperty RotatingCommandParameterProperty =
            BindableProperty.Create("RotatingCommandParameter", typeof(object), typeof(TimePicker));

        public object RotatingCommandParameter
        {
            set { gestureHandler.RotatingCommandParameter = value; }
        }
        
        #endregion // Rotating

        // Maps the Rotated event and RotatedCommand & RotatedCommandParameter properties.
        #region Rotated
        public event EventHandler<RotateEventArgs> Rotated
        {
            // Removal here succeeds only for a delegate equal to one added through this accessor
            // or directly on the handler's Rotated event.
            add { gestureHandler.Rotated += value; }
            remove { gestureHandler.Rotated -= value; }
        }

        public static readonly BindableProperty RotatedCommandProperty =
            BindableProperty.Create("RotatedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand RotatedCommand
        {
            // Writes the handler's RotatedCommand. A null value passes straight through.
            set { gestureHandler.RotatedCommand = value; }
        }

        public static readonly BindableProperty RotatedCommandParameterProperty =
            BindableProperty.Create("RotatedCommandParameter", typeof(object), typeof(TimePicker));

        public object RotatedCommandParameter
        {
            set { gestureHandler.RotatedCommandParameter = value; }
        }
        #endregion // Rotated

        // Maps the MouseEntered event and MouseEnteredCommand & MouseEnteredCommandParameter properties.
        #region MouseEntered
        public event EventHandler<MouseEventArgs> MouseEntered
        {
            // MouseEntered, MouseMoved and MouseExited all carry MouseEventArgs. One method can
            // serve all three, but it must be subscribed to each separately.
            add { gestureHandler.MouseEntered += value; }
            remove { gestureHandler.MouseEntered -= value; }
        }

        public static readonly BindableProperty MouseEnteredCommandProperty =
            BindableProperty.Create("MouseEnteredCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand MouseEnteredCommand
        {
            // Registered and forwarded exactly like the gesture commands. The mouse events get no
            // separate treatment in this class.
            set { gestureHandler.MouseEnteredCommand = value; }
        }

        public static readonly BindableProperty MouseEnteredCommandParameterProperty =
            BindableProperty.Create("MouseEnteredCommandParameter", typeof(object), typeof(TimePicker));

        public object MouseEnteredCommandParameter
        {
            set { gestureHandler.MouseEnteredCommandParameter = value; }
        }
        #endregion // MouseEntered

        // Maps the MouseMoved event and MouseMovedCommand & MouseMovedCommandParameter properties.
        #region MouseMoved
        public event EventHandler<MouseEventArgs> MouseMoved
        {
            // Forwards to the handler's MouseMoved event. Each subscription adds one more delegate
            // there, so subscribing the same method twice adds it twice.
            add { gestureHandler.MouseMoved += value; }
            remove { gestureHandler.MouseMoved -= value; }
        }

        public static readonly BindableProperty MouseMovedCommandProperty =
            BindableProperty.Create("MouseMovedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand MouseMovedCommand
        {
            // The handler receives the command only through this setter, as no change callback is
            // registered on MouseMovedCommandProperty.
            set { gestureHandler.MouseMovedCommand = value; }
        }

        public static readonly BindableProperty MouseMovedCommandParameterProperty =
            BindableProperty.Create("MouseMovedCommandParameter", typeof(object), typeof(TimePicker));

        public object MouseMovedCommandParameter
        {
            set { gestureHandler.MouseMovedCommandParameter = value; }
        }
        #endregion // MouseMoved

        // Maps the MouseExited event and MouseExitedCommand & MouseExitedCommandParameter properties.
        #region MouseExited
        public event EventHandler<MouseEventArgs> MouseExited
        {
            // MouseExited completes the three mouse events. Its accessors mirror MouseEntered but
            // name the handler's MouseExited event.
            add { gestureHandler.MouseExited += value; }
            remove { gestureHandler.MouseExited -= value; }
        }

        public static readonly BindableProperty MouseExitedCommandProperty =
            BindableProperty.Create("MouseExitedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand MouseExitedCommand
        {
            // Keeps the same naming rule: the string, property and field prefix must all read
            // MouseExitedCommand for the pairing to hold.
            set { gestureHandler.MouseExitedCommand = value; }
        }

        public static readonly BindableProperty MouseExitedCommandParameterProperty =
            BindableProperty.Create("MouseExitedCommandParameter", typeof(object), typeof(TimePicker));

        public object MouseExitedCommandParameter
        {
            set { gestureHandler.MouseExitedCommandParameter = value; }
        }
        #endregion // MouseExited

        // Maps the ScrollWheelChanged event and ScrollWheelChangedCommand & ScrollWheelChangedCommandParameter properties.
        #region ScrollWheelChanged
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged
        {
            // ScrollWheelChanged is the only member here with ScrollWheelEventArgs. Like the
            // others, its subscribers are stored on the handler.
            add { gestureHandler.ScrollWheelChanged += value; }
            remove { gestureHandler.ScrollWheelChanged -= value; }
        }

        public static readonly BindableProperty ScrollWheelChangedCommandProperty =
            BindableProperty.Create("ScrollWheelChangedCommand", typeof(ICommand), typeof(TimePicker));

        public ICommand ScrollWheelChangedCommand
        {
            // The last command forward follows the same set-only pattern. Removing the
            // GestureHandler field would break every accessor in the class at once.
            set { gestureHandler.ScrollWheelChangedCommand = value; }
        }

        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty =
            BindableProperty.Create("ScrollWheelChangedCommandParameter", typeof(object), typeof(TimePicker));

        public object ScrollWheelChangedCommandParameter
        {
            // Writes only the handler. ScrollWheelChangedCommandParameterProperty keeps its null
            // default whatever is assigned here.
            set { gestureHandler.ScrollWheelChangedCommandParameter = value; }
        }
        
        #endregion // ScrollWheelChanged
    }
}
