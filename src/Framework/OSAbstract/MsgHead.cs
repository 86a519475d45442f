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
    }
}
