/*
 * Lets shared code pick a photo from the library and await it as a JPEG stream.
 * GetImageStreamAsync creates a TaskCompletionSource and a picker, stores both in fields and
 * presents the picker modally over the key window's root controller. It then returns the pending
 * task. The finished or cancel handler detaches both handlers, completes the task and dismisses
 * the picker. The fields hold only the current pick, so a new call replaces the previous picker
 * and task source.
 */
using System;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using CarScannerXamarinForms.Common;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.Common.PhotoPickerService))]
namespace CarScannerXamarinForms.iOS.Common
{
    public class PhotoPickerService : IPhotoPickerService
    {
        TaskCompletionSource<System.IO.Stream> taskCompletionSource;
        UIImagePickerController imagePicker;

        public Task<System.IO.Stream> GetImageStreamAsync()
        {
            // Create and define UIImagePickerController
            taskCompletionSource = new TaskCompletionSource<System.IO.Stream>();
            imagePicker = new UIImagePickerController
            {
                SourceType = UIImagePickerControllerSourceType.PhotoLibrary,
                MediaTypes = UIImagePickerController.AvailableMediaTypes(UIImagePickerControllerSourceType.PhotoLibrary),
            };

            // Set event handlers
            imagePicker.FinishedPickingMedia += OnImagePickerFinishedPickingMedia;
            imagePicker.Canceled += OnImagePickerCancelled;

            // Present UIImagePickerController;
            UIWindow window = UIApplication.SharedApplication.KeyWindow;
            var viewController = window.RootViewController;
            viewController.PresentModalViewController(imagePicker, true);

            // Return Task object
            return taskCompletionSource.Task;
        }

        private void OnImagePickerFinishedPickingMedia(object sender, UIImagePickerMediaPickedEventArgs args)
        {
            System.IO.Stream result = null;
            UIImage image = (UIImage)args.Info[UIImagePickerController.OriginalImage];
            NSData data = null;
                    
            UIImagePickerController picker = (UIImagePickerController)sender;

            switch (picker.SourceType)
            {
                case UIImagePickerControllerSourceType.Camera:
                    // Every source type is encoded as JPEG at quality 0.5; AsJPEG can return null,
                    // which yields a null stream result.
                    data = image.AsJPEG(0.5f);
                    break;
                default:
                    data = image.AsJPEG(0.5f);
                    break;
            }

            if (data != null)
            {
                result = data.AsStream();
            }
            else
            {
                result = null;
            }
            

            // Handlers are removed before SetResult so a later picker event cannot complete the
            // same task a second time, which would throw.
            UnregisterEventHandlers();
            taskCompletionSource.SetResult(result);
            imagePicker.DismissModalViewController(true);
        }

        private void OnImagePickerCancelled(object sender, EventArgs args)
        {
            UnregisterEventHandlers();
            // Cancelling completes the task with null rather than faulting or cancelling it, so
            // callers must check for null.
            taskCompletionSource.SetResult(null);
            imagePicker.DismissModalViewController(true);
        }

        private void UnregisterEventHandlers()
        {
            imagePicker.FinishedPickingMedia -= OnImagePickerFinishedPickingMedia;
            imagePicker.Canceled -= OnImagePickerCancelled;
        }
    }
}
