/*
 * Appends raw bytes to debug.log in the Documents folder. The file is opened lazily and flushed
 * after every write, and a single lock serializes writing, closing and truncation.
 */
using CarScannerXamarinForms.iOS;
using Foundation;

using UIKit;
using Xamarin.Forms;
using MessageUI;

[assembly: Dependency(typeof(DebugStream))]
namespace CarScannerXamarinForms.iOS
{
    public class DebugStream
    {
        System.IO.Stream stream;
        object streamLock = new object();

        /// <summary>
        /// The Create option makes the Documents folder if it does not exist yet.
        /// </summary>
        static string FilePath => System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments, System.Environment.SpecialFolderOption.Create), "debug.log");

        /// <summary>
        /// Opens the file on first use and seeks to its end so new data is appended; after Close,
        /// the next access reopens it. ReadWrite sharing lets other code read the log while it is
        /// open.
        /// </summary>
        System.IO.Stream Stream
        {
            get
            {
                if (stream == null)
                {
                    stream = new System.IO.FileStream(FilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                    stream.Seek(0, System.IO.SeekOrigin.End);
                }
                return stream;
            }
        }

        public void WriteByte(byte b)
        {
            lock (streamLock)
            {
                Stream.WriteByte(b);
                stream.Flush();
            }
        }

        public void Write(byte[] data)
        {
            lock (streamLock)
            {
                Stream.Write(data, 0, data.Length);
                stream.Flush();
            }
        }

        public void Close()
        {
            lock (streamLock)
            {
                stream?.Close();
                // Clearing the field is what lets the Stream getter reopen the file later.
                stream = null;
            }
        }

        /// <summary>
        /// Truncates the log to zero bytes, opening the file first if it is closed.
        /// </summary>
        public void Clear()
        {
            lock (streamLock)
            {
                Stream.SetLength(0);
            }
        }
    }
}
