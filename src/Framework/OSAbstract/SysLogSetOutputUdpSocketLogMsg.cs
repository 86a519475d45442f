namespace Framework.OSAbstract{
    internal class SysLogSetOutputUdpSocketLogMsg : CMsgBase {
        public SysLogSetOutputUdpSocketLogMsg(string remoteip, ushort remoteport)
            : base((byte)CUserClass.SysLog, (byte)SysLogSubClass.SetOutputUdpSocketLog) {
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
