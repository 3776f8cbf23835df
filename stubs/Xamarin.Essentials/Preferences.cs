// Stand-in for Xamarin.Essentials Preferences: the app's stored settings, kept in memory; a test or the host sets them.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
	public static partial class Preferences
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int Get(string key, int defaultValue)
		{
			lock (values)
				return values.TryGetValue(key, out var value) ? (int)value : defaultValue;
		}

		public static void Set(string key, int value)
		{
			lock (values)
				values[key] = value;
		}

		public static void Remove(string key)
		{
			lock (values)
				values.Remove(key);
		}
	}
}
