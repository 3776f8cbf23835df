// Stand-in for Xamarin.iOS UIKit: alert controllers, their actions and text fields, and the popover presentation
// of action sheets. Pressing an action is the host's part (PressAction).
using System;
using System.Collections.Generic;
using CoreGraphics;

namespace UIKit
{
	public enum UIAlertControllerStyle { ActionSheet, Alert }

	public enum UIAlertActionStyle { Default, Cancel, Destructive }

	[Flags]
	public enum UIPopoverArrowDirection : ulong { Up = 1, Down = 2, Left = 4, Right = 8, Any = Up | Down | Left | Right }

	public partial class UIAlertAction : Foundation.NSObject
	{
		internal Action<UIAlertAction> Handler;

		public string Title { get; private set; }
		public UIAlertActionStyle Style { get; private set; }

		public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) =>
			new UIAlertAction { Title = title, Style = style, Handler = handler };
	}

	public partial class UIPopoverPresentationController : Foundation.NSObject
	{
		public CGRect SourceRect { get; set; }
		public UIView SourceView { get; set; }
		public UIPopoverArrowDirection PermittedArrowDirections { get; set; } = UIPopoverArrowDirection.Any;
	}

	public partial class UIAlertController : UIViewController
	{
		readonly List<UIAlertAction> actions = new List<UIAlertAction>();
		readonly List<UITextField> textFields = new List<UITextField>();

		public string Message { get; set; }
		public UIAlertControllerStyle PreferredStyle { get; private set; }
		public UIAlertAction[] Actions => actions.ToArray();
		public UITextField[] TextFields => textFields.ToArray();

		/// <summary>Set for action sheets on a tablet, which show as a popover; null otherwise.</summary>
		public UIPopoverPresentationController PopoverPresentationController { get; private set; }

		public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
			new UIAlertController
			{
				Title = title,
				Message = message,
				PreferredStyle = preferredStyle,
				PopoverPresentationController = preferredStyle == UIAlertControllerStyle.ActionSheet && UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad
					? new UIPopoverPresentationController() : null,
			};

		public void AddAction(UIAlertAction action) => actions.Add(action);

		public void AddTextField(Action<UITextField> configurationHandler)
		{
			var textField = new UITextField();
			configurationHandler?.Invoke(textField);
			textFields.Add(textField);
		}

		/// <summary>The host's part: the user presses the action with this title; the alert closes and the action's handler runs.</summary>
		public void PressAction(string title)
		{
			var action = actions.Find(a => a.Title == title) ?? throw new ArgumentException("No action titled " + title, nameof(title));
			DismissViewController(true, null);
			action.Handler?.Invoke(action);
		}
	}
}
