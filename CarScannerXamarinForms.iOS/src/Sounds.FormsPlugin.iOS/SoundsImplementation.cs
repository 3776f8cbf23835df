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

        EventHandler finishedPlaying;

        // Used for local files
        public AVAudioPlayer AudioPlayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (ca != null)
                    ca.FinishedPlaying -= Player_FinishedPlaying;
                ca = value;
                if (ca != null)
                    ca.FinishedPlaying += Player_FinishedPlaying;
            }
        }

        // Used for web files
        public AVPlayer WebAudioPlayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cb = value;
            }
        }

        public bool IsWebFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cc = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SoundsImplementation()
        {
            sounds_dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Sounds");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Player_FinishedPlaying(object sender, AVStatusEventArgs e)
        {
            finishedPlaying?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler FinishedPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                finishedPlaying += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                finishedPlaying -= value;
            }
        }

        public string Filename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                filename = value;
                IsWebFile = filename.StartsWith("http://") || filename.StartsWith("https://");
                PrepareAudioSession();
                if (cc)
                {
                    WebAudioPlayer = new AVPlayer(new NSUrl(filename));
                    cb.Play();
                    return;
                }
                filePath = System.IO.Path.Combine(sounds_dir, filename);
                AudioPlayer = AVAudioPlayer.FromUrl(NSUrl.FromFilename(filePath), out Error);
                ca?.Play();
            }
        }

        public bool IsPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cc ? cb != null && cb.Rate > 0 : ca != null && ca.Playing; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrepareAudioSession()
        {
            AVAudioSession.SharedInstance().SetCategory(AVAudioSessionCategory.Playback);
            SetAudioSessionStepActive();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetAudioSessionStepActive()
        {
            AVAudioSession.SharedInstance().SetActive(true);
        }        
    }
}
