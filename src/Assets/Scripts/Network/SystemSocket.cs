/*
 * Holds the one TCP client the game uses. Start closes and replaces any existing NetTcpClient,
 * resolves the configured server host through DNS, then creates and connects the socket.
 * DisConnect and ReConnect act on whichever client Start last created.
 */
using System;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using System.Net;

namespace Assets.Scripts.Network
{
    class SystemSocket : Singleton<SystemSocket>
    {
        private SystemSocket()
        {}

        /// <summary>
        /// Null until Start first runs, so DisConnect and ReConnect require a prior Start.
        /// </summary>
        public NetTcpClient TcpClient { get; private set; }

        /// <summary>
        /// 启动连接socket
        /// </summary>
        /// <returns>成功/失败</returns>
        public bool Start()
        {
            ProtocolDelegate protocolDelegate = new ProtocolDelegate();
            // The old connection is closed before the reference is replaced. The new client is
            // kept even if a later step fails.
            TcpClient?.CloseConnect();
            TcpClient = new NetTcpClient(protocolDelegate);

            LoginServerData serverData = Singleton<ConfigServerIPManager>.Instance.getServerAddress();
            string serverIp = null;
            try
            {
                IPAddress[] ips = Dns.GetHostAddresses(serverData.IP);
                // Only the first resolved address is used. An empty result throws on ips[0] and
                // lands in the catch, as DNS errors do, so Start returns false.
                serverIp = ips[0].ToString();
            }
            catch (Exception e)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("通过DNS获取IP地址失败\n {0}", e.ToString()));
                return false;
            }

            if (serverData != null)
            {
                // A socket-creation error returns false before any connection attempt is made.
                if (TcpClient.CreatSocket(serverIp, serverData.Port) != ENetError.NONE)
                {
                    return false;
                }

                if (!TcpClient.Connect())
                {
                    return false;
                }
            }

            return true;
        }

        public void DisConnect()
        {
            TcpClient.CloseConnect();
        }

        public void ReConnect()
        {
            TcpClient.ReConnect();
        }
    }
}
