using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// EntryCellRenderer
    /// </summary>
    public class EntryCellRenderer : Xamarin.Forms.Platform.iOS.EntryCellRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:MR.Gestures.iOS.Renderers.EntryCellRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryCellRenderer()
        {
        }
    }
}
