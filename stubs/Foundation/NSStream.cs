// Stand-in for Xamarin.iOS Foundation streams: NSStream, NSInputStream and NSOutputStream over in-memory pipes
// (the accessory stand-in holds their other ends), their events (OnEvent and the delegate's stream:handleEvent:),
// and NSRunLoop delivering the events of the streams scheduled on it, in order, on its own thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Foundation
{
	public enum NSStreamStatus { NotOpen, Opening, Open, Reading, Writing, AtEnd, Closed, Error }

	[Flags]
	public enum NSStreamEvent : ulong { None = 0, OpenCompleted = 1, HasBytesAvailable = 2, HasSpaceAvailable = 4, ErrorOccurred = 8, EndEncountered = 16 }

	public partial class NSStreamEventArgs : EventArgs
	{
		public NSStreamEventArgs(NSStreamEvent streamEvent) { StreamEvent = streamEvent; }
		public NSStreamEvent StreamEvent { get; }
	}

	public partial class NSStreamDelegate : NSObject { }

	/// <summary>A one-way in-memory byte pipe: one end writes, the other reads.</summary>
	internal sealed class NSStreamPipe
	{
		readonly Queue<byte> bytes = new Queue<byte>();

		public event Action Written;

		public int Count { get { lock (bytes) return bytes.Count; } }

		public void Write(byte[] data, int length)
		{
			lock (bytes)
			{
				for (int n = 0; n < length; n++)
					bytes.Enqueue(data[n]);
				Monitor.PulseAll(bytes);
			}
			Written?.Invoke();
		}

		/// <summary>Waits while the pipe is empty and keepWaiting says so, then takes up to max bytes.</summary>
		public int Read(byte[] buffer, int max, Func<bool> keepWaiting)
		{
			lock (bytes)
			{
				while (bytes.Count == 0 && keepWaiting())
					Monitor.Wait(bytes, 50);
				int n = 0;
				while (n < max && bytes.Count > 0)
					buffer[n++] = bytes.Dequeue();
				return n;
			}
		}
	}

	public partial class NSStream : NSObject
	{
		NSRunLoop runLoop;

		public NSStreamStatus Status { get; private set; }

		public NSStreamDelegate Delegate { get; set; }

		public event EventHandler<NSStreamEventArgs> OnEvent;

		public void Open()
		{
			Status = NSStreamStatus.Open;
			Post(NSStreamEvent.OpenCompleted);
			Post(NSStreamEvent.HasBytesAvailable);
		}

		public void Close() => Status = NSStreamStatus.Closed;

		public void Schedule(NSRunLoop aRunLoop, NSString mode) => runLoop = aRunLoop;

		/// <summary>Whether the event still holds when the run loop comes to deliver it.</summary>
		protected virtual bool Holds(NSStreamEvent streamEvent) => streamEvent != NSStreamEvent.HasBytesAvailable;

		internal void Post(NSStreamEvent streamEvent)
		{
			runLoop?.Perform(() =>
			{
				if (Status != NSStreamStatus.Open || !Holds(streamEvent))
					return;
				OnEvent?.Invoke(this, new NSStreamEventArgs(streamEvent));
				var target = Delegate;
				var handler = target?.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttribute<ExportAttribute>()?.Selector == "stream:handleEvent:");
				handler?.Invoke(target, new object[] { this, streamEvent });
			});
		}
	}

	public partial class NSInputStream : NSStream
	{
		readonly NSStreamPipe pipe;

		internal NSInputStream(NSStreamPipe pipe)
		{
			this.pipe = pipe;
			pipe.Written += () => Post(NSStreamEvent.HasBytesAvailable);
		}

		protected override bool Holds(NSStreamEvent streamEvent) => base.Holds(streamEvent) || pipe.Count > 0;

		/// <summary>Blocks until bytes arrive or the stream closes; 0 once closed, -1 if never opened.</summary>
		public nint Read(byte[] buffer, nuint len)
		{
			if (Status == NSStreamStatus.NotOpen)
				return -1;
			var read = pipe.Read(buffer, (int)len, () => Status == NSStreamStatus.Open);
			if (pipe.Count > 0)
				Post(NSStreamEvent.HasBytesAvailable);
			return read;
		}
	}

	public partial class NSOutputStream : NSStream
	{
		readonly NSStreamPipe pipe;

		internal NSOutputStream(NSStreamPipe pipe) { this.pipe = pipe; }

		public nint Write(byte[] buffer, nuint len)
		{
			if (Status != NSStreamStatus.Open)
				return -1;
			pipe.Write(buffer, (int)len);
			return (nint)len;
		}
	}

	/// <summary>Runs the work posted to it in order on its own thread, as the app's main run loop does.</summary>
	public partial class NSRunLoop : NSObject
	{
		public static NSRunLoop Main { get; } = new NSRunLoop();

		public static NSString NSDefaultRunLoopMode { get; } = new NSString("kCFRunLoopDefaultMode");

		readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		NSRunLoop()
		{
			new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true, Name = "NSRunLoop" }.Start();
		}

		internal void Perform(Action action) => work.Add(action);
	}
}
