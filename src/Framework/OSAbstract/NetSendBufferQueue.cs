/*
 * Thread-safe FIFO of datagrams waiting to be sent.
 */
using System.Collections.Generic;
using System.Net;

namespace Framework.OSAbstract
{
    /// <summary>
    /// Every access locks mQueue, so any code that enqueues must take the same lock.
    /// </summary>
    public class NetSendBufferQueue
    {
        public class Buffer
        {
            public byte[] buf;
            public int buflen;
            public IPEndPoint remoteendpoint;
        }

        private Queue<Buffer> mQueue = new Queue<Buffer>();

        /// <summary>
        /// 取出下一条待发送消息, 队列为空时返回null
        /// </summary>
        public Buffer GetBuffer()
        {
            lock (mQueue)
            {
                // Returns at once with null when empty instead of blocking, so callers poll.
                return mQueue.Count > 0 ? mQueue.Dequeue() : null;
            }
        }
    }
}
