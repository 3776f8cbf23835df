using CarScannerXamarinForms.iOS;
using Foundation;

using UIKit;
using Xamarin.Forms;
using MessageUI;
using UniformTypeIdentifiers;

[assembly: Dependency(typeof(DebugStream))]
namespace CarScannerXamarinForms.iOS
{
    public class DebugStream
    {
        System.IO.Stream stream;
        object l = new object();

        public void WriteByte(byte b)
        {
        }

        public void Write(byte[] data)
        {
        }

        public void Close()
        {
        }

        public void Clear()
        {
        }
    }
}
