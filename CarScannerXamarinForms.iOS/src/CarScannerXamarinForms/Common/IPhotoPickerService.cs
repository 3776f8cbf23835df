/*
 * Contract for picking an image and getting its data as a stream asynchronously.
 */
using System.IO;
using System.Threading.Tasks;

namespace CarScannerXamarinForms.Common
{
    public interface IPhotoPickerService
    {
        Task<Stream> GetImageStreamAsync();
    }
}
