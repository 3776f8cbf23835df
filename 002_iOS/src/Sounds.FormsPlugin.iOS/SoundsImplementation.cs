using System;
using AVFoundation;
using Foundation;
using Sounds.FormsPlugin.Abstractions;
using UIKit;

namespace Sounds.FormsPlugin.iOS
{
    /// <summary>
    /// Implementation for Sounds for iOS
    /// </summary>
    public class SoundsImplementation : ISoundManager
    {
        AVAudioPlayer ca;

        // Used for web files
        AVPlayer cb;

        public NSError Error;

        bool cc;

        string sounds_dir;

        string filePath;

        string filename;

        // Used for local files
        public AVAudioPlayer AudioPlayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        // Used for web files
        public AVPlayer WebAudioPlayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool IsWebFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SoundsImplementation()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Player_FinishedPlaying(object sender, AVStatusEventArgs e)
        {
        }

        public event EventHandler FinishedPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        public string Filename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool IsPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrepareAudioSession() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetAudioSessionStepActive() { }        
    }
}
