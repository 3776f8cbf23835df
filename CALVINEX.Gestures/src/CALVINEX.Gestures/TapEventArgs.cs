namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Tapping, Tapped and DoubleTapped events</summary>
    public class TapEventArgs : BaseGestureEventArgs
    {
        /// <summary>Number of taps</summary>
        public int NumberOfTaps { get; protected set; }
    }
}
