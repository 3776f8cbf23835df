using CarScannerXamarinForms.Common;
using Newtonsoft.Json;
using Plugin.ShareFile;
using System.IO;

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
