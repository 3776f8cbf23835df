/*
 * Checks that each gesture-aware control passes gestures reported by its GestureHandler on to its
 * own events and commands. The theory uses reflection to pair every GestureHandler event with the
 * control's event of the same name and with its "Command" and "CommandParameter" properties. It
 * then calls the handler's matching "On" method. The other tests cover a command with no
 * parameter, CanExecute gating, and setting a command through a bindable property.
 */
using System;
using System.Linq;
using CALVINEX.Gestures;
using Xamarin.Forms;
using Xunit;

public class GesturesTests
{
	/// <summary>
	/// Gives the tests a TapEventArgs whose NumberOfTaps they choose.
	/// </summary>
	class Taps : TapEventArgs
	{
		public Taps(int numberOfTaps) { NumberOfTaps = numberOfTaps; }
	}

	/// <summary>
	/// Each type must implement IGestureAwareControl and declare every GestureHandler event, plus
	/// "&lt;event&gt;Command" and "&lt;event&gt;CommandParameter" properties. If one is missing, a
	/// reflection lookup returns null and the theory fails.
	/// </summary>
	public static TheoryData<Type> Controls => new TheoryData<Type>
	{
		typeof(CALVINEX.Gestures.ListView), typeof(CALVINEX.Gestures.TextCell), typeof(CALVINEX.Gestures.SwitchCell),
		typeof(CALVINEX.Gestures.StackLayout), typeof(CALVINEX.Gestures.AbsoluteLayout), typeof(CALVINEX.Gestures.Frame),
		typeof(CALVINEX.Gestures.TimePicker), typeof(CALVINEX.Gestures.DatePicker),
	};

	[Theory]
	[MemberData(nameof(Controls))]
	public void EachReportedGestureRaisesTheControlsEventAndRunsItsCommand(Type type)
	{
		var control = (IGestureAwareControl)Activator.CreateInstance(type);
		// A control that lacks an event of the same name yields a null ev, so the loop fails on
		// its first use.
		foreach (var ev in typeof(GestureHandler).GetEvents().Select(e => type.GetEvent(e.Name)))
		{
			object sender = null, received = null, parameter = null;
			// Expects a generic handler type such as EventHandler<T>, and takes T as the args
			// type.
			var argsType = ev.EventHandlerType.GetGenericArguments()[0];
			// Builds the args without running any constructor, so any args type works; only
			// reference identity is checked later.
			var args = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(argsType);
			Action<object, object> record = (s, e) => { sender = s; received = e; };
			// Binds the lambda's method and its closure to the event's own handler type, so one
			// recorder serves every event.
			ev.AddEventHandler(control, Delegate.CreateDelegate(ev.EventHandlerType, record.Target, record.Method));
			type.GetProperty(ev.Name + "Command").SetValue(control, new Command(p => parameter = p));
			// Using the event's name as the parameter lets each event's command show that it got
			// its own value.
			type.GetProperty(ev.Name + "CommandParameter").SetValue(control, ev.Name);

			typeof(GestureHandler).GetMethod("On" + ev.Name).Invoke(control.GestureHandler, new[] { args });

			Assert.Same(control, sender);
			Assert.Same(args, received);
			// The sender must be the control rather than the handler, the args must be the same
			// instance, and the command must get the configured parameter.
			Assert.Equal(ev.Name, parameter);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CommandWithoutParameterGetsTheEventArgsAndRunsOnlyWhenItCanExecute(bool canExecute)
	{
		var cell = new CALVINEX.Gestures.SwitchCell();
		TapEventArgs raised = null;
		object parameter = null;
		cell.Tapped += (s, e) => raised = e;
		cell.TappedCommand = new Command(p => parameter = p, p => canExecute);
		var args = new Taps(2);

		cell.GestureHandler.OnTapped(args);

		Assert.Same(args, raised);
		// With no CommandParameter set, the command receives the event args themselves. When
		// CanExecute is false, the event still fires but the command never runs, so parameter
		// stays null.
		Assert.Equal(canExecute ? args : null, parameter);
	}

	[Fact]
	public void StackLayoutsCommandSetThroughItsBindablePropertyRuns()
	{
		var stack = new CALVINEX.Gestures.StackLayout();
		object parameter = null;
		// Sets the command and its parameter through the bindable property fields, not the CLR
		// setters, so the handler reads the bindable property's value.
		stack.SetValue(CALVINEX.Gestures.StackLayout.DoubleTappedCommandProperty, new Command(p => parameter = p));
		stack.SetValue(CALVINEX.Gestures.StackLayout.DoubleTappedCommandParameterProperty, "bound");

		stack.GestureHandler.OnDoubleTapped(new Taps(2));

		Assert.Equal("bound", parameter);
	}
}
