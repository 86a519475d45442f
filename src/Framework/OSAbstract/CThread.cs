/*
 * Gives one named thread its own CMsgQueue. PostMessage appends from any thread, and Run, started
 * by Start, blocks for each message and passes it to every handler attached through
 * HandleMessageEvent. The thread is listed in CThreadTrace while it runs. A message with MainType
 * 1 and SubType 1 ends the loop and removes the trace entry. Stop only clears mThreadLoop, which
 * is read after the blocking receive returns, so it takes effect only after one more message
 * arrives.
 */
using System.Threading;

namespace Framework.OSAbstract
{
    public class CThread
    {
        /// <summary>
        /// Bound passed to CMsgQueue; messages posted beyond it are dropped.
        /// </summary>
        public const int mDefaultQueueLen = 12000;  //队列默认长度
        private const string mDefaultThreadName = "InnerThreadWithQueue";
        private static uint mThreadIndex = 0;
        private static object mThreadIndexSync = new object();
        private Thread mThread;
        private HandleMessage mHandleMessage;
        private CMsgQueue mThreadMsgQueue;
        public CThread() : this(mDefaultThreadName, mDefaultQueueLen)
        {
        }

        public CThread(string name) : this(name, mDefaultQueueLen)
        {
        }

        public event HandleMessage HandleMessageEvent
        {
            //lock关键字：对共享资源的访问和多线程编程
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Synchronized accessors lock on this instance, so a concurrent add and remove
                // cannot lose a handler; the handlers combine into one multicast delegate.
                mHandleMessage = mHandleMessage + value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mHandleMessage = mHandleMessage - value;
            }
        }

        public string ThreadName { get; set; }

        private int QueueLength { get; set; }
        private uint Index
        {
            get
            {
                // The counter is shared by all CThread instances, so names are unique per process:
                // the first two default threads are named InnerThreadWithQueue-0 and
                // InnerThreadWithQueue-1.
                lock (mThreadIndexSync)
                {
                    if (mThreadIndex == 0)
                    {
                        return mThreadIndex++;//返回访问过的值，然后再自增一次
                    }
                    return mThreadIndex++;
                }
            }
        }
        bool mThreadLoop = true;    //线程循环标志位
        public CThread(string name, int queuelength)
        {
            ThreadName = name + "-" + Index;
            QueueLength = queuelength;
            mThreadMsgQueue = new CMsgQueue(QueueLength, ThreadName);
        }

        public void PostMessage(CMsgBase msg)
        {
            mThreadMsgQueue.AddMsg(msg);
        }

        //开启线程
        public void Start()
        {
            mThread = new Thread(Run);
            mThread.Name = ThreadName;
            mThread.IsBackground = true;
            mThread.Start();
        }

        public void Stop()
        {
            mThreadLoop = false;
        }

        private CMsgBase ReceiveMessage()
        {
            return mThreadMsgQueue.GetMsg();
        }

        //默认的事件处理函数
        private bool DefaultHandleMessage(CMsgBase msg)
        {
            return true;
        }

        //线程循环，线程启动之后，立马调用这个方法
        protected void Run()
        {
            CThreadTrace.Instance.Add();
            while (mThreadLoop)
            {
                //不断的从消息队列中取出数据
                CMsgBase msg = ReceiveMessage();//线程执行的时候，如果进入线程对应的队列没有消息，进入阻塞状态。
                //停止线程
                if (msg.MainType == 1 &&
                    msg.SubType == 1)
                {
                    CThreadTrace.Instance.Remove();
                    return;
                }

                if (mHandleMessage == null)
                {
                    //如果对应的线程事件没有被挂接
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.EMERG, string.Format("线程[{0}]接收到了null消息", ThreadName));
                    // With no handler attached, the message is logged and then discarded.
                    DefaultHandleMessage(msg);
                }
                else if (mHandleMessage != null)//线程处理事件
                {
                    // Calls every attached handler in the order they were attached; their bool
                    // results are ignored.
                    mHandleMessage(msg);
                }
            }
            CThreadTrace.Instance.Remove();
        }
    }
}
