namespace CALVINEX.Gestures
{
    /// <summary>
    /// Direction of the swiping, based on the angle.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// The swipe is not exactly in one direction.
        /// </summary>
        NotClear,
        /// <summary>
        /// The swipe is going left.
        /// </summary>
        Left,
        /// <summary>
        /// The swipe is going right.
        /// </summary>
        Right,
        /// <summary>
        /// The swipe is going up.
        /// </summary>
        Up,
        /// <summary>
        /// The swipe is going down.
        /// </summary>
        Down
    }
}
