/*
 * Runs queued callbacks on dedicated threads and adjusts their number once a second between
 * MinCount and MaxCount. QueueUserWorkItem puts the callback and its data on a shared CJobList.
 * Each worker loops taking jobs, marks itself busy in the shared CThreadInfoConllection while a
 * job runs, and sleeps 1 ms when none is waiting. A timer samples the share of busy workers: three
 * BUSY samples start up to two more threads, and three IDLE samples flag idle workers to exit.
 * Workers register under their OS thread id only once they are running, so Size can lag behind
 * threads just created.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Framework.OSAbstract
{
    public class CThreadPool
    {
        private static uint mDefaultMinThread = 2;
        private static uint mDefaultMaxThread = 20;
        /// <summary>
        /// Fires every 1000 ms on a thread-pool thread, while the workers run on their own threads,
        /// so all shared state goes through mThreads' lock.
        /// </summary>
        private Timer mThreadPoolManager = new Timer(1000);
        private CThreadInfoConllection mThreads = new CThreadInfoConllection();
        private CJobList mjoblist = new CJobList();
        private static int mAddBase = 2;
        private static int mRemoveBase = 1;
        /// <summary>
        /// Number of BUSY or IDLE samples needed before resizing, which is about three seconds at
        /// one tick per second.
        /// </summary>
        private static int mProbeCount = 3;
        private int mBusyCount;
        private int mIdleCount;

        private uint mMinCount;

        private uint mMaxCount;

        public uint MinCount
        {
            get { return mMinCount; }
            set { mMinCount = value; }
        }

        public uint MaxCount
        {
            get { return mMaxCount; }
            set { mMaxCount = value; }
        }

        public CThreadPool() : this(mDefaultMinThread, mDefaultMaxThread)
        {

        }

        public CThreadPool(uint min, uint max)
        {
            MinCount = min;
            MaxCount = max;
            Start();
        }

        /// <summary>
        /// 异步执行队列
        /// </summary>
        /// <param name="callback"></param>
        public void QueueUserWorkItem(ThreadPoolCallBack callback)
        {
            mjoblist.Add(callback, null);
        }

        /// <summary>
        /// 线程池异步执行队列
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="data"></param>
        public void QueueUserWorkItem(ThreadPoolCallBack callback, object data)
        {
            mjoblist.Add(callback, data);
        }

        /// <summary>
        /// 返回线程池中线程的数量
        /// </summary>
        /// <returns></returns>
        public int ThreadCount()
        {
            return mThreads.Size();
        }

        /// <summary>
        /// 启动线程池管理线程
        /// </summary>
        private void Start()
        {
            mThreadPoolManager.AutoReset = true;
            mThreadPoolManager.Elapsed += new ElapsedEventHandler(mThreadPoolManager_Elapsed);
            mThreadPoolManager.Start();

            for (int i = 0; i < MinCount; i++)
            {
                CreateThread();
            }
        }

        private void CreateThread()
        {
            Thread thread = new Thread(WorkerThreadMain);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 当线程到达指定时间间隔时执行方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mThreadPoolManager_Elapsed(object sender, ElapsedEventArgs e)
        {
            CThreadPoolStatus status = GetThreadPoolStatus();
            if (status == CThreadPoolStatus.BUSY)//线程池繁忙
            {
                mBusyCount++;
                mIdleCount = 0;
                // A NORMAL sample changes neither counter, so the sequence BUSY, NORMAL, BUSY,
                // BUSY still reaches 3 and grows the pool.
                if (mProbeCount == mBusyCount)//繁忙检测次数达到指定次数时，增加线程
                {
                    addThread();
                    mBusyCount = 0;
                }
            }
            else if (status == CThreadPoolStatus.IDLE)//线程池空闲
            {
                mIdleCount++;
                mBusyCount = 0;
                if (mProbeCount == mIdleCount)
                {
                    removeThread();
                    mIdleCount = 0;
                }
            }
        }

        private CThreadPoolStatus GetThreadPoolStatus()
        {
            int num = mThreads.Size();
            // An empty pool counts as NORMAL, so neither probe counter moves.
            if (num == 0)
            {
                return CThreadPoolStatus.NORMAL;
            }
            int num2 = mThreads.GetBusyThreadCount();
            // Example: 10 workers with 9 busy gives 0.9, which is BUSY; 8 busy gives exactly 0.8,
            // which is not above 0.8, so NORMAL.
            if ((1.0 * num2) / num > 0.8)
            {
                return CThreadPoolStatus.BUSY;
            }
            // Example: 10 workers with 1 busy gives 0.1, which is IDLE; 2 busy gives 0.2, which is
            // NORMAL.
            if ((1.0 * num2) / num < 0.2)
            {
                return CThreadPoolStatus.IDLE;
            }
            return CThreadPoolStatus.NORMAL;
        }

        public void addThread()
        {
            int num = mThreads.Size();
            // Grows by mAddBase up to MaxCount: 19 workers with MaxCount 20 gives 20, so one
            // thread is created; at or above MaxCount the loop creates none.
            int num1 = (int)Math.Min(num + mAddBase, MaxCount);
            for (int i = 0; i < num1 - num; i++)
            {
                CreateThread();
            }
        }

        public void removeThread()
        {
            int num = mThreads.Size();
            // Keeps at least MinCount: 5 workers with MinCount 2 gives 4 and one pass; at MinCount
            // the difference is 0 and nothing is flagged.
            int num1 = (int)Math.Max(num - mRemoveBase, MinCount);
            for (int i = 0; i < num - num1; i++)
            {
                mThreads.RemoveIdleThread();
            }
        }

        private void WorkerThreadMain()
        {
            CThreadInfo info_1 = new CThreadInfo(false, false);
            mThreads.Add(GetCurrentThreadId(), info_1);
            CThreadInfo info_2 = null;
            //当前线程编号
            uint id = GetCurrentThreadId();
            while (true)
            {
                // The flag set by RemoveIdleThread is checked only here, between jobs, so a busy
                // worker finishes its current job first.
                if ((info_2 = mThreads.GetThreadInfo(id)) != null && info_2.IsRemove == true)
                {
                    break;
                }
                CJob job = null;
                //获取要处理的工作项                
                if ((job = mjoblist.GetJob()) != null)
                {
                    //修改繁忙状态
                    mThreads.ModifyThreadBusyStatus(id, true);
                    try
                    {
                        if (job.CallBack != null)
                        {
                            //执行工作项
                            job.CallBack(job.Data);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        //执行完毕修改工作状态
                        mThreads.ModifyThreadBusyStatus(id, false);
                    }
                }
                else
                {
                    //没有执行让出cpu
                    System.Threading.Thread.Sleep(1);
                }
            }
            // Leaving the loop drops this worker's record, so Size and the busy ratio stop
            // counting it.
            mThreads.Remove(id);
        }

        /// <summary>
        /// Kernel32 call that returns the OS thread id used as this worker's key in mThreads.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "GetCurrentThreadId", CharSet = CharSet.Auto)]
        public static extern uint GetCurrentThreadId();
    }
}
