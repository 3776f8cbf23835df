using Xamarin.Forms.Platform.iOS;

using CALVINEX.Gestures.iOS.EventArgs;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

using UIKit;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// ViewCellRenderer
    /// </summary>
    public class ViewCellRenderer : Xamarin.Forms.Platform.iOS.ViewCellRenderer
    {
        /// <summary>
        /// Gets the table cell that shows the cell, with the cell's gesture recognizers attached.
        /// </summary>
        /// <param name="item">The cell.</param>
        /// <param name="reusableCell">A table cell to reuse.</param>
        /// <param name="tv">The table view.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
        {
            // The base may hand back the reusable cell instead of a new one.
            var cell = base.GetCell(item, reusableCell, tv);
            // Attach runs on every call, so a recycled cell is attached to the item it now shows.
            NativeGestureHandler.Attach(cell, item);
            return cell;
        }

	    [MethodImpl(MethodImplOptions.NoInlining)]
		public ViewCellRenderer()
		{
		}
	}
}
