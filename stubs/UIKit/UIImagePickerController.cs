// Stand-in for Xamarin.iOS UIKit: the image picker and modal presentation. Picking a photo file or cancelling is the
// host's part (PickImage, CancelPicking).
using System;
using Foundation;

namespace UIKit
{
	public enum UIImagePickerControllerSourceType { PhotoLibrary, Camera, SavedPhotosAlbum }

	public partial class UIImagePickerMediaPickedEventArgs : EventArgs
	{
		public UIImagePickerMediaPickedEventArgs(NSDictionary info) { Info = info; }
		public NSDictionary Info { get; }
	}

	public partial class UIImagePickerController : UIViewController
	{
		public static readonly NSString OriginalImage = new NSString("UIImagePickerControllerOriginalImage");

		public UIImagePickerControllerSourceType SourceType { get; set; }
		public string[] MediaTypes { get; set; }

		public event EventHandler<UIImagePickerMediaPickedEventArgs> FinishedPickingMedia;
		public event EventHandler Canceled;

		public static string[] AvailableMediaTypes(UIImagePickerControllerSourceType sourceType) => new[] { "public.image" };

		/// <summary>The host's part: the user picks the image file at this path.</summary>
		public void PickImage(string path)
		{
			var image = new UIImage { Data = NSData.FromFile(path) };
			FinishedPickingMedia?.Invoke(this, new UIImagePickerMediaPickedEventArgs(NSDictionary.FromObjectAndKey(image, OriginalImage)));
		}

		/// <summary>The host's part: the user cancels the picker.</summary>
		public void CancelPicking() => Canceled?.Invoke(this, EventArgs.Empty);
	}

	public partial class UIViewController
	{
		public void PresentModalViewController(UIViewController modalViewController, bool animated) => PresentViewController(modalViewController, animated, null);

		public void DismissModalViewController(bool animated) => DismissViewController(animated, null);
	}
}
