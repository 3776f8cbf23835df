// Stand-in for Xamarin.iOS Foundation NSData: a block of bytes read from a file or made by the stand-ins, as the
// project reads it.
using System.IO;

namespace Foundation
{
	public partial class NSData : NSObject
	{
		/// <summary>The bytes this object holds (other stand-ins build NSData through it).</summary>
		internal byte[] Bytes { get; set; } = new byte[0];

		public static NSData FromFile(string path) => File.Exists(path) ? new NSData { Bytes = File.ReadAllBytes(path) } : null;

		public Stream AsStream() => new MemoryStream(Bytes, false);
	}

	public partial struct NSRange
	{
		public NSRange(nint location, nint length) { Location = location; Length = length; }
		public nint Location;
		public nint Length;
	}
}
