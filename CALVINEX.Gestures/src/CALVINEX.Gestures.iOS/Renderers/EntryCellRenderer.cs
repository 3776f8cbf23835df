using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// EntryCellRenderer
    /// </summary>
    public class EntryCellRenderer : Xamarin.Forms.Platform.iOS.EntryCellRenderer
    {
        /// <summary>
        /// Gets the table cell that shows the cell, with the cell's gesture recognizers attached.
        /// </summary>
        /// <param name="item">The cell.</param>
        /// <param name="reusableCell">A table cell to reuse.</param>
        /// <param name="tv">The table view.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public override UIKit.UITableViewCell GetCell(Xamarin.Forms.Cell item, UIKit.UITableViewCell reusableCell, UIKit.UITableView tv)
        {
            // A reused table cell may still carry recognizers for the cell it showed before.
            var cell = base.GetCell(item, reusableCell, tv);
            // Attach first removes any recognizers left on the reused table cell. New ones are
            // added only when the item is an IGestureAwareControl.
            NativeGestureHandler.Attach(cell, item);
            return cell;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.Renderers.EntryCellRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryCellRenderer()
        {
        }
    }
}
