namespace Framework.OSAbstract{
    /// <summary>
    /// log系统抽象类
    /// </summary>
    internal abstract class WriteLogBase {
        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="info">初始化信息</param>
        public abstract void Initial(object info);

        /// <summary>
        /// 写普通级别log函数
        /// </summary>
        /// <param name="info">log信息</param>
        public abstract void WriteNormalLog(string info);

        /// <summary>
        /// 写异常级别log函数
        /// </summary>
        /// <param name="info">log信息</param>
        public abstract void WriteExceptionLog(string info);

        /// <summary>
        /// 构造函数
        /// </summary>
        protected WriteLogBase() {
        }

        /// <summary>
        /// 得到要写的log信息
        /// </summary>
        /// <param name="syslogmsg">log消息</param>
        /// <returns>log信息</returns>
        public string GetLogInfo(SysLogWriteMsg syslogmsg) {
            string logmsg = string.Format("{0}:{1}({2}):{3}({4}[{5}]):{6}, [{7}->{8}():{9}]: {10}",
                syslogmsg.Time, syslogmsg.ModuleName, System.Diagnostics.Process.GetCurrentProcess().Id,
                syslogmsg.ThreadName, syslogmsg.ThreadId, syslogmsg.ThreadManageId, syslogmsg.LogLevelName,
                syslogmsg.File, syslogmsg.MethodName, syslogmsg.Line, syslogmsg.Info);
            return logmsg;
        }
    }
}
