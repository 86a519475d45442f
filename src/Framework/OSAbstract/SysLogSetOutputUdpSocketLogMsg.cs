/*
 * Message that tells the log thread to switch to UDP output, carrying the remote address and port
 * for the socket writer to connect to.
 */
namespace Framework.OSAbstract{
    internal class SysLogSetOutputUdpSocketLogMsg : CMsgBase {
        public SysLogSetOutputUdpSocketLogMsg(string remoteip, ushort remoteport)
            : base((byte)CMsgMainType.SYSLOG, (byte)SysLogSubType.OUTPUT_UDP_SOCKET_FILE) {
            RemoteServerIP = remoteip;
            RemoteServerPort = remoteport;
        }

        public string RemoteServerIP {
            private set;
            get;
        }
        public ushort RemoteServerPort {
            private set;
            get;
        }
    }
}
