/*
 * Serializes a request and hands the bytes with msgid to the shared TCP client, logging an error
 * tagged with debuginfo when serialization yields null; two helpers add direction prefixes to
 * debug text.
 */
using Framework.OSAbstract;
using Framework;

namespace Assets.Scripts.Network.Cmd
{
    public class NetworkManager
    {
        public static void SendMsg<T>(T req, uint msgid, string debuginfo) where T : class
        {
            // A null request returns at once, with nothing logged and nothing sent.
            if (req == null)
            {
                return;
            }

            byte[] buf = UtilNet.SerializeNetMsg<T>(req);
            if (buf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 序列化请求消息失败", debuginfo));
                return;
            }

            Singleton<SystemSocket>.Instance.TcpClient.SendMsg(buf, buf.Length, msgid);
        }

        public static string GenerateSendInfo(string info)
        {
            return string.Format("客户端 --> 服务器 {0}", info);
        }

        public static string GenerateRecvInfo(string info)
        {
            return string.Format("服务器 --> 客户端 {0}", info);
        }
    }
}
