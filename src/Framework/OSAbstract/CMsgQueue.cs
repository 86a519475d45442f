/*
 * Holds a bounded FIFO of CMsgBase for one CThread. A semaphore's count tracks the queued
 * messages, so a reader blocks until something is posted. Writers drop a message once the queue is
 * full.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Framework.OSAbstract
{
    class CMsgQueue
    {
        private object mMsgQueueSync = new object();
        private Queue<CMsgBase> mMsgQueue;//消息队列
        private int mQueueLen;//消息队列最大程度
        private string mThreadName;//进程名称
        private Semaphore mEmpty;//当队列没有消息的时候，当前线程阻塞
        public CMsgQueue(int queueLen, string threadname)
        {
            mQueueLen = queueLen;
            mThreadName = threadname;
            mMsgQueue = new Queue<CMsgBase>();
            // Starts at 0 so the first GetMsg waits, and its limit matches queueLen.
            mEmpty = new Semaphore(0, queueLen);
        }

        //添加消息
        public void AddMsg(CMsgBase msg)
        {
            lock (mMsgQueueSync)
            {
                //防止消息队列满
                if (mMsgQueue.Count() >= mQueueLen)
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.EMERG, string.Format("{0} 线程队列满", mThreadName));
                    // The message is lost after logging, and no release is made for it, which
                    // keeps the semaphore count equal to the number of queued messages.
                    return;
                }
                mMsgQueue.Enqueue(msg);
            }
            mEmpty.Release();
        }
        //获取消息
        public CMsgBase GetMsg()
        {
            mEmpty.WaitOne();
            lock (mMsgQueueSync)
            {
                if (mMsgQueue.Count == 0)
                {
                    return null;
                }
                return mMsgQueue.Dequeue();
            }
        }
    }
}
