using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.Renderers
{
    /// <summary>
    /// SwitchCellRenderer
    /// </summary>
    public class SwitchCellRenderer : Xamarin.Forms.Platform.iOS.SwitchCellRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:MR.Gestures.iOS.Renderers.SwitchCellRenderer"/> class.
        /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
        public SwitchCellRenderer()
        {
        }
    }
}
