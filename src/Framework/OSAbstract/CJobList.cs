using System.Collections.Generic;

namespace Framework.OSAbstract{
	/// <summary>
    /// 线程任务集合类(线程安全的类)
    /// </summary>
    class CJobList {

        /// <summary>
        /// 任务列表
        /// </summary>
        private Queue<CJob> mJobs = new Queue<CJob>();

        /// <summary>
        /// 同步对象
        /// </summary>
        private object sync = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        public CJobList() {
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="callback">任务回调函数</param>
        /// <param name="data">任务携带数据</param>
        public void Add(ThreadPoolCallBack callback, object data) {
            lock (sync) {
                CJob job = new CJob(callback, data);
                mJobs.Enqueue(job);
            }
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        /// <returns>任务</returns>
        public CJob GetJob() {
            lock (sync) {
                try {
                    return mJobs.Dequeue();
                } catch {
                    return null;
                }
            }
        }
    }
}
