/*
 * Message that tells the log thread to switch to file output. Its SYSLOG/OUTPUT_FILE tags let
 * CSysLogTask cast it back and read the path and file name.
 */
namespace Framework.OSAbstract{
    internal class SysLogSetOutputFileLogMsg : CMsgBase {
        public SysLogSetOutputFileLogMsg(string path, string filename)
            : base((byte)CMsgMainType.SYSLOG, (byte)SysLogSubType.OUTPUT_FILE) {
            Path = path;
            FileName = filename;
        }

        /// <summary>
        /// Log文件的路径名
        /// </summary>
        public string Path {
            private set;
            get;
        }

        /// <summary>
        /// Log文件的文件名
        /// </summary>
        public string FileName {
            private set;
            get;
        }

    }
}
