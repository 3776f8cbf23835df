using System.Runtime.CompilerServices;

using Xamarin.Forms.Platform.iOS;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// WebViewRenderer
    /// </summary>
    public class WebViewRenderer : global::Xamarin.Forms.Platform.iOS.WkWebViewRenderer
    {
		/// <summary>
		/// Raises the element changed event.
		/// </summary>
		/// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            // The base call must come first, because it sets up the native web view that Attach
            // reads through NativeView. Here NewElement is typed VisualElement, since this base
            // takes VisualElementChangedEventArgs.
            base.OnElementChanged(e);
            NativeGestureHandler.Attach(NativeView, e.NewElement);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:Xamarin.Forms.Platform.iOS.WkWebViewRenderer"/> is reclaimed by garbage collection.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Detach runs before base.Dispose, while NativeView still refers to the view that was
            // attached.
            NativeGestureHandler.Detach(NativeView);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.Renderers.WebViewRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public WebViewRenderer()
        {
        }
    }
}
