using System.Net.Sockets;
using ProtoBuf;

namespace Framework.OSAbstract{
	internal class TcpSocketProcArg {

        /// <summary>
        /// 构造函数
        /// </summary>
        public TcpSocketProcArg() {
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
        /// 消息已处理长度
        /// </summary>
        public int HanledDataLen {
            get;
            set;
        }
        
        /// <summary>
        /// 消息处理阶段
        /// </summary>
        public SocketRecvMsgStage Stage {
            get;
            set;
        }
        
        /// <summary>
        /// 消息头
        /// </summary>
        public MsgHead Head {
            get;
            set;
        }
            
	}
}
