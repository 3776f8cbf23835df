/*
 * Shows Xamarin.Forms alerts, prompts and action sheets as UIAlertControllers, each in its own
 * transparent UIWindow raised above the alert level. The single instance built by Init subscribes
 * to the Page messaging signals. Each handler builds the controller, wires its buttons to a local
 * SetResult that completes the Forms request and disposes the window, and then calls PresentPopUp.
 * PresentPopUp walks the presented-controller chain and swaps out an alert already showing. For
 * action sheets it centres the popover anchor and keeps it centred on rotation until the sheet's
 * result completes. The busy signal is also handled here, driving the network activity indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;

namespace CarScannerXamarinForms.iOS
{
    public class PresentAlertCustom
    {
        /// <summary>
        /// Set once by Init; later calls keep the first instance, so the message subscriptions are
        /// not made twice.
        /// </summary>
        public static PresentAlertCustom Instance {get; private set;}
        static PresentAlertCustom sharedInstance;

        readonly int _alertPadding = 20;
        readonly List<Page> _modals = new List<Page>();

        public static void Init()
        {
            if (Instance == null)
            {
                Instance = new PresentAlertCustom();
            }
        }

        PresentAlertCustom()
        {
            SubscribeToAlertsAndActionSheets();
        }

        internal void SubscribeToAlertsAndActionSheets()
        {
            // Counter captured by the busy-signal closure and shared by every page that sends the
            // signal.
            int busyCount = 0;

            MessagingCenter.Subscribe(this, Page.BusySetSignalName, (Page sender, bool enabled) =>
            {
                if (enabled)
                    busyCount++;
                else
                    busyCount--;

                // Clamped so an unmatched disable cannot push the count below zero; for example,
                // one enable followed by two disables goes 1, 0, -1, and the clamp makes it 0.
                busyCount = Math.Max(0, busyCount);

                // The indicator stays visible while any page still reports busy.
                UIApplication.SharedApplication.NetworkActivityIndicatorVisible = busyCount > 0;
            });

            // Each signal is routed to its presenter, with this instance as the subscriber key.
            MessagingCenter.Subscribe(this, Page.AlertSignalName, (Page sender, AlertArguments arguments) => PresentAlert(arguments));
            MessagingCenter.Subscribe(this, Page.ActionSheetSignalName, (Page sender, ActionSheetArguments arguments) => PresentActionSheet(arguments));
            MessagingCenter.Subscribe(this, Page.PromptSignalName, (Page sender, PromptArguments arguments) => PresentPrompt(arguments));
        }

        /// <summary>
        /// Adds Cancel and Accept buttons only when their captions are non-null; Cancel yields
        /// false and Accept yields true. With both captions null, the alert has no buttons.
        /// </summary>
        void PresentAlert(AlertArguments arguments)
        {
            // A fresh full-screen window whose root controller presents the alert, separate from
            // the app's own view hierarchy.
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            var alert = UIAlertController.Create(arguments.Title, arguments.Message, UIAlertControllerStyle.Alert);

            if (arguments.Cancel != null)
                alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => SetResult(false)));

            if (arguments.Accept != null)
                alert.AddAction(UIAlertAction.Create(arguments.Accept, UIAlertActionStyle.Default, a => SetResult(true)));

            PresentPopUp(window, alert);

            // Completes the Forms request and releases the window; the button closures capture the
            // window variable, keeping it referenced until a button is tapped.
            void SetResult(bool result)
            {
                arguments.SetResult(result);
                window.Dispose();
                window = null;
            }
        }

        /// <summary>
        /// Builds a one-field prompt; Cancel yields null and Accept yields the field's text.
        /// </summary>
        void PresentPrompt(PromptArguments arguments)
        {
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            var alert = UIAlertController.Create(arguments.Title, arguments.Message, UIAlertControllerStyle.Alert);

            alert.AddTextField(uiTextField =>
            {
                uiTextField.Placeholder = arguments.Placeholder ?? "";
                uiTextField.Text = arguments.InitialValue ?? "";
                // Rejects any edit whose resulting length would exceed MaxLength; -1 or below
                // means no limit. With MaxLength 5 and text "abcd", typing "xy" at the cursor
                // gives 4 + 2 - 0 = 6, so it is refused; replacing one selected character with "x"
                // gives 4 + 1 - 1 = 4, so it is allowed.
                uiTextField.ShouldChangeCharacters = (field, range, replacementString) =>
                    arguments.MaxLength <= -1 || (field.Text?.Length ?? 0) + replacementString.Length - range.Length <= arguments.MaxLength;
                uiTextField.KeyboardType = arguments.Keyboard.ToUIKeyboardType();
            });
            alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => SetResult(null)));
            alert.AddAction(UIAlertAction.Create(arguments.Accept, UIAlertActionStyle.Default, a =>
            {
                // Reads the field from the controller at tap time, so the result is whatever the
                // user typed.
                UITextField textField = alert.TextFields.FirstOrDefault();
                SetResult(textField?.Text);
            }));

            PresentPopUp(window, alert);

            void SetResult(string result)
            {
                arguments.SetResult(result);
                window.Dispose();
                window = null;
            }
        }

        /// <summary>
        /// Action sheets get no message; every button, including the destructive and cancel ones,
        /// returns its own caption.
        /// </summary>
        void PresentActionSheet(ActionSheetArguments arguments)
        {
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            var alert = UIAlertController.Create(arguments.Title, null, UIAlertControllerStyle.ActionSheet);

            foreach (var button in arguments.Buttons)
            {
                // The foreach variable is a fresh copy per iteration, so each action captures and
                // returns its own caption.
                alert.AddAction(UIAlertAction.Create(button, UIAlertActionStyle.Default, (a) => SetResult(button)));
            }

            if (arguments.Destruction != null)
                alert.AddAction(UIAlertAction.Create(arguments.Destruction, UIAlertActionStyle.Destructive, a => SetResult(arguments.Destruction)));

            alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => SetResult(arguments.Cancel)));

            // Passing arguments marks this as an action sheet, which turns on popover anchoring
            // and rotation tracking in PresentPopUp.
            PresentPopUp(window, alert, arguments);

            void SetResult(string result)
            {
                arguments.SetResult(result);
                window.Dispose();
                window = null;
            }
        }

        /// <summary>
        /// Presents the alert from the top of the window's presented-controller chain; arguments is
        /// non-null only for action sheets.
        /// </summary>
        static void PresentPopUp(UIWindow window, UIAlertController alert, ActionSheetArguments arguments = null)
        {
            //Find first visible window
            var activeController = window.RootViewController;

            //if there is a modal up, get the modal
            while (activeController.PresentedViewController != null)
                activeController = activeController.PresentedViewController;

            //if UIAlertController, bring it on...
            if (activeController is UIAlertController)
            {
                //if displaying another UIAlertController, dismiss it first
                activeController.DismissViewController(false, () =>
                {
                    //find the new active controller
                    var ac = window.RootViewController;
                    while (ac.PresentedViewController != null)
                        ac = ac.PresentedViewController;

                    if (arguments != null && alert.PopoverPresentationController != null)
                    {
                        var sourceRect = ac.View.Bounds;

                        var centeredPoint = new CoreGraphics.CGPoint(sourceRect.GetMidX(), sourceRect.GetMidY());
                        alert.PopoverPresentationController.SourceRect = new CoreGraphics.CGRect(centeredPoint, new CoreGraphics.CGSize { Width = 1, Height = 1 });
                        alert.PopoverPresentationController.SourceView = ac.View;
                        // Tablets may show the popover arrow in any direction; other devices only
                        // allow an upward arrow.
                        if (DeviceHelper.IsTablet)
                        {
                            alert.PopoverPresentationController.PermittedArrowDirections = UIPopoverArrowDirection.Any;
                        }
                        else
                            alert.PopoverPresentationController.PermittedArrowDirections = UIPopoverArrowDirection.Up;
                    }

                    //display it
                    ac.PresentViewController(alert, animated: true, completionHandler: null);
                });
                // On this path the alert is presented from the controller found after dismissal,
                // and the window-level, key-window and orientation code below does not run.
                return;
            }

            // Re-centres the 1x1 popover anchor in the window's root view after an orientation
            // change.
            void OnDeviceRotated(NSNotification n)
            {
                if (alert.PopoverPresentationController != null)
                {
                    var bounds = window.RootViewController.View.Bounds;
                    alert.PopoverPresentationController.SourceRect = new CoreGraphics.CGRect(bounds.GetMidX(), bounds.GetMidY(), 1, 1);
                }
            }

            //present window on top of all other windows
            window.WindowLevel = UIWindowLevel.Alert + 1;
            // A clear background keeps the app visible behind the alert window.
            window.BackgroundColor = UIColor.Clear;

            window.MakeKeyAndVisible();

            if (arguments != null)
            {
                // The initial anchor is a 1x1 rectangle at the centre of the root view, the same
                // rectangle OnDeviceRotated recomputes.
                if (alert.PopoverPresentationController != null)
                {
                    var bounds = window.RootViewController.View.Bounds;
                    alert.PopoverPresentationController.SourceView = window.RootViewController.View;
                    alert.PopoverPresentationController.SourceRect = new CoreGraphics.CGRect(bounds.GetMidX(), bounds.GetMidY(), 1, 1);
                }

                //Listen for orientation changes
                var observer = NSNotificationCenter.DefaultCenter.AddObserver(new NSString("UIDeviceOrientationDidChangeNotification"), OnDeviceRotated);

                //Remove orientation observer when the sheet is closed
                arguments.Result.Task.ContinueWith(t => NSNotificationCenter.DefaultCenter.RemoveObserver(observer));
            }

            //display it
            window.RootViewController.PresentViewController(alert, animated: true, completionHandler: null);
        }
    }
}
