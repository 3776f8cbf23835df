// Stand-in for Xamarin.iOS Foundation's NSUbiquitousKeyValueStore (the iCloud key-value store): keeps the values in memory.
using System.Collections.Generic;

namespace Foundation
{
	public partial class NSUbiquitousKeyValueStore : NSObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static NSUbiquitousKeyValueStore DefaultStore { get; } = new NSUbiquitousKeyValueStore();

		public void SetBool(string aKey, bool value) => values[aKey] = value;
		public void SetString(string aKey, string aString) => values[aKey] = aString;
		public void SetDouble(string aKey, double value) => values[aKey] = value;
		public void SetLong(string aKey, long value) => values[aKey] = value;

		public bool GetBool(string aKey) => values.TryGetValue(aKey, out var value) && (bool)value;
		/// <summary>
		/// A key holding a non-string value throws InvalidCastException in this stub, whereas
		/// Apple's store returns nil.
		/// </summary>
		public string GetString(string aKey) => values.TryGetValue(aKey, out var value) ? (string)value : null;
		public double GetDouble(string aKey) => values.TryGetValue(aKey, out var value) ? System.Convert.ToDouble(value) : 0;

		public void Remove(string aKey) => values.Remove(aKey);
	}
}
