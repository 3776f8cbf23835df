/*
 * Converts an NSDate to whole milliseconds since the Unix epoch in UTC, rounding any fractional
 * millisecond to the nearest value.
 */
using System;

namespace CarScannerXamarinForms.iOS.InApp
{
	public static class NSDateExtentions
    {
        static DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static long ToJavaTime(this Foundation.NSDate date)
        {
            return (long)System.Math.Round((date.ToDateTime() - Epoch).TotalMilliseconds);
        }
    }
}
