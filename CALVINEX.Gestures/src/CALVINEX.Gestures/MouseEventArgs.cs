namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the MouseEntered, MouseMoved and MouseExited events</summary>
    public class MouseEventArgs : BaseGestureEventArgs
    {
    }
}
