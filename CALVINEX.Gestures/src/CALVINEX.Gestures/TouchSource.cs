namespace CALVINEX.Gestures
{
    /// <summary>What a touch comes from</summary>
    public enum TouchSource
    {
        /// <summary>A finger on the screen</summary>
        Touch,
        /// <summary>A mouse or trackpad pointer</summary>
        Mouse
    }
}
