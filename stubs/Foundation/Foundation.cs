// Stand-in for Xamarin.iOS Foundation: the NSObject base, strings, URLs, errors and the notification centre
// that the project calls, written from its callers.
using System;
using System.Collections.Generic;

namespace Foundation
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class RegisterAttribute : Attribute
	{
		public RegisterAttribute() { }
		public RegisterAttribute(string name) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
	public sealed partial class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		public ExportAttribute(string selector) { Selector = selector; }
		public string Selector { get; set; }
	}

	public partial class NSObject : IDisposable
	{
		public bool IsDisposed { get; private set; }

		public virtual string Description => GetType().Name;

		public void Dispose()
		{
			if (IsDisposed)
				return;
			IsDisposed = true;
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing) { }

		public override string ToString() => Description;
	}

	public partial class NSString : NSObject
	{
		readonly string value;

		public NSString(string value) { this.value = value; }

		public override string Description => value;

		public override bool Equals(object obj) => obj is NSString other && other.value == value;
		public override int GetHashCode() => value?.GetHashCode() ?? 0;

		public static implicit operator string(NSString s) => s?.value;
		public static explicit operator NSString(string s) => s == null ? null : new NSString(s);
	}

	public partial class NSUrl : NSObject
	{
		public NSUrl(string url) { AbsoluteString = url; }

		public string AbsoluteString { get; }

		public override string Description => AbsoluteString;

		public static NSUrl FromFilename(string path) => new NSUrl("file://" + path) { Path = path };

		/// <summary>
		/// Only FromFilename sets this, so a URL built from a string keeps null here, unlike
		/// Foundation, where a file URL's path is read from the string.
		/// </summary>
		public string Path { get; private set; }
	}

	public partial class NSError : NSObject
	{
		public NSError(NSString domain, nint code) { Domain = domain; Code = code; }

		public NSError(NSString domain, nint code, string description) : this(domain, code) { description_ = description; }

		readonly string description_;

		public string Domain { get; }
		public nint Code { get; }
		public string LocalizedDescription => description_ ?? $"The operation couldn't be completed. ({Domain} error {Code}.)";
		public override string Description => LocalizedDescription;
	}

	public partial class NSErrorException : Exception
	{
		public NSErrorException(NSError error) : base(error.Description) { Error = error; }
		public NSError Error { get; }
	}

	public partial class NSNotification : NSObject
	{
		public NSNotification(NSString name, NSObject obj) { Name = name; Object = obj; }
		public NSString Name { get; }
		public NSObject Object { get; }
	}

	/// <summary>Keeps observers by name and calls them when a notification of that name is posted.</summary>
	public partial class NSNotificationCenter : NSObject
	{
		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter();

		class Observer : NSObject
		{
			public string Name;
			public Action<NSNotification> Handler;
		}

		readonly List<Observer> observers = new List<Observer>();

		/// <summary>
		/// Observers are matched to posts by exact name only, so a null name catches just posts
		/// with a null name, unlike Foundation, where a null name observes every notification.
		/// </summary>
		public NSObject AddObserver(NSString aName, Action<NSNotification> notify)
		{
			var observer = new Observer { Name = aName, Handler = notify };
			lock (observers)
				observers.Add(observer);
			return observer;
		}

		public void RemoveObserver(NSObject observer)
		{
			lock (observers)
				observers.Remove(observer as Observer);
		}

		public int ObserverCount(string name)
		{
			lock (observers)
				return observers.FindAll(o => o.Name == name).Count;
		}

		public void PostNotificationName(string aName, NSObject anObject)
		{
			Observer[] current;
			lock (observers)
				current = observers.FindAll(o => o.Name == aName).ToArray();
			var notification = new NSNotification(new NSString(aName), anObject);
			foreach (var observer in current)
				observer.Handler(notification);
		}
	}
}
