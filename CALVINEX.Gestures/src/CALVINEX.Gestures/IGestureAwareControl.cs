namespace CALVINEX.Gestures
{
    /// <summary>A control whose gestures the platform renderers report to its <see cref="CALVINEX.Gestures.GestureHandler"/></summary>
    public interface IGestureAwareControl
    {
        /// <summary>Returns the <see cref="CALVINEX.Gestures.GestureHandler"/> that handles the gestures of the control</summary>
        GestureHandler GestureHandler { get; }
    }
}
