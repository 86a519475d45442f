/*
 * One log record posted from CSysLog.Write to the log thread. Apart from Level, every field
 * arrives as a finished string, so the thread only has to place them into the line format.
 */
namespace Framework.OSAbstract{
    internal class SysLogWriteMsg : CMsgBase {      
        public SysLogWriteMsg(SysLogLevel level, string time, string info, string threadname, 
            string threadmanageid, string threadid, string modulename, string loglevelname, 
            string file, string methodname, string line) 
            : base((byte)CMsgMainType.SYSLOG, (byte)SysLogSubType.WRITE_FILE) {
            // Level stays an enum because the log thread uses it to choose normal or exception
            // output.
            Level = level;
            // Time is formatted by the caller, so it reflects when Write ran, not when the thread
            // writes the record.
            Time = time;
            Info = info;
            // ThreadName is null for unnamed threads and then appears empty in the formatted line.
            ThreadName = threadname;
            // ThreadManageId holds the managed thread id and ThreadId the operating-system thread
            // id, both as text.
            ThreadManageId = threadmanageid;
            ThreadId = threadid;
            ModuleName = modulename;
            LogLevelName = loglevelname;
            // File, MethodName and Line describe the frame that called Write. Without debug
            // symbols File is null and Line is '0'.
            File = file;
            MethodName = methodname;
            Line = line;
        }

        /// <summary>
        /// 日志级别
        /// </summary>
        public SysLogLevel Level {
            private set;
            get;
        }

        /// <summary>
        /// 发生时间
        /// </summary>
        public string Time {
            private set;
            get;
        }

        /// <summary>
        /// 日志信息
        /// </summary>
        public string Info {
            private set;
            get;
        }

        /// <summary>
        /// 线程名
        /// </summary>
        public string ThreadName {
            private set;
            get;
        }

        /// <summary>
        /// 线程托管编号
        /// </summary>
        public string ThreadManageId {
            private set;
            get;
        }
        
        /// <summary>
        /// 线程编号
        /// </summary>
        public string ThreadId {
            private set;
            get;
        }

        /// <summary>
        /// 模块名字
        /// </summary>
        public string ModuleName {
            set;
            get;
        }

        /// <summary>
        /// log级别名
        /// </summary>
        public string LogLevelName {
            set;
            get;
        }
        
        /// <summary>
        /// 代码所在文件
        /// </summary>
        public string File {
            private set;
            get;
        }

        /// <summary>
        /// 代码所在方法名
        /// </summary>
        public string MethodName {
            private set;
            get;
        }

        /// <summary>
        /// 代码所在行数
        /// </summary>
        public string Line {
            private set;
            get;
        }
    }
}
