// Stand-in for Xamarin.Forms.Platform.iOS: the renderers that both the gesture library and the app derive from.
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public partial class LabelRenderer : ViewRenderer<Label, UILabel>
	{
		/// <summary>
		/// Copies only Text; the Xamarin.Forms renderer also applies the label's font, colour and
		/// alignment.
		/// </summary>
		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl(new UILabel());
			if (e.NewElement != null)
				Control.Text = e.NewElement.Text;
			base.OnElementChanged(e);
		}
	}

	public partial class DatePickerRenderer : ViewRenderer<DatePicker, UITextField>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl(new UITextField());
			if (e.NewElement != null)
				Control.Text = e.NewElement.Date.ToShortDateString();
			base.OnElementChanged(e);
		}
	}

	public partial class TabbedRenderer : UITabBarController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIView NativeView => View;

		public UIViewController ViewController => this;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			if (element != null)
				Platform.SetRenderer(element, this);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
		}

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
		{
			if (e.NewElement is TabbedPage page)
			{
				var controllers = new UIViewController[page.Children.Count];
				for (int i = 0; i < controllers.Length; i++)
					controllers[i] = Platform.CreateRenderer(page.Children[i]).ViewController;
				ViewControllers = controllers;
			}
		}
	}
}
