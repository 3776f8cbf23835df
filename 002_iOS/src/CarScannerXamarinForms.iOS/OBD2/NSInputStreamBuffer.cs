using Foundation;
using CoreFoundation;
using System.Collections.Concurrent;
using CarScannerXamarinForms.OBD2;

namespace CarScannerXamarinForms.iOS.OBD2
{
	class NSInputStreamBuffer
	{
        Foundation.NSInputStream inputStream;
        ConcurrentQueue<byte[]> queue;
        bool started = false;
        byte[] buffer;
        byte[] emptyBytes;

        public NSInputStreamBuffer(Foundation.NSInputStream inStream)
        {
            inputStream = inStream;
            buffer = new byte[1];
            emptyBytes = new byte[0];
            queue = new ConcurrentQueue<byte[]>();
        }

        public void Start()
        {
            started = true;
            inputStream.Open();
            ReadLoop();
        }

        public void ReadLoop()
        {
        }

        public void Stop()
        {
        }
    }
}
