/*
 * File writer for the log thread. Initial takes a WriteFileLogPathInfo and builds two CFile
 * targets in the same directory, one for normal records and one for exception records. The write
 * methods pass each formatted line to the matching target.
 */
namespace Framework.OSAbstract{
    internal class WriteFileLogPathInfo{

        /// <summary>
        /// Carries the directory and base file name from the output message into Initial.
        /// </summary>
        public WriteFileLogPathInfo(string path, string filename){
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

    /// <summary>
    /// 写文件系统log类
    /// </summary>
    internal class WriteFileLog : WriteLogBase {
        
        /// <summary>
        /// 普通日志
        /// </summary>
        private CFile mNormalFile {
            get;
            set;
        }

        /// <summary>
        /// 异常日志
        /// </summary>
        private CFile mExceptionFile {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WriteFileLog(){
        }

        /// <summary>
        /// 日志初始化
        /// </summary>
        /// <param name="info">日志信息</param>
        public override void Initial(object info) {
            // Any other argument type returns without creating the files, leaving both targets
            // null.
            if (!(info is WriteFileLogPathInfo)) {
                return;
            }
            WriteFileLogPathInfo finfo = (WriteFileLogPathInfo)info;
            // ChangeExtension replaces or adds the extension: 'game.log' becomes 'game.normal' and
            // 'game.exception', and 'game' becomes 'game.normal'.
            mNormalFile = new CFile(finfo.Path, System.IO.Path.ChangeExtension(finfo.FileName, "normal"));
            mExceptionFile = new CFile(finfo.Path, System.IO.Path.ChangeExtension(finfo.FileName, "exception"));
        }

        /// <summary>
        /// 写普通log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteNormalLog(string info) {
            mNormalFile.WriteFile(info);
        }

        /// <summary>
        /// 写异常log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteExceptionLog(string info) {
            mExceptionFile.WriteFile(info);
        }
    }
}
