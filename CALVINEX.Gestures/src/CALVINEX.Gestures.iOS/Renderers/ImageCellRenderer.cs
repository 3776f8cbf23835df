using System.ComponentModel;
using System.Runtime.CompilerServices;

using UIKit;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// ImageCellRenderer
    /// </summary>
    public class ImageCellRenderer : Xamarin.Forms.Platform.iOS.ImageCellRenderer
    {
		/// <summary>
		/// The table view cell.
		/// </summary>
		UITableViewCell tableViewCell;

		/// <summary>
		/// Gets the table cell that shows the cell, with the cell's gesture recognizers attached.
		/// </summary>
		/// <param name="item">The cell.</param>
		/// <param name="reusableCell">A table cell to reuse.</param>
		/// <param name="tv">The table view.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITableViewCell GetCell(Xamarin.Forms.Cell item, UITableViewCell reusableCell, UITableView tv)
        {
            // The field keeps only the cell from the latest call, and each call overwrites it.
            tableViewCell = base.GetCell(item, reusableCell, tv);
            // Attach runs on every call, after the base has produced or reused the native cell. A
            // cell handed out again for another item is attached again with that item.
            NativeGestureHandler.Attach(tableViewCell, item);
            return tableViewCell;
        }

		/// <summary>
		/// Handles the property changed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This only forwards to the base, so no gestures are attached here.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.Renderers.ImageCellRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageCellRenderer()
        {
        }
    }
}
