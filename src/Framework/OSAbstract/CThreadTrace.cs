/*
 * Keeps one process-wide registry of running threads keyed by managed thread id. CThread fills it
 * when entering its loop and clears it on a stop message. Show writes the registry to the system
 * log.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Framework.OSAbstract
{
    /// <summary>
    /// Pairs the OS thread id from AppDomain.GetCurrentThreadId with the thread's name.
    /// </summary>
    public class ThreadInfo
    {
        public ThreadInfo(int tid, string threadname)
        {
            TID = tid;
            ThreadName = threadname;
        }

        public int TID { get; private set; }

        public string ThreadName { get; private set; }
    }

    public class CThreadTrace
    {
        private static CThreadTrace instance = new CThreadTrace();
        private object mSync = new object();
        public Dictionary<int, ThreadInfo> threads { get; private set; }

        private CThreadTrace()
        {
            threads = new Dictionary<int, ThreadInfo>();
        }

        public static CThreadTrace Instance
        {
            get { return instance; }
        }

        public void Add()
        {
            lock (mSync)
            {
                ThreadInfo info = new ThreadInfo(AppDomain.GetCurrentThreadId(),
                                                 Thread.CurrentThread.Name);
                // Assigning through the indexer replaces an entry with the same key instead of
                // throwing, so repeated Add calls from one thread keep a single entry.
                threads[Thread.CurrentThread.ManagedThreadId] = info;
            }
        }

        public void Remove()
        {
            lock (mSync)
            {
                // Removing an id that was never added does nothing.
                threads.Remove(Thread.CurrentThread.ManagedThreadId);
            }
        }

        public void Show()
        {
            lock (mSync)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.INFO, "Thread information");
                foreach (var item in Instance.threads)
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.INFO, string.Format("TheadId[{0}:{1}], name[{2}]", item.Value.TID, item.Key, item.Value.ThreadName));
                }
            }
        }
    }
}
