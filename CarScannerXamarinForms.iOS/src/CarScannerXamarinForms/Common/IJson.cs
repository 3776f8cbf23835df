/*
 * Contract for writing an object as JSON into a given stream.
 */
using System.IO;

namespace CarScannerXamarinForms.Common
{
    public interface IJson
    {
        void SerializeToStream(Stream stream, object obj);
    }
}
