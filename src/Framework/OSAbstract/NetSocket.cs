/*
 * State shared by the TCP and UDP socket wrappers: the socket, its options and both end points.
 */
using System;
using System.Net.Sockets;

namespace Framework.OSAbstract
{
    public abstract class NetSocket
    {
        public Socket Sock { get; set; }

        public bool IsBlock { get; set; }

        public int SendBufSize { get; set; }

        public int RecvBufSize { get; set; }

        public string LocalIP { get; set; }

        public ushort LocalPort { get; set; }

        public string RemoteServerIP { get; set; }

        public ushort RemoteServerPort { get; set; }

        /// <summary>
        /// 关闭套接字; Sock is cleared first, so a thread blocked on the old socket can tell the close was ours
        /// </summary>
        public void CloseSocket()
        {
            Socket sock = Sock;
            Sock = null;
            if (sock == null)
            {
                return;
            }
            try
            {
                sock.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            sock.Close();
        }
    }
}
