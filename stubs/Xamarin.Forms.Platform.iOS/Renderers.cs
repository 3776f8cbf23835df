// Stand-in for Xamarin.Forms.Platform.iOS: the renderer bases, Platform.CreateRenderer through the registrar, and
// FormsApplicationDelegate, written from the project's callers.
using System;
using System.ComponentModel;
using Foundation;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public partial class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public partial class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IDisposable
	{
		VisualElement Element { get; }
		UIView NativeView { get; }
		UIViewController ViewController { get; }
		void SetElement(VisualElement element);
	}

	public partial class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer where TElement : VisualElement
	{
		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public virtual UIView NativeView => this;

		public virtual UIViewController ViewController => null;

		public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

		public void SetElement(VisualElement element) => SetElement((TElement)element);

		/// <summary>
		/// Unlike Xamarin.Forms, setting the element here builds no tracker or packager, so the
		/// element's layout never sets this view's frame and its children get no renderers.
		/// </summary>
		public void SetElement(TElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
			{
				element.PropertyChanged += OnElementPropertyChanged;
				Platform.SetRenderer(element, this);
			}
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);

		/// <summary>
		/// Empty here; the Xamarin.Forms base reacts to changes such as the background color.
		/// </summary>
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

		protected override void Dispose(bool disposing)
		{
			if (disposing && Element != null)
			{
				Element.PropertyChanged -= OnElementPropertyChanged;
				Platform.SetRenderer(Element, null);
			}
			base.Dispose(disposing);
		}
	}

	public partial class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
	{
		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView uiview)
		{
			Control = uiview;
			AddSubview(uiview);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Control?.Dispose();
			base.Dispose(disposing);
		}
	}

	public partial class ViewRenderer : ViewRenderer<View, UIView>
	{
	}

	public partial class PageRenderer : UIViewController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => View;

		public UIViewController ViewController => this;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			if (element != null)
				Platform.SetRenderer(element, this);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
		}

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) => ElementChanged?.Invoke(this, e);
	}

	public static partial class Platform
	{
		static readonly ConditionalWeakTableRenderer renderers = new ConditionalWeakTableRenderer();

		sealed class ConditionalWeakTableRenderer
		{
			readonly System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer> table = new System.Runtime.CompilerServices.ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

			public IVisualElementRenderer Get(VisualElement element) => table.TryGetValue(element, out var renderer) ? renderer : null;

			public void Set(VisualElement element, IVisualElementRenderer renderer)
			{
				table.Remove(element);
				if (renderer != null)
					table.Add(element, renderer);
			}
		}

		public static IVisualElementRenderer GetRenderer(VisualElement element) => renderers.Get(element);

		/// <summary>
		/// Renderers are kept in a weak table keyed by element, not in the Xamarin.Forms attached
		/// Renderer property, so changing one raises no PropertyChanged on the element.
		/// </summary>
		public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer) => renderers.Set(element, renderer);

		/// <summary>Creates the renderer registered for the element's type (a plain one where none is) and gives it the element.</summary>
		public static IVisualElementRenderer CreateRenderer(VisualElement element)
		{
			var rendererType = Internals.Registrar.GetHandlerType(element.GetType());
			IVisualElementRenderer renderer;
			if (rendererType != null)
				renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType);
			else if (element is Page)
				renderer = new PageRenderer();
			else
				renderer = new DefaultRenderer();
			renderer.SetElement(element);
			return renderer;
		}

		internal partial class DefaultRenderer : VisualElementRenderer<VisualElement>
		{
		}
	}

	/// <summary>Hosts a Forms application in the delegate's window, and passes the OS lifecycle on to it.</summary>
	public partial class FormsApplicationDelegate : UIApplicationDelegate
	{
		Application application;
		bool isSuspended;

		public override UIWindow Window { get; set; }

		protected void LoadApplication(Application application)
		{
			this.application = application ?? throw new ArgumentNullException(nameof(application));
			Application.Current = application;
		}

		public override bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
		{
			Window = new UIWindow(UIScreen.MainScreen.Bounds);
			if (application == null)
				throw new InvalidOperationException("You MUST call Xamarin.Forms.Forms.Init(); prior to LoadApplication()");
			var page = application.MainPage;
			if (page != null)
			{
				var renderer = Platform.CreateRenderer(page);
				// A renderer without its own controller gets a plain UIViewController around its
				// view here; Xamarin.Forms builds the root controller from the page instead.
				Window.RootViewController = renderer.ViewController ?? new UIViewController { View = renderer.NativeView };
			}
			Window.MakeKeyAndVisible();
			application.SendStart();
			return true;
		}

		public override void DidEnterBackground(UIApplication uiApplication)
		{
			if (application != null && !isSuspended)
			{
				isSuspended = true;
				application.SendSleep();
			}
		}

		public override void WillEnterForeground(UIApplication uiApplication)
		{
			if (application != null && isSuspended)
			{
				isSuspended = false;
				application.SendResume();
			}
		}

		public override void WillTerminate(UIApplication uiApplication)
		{
			if (application != null && !isSuspended)
				application.SendSleep();
		}
	}
}
