// Stand-in for Xamarin.iOS AVFoundation (audio output; plain): AVAudioPlayer loads an existing WAV file (an NSError
// otherwise) and finishes after the duration its header gives; AVPlayer takes a URL and fetches nothing;
// AVAudioSession keeps the category and activation it is given.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Foundation;

namespace AVFoundation
{
	public enum AVAudioSessionCategory { Ambient, SoloAmbient, Playback, Record, PlayAndRecord, MultiRoute }

	public partial class AVStatusEventArgs : EventArgs
	{
		public AVStatusEventArgs(bool status) { Status = status; }
		public bool Status { get; }
	}

	public partial class AVAudioSession : NSObject
	{
		static readonly AVAudioSession shared = new AVAudioSession();

		public static AVAudioSession SharedInstance() => shared;

		AVAudioSessionCategory category;
		bool active;

		public NSError SetCategory(AVAudioSessionCategory category)
		{
			this.category = category;
			return null;
		}

		public NSError SetActive(bool active)
		{
			this.active = active;
			return null;
		}
	}

	public partial class AVAudioPlayer : NSObject
	{
		TimeSpan duration;

		public static AVAudioPlayer FromUrl(NSUrl url, out NSError outError)
		{
			var wav = File.Exists(url.Path) ? File.ReadAllBytes(url.Path) : new byte[0];
			// RIFF/WAVE header: bytes per second at 28, then chunks from 12 up to the "data" one, whose size is the sound.
			for (int p = 12; wav.Length >= 44 && Encoding.ASCII.GetString(wav, 8, 4) == "WAVE" && p + 8 <= wav.Length; p += 8 + BitConverter.ToInt32(wav, p + 4))
			{
				if (Encoding.ASCII.GetString(wav, p, 4) == "data")
				{
					outError = null;
					return new AVAudioPlayer { duration = TimeSpan.FromSeconds((double)BitConverter.ToInt32(wav, p + 4) / BitConverter.ToInt32(wav, 28)) };
				}
			}
			outError = new NSError(new NSString("NSOSStatusErrorDomain"), 2003334207, "The file could not be opened as audio: " + url.Path);
			return null;
		}

		public bool Playing { get; private set; }

		public event EventHandler<AVStatusEventArgs> FinishedPlaying;

		public bool Play()
		{
			Playing = true;
			Task.Delay(duration).ContinueWith(_ =>
			{
				Playing = false;
				FinishedPlaying?.Invoke(this, new AVStatusEventArgs(true));
			});
			return true;
		}
	}

	public partial class AVPlayer : NSObject
	{
		readonly NSUrl url;

		public AVPlayer(NSUrl url) { this.url = url; }

		public float Rate { get; private set; }

		public void Play() => Rate = 1;
	}
}
