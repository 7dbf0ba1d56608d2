/*
 * Buffers debug frames in chunks, moving full chunks into a queue cache, by default a temp file,
 * and reading them back in order, while also keeping a bounded queue of the newest frames for
 * display. Enqueue adds to inputQueue; once it reaches FramesCountInQueueChunk, a new input queue
 * is started and the full chunk is cached unless it is the queue being read. TryDequeue reads
 * outputQueue and refills it with the oldest cached chunk, or takes over inputQueue when the cache
 * is empty. Enqueue and TryDequeue share one lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Communication.SvenFrames;

namespace BELBERIA.NmDebugModuleHelpers
{
    internal class FramesBuffer
    {
        private object _lock = new object();

        public FramesBuffer()
        {
            Count = 0;
            // A random name with a .temp extension in the temp folder; the default constructor
            // gives it to QueueCache.
            bufferFileName = Path.GetRandomFileName();
            bufferFileName = Path.ChangeExtension(bufferFileName, ".temp");
            bufferFileName = Path.Combine(Path.GetTempPath(), bufferFileName);
            FramesCountInQueueChunk = 10000;
            ShowedFramesBuffer = new ConcurrentQueue<INmDebug>();
            ShowedFramesMaxCount = 1000;
            outputQueue = new ConcurrentQueue<INmDebug>();
            // Input and output start as the same queue; Enqueue and TryDequeue test whether they
            // are the same reference.
            inputQueue = outputQueue;
            queueCache = new QueueCache(bufferFileName);
        }

        public FramesBuffer(IQueue<byte[]> queueCache): this()
        {
            // this() has already created a QueueCache on the temp name; it is replaced here by the
            // given cache.
            this.queueCache = queueCache;
        }

        public int Count { get; private set; }
        /// <summary>
        /// Returns a snapshot list; frames added later do not change it.
        /// </summary>
        public List<INmDebug> ShowedFrames { get { return new ConcurrentQueue<INmDebug>(ShowedFramesBuffer).ToList(); } }
        public uint FramesCountInQueueChunk;
        public int ShowedFramesMaxCount { get; private set; }
        private ConcurrentQueue<INmDebug> ShowedFramesBuffer { get; set; }

        public void Clear()
        {
            outputQueue = new ConcurrentQueue<INmDebug>();
            inputQueue = new ConcurrentQueue<INmDebug>();
            Count = 0;
            queueCache.Clear();
        }

        public void Enqueue(INmDebug frame)
        {
            lock (_lock)
            {
                inputQueue.Enqueue(frame);
                ShowedFramesBuffer.Enqueue(frame);
                // Drops the oldest frame once the limit is passed; with the limit at 1000, frame
                // 1001 pushes out the first one.
                if (ShowedFramesBuffer.Count > ShowedFramesMaxCount)
                {
                    INmDebug deq;
                    ShowedFramesBuffer.TryDequeue(out deq);
                }
                // Counts frames held in the input, output and cached queues, not the display
                // queue.
                Count++;
                // Example with the chunk size at 10000: the first 10000 frames stay in memory as
                // the queue being read, and later full chunks go to the cache.
                if (inputQueue.Count >= FramesCountInQueueChunk)
                {
                    if (ReferenceEquals(inputQueue, outputQueue))
                    {
                        inputQueue = new ConcurrentQueue<INmDebug>();
                    }
                    else
                    {
                        CacheQueue(inputQueue);
                        inputQueue = new ConcurrentQueue<INmDebug>();
                    }
                }
            }
        }

        public void SetShowedFramesMaxCount(int newMaxCount)
        {
            // Throws when the new limit is larger than the chunk size.
            if (newMaxCount > FramesCountInQueueChunk)
                throw new ArgumentOutOfRangeException("newMaxCount", "New showed frames max count must be less or equal to max buffer frame count.");
            ShowedFramesMaxCount = newMaxCount;
            var tempList = new ConcurrentQueue<INmDebug>(ShowedFramesBuffer).ToList();
            while (tempList.Count > ShowedFramesMaxCount)
            {
                // Removes the oldest frames at the front, so the newest ones stay.
                tempList.RemoveRange(0, tempList.Count - ShowedFramesMaxCount);
            }
            // When the limit has grown and not every frame is shown, older frames are taken from
            // the input queue, then the last cached chunk or the output queue before it, to keep
            // time order.
            if (ShowedFramesMaxCount > ShowedFramesBuffer.Count && ShowedFramesBuffer.Count < Count)
            {
                // It is possible to get more frames.
                var actualQ = inputQueue.ToList();
                if (actualQ.Count < ShowedFramesMaxCount)
                {
                    // It is not enought to fill the new max count buffer
                    if (queueCache.Count > 0)
                    {
                        // Use the last cached queue to maintain the chronology.
                        var lastQ = PeekLastCachedQueue().ToList();
                        lastQ.AddRange(actualQ);
                        actualQ = lastQ;
                    }
                    else if (!ReferenceEquals(outputQueue, inputQueue))
                    {
                        // Use outputQueue if there isn't any cached queue.
                        var outQ = outputQueue.ToList();
                        outQ.AddRange(actualQ);
                        actualQ = outQ;
                    }
                }
                // Keeps the newest frames; with 300 frames and a limit of 500, Skip(-200) skips
                // nothing and all 300 are kept.
                tempList = actualQ.Skip(actualQ.Count - ShowedFramesMaxCount).ToList();

            }
            ShowedFramesBuffer = new ConcurrentQueue<INmDebug>(tempList);
        }

        public bool TryDequeue(out INmDebug frame)
        {
            bool retval;
            lock (_lock)
            {
                if (!outputQueue.Any())
                {
                    // With an empty cache the output takes over inputQueue, so both are the same
                    // queue again, as Enqueue expects; otherwise the oldest cached chunk is read.
                    outputQueue = queueCache.Count == 0 ? inputQueue : UnCacheQueue();
                }
                retval = outputQueue.TryDequeue(out frame);
                // Count is decremented only when a frame is actually removed.
                if (retval)
                    Count--;
            }
            return retval;
        }

        #region private
        private readonly IQueue<byte[]> queueCache;
        private string bufferFileName;
        private ConcurrentQueue<INmDebug> inputQueue;
        private ConcurrentQueue<INmDebug> outputQueue;

        private static ConcurrentQueue<INmDebug> DeseralizeQueue(byte[] data)
        {
            var retval = new ConcurrentQueue<INmDebug>();
            // Reads consecutive 24-byte frames; a length that is not a multiple of 24 makes
            // Array.Copy throw on the last piece.
            for (int i = 0; i < data.Length; i += 24)
            {
                var tempFrame = new byte[24];
                Array.Copy(data, i, tempFrame, 0, 24);
                INmDebug frame = new SeralizedNmDebug(tempFrame);
                retval.Enqueue(frame);
            }
            return retval;
        }

        private void CacheQueue(ConcurrentQueue<INmDebug> concurrentQueue)
        {
            var sq = concurrentQueue.Select(frame => new SeralizedNmDebug(frame));
            // The frames' bytes are joined in queue order into one array, one cache entry per
            // chunk.
            var byteQueue = sq.SelectMany(frame => frame.Seralize()).ToArray();
            queueCache.Enqueue(byteQueue);
        }

        private ConcurrentQueue<INmDebug> PeekLastCachedQueue()
        {
            // PeekLast reads the newest chunk without removing it from the cache.
            var tempFrames = queueCache.PeekLast();
            return DeseralizeQueue(tempFrames);
        }

        private ConcurrentQueue<INmDebug> UnCacheQueue()
        {
            var tempFrames = queueCache.Dequeue();
            return DeseralizeQueue(tempFrames);
        }
        #endregion
    }
}
