namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Swiped event: a pan that ended fast</summary>
    public class SwipeEventArgs : BaseGestureEventArgs
    {
        /// <summary>The swipe happens where the pan that it ends, <paramref name="previous"/>, happened</summary>
        protected SwipeEventArgs(object gestureRecognizer, Direction direction, PanEventArgs previous)
        {
            Direction = direction;
            // previous must be a non-null pan. Its Touches, Sources and ViewPosition are copied so
            // the swipe reports where the pan happened.
            Touches = previous.Touches;
            Sources = previous.Sources;
            ViewPosition = previous.ViewPosition;
        }

        /// <summary>Direction of the swipe</summary>
        public Direction Direction { get; protected set; }
    }
}
