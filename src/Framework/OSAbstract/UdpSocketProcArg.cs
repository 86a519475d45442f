using System.Net;
using System.Net.Sockets;

namespace Framework.OSAbstract{
	/// <summary>
    /// UDP异步收发消息参数（套接字，数据缓冲区，数据缓冲区的长度，远端地址(如果套接字是非连接状态可以用))
    /// </summary>
    internal class UdpSocketProcArg {

        /// <summary>
        /// 构造函数
        /// </summary>
        public UdpSocketProcArg() {
        }

        /// <summary>
        /// 套接字
        /// </summary>
        public Socket Sock {
            get;
            set;
        }

        /// <summary>
        /// 数据缓冲区名
        /// </summary>
        public byte[] Buf {
            get;
            set;
        }

        /// <summary>
        /// 数据缓冲区大小
        /// </summary>
        public int BufLen {
            get;
            set;
        }

        /// <summary>
        /// 远端地址
        /// </summary>
        public IPEndPoint RemoteEndPoint {
            get;
            set;
        }
    }

}
