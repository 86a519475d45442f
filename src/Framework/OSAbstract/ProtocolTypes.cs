/*
 * Ushort message origin tags, protocol constants, and the head-then-body stages of reading a
 * message from a socket.
 */
namespace Framework.OSAbstract
{
    public enum MsgOrigin : ushort
    {
        MSG_ORIGIN_MSG_CLIENT = 1,
        MSG_ORIGIN_MSG_SERVER = 2,
        MSG_ORIGIN_MSG_HEARTBEAT = 3,
    }

    internal static class ProtocolConstant
    {
        public const ushort Premable = 5613;
        /// <summary>
        /// Equals ushort.MaxValue.
        /// </summary>
        public const uint MaxNetMsgLen = 65535u;
        public const double HeartBeatPeriod = 30000d;
    }

    internal enum SocketRecvMsgStage
    {
        RECV_HEAD = 0,
        RECV_BODY = 1,
    }
}
