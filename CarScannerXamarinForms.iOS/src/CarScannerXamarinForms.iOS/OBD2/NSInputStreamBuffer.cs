/*
 * Fills a ring of 32 byte arrays of 1024 bytes each from an NSInputStream on a background task.
 * Start opens the stream and begins the loop. Stop clears the flag and closes the stream, and the
 * loop ends at its next flag check or when a read fails.
 */
using Foundation;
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

        // Ring of slots: each read fills the current slot (its length kept beside it), then the ring moves on.
        public int TotalNumberOfSlots { get; } = 32;
        public int MaxSize { get; } = 1024;
        public byte[][] Slots { get; }
        public int[] SlotLengths { get; }
        public int CurrentSlot { get; private set; }

        public NSInputStreamBuffer(Foundation.NSInputStream inStream)
        {
            inputStream = inStream;
            buffer = new byte[1];
            emptyBytes = new byte[0];
            queue = new ConcurrentQueue<byte[]>();
            Slots = new byte[TotalNumberOfSlots][];
            for (int n = 0; n < TotalNumberOfSlots; n++)
                Slots[n] = new byte[MaxSize];
            SlotLengths = new int[TotalNumberOfSlots];
        }

        public void SetCurrentSlotLength(int length)
        {
            SlotLengths[CurrentSlot] = length;
        }

        public void NextSlot()
        {
            // Wraps from 31 back to 0, so after 32 reads the oldest slot is overwritten.
            CurrentSlot = (CurrentSlot + 1) % TotalNumberOfSlots;
        }

        public void Start()
        {
            started = true;
            inputStream.Open();
            // Runs after Open so that the first read has an open stream.
            ReadLoop();
        }

        public void ReadLoop()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                while (started)
                {
                    // Blocks until data arrives. A result of 0 (end of stream) or a negative
                    // result (error) ends the loop, leaving the current slot unchanged.
                    var length = (int)inputStream.Read(Slots[CurrentSlot], (nuint)MaxSize);
                    if (length <= 0)
                        break;
                    SetCurrentSlotLength(length);
                    NextSlot();
                }
            });
        }

        public void Stop()
        {
            started = false;
            inputStream.Close();
        }
    }
}
