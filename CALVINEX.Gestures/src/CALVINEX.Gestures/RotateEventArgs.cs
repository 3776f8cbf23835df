namespace CALVINEX.Gestures
{
    /// <summary>Arguments of the Rotating and Rotated events</summary>
    public class RotateEventArgs : BaseGestureEventArgs
    {
        /// <summary>Takes the platform's recognizer and the previous event of the rotation; the platform's subclass reads them</summary>
        protected RotateEventArgs(object gestureRecognizer, RotateEventArgs previous)
        {
        }

        /// <summary>Angle rotated since the previous event, in degrees</summary>
        public double DeltaAngle { get; protected set; }

        /// <summary>Angle rotated since the rotation began, in degrees</summary>
        public double TotalAngle { get; protected set; }
    }
}
