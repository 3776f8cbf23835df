using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the ScrollWheelChanged event</summary>
    public class ScrollWheelEventArgs : BaseGestureEventArgs
    {
        /// <summary>Takes the platform's recognizer; the platform's subclass reads it</summary>
        protected ScrollWheelEventArgs(object gestureRecognizer)
        {
        }

        /// <summary>Distance scrolled since the previous event</summary>
        public Point ScrollDelta { get; protected set; }
    }
}
