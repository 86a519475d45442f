namespace Framework.OSAbstract{
	/// <summary>
    /// 工作线程任务类
    /// </summary>
    class CJob {

        /// <summary>
        /// 工作函数
        /// </summary>
        private ThreadPoolCallBack mcallback;

        /// <summary>
        /// 任务角标
        /// </summary>
        private object mdata;

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="callback">回调函数</param>
        /// <param name="data">任务角标</param>
        public CJob(ThreadPoolCallBack callback, object data) {
            CallBack = callback;
            Data = data;
        }

        /// <summary>
        /// 工作函数
        /// </summary>
        public ThreadPoolCallBack CallBack {
            get {
                return mcallback;
            }
            set {
                mcallback = value;
            }
        }

        /// <summary>
        /// 任务信息
        /// </summary>
        public object Data {
            get {
                return mdata;
            }
            set {
                mdata = value;
            }
        }
    }
}
