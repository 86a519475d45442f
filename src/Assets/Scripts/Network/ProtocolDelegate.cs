/*
 * Builds the heartbeat frame handed to NetTcpClient through IProtoDelegate. The frame is a
 * serialized lobby.HeartBeat body prefixed by a marshaled MsgHead that carries the heartbeat ID
 * and the body length. The class also exposes that same ID.
 */
using System;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Network
{
    class ProtocolDelegate : IProtoDelegate
    {
        public ProtocolDelegate()
        {
        }

        /// <summary>
        /// 生成心跳命令
        /// </summary>
        /// <returns></returns>
        public byte[] GenerateHeartBeatMsg()
        {
            lobby.HeartBeat builder = new lobby.HeartBeat();
            builder.needAck = false;

            byte[] msgBody = UtilNet.SerializeNetMsg<lobby.HeartBeat>(builder);
            // A null body means serialization failed. Returning null lets the caller see that no
            // frame was built.
            if (msgBody == null)
            {
                Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("序列化心跳消息失败"));
                return null;
            }

            int nMsgBodyLen = msgBody.Length;

            MsgHead msgHead = new MsgHead();
            msgHead.SetMsgHead((uint)lobby.MsgID.MsgID_HeartBeatNtf, (uint)nMsgBodyLen, 0u);

            var nMsgHeadLen = System.Runtime.InteropServices.Marshal.SizeOf(typeof(MsgHead));
            byte[] msgHeadBuffer = UtilNet.StructToBytes<MsgHead>(msgHead);
            // Total length is header plus body. For example, a 12-byte MsgHead and a 2-byte body
            // give a 14-byte buffer, with the body starting at offset 12.
            var nMsgLen = nMsgHeadLen + nMsgBodyLen;

            byte[] msgBuffer = new byte[nMsgLen];
            System.Buffer.BlockCopy(msgHeadBuffer, 0, msgBuffer, 0, msgHeadBuffer.Length);
            System.Buffer.BlockCopy(msgBody, 0, msgBuffer, msgHeadBuffer.Length, nMsgBodyLen);

            return msgBuffer;
        }

        /// <summary>
        /// 获取心跳命令ID
        /// </summary>
        /// <returns></returns>
        public uint GetHeartBeatMsgId()
        {
            // Must stay equal to the ID that GenerateHeartBeatMsg writes into the header.
            return (uint)(lobby.MsgID.MsgID_HeartBeatNtf);
        }
    }
}
