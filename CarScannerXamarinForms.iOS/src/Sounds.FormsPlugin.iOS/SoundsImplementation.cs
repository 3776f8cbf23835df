/*
 * Plays one sound at a time on iOS, either a file from the Sounds folder under the app's base
 * directory or a remote http/https URL. Assigning Filename is what starts playback: it picks the
 * source type, activates a playback audio session, builds the matching player and plays it. Local
 * files use AVAudioPlayer, whose finished notification is passed on as FinishedPlaying. Remote
 * files use AVPlayer, which raises no such event here. IsPlaying checks whichever player matches
 * the last assigned source.
 */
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
        AVAudioPlayer audioPlayer;

        // Used for web files
        AVPlayer webAudioPlayer;

        /// <summary>
        /// Receives the NSError from the last local file load; web sources leave it unchanged.
        /// </summary>
        public NSError Error;

        bool isWebFile;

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
                // The old player is unhooked before it is replaced, so only the current local
                // player can raise FinishedPlaying.
                if (audioPlayer != null)
                    audioPlayer.FinishedPlaying -= Player_FinishedPlaying;
                audioPlayer = value;
                if (audioPlayer != null)
                    audioPlayer.FinishedPlaying += Player_FinishedPlaying;
            }
        }

        // Used for web files
        public AVPlayer WebAudioPlayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                webAudioPlayer = value;
            }
        }

        public bool IsWebFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                isWebFile = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SoundsImplementation()
        {
            // Local names resolve against this folder; for example, "beep.mp3" becomes the base
            // directory plus Sounds/beep.mp3.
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
                // The audio session is set to the Playback category and activated before either
                // player starts.
                PrepareAudioSession();
                if (isWebFile)
                {
                    WebAudioPlayer = new AVPlayer(new NSUrl(filename));
                    webAudioPlayer.Play();
                    return;
                }
                filePath = System.IO.Path.Combine(sounds_dir, filename);
                // If loading fails, FromUrl yields null and fills Error. The ?. below then skips
                // playback, and the AudioPlayer setter has already unhooked the previous player.
                AudioPlayer = AVAudioPlayer.FromUrl(NSUrl.FromFilename(filePath), out Error);
                audioPlayer?.Play();
            }
        }

        public bool IsPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isWebFile ? webAudioPlayer != null && webAudioPlayer.Rate > 0 : audioPlayer != null && audioPlayer.Playing; }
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
