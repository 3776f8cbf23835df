using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Down and Up events</summary>
    public class DownUpEventArgs : BaseGestureEventArgs
    {
        /// <summary>Positions of the touches that went down or up, relative to the control</summary>
        public Point[] TriggeringTouches { get; protected set; } = new Point[0];
    }
}
