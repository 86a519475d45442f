/*
 * Keeps a shared, lock-guarded table of worker records keyed by uint thread id. CThreadPool's
 * workers add themselves to it, switch between busy and idle around each job, and remove
 * themselves on exit. The pool's timer reads the size and busy count to decide whether to grow or
 * shrink, and asks the table to flag idle workers so they leave their loops. Every method takes
 * the same sync object, and ModifyThreadBusyStatus calls GetThreadInfo while holding it, which
 * works because a C# lock can be re-entered by the thread that already owns it.
 */
using System;
using System.Collections.Generic;

namespace Framework.OSAbstract
{
    class CThreadInfoConllection
    {
        /// <summary>
        /// Single lock for mThreads, because Dictionary is not safe for concurrent writers.
        /// </summary>
        private object sync = new object();//锁

        //线程编号， 线程信息
        private Dictionary<uint, CThreadInfo> mThreads = new Dictionary<uint, CThreadInfo>();

        public CThreadInfoConllection()
        {

        }

        //添加线程信息到集合
        public void Add(uint threadid, CThreadInfo threadinfo)
        {
            if (threadinfo == null)
            {
                throw new ArgumentNullException("threadinfo is null");
            }

            lock (sync)
            {
                try
                {
                    // Dictionary.Add throws ArgumentException for an id that is already present,
                    // and the catch only rethrows it.
                    mThreads.Add(threadid, threadinfo);
                }
                catch
                {
                    throw;
                }
            }
        }

        //从集合中删除指定的线程信息
        public void Remove(uint threadid)
        {
            lock (sync)
            {
                try
                {
                    // Removing an id that is not present does nothing.
                    mThreads.Remove(threadid);
                }
                catch
                {
                    throw;
                }
            }
        }

        //获取线程信息，若没找到，返回null
        public CThreadInfo GetThreadInfo(uint threadid)
        {
            lock (sync)
            {
                try
                {
                    // An absent id makes the indexer throw KeyNotFoundException, which is printed
                    // and turned into null, so callers test for null instead of catching.
                    return mThreads[threadid];
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    return null;
                }
            }
        }

        public int Size()
        {
            int size;
            lock (sync)
            {
                size = mThreads.Count;
            }
            return size;
        }

        public void Show()
        {
            lock (sync)
            {
                foreach (KeyValuePair<uint, CThreadInfo> item in mThreads)
                {
                    Console.WriteLine("threadid = {0}, isbusy = {1}", item.Key, item.Value.IsBusy);
                }
            }
        }

        //获取忙碌线程数量
        public int GetBusyThreadCount()
        {
            int count = 0;
            lock (sync)
            {
                foreach (KeyValuePair<uint, CThreadInfo> item in mThreads)
                {
                    if (item.Value.IsBusy)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        //修改线程忙碌状态
        public void ModifyThreadBusyStatus(uint threadid, bool status)
        {
            lock (sync)
            {
                CThreadInfo thread = null;
                if ((thread = GetThreadInfo(threadid)) != null)
                {
                    // When there is no record for the id, the call does nothing.
                    thread.IsBusy = status;
                }
            }
        }

        //获取空闲线程数量
        public int GetIdleThreadCount()
        {
            int count = 0;
            lock (sync)
            {
                foreach (KeyValuePair<uint, CThreadInfo> item in mThreads)
                {
                    if (!item.Value.IsBusy)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        //将空闲线程标记为移除
        public void RemoveIdleThread()
        {
            lock (sync)
            {
                foreach (KeyValuePair<uint, CThreadInfo> item in mThreads)
                {
                    if (item.Value.IsBusy == false)
                    {
                        // Flags every worker that is idle at this moment, not a fixed number of
                        // them; a flagged worker sees IsRemove at the top of its next loop pass
                        // and exits.
                        item.Value.IsRemove = true;
                    }
                }
            }
        }
    }
}
