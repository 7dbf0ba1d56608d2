/*
 * Keeps a queue of byte arrays in a stream rather than in memory. Only a list of chunk records
 * stays in memory, each holding an address, size, sequence number and empty flag. Enqueue writes
 * into the first free chunk that is large enough, or adds a new one at the end of the stream, and
 * stamps it with a rising counter. Dequeue and PeekLast sort the records by that counter to read
 * the oldest and the newest filled chunk, so the order is first in, first out. Freed chunks are
 * reused, and the shown code never shortens the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BELBERIA.NmDebugModuleHelpers
{
    class QueueCache : IQueue<byte[]>
    {
        private readonly List<FileEntryData> chunksData;
        private readonly Stream stream;
        private int chunksCounter;

        public QueueCache(Stream stream): this()
        {
            this.stream = stream;
        }

        public QueueCache(string fileName) : this()
        {
            // DeleteOnClose removes the file when the stream is closed, which the finalizer does.
            this.stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 1024, FileOptions.DeleteOnClose);
        }

        protected QueueCache()
        {
            chunksData = new List<FileEntryData>();
        }

        ~QueueCache()
        {
            // The finalizer closes the stream, including one passed in by a caller.
            stream.Close();
        }

        public int Count
        {
            get { return chunksData.Count(entry => !entry.isEmpty); }
        }

        public void Clear()
        {
            // Only the records are dropped. The stream keeps its bytes, and later chunks are added
            // after them at stream.Length.
            chunksData.Clear();
        }

        public byte[] Dequeue()
        {
            var readEntry = GetAvailableReadEntry();
            stream.Seek(readEntry.Address, SeekOrigin.Begin);
            var dequeueData = new byte[readEntry.Size];
            stream.Read(dequeueData, 0, readEntry.Size);
            // The slot stays in the list for reuse. On an empty queue, GetAvailableReadEntry
            // throws InvalidOperationException before anything is read.
            readEntry.isEmpty = true;

            return dequeueData;
        }

        public void Enqueue(byte[] data)
        {
            var writeEntry = GetAvaliableWriteEntry(data.Length);
            stream.Seek(writeEntry.Address, SeekOrigin.Begin);
            stream.Write(data, 0, data.Length);
            stream.Flush();
            // A reused slot takes the new size, which may be smaller. For example, chunks of 10
            // and 4 bytes sit at addresses 0 and 10. After the 10-byte chunk is dequeued, a 6-byte
            // enqueue reuses address 0 with size 6, and that slot then fits at most 6 bytes.
            writeEntry.Size = data.Length;
            writeEntry.Number = chunksCounter++;
            writeEntry.isEmpty = false;
        }

        public byte[] PeekLast()
        {
            var lastEntry = GetLastEntry();
            // Unlike Dequeue, this returns null when no filled chunk exists and marks nothing as
            // empty.
            if (lastEntry == null)
                return null;

            stream.Seek(lastEntry.Address, SeekOrigin.Begin);
            var lastData = new byte[lastEntry.Size];
            stream.Read(lastData, 0, lastEntry.Size);

            return lastData;
        }

        private FileEntryData GetAvailableReadEntry()
        {
            if (chunksData.Any(entry => !entry.isEmpty))
            {
                chunksData.Sort((entry1, entry2) => entry1.Number.CompareTo(entry2.Number));
                return chunksData.First(entry => !entry.isEmpty);
            }
            throw new InvalidOperationException("No data is stored in cache");
        }

        private FileEntryData GetAvaliableWriteEntry(int dataLenght)
        {
            if (chunksData.Any(entry => entry.isEmpty && entry.Size >= dataLenght))
            {
                return chunksData.First(entry => entry.isEmpty && entry.Size >= dataLenght);
            }

            var newEntry = new FileEntryData
            {
                Address = stream.Length,
                Size = dataLenght,
                Number = 0,
                isEmpty = true
            };
            chunksData.Add(newEntry);
            return newEntry;
        }

        private FileEntryData GetLastEntry()
        {
            if (chunksData.All(entry => entry.isEmpty))
                return null;

            chunksData.Sort((entry1, entry2) => entry1.Number.CompareTo(entry2.Number));
            return chunksData.Last(entry => !entry.isEmpty);
        }
        
        private class FileEntryData
        {
            public long Address;
            public bool isEmpty;
            public int Number;
            public int Size;
        }
    }
}
