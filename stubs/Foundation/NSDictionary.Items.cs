// Stand-in for Xamarin.iOS Foundation NSDictionary: its keys and values, as the project reads them.
using System.Collections.Generic;

namespace Foundation
{
	public partial class NSDictionary
	{
		readonly Dictionary<NSObject, NSObject> items = new Dictionary<NSObject, NSObject>();

		public static NSDictionary FromObjectAndKey(NSObject obj, NSObject key)
		{
			var dictionary = new NSDictionary();
			dictionary.items[key] = obj;
			return dictionary;
		}

		public NSObject this[NSObject key] => items.TryGetValue(key, out var value) ? value : null;
	}
}
