using System.ComponentModel;
using System.Runtime.CompilerServices;

using UIKit;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// TextCellRenderer
    /// </summary>
    public class TextCellRenderer : Xamarin.Forms.Platform.iOS.TextCellRenderer
    {
		/// <summary>
		/// The table view cell.
		/// </summary>
		UITableViewCell tableViewCell;

		/// <summary>
		/// Handles the property changed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MR.Gestures.iOS.Renderers.TextCellRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public TextCellRenderer()
        {
        }
    }
}
