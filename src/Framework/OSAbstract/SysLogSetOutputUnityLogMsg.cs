namespace Framework.OSAbstract{
    internal class SysLogSetOutputUnityLogMsg : CMsgBase {
        public SysLogSetOutputUnityLogMsg()
            : base((byte)CUserClass.SysLog, ((byte)SysLogSubClass.SetOutputUnityLog)) {
        }
    }
}
