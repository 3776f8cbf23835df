// Stand-in for the parts of Xamarin.iOS Foundation that the in-app purchase files call: sets of objects, dates, the
// main bundle's receipt location and reading a file URL into NSData.
using System;
using System.IO;
using System.Linq;

namespace Foundation
{
	public partial class NSSet : NSObject
	{
		readonly NSObject[] items;

		NSSet(NSObject[] items) { this.items = items; }

		public static NSSet MakeNSObjectSet<T>(T[] values) where T : NSObject => new NSSet(values.Distinct().ToArray());

		public T[] ToArray<T>() where T : NSObject => items.OfType<T>().ToArray();
	}

	public partial class NSDate : NSObject
	{
		readonly DateTime utc;

		NSDate(DateTime utc) { this.utc = utc; }

		public static NSDate Now => new NSDate(DateTime.UtcNow);

		public DateTime ToDateTime() => utc;
	}

	public partial class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle();

		/// <summary>Where the App Store would put the app's receipt; the stand-in store never writes one.</summary>
		public NSUrl AppStoreReceiptUrl => NSUrl.FromFilename(Path.Combine(AppContext.BaseDirectory, "StoreKit", "receipt"));
	}

	public partial class NSData
	{
		public static NSData FromUrl(NSUrl url) => url?.Path == null ? null : FromFile(url.Path);
	}
}
