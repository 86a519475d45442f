/*
 * Message with no data that switches the log thread to Unity console output.
 */
namespace Framework.OSAbstract{
    internal class SysLogSetOutputUnityLogMsg : CMsgBase {
        public SysLogSetOutputUnityLogMsg()
            : base((byte)CMsgMainType.SYSLOG, ((byte)SysLogSubType.OUTPUT_UNITY_LOG)) {
        }
    }
}
