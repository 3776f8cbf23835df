/*
 * Registers an IJson service that writes an object as JSON to a stream with default serializer
 * settings; disposing the StreamWriter also closes the caller's stream.
 */
using CarScannerXamarinForms.Common;
using Newtonsoft.Json;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.Common.JsonProxy))]
namespace CarScannerXamarinForms.iOS.Common
{
    public class JsonProxy : IJson
	{
		public void SerializeToStream(Stream stream, object obj)
		{
			JsonSerializer serializer = new JsonSerializer();
			using (StreamWriter writer = new StreamWriter(stream))
			using (JsonTextWriter jsonWriter = new JsonTextWriter(writer))
			{
				serializer.Serialize(jsonWriter, obj);
			}
		}
	}
}
