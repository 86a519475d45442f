namespace Framework.OSAbstract{
	/// <summary>
    /// 线程信息，管理线程池中含有的线程
    /// </summary>
    class CThreadInfo {

        /// <summary>
        /// 指示线程忙碌状态
        /// </summary>
        private bool mIsbusy;

        /// <summary>
        /// 指示线程是否被进程池移除
        /// </summary>
        private bool mIsRemove;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isbusy">线程是否繁忙</param>
        /// <param name="isremove">线程是否被线程池移除</param>
        public CThreadInfo(bool isbusy, bool isremove) {
            IsBusy = isbusy;
            IsRemove = isremove;
        }

        /// <summary>
        /// 线程状态
        /// </summary>
        public bool IsBusy {
            get {
                return mIsbusy;
            }
            set {
                mIsbusy = value;
            }
        }

        /// <summary>
        /// 此线程是否在下次完成后从线程池中移除
        /// </summary>
        public bool IsRemove {
            get {
                return mIsRemove;
            }
            set {
                mIsRemove = value;
            }
        }
    }
}
