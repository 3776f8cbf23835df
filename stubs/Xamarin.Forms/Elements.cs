// Stand-in for Xamarin.Forms: the element tree (elements, views, layouts, cells, pages, application) with only
// what the project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public enum OSAppTheme { Unspecified, Light, Dark }

	public partial struct Color
	{
		/// <summary>
		/// Xamarin.Forms clamps each channel to 0..1, but this stub keeps the values as given, so
		/// FromRgba(300, 0, 0, 255) gives R of about 1.18.
		/// </summary>
		public Color(double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
		public Color(double r, double g, double b) : this(r, g, b, 1) { }

		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }

		public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);
		public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);
		public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);

		public static readonly Color Default = new Color(-1, -1, -1, -1);
		public static readonly Color Transparent = new Color(1, 1, 1, 0);
		public static readonly Color Black = new Color(0, 0, 0);
		public static readonly Color White = new Color(1, 1, 1);

		/// <summary>
		/// Xamarin.Forms also prints Hue, Saturation and Luminosity here; this stub prints only the
		/// four channels.
		/// </summary>
		public override string ToString() => $"[Color: A={A}, R={R}, G={G}, B={B}]";
	}

	public partial class Element : BindableObject
	{
		Element parent;

		public Element Parent
		{
			get => parent;
			set
			{
				if (parent == value)
					return;
				parent = value;
				OnParentSet();
				OnPropertyChanged(nameof(Parent));
			}
		}

		public string AutomationId { get; set; }

		protected virtual void OnParentSet() { }
	}

	public partial class VisualElement : Element
	{
		double width = -1, height = -1;

		public event EventHandler SizeChanged;

		public double Width => width;
		public double Height => height;
		public double X { get; private set; }
		public double Y { get; private set; }
		/// <summary>
		/// These are plain properties here, not bindable ones as in Xamarin.Forms, so setting them
		/// raises no PropertyChanged.
		/// </summary>
		public bool IsVisible { get; set; } = true;
		public bool IsEnabled { get; set; } = true;
		public Color BackgroundColor { get; set; } = Color.Default;

		public void Layout(Rectangle bounds)
		{
			X = bounds.X;
			Y = bounds.Y;
			SetSize(bounds.Width, bounds.Height);
		}

		void SetSize(double w, double h)
		{
			if (w == width && h == height)
				return;
			width = w;
			height = h;
			OnPropertyChanged(nameof(Width));
			OnPropertyChanged(nameof(Height));
			OnSizeAllocated(w, h);
			SizeChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnSizeAllocated(double width, double height) { }
	}

	public partial struct Rectangle
	{
		public Rectangle(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
	}

	public partial class View : VisualElement
	{
	}

	public abstract partial class Layout : View
	{
	}

	public abstract partial class Layout<T> : Layout where T : View
	{
		public IList<T> Children { get; }

		protected Layout()
		{
			var children = new ObservableCollection<T>();
			children.CollectionChanged += (s, e) =>
			{
				if (e.NewItems != null)
					foreach (Element child in e.NewItems)
						child.Parent = this;
				if (e.OldItems != null)
					foreach (Element child in e.OldItems)
						child.Parent = null;
			};
			Children = children;
		}
	}

	public partial class ContentView : Layout
	{
		View content;

		public View Content
		{
			get => content;
			set
			{
				if (content != null)
					content.Parent = null;
				content = value;
				if (content != null)
					content.Parent = this;
			}
		}
	}

	public partial class StackLayout : Layout<View> { }
	public partial class AbsoluteLayout : Layout<View> { }
	public partial class Grid : Layout<View> { }
	public partial class FlexLayout : Layout<View> { }
	public partial class RelativeLayout : Layout<View> { }
	public partial class Frame : ContentView { }
	public partial class ScrollView : Layout { }

	public partial class Label : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
	}

	public partial class Entry : View { }
	public partial class Editor : View { }
	public partial class Image : View { }
	public partial class ImageButton : View { }
	public partial class ProgressBar : View { }
	public partial class SearchBar : View { }
	public partial class Switch : View { }
	public partial class WebView : View { }
	public partial class Picker : View { }
	public partial class TableView : View { }

	public partial class DatePicker : View
	{
		public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DatePicker), DateTime.Today);
		public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
	}

	public partial class TimePicker : View
	{
		public static readonly BindableProperty TimeProperty = BindableProperty.Create(nameof(Time), typeof(TimeSpan), typeof(TimePicker), TimeSpan.Zero);
		public TimeSpan Time { get => (TimeSpan)GetValue(TimeProperty); set => SetValue(TimeProperty, value); }
	}

	public enum ListViewCachingStrategy { RetainElement, RecycleElement, RecycleElementAndDataTemplate = 3 }

	public partial class ListView : View
	{
		public ListView() { }
		public ListView(ListViewCachingStrategy cachingStrategy) { CachingStrategy = cachingStrategy; }
		public ListViewCachingStrategy CachingStrategy { get; }
	}

	public abstract partial class Cell : Element
	{
	}

	public partial class TextCell : Cell
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCell));
		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
	}

	public partial class ImageCell : TextCell { }
	public partial class EntryCell : Cell { }
	public partial class ViewCell : Cell { public View View { get; set; } }

	public partial class SwitchCell : Cell
	{
		public static readonly BindableProperty OnProperty = BindableProperty.Create(nameof(On), typeof(bool), typeof(SwitchCell), false);
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SwitchCell));
		public bool On { get => (bool)GetValue(OnProperty); set => SetValue(OnProperty, value); }
		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
	}

	public partial class Page : VisualElement
	{
		public const string BusySetSignalName = "Xamarin.BusySet";
		public const string AlertSignalName = "Xamarin.SendAlert";
		public const string PromptSignalName = "Xamarin.SendPrompt";
		public const string ActionSheetSignalName = "Xamarin.ShowActionSheet";

		public string Title { get; set; }
	}

	public partial class ContentPage : Page
	{
		View content;

		public View Content
		{
			get => content;
			set
			{
				if (content != null)
					content.Parent = null;
				content = value;
				if (content != null)
					content.Parent = this;
			}
		}
	}

	public partial class NavigationPage : Page
	{
		public NavigationPage() { }
		public NavigationPage(Page root) { CurrentPage = root; root.Parent = this; }
		public Page CurrentPage { get; private set; }
	}

	public partial class MultiPage<T> : Page where T : Page
	{
		/// <summary>
		/// Unlike Xamarin.Forms, this plain list does not set Parent on pages that are added or
		/// removed.
		/// </summary>
		public IList<T> Children { get; } = new List<T>();
	}

	public partial class TabbedPage : MultiPage<Page>
	{
	}

	public partial class Shell : Page
	{
	}

	public partial class Application : Element
	{
		static Application current;
		Page mainPage;

		public static Application Current
		{
			get => current;
			set => current = value;
		}

		public Application()
		{
			current = this;
		}

		public Page MainPage
		{
			get => mainPage;
			set
			{
				if (mainPage != null)
					mainPage.Parent = null;
				mainPage = value;
				if (mainPage != null)
					mainPage.Parent = this;
				OnPropertyChanged(nameof(MainPage));
			}
		}

		protected virtual void OnStart() { }
		protected virtual void OnSleep() { }
		protected virtual void OnResume() { }

		public void SendStart() => OnStart();
		public void SendSleep() => OnSleep();
		public void SendResume() => OnResume();
	}
}
