namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Pinching and Pinched events</summary>
    public class PinchEventArgs : BaseGestureEventArgs
    {
        /// <summary>Takes the platform's recognizer and the previous event of the pinch; the platform's subclass reads them</summary>
        protected PinchEventArgs(object gestureRecognizer, PinchEventArgs previous)
        {
        }

        /// <summary>Scale since the previous event</summary>
        public double DeltaScale { get; protected set; } = 1;

        /// <summary>Scale since the pinch began</summary>
        public double TotalScale { get; protected set; } = 1;
    }
}
