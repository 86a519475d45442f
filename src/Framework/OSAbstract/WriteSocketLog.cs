/*
 * UDP writer for the log thread. Initial builds a default NetUdpObject and connects it to the
 * given remote. Each record is wrapped in a Log message, serialized, and sent as one datagram.
 */
using ProtoBuf;

namespace Framework.OSAbstract{
    internal class WriteSocketLogInfo{

        public WriteSocketLogInfo(string remoteip, ushort remoteport){
            RemoteIP = remoteip;
            RemotePort = remoteport;
        }

        public string RemoteIP {
            private set;
            get;
        }

        public ushort RemotePort {
            private set;
            get;
        }
    }

    /// <summary>
    /// 套接字模式写log类
    /// </summary>
    internal class WriteSocketLog : WriteLogBase{

        /// <summary>
        /// UDP套接字
        /// </summary>
        private NetUdpObject UdpSocket {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WriteSocketLog(){
        }

        /// <summary>
        /// 初始化UDPSocket用于发送log
        /// </summary>
        /// <param name="info">初始化信息</param>
        public override void Initial(object info) {
            // Any other argument type leaves UdpSocket null.
            if (!(info is WriteSocketLogInfo)) {
                return;
            }
            WriteSocketLogInfo sinfo = (WriteSocketLogInfo)info;
            // The default NetUdpObject is blocking, unbound and reconnects on errors; after a
            // successful Connect its sends go out synchronously.
            UdpSocket = new NetUdpObject();
            UdpSocket.Connect(sinfo.RemoteIP, sinfo.RemotePort);
        }

        /// <summary>
        /// 写普通log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteNormalLog(string info) {
            Log sendstru = new Log();
            // The packet level is fixed per output rather than copied from the record: DEBUG for
            // normal lines and ERR for exception lines.
            sendstru.loglevel = (int)SysLogLevel.DEBUG;
            sendstru.loginfo = info;
            Send(sendstru);
        }

        /// <summary>
        /// 写异常log
        /// </summary>
        /// <param name="info">log信息</param>
        public override void WriteExceptionLog(string info) {
            Log sendstru = new Log();
            sendstru.loglevel = (int)SysLogLevel.ERR;
            sendstru.loginfo = info;
            Send(sendstru);
        }

        /// <summary>
        /// 发送log消息
        /// </summary>
        /// <param name="log">log对象</param>
        private void Send(Log log) {
            byte[] buf = UtilNet.SerializeNetMsg<Log>(log);
            // The send result is not checked here; NetUdpObject writes its own failures through
            // CSysLog.
            UdpSocket.SendToDataSize(buf, buf.Length);
        }
    }
}
