using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

using UIKit;

[assembly: ExportRenderer(typeof(CALVINEX.Gestures.ListView), typeof(CALVINEX.Gestures.iOS.Renderers.ListViewRenderer))]

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// ListViewRenderer
    /// </summary>
    public class ListViewRenderer : Xamarin.Forms.Platform.iOS.ListViewRenderer
    {
		/// <summary>
		/// Raises the element changed event.
		/// </summary>
		/// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            // The base call comes first, so the ListView is processed before NativeView goes to
            // the gesture handler.
            base.OnElementChanged(e);
            // When the renderer is being separated from its ListView, e.NewElement is null, and
            // Attach receives that null unchanged. Rows get their own attachment through the cell
            // renderers.
            NativeGestureHandler.Attach(NativeView, e.NewElement);
        }

        /// <summary>
        /// Raises the element property changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This only forwards to the base, so property changes do not attach or detach
            // gestures.
            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:Xamarin.Forms.Platform.iOS.ListViewRenderer"/> is reclaimed by garbage collection.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Detach comes before base.Dispose, while the renderer is still intact. It runs
            // whether disposing is true or false.
            NativeGestureHandler.Detach(NativeView);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.Renderers.ListViewRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public ListViewRenderer()
        {
        }
    }
}
