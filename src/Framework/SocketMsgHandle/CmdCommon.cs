/*
 * Response timeout constant and the handler signature for id-and-bytes messages.
 */
namespace Framework.SocketMsgHandle
{
    public static class CmdCommon
    {
        public const double ResponseTimeOutCheckValue = 3000d;
    }

    public delegate void HandleMsg(int msgid, byte[] msg);
}
