using System;

namespace Sounds.FormsPlugin.Abstractions
{
    /// <summary>
    /// Interface for playing sounds.
    /// </summary>
    public interface ISoundManager
    {
        /// <summary>
        /// Raised when the sound has finished playing.
        /// </summary>
        event EventHandler FinishedPlaying;

        /// <summary>
        /// Setting it plays the sound: a file of the sounds folder or an http(s) address.
        /// </summary>
        string Filename { set; }

        /// <summary>
        /// Whether a sound is playing.
        /// </summary>
        bool IsPlaying { get; }

        /// <summary>
        /// Whether the sound comes from the web.
        /// </summary>
        bool IsWebFile { set; }
    }
}
