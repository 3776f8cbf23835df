using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// EntryRenderer
    /// </summary>
    public class EntryRenderer : Xamarin.Forms.Platform.iOS.EntryRenderer
    {
		/// <summary>
		/// Raises the element changed event.
		/// </summary>
		/// <param name="e">E.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            // The base runs first, so NativeView holds the native text field when Attach is
            // called.
            base.OnElementChanged(e);
            // A null NewElement means the element was removed. In that case Attach only detaches.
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
            // Only the base handles property changes; the recognizers do not depend on them.
            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally releases
        /// the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false
        /// to release only unmanaged resources.</param>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Detaching before the base dispose removes the recognizers from the view still held
            // in NativeView.
            NativeGestureHandler.Detach(NativeView);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CALVINEX.Gestures.iOS.Renderers.EntryRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryRenderer()
        {
        }
    }
}
