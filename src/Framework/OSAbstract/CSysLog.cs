/*
 * Process-wide logger that filters by level on the calling thread and hands formatted records to a
 * CSysLogTask thread for output. One of the three Initial methods must be called first: it fixes
 * the module name, posts a message choosing file, Unity or UDP output, and sets the initialized
 * flag, after which later Initial calls are ignored. Write drops messages until then, captures the
 * caller's file, method and line from the stack, and posts a SysLogWriteMsg. File and UDP modes
 * also forward Unity errors and exceptions into the log.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Framework.OSAbstract{
    /// <summary>
    /// 系统日志类
    /// </summary>
    public class CSysLog : Singleton<CSysLog> {

        /// <summary>
        /// 模块名
        /// </summary>
        private string modulename;

        /// <summary>
        /// 同步对象
        /// </summary>
        private object mSync = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        private CSysLog() {
            // Sets the default threshold. The log thread is started here but has no writer until
            // an Initial call posts one.
            LogLevel = SysLogLevel.DEBUG;
            mLogTask = new CSysLogTask();
            mLogTask.Start();
            mIsInital = false;
        }

        /// <summary>
        /// 当前日志级别
        /// </summary>
        public SysLogLevel LogLevel {
            get;
            set;
        }

        /// <summary>
        /// 模块名(为空时使用默认模块名)
        /// </summary>
        private string ModuleName {
            get {
                return modulename;
            }
            set {
                // A null or empty module name falls back to a fixed default name.
                if (string.IsNullOrEmpty(value)) {
                    modulename = "DefaultModule";
                } else {
                    modulename = value;
                }
            }
        }

        /// <summary>
        /// 写日志线程
        /// </summary>
        private CSysLogTask mLogTask {
            get;
            set;
        }

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        private bool mIsInital {
            get;
            set;
        }

        /// <summary>
        /// 得到日志级别名
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <returns>日志级别名</returns>
        public string GetPriorityName(SysLogLevel level) {
            // Values outside 0 to 6 yield the fixed invalid text.
            if ((int)level > -1 && (int)level < 7) {
                return Enum.GetName(typeof(SysLogLevel), level);
            }
            return "INVALID_PRIORITY_NAME";
        }

        /// <summary>
        /// 根据日志级别名得到日志级别
        /// </summary>
        /// <param name="priority">日志级别名</param>
        /// <returns>日志级别</returns>
        public SysLogLevel Priority(string priority) {
            // Compares case-sensitively against the enum names for values 0 to 6; an unknown or
            // null name yields INVALID.
            for (int i = 0; i < 7; i++) {
                if (priority == Enum.GetName(typeof(SysLogLevel), i)) {
                    return (SysLogLevel)i;
                }
            }
            return SysLogLevel.INVALID;
        }

        /// <summary>
        /// 判断该级别的日志是否需要输出
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <returns>是否输出</returns>
        public bool WillLog(SysLogLevel level) {
            // A level passes when it is not INVALID and its numeric value is at least that of
            // LogLevel, so raising LogLevel's value filters out more levels.
            if (level != SysLogLevel.INVALID && (int)level >= (int)LogLevel) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 初始化为文件日志
        /// </summary>
        /// <param name="modulename">模块名</param>
        /// <param name="path">日志文件路径</param>
        /// <param name="logname">日志文件名</param>
        public void InitialFileLog(string modulename, string path, string logname) {
            lock (mSync) {
                if (mIsInital) {
                    return;
                }
                ModuleName = modulename;
                // These checks run after ModuleName is set but before the flag, so a throw leaves
                // the logger uninitialized and a later call can retry.
                if (string.IsNullOrEmpty(path)) {
                    throw new InvalidOperationException("path is null or empty");
                }
                if (string.IsNullOrEmpty(logname)) {
                    throw new InvalidOperationException("logname is null or empty");
                }
                SysLogSetOutputFileLogMsg msg = new SysLogSetOutputFileLogMsg(path, logname);
                mLogTask.PostMessage(msg);
                // Unity errors and exceptions are routed into this logger in file and UDP modes;
                // the Unity-output method does not subscribe.
                Application.logMessageReceived += new Application.LogCallback(HandleUnityLog);
                // The flag is set after the output message is posted, so any Write that passes the
                // flag check posts its record after the output has been chosen.
                mIsInital = true;
            }
        }

        /// <summary>
        /// 初始化为unity日志
        /// </summary>
        /// <param name="modulename">模块名</param>
        public void InitialUnityLog(string modulename) {
            lock (mSync) {
                if (mIsInital) {
                    return;
                }
                ModuleName = modulename;
                SysLogSetOutputUnityLogMsg msg = new SysLogSetOutputUnityLogMsg();
                mLogTask.PostMessage(msg);
                mIsInital = true;
            }
        }

        /// <summary>
        /// 初始化为UDP套接字日志
        /// </summary>
        /// <param name="modulename">模块名</param>
        /// <param name="remoteip">远端IP</param>
        /// <param name="remoteport">远端端口</param>
        public void InitialUdpSocketLog(string modulename, string remoteip, ushort remoteport) {
            lock (mSync) {
                if (mIsInital) {
                    return;
                }
                ModuleName = modulename;
                SysLogSetOutputUdpSocketLogMsg msg = new SysLogSetOutputUdpSocketLogMsg(remoteip, remoteport);
                mLogTask.PostMessage(msg);
                Application.logMessageReceived += new Application.LogCallback(HandleUnityLog);
                mIsInital = true;
            }
        }

        /// <summary>
        /// 处理unity的错误和异常日志
        /// </summary>
        /// <param name="logString">日志信息</param>
        /// <param name="stackTrace">堆栈信息</param>
        /// <param name="type">日志类型</param>
        private void HandleUnityLog(string logString, string stackTrace, LogType type) {
            // Other Unity log types are ignored. Errors and exceptions are written at EXCEPTION
            // level, which the log task sends to the exception output.
            if (type == LogType.Error || type == LogType.Exception) {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("\n异常日志信息: " + logString);
                sb.AppendLine("异常堆栈信息:\n" + stackTrace);
                Write(SysLogLevel.EXCEPTION, sb.ToString());
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="info">日志信息</param>
        public void Write(SysLogLevel level, string info) {
            // The lock covers only the flag and level checks; stack capture and formatting run
            // outside it on the calling thread.
            lock (mSync) {
                if (!mIsInital) {
                    return;
                }
                if (!WillLog(level)) {
                    return;
                }
            }
            if (string.IsNullOrEmpty(info)) {
                return;
            }
            // Skipping one frame drops Write itself, so frame 0 is the caller; for Unity errors
            // that caller is HandleUnityLog.
            StackTrace trace = new StackTrace(1, true);
            int linenumber = trace.GetFrame(0).GetFileLineNumber();
            string line = linenumber.ToString();
            // Without debug symbols GetFileName returns null and the line number is 0.
            string file = System.IO.Path.GetFileName(trace.GetFrame(0).GetFileName());
            string methodname = trace.GetFrame(0).GetMethod().Name;
            // Time is the local time string followed by a colon and the unpadded milliseconds, for
            // example ending in ':7'. The two ids are the managed thread id and the
            // operating-system thread id.
            SysLogWriteMsg msg = new SysLogWriteMsg(level,
                string.Format("{0}:{1}", DateTime.Now.ToLocalTime().ToString(), DateTime.Now.Millisecond.ToString()),
                info, Thread.CurrentThread.Name, Thread.CurrentThread.ManagedThreadId.ToString(),
                AppDomain.GetCurrentThreadId().ToString(), ModuleName, GetPriorityName(level), file, methodname, line);
            mLogTask.PostMessage(msg);
        }
    }
}
