using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using CALVINEX.Gestures.iOS;

namespace CALVINEX.Gestures
{
    /// <summary>Implements a list view</summary>
    public class ListView: Xamarin.Forms.ListView, IGestureAwareControl
    {
        /// <summary>Handles the gestures of this component</summary>
        GestureHandler gestureHandler;
        
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty DownCommandProperty = BindableProperty.Create(
            nameof(DownCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty DownCommandParameterProperty = BindableProperty.Create(
            nameof(DownCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty UpCommandProperty = BindableProperty.Create(
            nameof(UpCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty UpCommandParameterProperty = BindableProperty.Create(
            nameof(UpCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty TappingCommandProperty = BindableProperty.Create(
            nameof(TappingCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty TappingCommandParameterProperty = BindableProperty.Create(
            nameof(TappingCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(
            nameof(TappedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty TappedCommandParameterProperty = BindableProperty.Create(
            nameof(TappedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty DoubleTappedCommandProperty = BindableProperty.Create(
            nameof(DoubleTappedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty DoubleTappedCommandParameterProperty = BindableProperty.Create(
            nameof(DoubleTappedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty LongPressingCommandProperty = BindableProperty.Create(
            nameof(LongPressingCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty LongPressingCommandParameterProperty = BindableProperty.Create(
            nameof(LongPressingCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty LongPressedCommandProperty = BindableProperty.Create(
            nameof(LongPressedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty LongPressedCommandParameterProperty = BindableProperty.Create(
            nameof(LongPressedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PinchingCommandProperty = BindableProperty.Create(
            nameof(PinchingCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PinchingCommandParameterProperty = BindableProperty.Create(
            nameof(PinchingCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PinchedCommandProperty = BindableProperty.Create(
            nameof(PinchedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PinchedCommandParameterProperty = BindableProperty.Create(
            nameof(PinchedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PanningCommandProperty = BindableProperty.Create(
            nameof(PanningCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PanningCommandParameterProperty = BindableProperty.Create(
            nameof(PanningCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PannedCommandProperty = BindableProperty.Create(
            nameof(PannedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty PannedCommandParameterProperty = BindableProperty.Create(
            nameof(PannedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty SwipedCommandProperty = BindableProperty.Create(
            nameof(SwipedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty SwipedCommandParameterProperty = BindableProperty.Create(
            nameof(SwipedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty RotatingCommandProperty = BindableProperty.Create(
            nameof(RotatingCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty RotatingCommandParameterProperty = BindableProperty.Create(
            nameof(RotatingCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty RotatedCommandProperty = BindableProperty.Create(
            nameof(RotatedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty RotatedCommandParameterProperty = BindableProperty.Create(
            nameof(RotatedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseEnteredCommandProperty = BindableProperty.Create(
            nameof(MouseEnteredCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseEnteredCommandParameterProperty = BindableProperty.Create(
            nameof(MouseEnteredCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseMovedCommandProperty = BindableProperty.Create(
            nameof(MouseMovedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseMovedCommandParameterProperty = BindableProperty.Create(
            nameof(MouseMovedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseExitedCommandProperty = BindableProperty.Create(
            nameof(MouseExitedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty MouseExitedCommandParameterProperty = BindableProperty.Create(
            nameof(MouseExitedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty ScrollWheelChangedCommandProperty = BindableProperty.Create(
            nameof(ScrollWheelChangedCommand),
            typeof(ICommand),
            typeof(ListView));
        /// <summary>Backing store for the associated gesture info</summary>
        public static readonly BindableProperty ScrollWheelChangedCommandParameterProperty = BindableProperty.Create(
            nameof(ScrollWheelChangedCommandParameter),
            typeof(object),
            typeof(ListView));
        /// <summary>Returns the <see cref="CALVINEX.Gestures.GestureHandler"/> that handles the gestures of the component</summary>
        public GestureHandler GestureHandler
        {
            // The same handler instance is returned for the whole life of the view, because the
            // field is assigned only in the two constructors below. Whatever reads it through this
            // getter sees the events and commands that the members of this class register.
            // NoInlining stops the JIT from folding this getter into its callers, so it keeps its
            // own frame.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return gestureHandler; }
        }

        /// <summary>Occurs when a finger touched the screen</summary>
        public event EventHandler<DownUpEventArgs> Down
        {
            // Subscribing adds the delegate to the handler's Down event, not to anything stored on
            // this view, so the handler owns the invocation list. The base constructor runs before
            // gestureHandler is assigned, so code that subscribes during base construction would
            // find the handler still null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Down += value; }
            // As with any C# event, removal only takes effect for a delegate equal to one that was
            // added. Removing a delegate that was never added leaves the handler's list unchanged
            // and does not throw.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Down -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Down"/> event</summary>
        public ICommand DownCommand
        {
            // The command is written straight to the handler, and this class keeps no copy of it.
            // Null is passed on as is, so assigning null here gives the handler a null
            // DownCommand.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.DownCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.DownCommand"/> is invoked</summary>
        public object DownCommandParameter
        {
            // The parameter is stored on the handler beside its command. This setter touches only
            // the parameter, and DownCommand is left as it was.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.DownCommandParameter = value; }
        }


        /// <summary>Occurs when a finger stopped touching the screen</summary>
        public event EventHandler<DownUpEventArgs> Up
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Up += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Up -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Up"/> event</summary>
        public ICommand UpCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.UpCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.UpCommand"/> is invoked</summary>
        public object UpCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.UpCommandParameter = value; }
        }


        /// <summary>Occurs when the object is tapped by a finger</summary>
        public event EventHandler<TapEventArgs> Tapping
        {
            // Tapping and Tapped are separate events on the handler even though both carry
            // TapEventArgs. Subscribing to one never delivers the other.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Tapping += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Tapping -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Tapping"/> event</summary>
        public ICommand TappingCommand
        {
            // Assigning a command here touches only the handler's TappingCommand. Delegates added
            // through the Tapping event are not affected by this setter, so both can be in place
            // at once.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.TappingCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.TappingCommand"/> is invoked</summary>
        public object TappingCommandParameter
        {
            // Null is forwarded unchanged. The view does not substitute a default such as its
            // BindingContext when no parameter is given.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.TappingCommandParameter = value; }
        }


        /// <summary>Occurs when the object is tapped by a finger</summary>
        public event EventHandler<TapEventArgs> Tapped
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Tapped += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Tapped -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Tapped"/> event</summary>
        public ICommand TappedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.TappedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.TappedCommand"/> is invoked</summary>
        public object TappedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.TappedCommandParameter = value; }
        }


        /// <summary>Occurs when the object is doubleTapped by a finger</summary>
        public event EventHandler<TapEventArgs> DoubleTapped
        {
            // DoubleTapped has its own event on the handler, separate from Tapped, and shares the
            // TapEventArgs type with it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.DoubleTapped += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.DoubleTapped -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.DoubleTapped"/> event</summary>
        public ICommand DoubleTappedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.DoubleTappedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.DoubleTappedCommand"/> is invoked</summary>
        public object DoubleTappedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.DoubleTappedCommandParameter = value; }
        }


        /// <summary>Occurs while the object is Pressed by one or more fingers</summary>
        public event EventHandler<LongPressEventArgs> LongPressing
        {
            // LongPressing and LongPressed both carry LongPressEventArgs but are distinct events
            // on the handler, so each must be subscribed separately.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.LongPressing += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.LongPressing -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.LongPressing"/> event</summary>
        public ICommand LongPressingCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.LongPressingCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.LongPressingCommand"/> is invoked</summary>
        public object LongPressingCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.LongPressingCommandParameter = value; }
        }


        /// <summary>Occurs when the object is Pressed by one or more fingers</summary>
        public event EventHandler<LongPressEventArgs> LongPressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.LongPressed += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.LongPressed -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.LongPressed"/> event</summary>
        public ICommand LongPressedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.LongPressedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.LongPressedCommand"/> is invoked</summary>
        public object LongPressedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.LongPressedCommandParameter = value; }
        }


        /// <summary>Occurs when the object is pinched by two or more fingers (is being scaled)</summary>
        public event EventHandler<PinchEventArgs> Pinching
        {
            // Pinching and Pinched share PinchEventArgs but forward to two different handler
            // events. A subscriber that wants both must be added to both.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Pinching += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Pinching -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Pinching"/> event</summary>
        public ICommand PinchingCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PinchingCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.PinchingCommand"/> is invoked</summary>
        public object PinchingCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PinchingCommandParameter = value; }
        }


        /// <summary>Occurs when the object is pinched by two or more fingers (is being scaled)</summary>
        public event EventHandler<PinchEventArgs> Pinched
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Pinched += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Pinched -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Pinched"/> event</summary>
        public ICommand PinchedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PinchedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.PinchedCommand"/> is invoked</summary>
        public object PinchedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PinchedCommandParameter = value; }
        }


        /// <summary>Occurs when one or more fingers move while touching the screen or the mouse moves while down</summary>
        public event EventHandler<PanEventArgs> Panning
        {
            // Panning and Panned are forwarded to two distinct handler events with PanEventArgs.
            // Adding a delegate to one does not add it to the other.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Panning += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Panning -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Panning"/> event</summary>
        public ICommand PanningCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PanningCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.PanningCommand"/> is invoked</summary>
        public object PanningCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PanningCommandParameter = value; }
        }


        /// <summary>Occurs when one or more fingers move while touching the screen or the mouse moves while down</summary>
        public event EventHandler<PanEventArgs> Panned
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Panned += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Panned -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Panned"/> event</summary>
        public ICommand PannedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PannedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.PannedCommand"/> is invoked</summary>
        public object PannedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.PannedCommandParameter = value; }
        }


        /// <summary>Occurs when the object is quickly moved by a finger</summary>
        public event EventHandler<SwipeEventArgs> Swiped
        {
            // The delegate type here must match the handler's Swiped event, because the accessor
            // adds the value to that event directly. Changing SwipeEventArgs on one side requires
            // the same change on the other, or this line will not compile.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Swiped += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Swiped -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Swiped"/> event</summary>
        public ICommand SwipedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.SwipedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.SwipedCommand"/> is invoked</summary>
        public object SwipedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.SwipedCommandParameter = value; }
        }


        /// <summary>Occurs when the object is rotated by two or more fingers</summary>
        public event EventHandler<RotateEventArgs> Rotating
        {
            // Rotating and Rotated use RotateEventArgs and forward to separate handler events, in
            // the same way as the pinch pair.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Rotating += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Rotating -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Rotating"/> event</summary>
        public ICommand RotatingCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.RotatingCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.RotatingCommand"/> is invoked</summary>
        public object RotatingCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.RotatingCommandParameter = value; }
        }


        /// <summary>Occurs when the object is rotated by two or more fingers</summary>
        public event EventHandler<RotateEventArgs> Rotated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.Rotated += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.Rotated -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.Rotated"/> event</summary>
        public ICommand RotatedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.RotatedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.RotatedCommand"/> is invoked</summary>
        public object RotatedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.RotatedCommandParameter = value; }
        }


        /// <summary>Occurs when the Mouse has entered the object</summary>
        public event EventHandler<MouseEventArgs> MouseEntered
        {
            // The three mouse events share MouseEventArgs but are separate handler events.
            // Subscribing to MouseMoved delivers neither MouseEntered nor MouseExited.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.MouseEntered += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.MouseEntered -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseEntered"/> event</summary>
        public ICommand MouseEnteredCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseEnteredCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseEnteredCommand"/> is invoked</summary>
        public object MouseEnteredCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseEnteredCommandParameter = value; }
        }


        /// <summary>Occurs when the Mouse is Moved over the object</summary>
        public event EventHandler<MouseEventArgs> MouseMoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.MouseMoved += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.MouseMoved -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseMoved"/> event</summary>
        public ICommand MouseMovedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseMovedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseMovedCommand"/> is invoked</summary>
        public object MouseMovedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseMovedCommandParameter = value; }
        }


        /// <summary>Occurs when the Mouse has left the object</summary>
        public event EventHandler<MouseEventArgs> MouseExited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.MouseExited += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.MouseExited -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseExited"/> event</summary>
        public ICommand MouseExitedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseExitedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.MouseExitedCommand"/> is invoked</summary>
        public object MouseExitedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.MouseExitedCommandParameter = value; }
        }


        /// <summary>Occurs when the Mouse's ScrollWheel is used while the mouse is over the object</summary>
        public event EventHandler<ScrollWheelEventArgs> ScrollWheelChanged
        {
            // ScrollWheelChanged carries its own ScrollWheelEventArgs rather than MouseEventArgs,
            // so a MouseEventArgs delegate cannot be added here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { gestureHandler.ScrollWheelChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { gestureHandler.ScrollWheelChanged -= value; }
        }

        /// <summary>Gets or sets a command that is invoked when the object receives the <see cref="CALVINEX.Gestures.IGestureAwareControl.ScrollWheelChanged"/> event</summary>
        public ICommand ScrollWheelChangedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.ScrollWheelChangedCommand = value; }
        }
        /// <summary>Gets or sets a parameter that is supplied when <see cref="CALVINEX.Gestures.IGestureAwareControl.ScrollWheelChangedCommand"/> is invoked</summary>
        public object ScrollWheelChangedCommandParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gestureHandler.ScrollWheelChangedCommandParameter = value; }
        }


        /// <summary>
        /// Every constructor of this class must create the handler. A constructor overload that
        /// skipped it would leave gestureHandler null, and every event accessor and command setter
        /// above would then throw NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListView()
            : base()
        {
            // C# runs field initializers first, then the base constructor, then this body. By this
            // line the base view is fully constructed and cellsToDispose already exists when the
            // handler receives this instance.
            gestureHandler = new GestureHandler(this);
        }
        /// <summary>
        /// This overload follows the same rule as the parameterless constructor. The caching
        /// strategy only reaches the base class, and the handler is built in exactly the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListView (ListViewCachingStrategy cachingStrategy)
            : base(cachingStrategy)
        {
            // The handler does not receive the caching strategy; it gets only the view, so gesture
            // handling is set up the same for every strategy.
            gestureHandler = new GestureHandler(this);
        }

        /// <summary>
        /// Because this initializer runs before the base constructor call, the set exists even
        /// while base construction is in progress. Being readonly, the field never points to a
        /// different set after that.
        /// </summary>
        private readonly HashSet<Cell> cellsToDispose = new HashSet<Cell>();
        /// <summary>
        /// The getter hands out the live set, not a copy, so additions and removals made by callers
        /// change this view's own collection. Adding the same cell twice keeps one entry; the
        /// second Add returns false. HashSet does no locking, so callers on different threads must
        /// coordinate their access.
        /// </summary>
        public HashSet<Cell> CellsToDispose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Cells placed in this set stay referenced by the view until a caller removes them
                // or clears the set. They therefore live at least as long as the view unless they
                // are taken out.
                return this.cellsToDispose;
            }
        }
    }
}
