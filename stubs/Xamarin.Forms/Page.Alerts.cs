// Stand-in for Xamarin.Forms: a page's alerts, action sheets, prompts and busy signal, which it sends through
// MessagingCenter for the platform to show, with their arguments in Xamarin.Forms.Internals.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public partial class Keyboard
	{
		public static Keyboard Default { get; } = new Keyboard();
	}

	public partial class Page
	{
		bool isBusy;

		public bool IsBusy
		{
			get => isBusy;
			set
			{
				if (isBusy == value)
					return;
				isBusy = value;
				MessagingCenter.Send(this, BusySetSignalName, value);
			}
		}

		public Task DisplayAlert(string title, string message, string cancel) => DisplayAlert(title, message, null, cancel);

		/// <summary>
		/// Xamarin.Forms throws ArgumentNullException when cancel is null or empty; this stub sends
		/// the alert anyway.
		/// </summary>
		public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
		{
			var args = new AlertArguments(title, message, accept, cancel);
			MessagingCenter.Send(this, AlertSignalName, args);
			return args.Result.Task;
		}

		public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
		{
			var args = new ActionSheetArguments(title, cancel, destruction, buttons);
			MessagingCenter.Send(this, ActionSheetSignalName, args);
			return args.Result.Task;
		}

		public Task<string> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel", string placeholder = null,
			int maxLength = -1, Keyboard keyboard = default, string initialValue = "")
		{
			var args = new PromptArguments(title, message, accept, cancel, placeholder, maxLength, keyboard, initialValue);
			MessagingCenter.Send(this, PromptSignalName, args);
			return args.Result.Task;
		}
	}
}

namespace Xamarin.Forms.Internals
{
	public partial class AlertArguments
	{
		public AlertArguments(string title, string message, string accept, string cancel) { Title = title; Message = message; Accept = accept; Cancel = cancel; }

		public string Title { get; }
		public string Message { get; }
		public string Accept { get; }
		public string Cancel { get; }
		public TaskCompletionSource<bool> Result { get; } = new TaskCompletionSource<bool>();

		public void SetResult(bool result) => Result.TrySetResult(result);
	}

	public partial class ActionSheetArguments
	{
		public ActionSheetArguments(string title, string cancel, string destruction, IEnumerable<string> buttons)
		{
			Title = title;
			Cancel = cancel;
			Destruction = destruction;
			Buttons = buttons ?? new string[0];
		}

		public string Title { get; }
		public string Cancel { get; }
		public string Destruction { get; }
		public IEnumerable<string> Buttons { get; }
		public TaskCompletionSource<string> Result { get; } = new TaskCompletionSource<string>();

		public void SetResult(string result) => Result.TrySetResult(result);
	}

	public partial class PromptArguments
	{
		public PromptArguments(string title, string message, string accept, string cancel, string placeholder, int maxLength, Keyboard keyboard, string initialValue)
		{
			Title = title;
			Message = message;
			Accept = accept;
			Cancel = cancel;
			Placeholder = placeholder;
			MaxLength = maxLength;
			Keyboard = keyboard ?? Keyboard.Default;
			InitialValue = initialValue;
		}

		public string Title { get; }
		public string Message { get; }
		public string Accept { get; }
		public string Cancel { get; }
		public string Placeholder { get; }
		public int MaxLength { get; }
		public Keyboard Keyboard { get; }
		public string InitialValue { get; }
		public TaskCompletionSource<string> Result { get; } = new TaskCompletionSource<string>();

		public void SetResult(string result) => Result.TrySetResult(result);
	}
}
