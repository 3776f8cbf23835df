/*
 * Json.NET converter for Xamarin.Forms colors, read from an alpha-red-green-blue hex string.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Color = Xamarin.Forms.Color;

namespace CarScannerXamarinForms.iOS.Common
{
    public partial class ColorConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Color);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var hex = reader.Value as string;
            if (hex == null)
                return Color.Default;

            // "FF336699" gives alpha 255, red 51, green 102 and blue 153. A non-string token gives
            // Color.Default.
            return Color.FromRgba(HexToNumber(hex, 2), HexToNumber(hex, 4), HexToNumber(hex, 6), HexToNumber(hex, 0));
        }

        static int HexToNumber(string hex, int index)
        {
            // A string shorter than index + 2 makes Substring throw.
            return int.Parse(hex.Substring(index, 2), NumberStyles.HexNumber);
        }

        static string NumberToHexString(double number)
        {
            // For example, 0.4 × 255 = 102, which is written "66".
            return ((int)Math.Round(number * 255)).ToString("X2");
        }
    }
}
