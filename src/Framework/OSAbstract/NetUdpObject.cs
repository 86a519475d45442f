/*
 * Wraps an IPv4 UDP socket with optional local binding, an optional connected mode, asynchronous
 * sends and a self-rearming asynchronous receive. The constructors store the blocking mode, buffer
 * sizes and reconnect flag, then create the socket. Connect switches later sends and receives from
 * the SendTo/ReceiveFrom forms to the connected forms. In connected mode BeginSend sends
 * synchronously, so the send callback, with its partial-send continuation and its pull from
 * mSendBufferQueue, runs only for connectionless sends. Socket errors in callbacks go to ReStart,
 * which either rebuilds and reconnects the socket from the stored local and remote addresses or
 * only closes it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace Framework.OSAbstract{
    /// <summary>
    /// UDP套接字工具类
    /// </summary>
    public class NetUdpObject : NetSocket {

        /// <summary>
        /// Udp套接字连接模式
        /// </summary>
        private enum UdpSocketConnectMode{UDP_CONNECT_MODE, UDP_CONNECTLESS_MODE};

        /// <summary>
        /// UDP套接字连接模式
        /// </summary>
        UdpSocketConnectMode mSocketConnectMode = UdpSocketConnectMode.UDP_CONNECTLESS_MODE;
        
        /// <summary>
        /// 指示是否在发生Socket异常等原因中止Socket时自动重新启动Socket
        /// </summary>
        bool mIsReConnect;
        
        /// <summary>
        /// 异步发送消队列
        /// </summary>
        NetSendBufferQueue mSendBufferQueue = new NetSendBufferQueue();
        
        /// <summary>
        /// UDP套接字构造函数
        /// </summary>
        public NetUdpObject() : this(true){
        }

        /// <summary>
        /// UDP套接字构造函数
        /// </summary>
        /// <param name="is_bock">是否是阻塞,不阻塞的话效率很高,默认为阻塞</param>
        public NetUdpObject(bool is_bock) : this(is_bock, 65536, 65536, true){      
        }

        /// <summary>
        /// UDP套接字构造函数
        /// </summary>
        /// <param name="ip">本地IP</param>
        /// <param name="port">本地端口</param>
        public NetUdpObject(string ip, ushort port)
            : this(true, 65536, 65536, true, ip, port){
        }

        /// <summary>
        /// UDP套接字构造函数
        /// </summary>
        /// <param name="is_block">是否是阻塞,不阻塞的话效率很高,默认为阻塞</param>
        /// <param name="send_buf">发送buff大小</param>
        /// <param name="recv_buf">接收buff大小</param>
        /// <param name="isreconnect">发生异常时是否自动重新启动套接字</param>
        public NetUdpObject(bool is_block, int send_buf, int recv_buf, bool isreconnect){
            // This constructor does not bind; the system assigns a local port when the socket
            // first sends or connects. If creation fails, Sock stays null and later sends return
            // SOCK_NOT_EXIST.
            IsBlock = is_block;
            SendBufSize = send_buf;
            RecvBufSize = recv_buf;
            mIsReConnect = isreconnect;
            CreateSocket();
        }

        /// <summary>
        /// UDP套接字构造函数
        /// </summary>
        /// <param name="is_block">是否是阻塞,不阻塞的话效率很高,默认为阻塞</param>
        /// <param name="send_buf">发送buff大小</param>
        /// <param name="recv_buf">接收buff大小</param>
        /// <param name="isreconnect">发生异常时是否自动重新启动套接字</param>
        /// <param name="ip">本地IP</param>
        /// <param name="port">本地端口</param>
        public NetUdpObject(bool is_block, int send_buf, int recv_buf, bool isreconnect, 
            string ip, ushort port){
            // Binds to ip and port unless ip is null or port is 0; a bind failure is logged and
            // leaves Sock null.
            IsBlock = is_block;
            SendBufSize = send_buf;
            RecvBufSize = recv_buf;
            mIsReConnect = isreconnect;
            CreateSocket(ip, port);
        }

     
         /// <summary>
        /// 创建Socket 
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口号</param>
        private void CreateSocket(string ip = null, ushort port = 0) {
            try {
                // On any failure here, including an unparsable ip in IPAddress.Parse or a port
                // already in use, the socket is closed and Sock stays null.
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Sock.Blocking = IsBlock;
                Sock.ReceiveBufferSize = RecvBufSize;
                Sock.SendBufferSize = SendBufSize;
                // 是否绑定IP和端口(用于服务器)  客户端一般随机分配端口,不用绑定
                if (ip != null && port != 0) {
                    // Stored only when binding, so ReStart re-binds to the same address and
                    // otherwise creates an unbound socket again.
                    LocalIP = ip;
                    LocalPort = port;
                    IPEndPoint localendpoint = new IPEndPoint(IPAddress.Parse(ip), port);
                    Sock.Bind(localendpoint);
                }
            } catch (Exception e) {
                Debug.LogError(e.ToString());
                if (Sock != null) {
                    Sock.Close();
                    Sock = null;
                }
            }
        }

         /// <summary>
        /// 客户端连接服务器端
        /// </summary>
        /// <param name="ip">远端服务器IP</param>
        /// <param name="port">远端服务器端口</param>
        /// <returns>SOCK_OK：成功，SOCK_ERR：连接发生异常</returns>
        public SocketErrorRet Connect(string ip, ushort port) {
            // Stored before the attempt, so ReStart reconnects to these values even when this
            // Connect failed.
            RemoteServerIP = ip;
            RemoteServerPort = port;
            try {
                Sock.Connect(ip, port);
            } catch (Exception e) {
                Debug.LogError(string.Format("UDP客户端连接远端服务器失败\n {0}", e.ToString()));
                return SocketErrorRet.SOCK_ERR;
            }
            // The mode changes only after a successful connect; on failure the socket stays in its
            // current mode.
            mSocketConnectMode = UdpSocketConnectMode.UDP_CONNECT_MODE;
            return SocketErrorRet.SOCK_OK;
        }

        /// <summary>
        /// 向目标UDP端口发送数据
        /// </summary>
        /// <param name="sendbuf">数据缓冲区</param>
        /// <param name="sendbuflen">数据缓冲区大小(字节数)</param>
        /// <param name="ip">目标IP(如果套接字已经连接,可以不填)</param>
        /// <param name="port">目标端口(如果套接字已经连接,可以不填)</param>
        /// <returns>SOCK_OK：发送成功; SOCK_NOT_EXIST：套接字不存在; SOCK_PARA_ERR：参数错误</returns>
        public SocketErrorRet SendToDataSize(byte[] sendbuf, int sendbuflen,string ip = null, ushort port = 0) {
            if (Sock == null) {
                CSysLog.Instance.Write(SysLogLevel.ERR, "还没有创建UDP套接字");
                return SocketErrorRet.SOCK_NOT_EXIST;
            }

            if (sendbuf == null) {
                CSysLog.Instance.Write(SysLogLevel.ERR, "sendbuf is null");
                return SocketErrorRet.SOCK_PARA_ERR;
            }

            IPEndPoint RemoteEndPoint = null;
            // An endpoint is built only when both ip and port are given. Otherwise it stays null
            // and the send relies on a prior Connect.
            if (ip != null && port != 0) {
                if (!UtilNet.CheckIP(ip)) {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("无效的IP地址[{0}]", ip));
                    return SocketErrorRet.SOCK_PARA_ERR;
                }

                if (!UtilNet.CheckPort(port)) {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("无效的端口号[{0}]", port));
                    return SocketErrorRet.SOCK_PARA_ERR;
                }
                IPAddress remoteip = IPAddress.Parse(ip);
                RemoteEndPoint = new IPEndPoint(remoteip, port);
            } 
            // Send has already logged the exception, so this only turns it into SOCK_ERR.
            try {
                Send(sendbuf, sendbuflen, RemoteEndPoint);
            } catch (Exception) {
                return SocketErrorRet.SOCK_ERR;
            }
            return SocketErrorRet.SOCK_OK;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="sendbuf"></param>
        /// <param name="msglen"></param>
        /// <param name="remoteendpoint"></param>
        private void Send(byte[] sendbuf, int msglen, IPEndPoint remoteendpoint) {
            try {
                // A new argument object for each send carries the buffer, length and endpoint into
                // BeginSend and on to the asynchronous callback.
                UdpSocketProcArg arg = new UdpSocketProcArg();
                arg.Buf = sendbuf;
                arg.Sock = Sock;
                arg.BufLen = msglen;
                arg.RemoteEndPoint = remoteendpoint;
                BeginSend(arg);
            }
            catch (SocketException e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("错误码: {0}, 描述: {1}", e.SocketErrorCode, e.Message));
                // Rethrows after logging so that SendToDataSize can report SOCK_ERR.
                throw;
            }
            catch (Exception e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, e.ToString());
                throw;
            }
        }

        /// <summary>
        ///  异步发消息回调
        /// </summary>
        /// <param name="ar">异步发消息回调函数的参数</param>
        private void SendMsgEndCallBack(IAsyncResult ar) {
            try {
                UdpSocketProcArg arg = (UdpSocketProcArg)ar.AsyncState;
                int sendcount = EndSend(arg, ar);

                // 未发送完成的数据,继续发送
                if (sendcount < arg.BufLen) {
                    // Continues a short send with the bytes that follow those already sent. For
                    // example, with BufLen 100 and 60 bytes sent, the remaining 40 bytes go out
                    // from offset 60.
                    arg.BufLen = arg.BufLen - sendcount;
                    BeginSend(arg, sendcount);
                    // Returning here keeps the next queued buffer waiting until this one is fully
                    // sent.
                    return;
                }

                // 发送下一条信息
                NetSendBufferQueue.Buffer nextbuffer = null;
                // After a full send, the same argument object is reused for the next queued
                // buffer; a null buffer ends the chain.
                nextbuffer = mSendBufferQueue.GetBuffer();
                if (null == nextbuffer) {
                    return;
                }
                arg.Buf = nextbuffer.buf;
                arg.BufLen = nextbuffer.buflen;
                arg.RemoteEndPoint = nextbuffer.remoteendpoint;
                BeginSend(arg);
            }
            catch (SocketException e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("错误码: {0}, 描述: {1}", e.SocketErrorCode, e.Message));
                // Failures in the callback cannot reach the caller, so they are logged and handled
                // by ReStart instead.
                ReStart();
            }
            catch (Exception e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, e.ToString());
                ReStart();
            }
        }

        /// <summary>
        /// 开始异步发消息
        /// </summary>
        /// <param name="arg">需要发送的参数</param>
        /// <param name="bufstartposition">发送消息所在byte buffer开始发送的起始位置</param>
        private void BeginSend(UdpSocketProcArg arg, int bufstartposition = 0) {
            // Offset and length select the slice of Buf to send; the connected branch ignores
            // RemoteEndPoint.
            if (mSocketConnectMode == UdpSocketConnectMode.UDP_CONNECT_MODE) {
                Sock.Send(arg.Buf, bufstartposition, arg.BufLen, SocketFlags.None);
            } else {
                Sock.BeginSendTo(arg.Buf, bufstartposition, arg.BufLen, SocketFlags.None, arg.RemoteEndPoint, new AsyncCallback(SendMsgEndCallBack), arg);
            }
        }

        /// <summary>
        /// 异步发送消息结束
        /// </summary>
        /// <param name="arg">发送消息所用的参数</param>
        /// <param name="ar"></param>
        /// <returns></returns>
        private int EndSend(UdpSocketProcArg arg, IAsyncResult ar) {
            int sendcount = 0;
            if (mSocketConnectMode == UdpSocketConnectMode.UDP_CONNECT_MODE) {
                // The end call must match the begin call that was used, which is why both branch
                // on the same mode.
                sendcount = Sock.EndSend(ar);
            } else {
                sendcount = Sock.EndSendTo(ar);
            }
            return sendcount;
        }

        /// <summary>
        /// 数据量收数据
        /// </summary>
        /// <returns>SOCK_OK：接收成功; SOCK_NOT_EXIST：套接字不存在</returns>
        public SocketErrorRet RecvFromDataSize() {
            if (Sock == null) {
                CSysLog.Instance.Write(SysLogLevel.ERR, "还没有创建UDP套接字");
                return SocketErrorRet.SOCK_NOT_EXIST;
            }
            // Arms one asynchronous receive. Its callback arms the next, so a single call keeps
            // receiving until an error occurs with reconnect off.
            Recv();
            return SocketErrorRet.SOCK_OK;
        }

        /// <summary>
        /// 接收UDP数据
        /// </summary>
        private void Recv() {
            UdpSocketProcArg args = new UdpSocketProcArg();
            // A fresh 65535-byte buffer for each receive is large enough for any IPv4 UDP payload.
            args.Buf = new byte[65535];
            args.Sock = Sock;
            args.BufLen = 65535;
            try {
                BeginReceive(args);
            } catch (SocketException e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("错误码: {0}, 描述: {1}", e.SocketErrorCode, e.Message));
            } catch (Exception e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, e.ToString());
            }
        }

        /// <summary>
        /// 接收数据回调
        /// </summary>
        /// <param name="ar">异步回调参数</param>
        private void RecvMsgEndCallBack(IAsyncResult ar) {
            // AsyncState is the argument object that was passed to the begin call.
            UdpSocketProcArg arg = (UdpSocketProcArg)ar.AsyncState;
            
            try {
                // Completes this receive, then arms the next one on the same socket.
                int len = EndReceive(arg, ar);
                RecvFromDataSize();
            } catch (SocketException e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("错误码: {0}, 描述: {1}", e.SocketErrorCode, e.Message));
                // After ReStart a new socket exists only when reconnecting, so the receive is
                // re-armed only in that case.
                ReStart();
                if (mIsReConnect) {
                    RecvFromDataSize();
                }
            } catch (Exception e) {
                CSysLog.Instance.Write(SysLogLevel.ERR, e.ToString());
                ReStart();
                if (mIsReConnect) {
                    RecvFromDataSize();
                }
            }
        }

        /// <summary>
        /// 开始接收数据
        /// </summary>
        /// <param name="arg"></param>
        private void BeginReceive(UdpSocketProcArg arg) {
            // Each receive starts at offset 0 and can fill up to BufLen bytes.
            if (mSocketConnectMode == UdpSocketConnectMode.UDP_CONNECT_MODE) {
                Sock.BeginReceive(arg.Buf, 0, arg.BufLen, SocketFlags.None, new AsyncCallback(RecvMsgEndCallBack), arg);
            } else {
                // BeginReceiveFrom requires an EndPoint of the socket's address family, passed by
                // ref.
                EndPoint remoteendpoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 8888);
                Sock.BeginReceiveFrom(arg.Buf, 0, arg.BufLen, SocketFlags.None, ref remoteendpoint, new AsyncCallback(RecvMsgEndCallBack), arg);
            }
        }

        /// <summary>
        /// 异步接收数据结束
        /// </summary>
        /// <param name="arg">接收数据所需要的参数</param>
        /// <param name="ar"></param>
        /// <returns></returns>
        private int EndReceive(UdpSocketProcArg arg, IAsyncResult ar) {
            int datalen = 0;
            if (mSocketConnectMode == UdpSocketConnectMode.UDP_CONNECT_MODE) {
                datalen = Sock.EndReceive(ar);
            } else {
                EndPoint remoteendpoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 8888);
                // EndReceiveFrom writes the sender's address into remoteendpoint, a local that is
                // then discarded.
                datalen = Sock.EndReceiveFrom(ar, ref remoteendpoint);
            }
            return datalen;
        }

        /// <summary>
        /// 重新启动udp套接字
        /// </summary>
        private void ReStart() {
            if (mIsReConnect) {
                CloseSocket();
                CreateSocket(LocalIP, LocalPort);
                // Connect runs with the stored remote whatever it holds; any failure is caught and
                // logged inside Connect.
                Connect(RemoteServerIP, RemoteServerPort);
                // The notice is written after the reconnect attempt whether or not the attempt
                // succeeded.
                CSysLog.Instance.Write(SysLogLevel.NOTICE, "重新启动UDP套接字");
            } else {
                CloseSocket();
            }
        }
    }
}
