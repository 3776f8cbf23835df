using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Panning and Panned events</summary>
    public class PanEventArgs : BaseGestureEventArgs
    {
        /// <summary>Takes the platform's recognizer and the previous event of the pan; the platform's subclass reads them</summary>
        protected PanEventArgs(object gestureRecognizer, BaseGestureEventArgs previous)
        {
        }

        /// <summary>Distance moved since the previous event</summary>
        public Point DeltaDistance { get; protected set; }

        /// <summary>Distance moved since the pan began</summary>
        public Point TotalDistance { get; protected set; }

        /// <summary>Speed of the movement, in points per second</summary>
        public Point Velocity { get; protected set; }
    }
}
