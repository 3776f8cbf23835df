// Stand-in for Xamarin.Forms.Platform.iOS: the view renderers and cell renderers that the gesture library's renderers
// derive from. A cell renderer hands out the table cell that shows its cell.
using System.ComponentModel;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public partial class ListViewRenderer : ViewRenderer<ListView, UITableView> { }
	public partial class TableViewRenderer : ViewRenderer<TableView, UITableView> { }
	public partial class FrameRenderer : VisualElementRenderer<Frame> { }
	public partial class TimePickerRenderer : ViewRenderer<TimePicker, UITextField> { }
	public partial class EntryRenderer : ViewRenderer<Entry, UITextField> { }
	public partial class PickerRenderer : ViewRenderer<Picker, UITextField> { }
	public partial class EditorRenderer : ViewRenderer<Editor, UIView> { }
	public partial class ImageRenderer : ViewRenderer<Image, UIView> { }
	public partial class ImageButtonRenderer : ViewRenderer<ImageButton, UIView> { }
	public partial class ProgressBarRenderer : ViewRenderer<ProgressBar, UIView> { }
	public partial class SearchBarRenderer : ViewRenderer<SearchBar, UIView> { }
	public partial class SwitchRenderer : ViewRenderer<Switch, UIView> { }

	public partial class ScrollViewRenderer : UIView, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }
		public UIView NativeView => this;
		public UIViewController ViewController => null;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			if (element != null)
				Platform.SetRenderer(element, this);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
		}

		/// <summary>
		/// Does nothing here, and the class has no ElementChanged event; the Xamarin.Forms renderer
		/// raises ElementChanged from this method.
		/// </summary>
		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
	}

	public partial class WkWebViewRenderer : UIView, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }
		public UIView NativeView => this;
		public UIViewController ViewController => null;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			if (element != null)
				Platform.SetRenderer(element, this);
			OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
		}

		/// <summary>
		/// Empty here too, with no ElementChanged event to raise.
		/// </summary>
		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
	}

	public partial class CellRenderer
	{
		/// <summary>The table cell that shows <paramref name="item"/>: the reusable one where the table offers it.</summary>
		public virtual UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv) => reusableCell ?? new UITableViewCell();
	}

	public partial class TextCellRenderer : CellRenderer
	{
		/// <summary>
		/// Empty here; the Xamarin.Forms TextCellRenderer updates the table cell's text and colors
		/// from the changed property.
		/// </summary>
		protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args) { }
	}

	public partial class ImageCellRenderer : TextCellRenderer { }
	public partial class SwitchCellRenderer : CellRenderer { }
	public partial class EntryCellRenderer : CellRenderer { }
	public partial class ViewCellRenderer : CellRenderer { }
}
