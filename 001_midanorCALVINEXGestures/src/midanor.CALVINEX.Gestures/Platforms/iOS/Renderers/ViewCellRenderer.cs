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
	    [MethodImpl(MethodImplOptions.NoInlining)]
		public ViewCellRenderer()
		{
		}
	}
}
