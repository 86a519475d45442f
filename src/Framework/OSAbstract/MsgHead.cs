/*
 * Fixed header in front of every protobuf body on the TCP stream, 16 bytes, little-endian as
 * Marshal lays it out: preamble, origin, message id, body length (header not counted), reserved.
 */
using System.Runtime.InteropServices;

namespace Framework.OSAbstract
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MsgHead
    {
        public ushort Premable;
        public ushort Origin;
        public uint MsgId;
        public uint MsgLen;
        public uint Reserved;

        public void SetMsgHead(uint msgid, uint msglen, uint reserved)
        {
            Premable = ProtocolConstant.Premable;
            Origin = (ushort)MsgOrigin.MSG_ORIGIN_MSG_CLIENT;
            MsgId = msgid;
            MsgLen = msglen;
            Reserved = reserved;
        }

        /// <summary>
        /// 一条完整的消息: 消息头 + 消息体的前len个字节
        /// </summary>
        public static byte[] Frame(uint msgid, byte[] body, int len, MsgOrigin origin = MsgOrigin.MSG_ORIGIN_MSG_CLIENT)
        {
            MsgHead head = new MsgHead();
            head.SetMsgHead(msgid, (uint)len, 0u);
            head.Origin = (ushort)origin;
            byte[] headBytes = UtilNet.StructToBytes(head);
            byte[] msg = new byte[headBytes.Length + len];
            System.Buffer.BlockCopy(headBytes, 0, msg, 0, headBytes.Length);
            System.Buffer.BlockCopy(body, 0, msg, headBytes.Length, len);
            return msg;
        }
    }
}
