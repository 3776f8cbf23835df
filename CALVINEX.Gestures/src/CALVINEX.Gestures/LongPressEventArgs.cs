namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the LongPressing and LongPressed events</summary>
    public class LongPressEventArgs : BaseGestureEventArgs
    {
        /// <summary>How long the control has been pressed, in ms</summary>
        public long Duration { get; protected set; }
    }
}
