namespace Framework.OSAbstract{
    /// <summary>
    /// 写unity log类
    /// </summary>
    internal class WriteUnityLog : WriteLogBase{
        public WriteUnityLog(){
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="info">初始化信息</param>
        public override void Initial(object info) {
        } 

        /// <summary>
        /// 写普通log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteNormalLog(string info) {
            UnityEngine.Debug.Log(info);
        }

        /// <summary>
        /// 写异常log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteExceptionLog(string info) {
            UnityEngine.Debug.LogError(info);
        }
    }
}
