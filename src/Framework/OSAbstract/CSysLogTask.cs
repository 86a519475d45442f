/*
 * Log-writer thread that acts only on SYSLOG messages; messages of any other main type are
 * ignored. Output-selection subtypes replace the current WriteLogBase with a file, Unity or UDP
 * writer. Write subtypes are formatted by that writer and sent to its normal or exception output.
 */
using System.Text;

namespace Framework.OSAbstract{
    /// <summary>
    /// 写日志线程
    /// </summary>
    internal class CSysLogTask : CThread {

        /// <summary>
        /// 日志输出对象
        /// </summary>
        private WriteLogBase mLog;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CSysLogTask() : base("CSysLogTask") {
            HandleMessageEvent += new HandleMessage(CSysLogTask_HandleMessageEvent);
        }

        /// <summary>
        /// 处理日志消息
        /// </summary>
        /// <param name="msg">日志消息</param>
        private void CSysLogTask_HandleMessageEvent(CMsgBase msg) {
            if (msg.MainType == (byte)CMsgMainType.SYSLOG) {
                if (msg.SubType == (byte)SysLogSubType.WRITE_FILE) {
                    SysLogWriteMsg writemsg = (SysLogWriteMsg)msg;
                    string info = mLog.GetLogInfo(writemsg);
                    // Only EXCEPTION level goes to the exception output; every other level that
                    // passed the filter is written as normal.
                    if (writemsg.Level != SysLogLevel.EXCEPTION) {
                        // The UTF-8 round trip returns the same text for well-formed strings and
                        // replaces unpaired surrogates with the replacement character.
                        mLog.WriteNormalLog(Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(info)));
                    } else {
                        mLog.WriteExceptionLog(Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(info)));
                    }
                } else if (msg.SubType == (byte)SysLogSubType.OUTPUT_FILE) {
                    SysLogSetOutputFileLogMsg filemsg = (SysLogSetOutputFileLogMsg)msg;
                    // Each output message builds a new writer, so a later one replaces the earlier
                    // output.
                    mLog = new WriteFileLog();
                    WriteFileLogPathInfo pathinfo = new WriteFileLogPathInfo(filemsg.Path, filemsg.FileName);
                    mLog.Initial(pathinfo);
                } else if (msg.SubType == (byte)SysLogSubType.OUTPUT_UNITY_LOG) {
                    SysLogSetOutputUnityLogMsg unitymsg = (SysLogSetOutputUnityLogMsg)msg;
                    mLog = new WriteUnityLog();
                    mLog.Initial(null);
                } else if (msg.SubType == (byte)SysLogSubType.OUTPUT_UDP_SOCKET_FILE) {
                    SysLogSetOutputUdpSocketLogMsg socketmsg = (SysLogSetOutputUdpSocketLogMsg)msg;
                    mLog = new WriteSocketLog();
                    WriteSocketLogInfo socketinfo = new WriteSocketLogInfo(socketmsg.RemoteServerIP, socketmsg.RemoteServerPort);
                    mLog.Initial(socketinfo);
                }
            }
        }
    }
}
