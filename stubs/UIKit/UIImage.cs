// Stand-in for Xamarin.iOS UIKit UIImage: an image kept as the data of its file (the camera roll's photos are JPEG files).
using Foundation;

namespace UIKit
{
	public partial class UIImage : NSObject
	{
		internal NSData Data { get; set; }

		public NSData AsJPEG(nfloat compressionQuality) => Data;
	}
}
