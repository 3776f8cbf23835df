/*
 * Abstract Json.NET converter that ColorConverter derives from; it declares no members.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace CarScannerXamarinForms.iOS.Common
{
    public abstract class ColorConverterBase : JsonConverter
    {
    }
}
