/*
 * Checks the sound player. It plays a generated WAV from the "Sounds" folder under the app's base
 * directory and reports the end with IsPlaying already false. It keeps an error and does not play
 * for a missing or unreadable file, and plays a web address through its web player. Each test
 * deletes the file it wrote.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Sounds.FormsPlugin.iOS;
using Xunit;

public class SoundsTests
{
	static readonly string SoundsDir = Path.Combine(AppContext.BaseDirectory, "Sounds");

	// A mono 8 kHz 8-bit WAV of the given length.
	static byte[] Wav(int milliseconds)
	{
		// 8000 one-byte samples per second make 8 data bytes per millisecond, so 300 ms gives 2400
		// bytes. The RIFF size counts the 36 header bytes after it plus the data.
		var data = 8 * milliseconds;
		var wav = new MemoryStream();
		var w = new BinaryWriter(wav);
		w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		// The fmt chunk: 16 bytes, PCM, one channel, 8000 Hz, 8000 bytes per second, 1-byte
		// blocks, 8 bits per sample.
		w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
		w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data); w.Write(new byte[data]);
		return wav.ToArray();
	}

	[Fact]
	public async Task CurrentPlaysLocalFileAndReportsItsEnd()
	{
		Assert.Same(CrossSoundManager.Current, CrossSoundManager.Current);
		var sounds = CrossSoundManager.Current;
		Directory.CreateDirectory(SoundsDir);
		File.WriteAllBytes(Path.Combine(SoundsDir, "beep.wav"), Wav(300));
		var finished = new TaskCompletionSource<bool>();
		// Records IsPlaying at the moment the end is reported; it must already be false.
		EventHandler onFinished = (s, e) => finished.TrySetResult(sounds.IsPlaying);
		sounds.FinishedPlaying += onFinished;
		try
		{
			sounds.Filename = "beep.wav";
			Assert.True(sounds.IsPlaying);
			Assert.Same(finished.Task, await Task.WhenAny(finished.Task, Task.Delay(5000)));
			Assert.False(finished.Task.Result);
		}
		finally
		{
			sounds.FinishedPlaying -= onFinished;
			File.Delete(Path.Combine(SoundsDir, "beep.wav"));
		}
	}

	[Theory]
	[InlineData("missing.wav", null)]
	[InlineData("notes.wav", "not a sound")]
	public void UnloadableFileKeepsErrorAndDoesNotPlay(string name, string content)
	{
		Directory.CreateDirectory(SoundsDir);
		if (content != null)
			File.WriteAllText(Path.Combine(SoundsDir, name), content);
		try
		{
			var sounds = new SoundsImplementation();
			sounds.Filename = name;
			Assert.NotNull(sounds.Error);
			Assert.False(sounds.IsPlaying);
		}
		finally
		{
			File.Delete(Path.Combine(SoundsDir, name));
		}
	}

	[Fact]
	public void WebAddressPlaysThroughWebPlayer()
	{
		var sounds = new SoundsImplementation();
		// A web address is handed to the web player, which reports playing with no error.
		sounds.Filename = "http://127.0.0.1/beep.mp3";
		Assert.True(sounds.IsPlaying);
		Assert.Null(sounds.Error);
	}
}
