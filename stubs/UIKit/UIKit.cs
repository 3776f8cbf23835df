// Stand-in for Xamarin.iOS UIKit: views, view controllers, windows and the application object that the project
// calls, written from its callers. The screen, the device and the OS behind them are plain stand-ins.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public enum UIUserInterfaceStyle { Unspecified, Light, Dark }

	public enum UIUserInterfaceIdiom { Unspecified = -1, Phone, Pad, TV, CarPlay, Mac = 5 }

	public partial class UIColor : NSObject
	{
		public UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { Red = red; Green = green; Blue = blue; Alpha = alpha; }

		public nfloat Red { get; }
		public nfloat Green { get; }
		public nfloat Blue { get; }
		public nfloat Alpha { get; }

		public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);

		public static UIColor Clear => new UIColor(0, 0, 0, 0);
		public static UIColor Black => new UIColor(0, 0, 0, 1);
		public static UIColor White => new UIColor(1, 1, 1, 1);

		public override string Description => $"UIColor({Red}, {Green}, {Blue}, {Alpha})";
	}

	public partial class UIFont : NSObject
	{
		UIFont(nfloat size) { PointSize = size; }
		public nfloat PointSize { get; }
		public static UIFont SystemFontOfSize(nfloat size) => new UIFont(size);
	}

	public partial class UITraitCollection : NSObject
	{
		public UIUserInterfaceStyle UserInterfaceStyle { get; set; }
	}

	public partial class UIResponder : NSObject
	{
	}

	public partial class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView>();

		public UIView() { }
		public UIView(CGRect frame) { Frame = frame; }

		public virtual CGRect Frame { get; set; }
		/// <summary>
		/// Bounds origin here is always (0, 0) and a set keeps only its size; UIKit keeps a
		/// settable bounds origin.
		/// </summary>
		public CGRect Bounds { get => new CGRect(0, 0, Frame.Width, Frame.Height); set => Frame = new CGRect(Frame.X, Frame.Y, value.Width, value.Height); }
		public UIView Superview { get; private set; }
		public UIView[] Subviews => subviews.ToArray();
		public virtual UIWindow Window => this as UIWindow ?? Superview?.Window;
		public UIColor BackgroundColor { get; set; }
		public bool Hidden { get; set; }
		public nfloat Alpha { get; set; } = 1;
		public bool UserInteractionEnabled { get; set; } = true;
		/// <summary>
		/// Setting it here neither changes TraitCollection nor calls TraitCollectionDidChange,
		/// unlike UIKit.
		/// </summary>
		public UIUserInterfaceStyle OverrideUserInterfaceStyle { get; set; }
		public UITraitCollection TraitCollection { get; } = new UITraitCollection();

		public virtual void AddSubview(UIView view)
		{
			view.RemoveFromSuperview();
			subviews.Add(view);
			view.Superview = this;
		}

		public void Add(UIView view) => AddSubview(view);

		public virtual void RemoveFromSuperview()
		{
			Superview?.subviews.Remove(this);
			Superview = null;
		}

		public virtual void LayoutSubviews() { }

		/// <summary>
		/// Does nothing here; UIKit schedules a later LayoutSubviews call, which this stub never
		/// makes.
		/// </summary>
		public virtual void SetNeedsLayout() { }

		public virtual void TraitCollectionDidChange(UITraitCollection previousTraitCollection) { }
	}

	public partial class UIViewController : UIResponder
	{
		UIView view;

		public UIView View
		{
			get
			{
				if (view == null)
				{
					view = new UIView(UIScreen.MainScreen.Bounds);
					ViewDidLoad();
				}
				return view;
			}
			set { view = value; }
		}

		public string Title { get; set; }
		public UIViewController PresentedViewController { get; private set; }
		public UIViewController PresentingViewController { get; private set; }
		public UITraitCollection TraitCollection { get; } = new UITraitCollection();

		public virtual void ViewDidLoad() { }
		public virtual void ViewWillAppear(bool animated) { }
		public virtual void ViewDidAppear(bool animated) { }
		public virtual void TraitCollectionDidChange(UITraitCollection previousTraitCollection) { }

		/// <summary>
		/// Only links the two controllers and runs the completion at once, replacing any earlier
		/// presented one, which UIKit refuses; nothing is shown.
		/// </summary>
		public virtual void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
		{
			PresentedViewController = viewControllerToPresent;
			viewControllerToPresent.PresentingViewController = this;
			completionHandler?.Invoke();
		}

		public virtual void DismissViewController(bool animated, Action completionHandler)
		{
			var presenter = PresentingViewController ?? this;
			var presented = presenter.PresentedViewController;
			if (presented != null)
				presented.PresentingViewController = null;
			presenter.PresentedViewController = null;
			completionHandler?.Invoke();
		}

		public virtual void AddChildViewController(UIViewController childController) { }
	}

	public partial struct UIWindowLevel
	{
		public static readonly nfloat Normal = 0;
		public static readonly nfloat Alert = 2000;
	}

	public partial class UIWindow : UIView
	{
		public UIWindow() : this(UIScreen.MainScreen.Bounds) { }

		public UIWindow(CGRect frame) : base(frame) { }

		UIViewController rootViewController;

		/// <summary>Setting it puts the controller's view in the window, in place of the previous root's view.</summary>
		public virtual UIViewController RootViewController
		{
			get => rootViewController;
			set
			{
				rootViewController?.View.RemoveFromSuperview();
				rootViewController = value;
				if (value != null)
					AddSubview(value.View);
			}
		}
		public nfloat WindowLevel { get; set; }
		public bool IsKeyWindow => UIApplication.SharedApplication.KeyWindow == this;

		public void MakeKeyAndVisible()
		{
			Hidden = false;
			UIApplication.SharedApplication.MakeKey(this);
		}

		protected override void Dispose(bool disposing)
		{
			UIApplication.SharedApplication.RemoveWindow(this);
			base.Dispose(disposing);
		}
	}

	public partial class UIScreen : NSObject
	{
		public static UIScreen MainScreen { get; } = new UIScreen();

		/// <summary>The host's screen: an iPhone-sized portrait screen.</summary>
		public CGRect Bounds { get; set; } = new CGRect(0, 0, 390, 844);

		/// <summary>
		/// Scale and Bounds are fixed and settable here; UIKit's are read-only and come from the
		/// device.
		/// </summary>
		public nfloat Scale { get; set; } = 3;
	}

	public partial class UIDevice : NSObject
	{
		public static UIDevice CurrentDevice { get; } = new UIDevice();

		/// <summary>
		/// SystemVersion and UserInterfaceIdiom are fixed and settable here, not read from the
		/// device as in UIKit.
		/// </summary>
		public string SystemVersion { get; set; } = "17.0";
		public UIUserInterfaceIdiom UserInterfaceIdiom { get; set; } = UIUserInterfaceIdiom.Phone;

		public bool CheckSystemVersion(int major, int minor) => new Version(SystemVersion) >= new Version(major, minor);
	}

	public partial class UIApplication : UIResponder
	{
		public static UIApplication SharedApplication { get; } = new UIApplication();

		readonly List<UIWindow> windows = new List<UIWindow>();

		public UIApplicationDelegate Delegate { get; set; }
		public UIWindow KeyWindow { get; private set; }
		public UIWindow[] Windows { get { lock (windows) return windows.ToArray(); } }
		public bool IdleTimerDisabled { get; set; }
		public bool StatusBarHidden { get; private set; }
		public bool NetworkActivityIndicatorVisible { get; set; }

		/// <summary>The URLs the app asked the OS to open, latest last.</summary>
		public List<string> OpenedUrls { get; } = new List<string>();

		public void SetStatusBarHidden(bool hidden, bool animated) { StatusBarHidden = hidden; }

		/// <summary>
		/// Records the URL and returns true without opening it; UIKit returns false when nothing
		/// can open it.
		/// </summary>
		public bool OpenUrl(NSUrl url)
		{
			OpenedUrls.Add(url.AbsoluteString);
			return true;
		}

		internal void MakeKey(UIWindow window)
		{
			lock (windows)
			{
				if (!windows.Contains(window))
					windows.Add(window);
			}
			KeyWindow = window;
		}

		internal void RemoveWindow(UIWindow window)
		{
			lock (windows)
			{
				windows.Remove(window);
				if (KeyWindow == window)
					KeyWindow = windows.Count > 0 ? windows[windows.Count - 1] : null;
			}
		}
	}

	public partial class UIApplicationDelegate : UIResponder
	{
		public virtual UIWindow Window { get; set; }

		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
		public virtual void OnActivated(UIApplication application) { }
		public virtual void OnResignActivation(UIApplication application) { }
		public virtual void WillEnterForeground(UIApplication application) { }
		public virtual void DidEnterBackground(UIApplication application) { }
		public virtual void WillTerminate(UIApplication application) { }
	}
}

namespace Foundation
{
	public partial class NSDictionary : NSObject
	{
	}
}
