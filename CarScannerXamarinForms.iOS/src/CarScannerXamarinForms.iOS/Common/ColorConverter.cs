/*
 * Json.NET writer for Xamarin.Forms colors: null becomes a JSON null. Otherwise it writes one
 * string built from the alpha, red, green and blue channels in that order, each passed through
 * NumberToHexString.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace CarScannerXamarinForms.iOS.Common
{
    public partial class ColorConverter : ColorConverterBase
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            var color = (Color)value;
            writer.WriteValue(string.Format(
                "{0}{1}{2}{3}",
                NumberToHexString(color.A),
                NumberToHexString(color.R),
                NumberToHexString(color.G),
                NumberToHexString(color.B)));

        }
    }
}
