using System;
using Xamarin.Forms;

namespace CALVINEX.Gestures
{
    /// <summary>Arguments of every gesture event</summary>
    public class BaseGestureEventArgs : EventArgs
    {
        /// <summary>Positions of the touches relative to the control</summary>
        public Point[] Touches { get; protected internal set; } = new Point[0];

        /// <summary>Number of touches</summary>
        public int NumberOfTouches => Touches.Length;

        /// <summary>What each touch comes from</summary>
        public TouchSource[] Sources { get; protected internal set; } = new TouchSource[0];

        /// <summary>Position of the control on the screen</summary>
        public Rectangle ViewPosition { get; protected internal set; }

        /// <summary>Set by a handler that has handled the gesture</summary>
        public bool Handled { get; set; }

        /// <summary>Whether the platform cancelled the gesture</summary>
        public bool Cancelled { get; protected internal set; }
    }
}
