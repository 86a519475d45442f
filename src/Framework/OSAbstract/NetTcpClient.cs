/*
 * TCP client of the game server. Every frame is a MsgHead followed by a protobuf body. Connect
 * blocks until connected (or fails); then a receive thread reads header and body through a
 * TcpSocketProcArg and queues each frame on CmdMsgHandleManager, which hands it to its handler on
 * the main thread, and a timer sends the IProtoDelegate's heartbeat every HeartBeatPeriod.
 * Connection events (success, failure, time-out, lost) are queued there too.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Framework.SocketMsgHandle;

namespace Framework.OSAbstract
{
    /// <summary>
    /// Use CreatSocket, then Connect; ReConnect repeats both with the stored address, and
    /// CloseConnect stops heartbeats and closes without queuing a disconnect event.
    /// </summary>
    public class NetTcpClient : NetSocket
    {
        /// <summary>
        /// Milliseconds, as passed to WaitOne.
        /// </summary>
        private const int ConnectTimeOut = 5000;
        /// <summary>
        /// Size of the Pack=1 header, 16 bytes; RecvLoop reads exactly this many bytes for each
        /// header.
        /// </summary>
        private static readonly int HeadLen = Marshal.SizeOf(typeof(MsgHead));

        private IProtoDelegate mProtoDelegate;
        /// <summary>
        /// Sends come from the caller's thread and the heartbeat timer's thread; the lock keeps two
        /// frames from interleaving on the stream.
        /// </summary>
        private object mSendSync = new object();
        private Timer mHeartBeatTimer;

        public NetTcpClient(IProtoDelegate protoDelegate)
        {
            mProtoDelegate = protoDelegate;
            IsBlock = true;
            SendBufSize = (int)ProtocolConstant.MaxNetMsgLen;
            RecvBufSize = (int)ProtocolConstant.MaxNetMsgLen;
        }

        /// <summary>
        /// 创建套接字并记下服务器地址
        /// </summary>
        public ENetError CreatSocket(string ip, ushort port)
        {
            // On a bad address no socket is made and Sock keeps whatever value it had.
            if (!UtilNet.CheckIP(ip) || !UtilNet.CheckPort(port))
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("无效的服务器地址[{0}:{1}]", ip, port));
                return ENetError.PARA_ERR;
            }
            // The address is stored before the socket is built, so ReConnect can reuse it even if
            // creation then throws.
            RemoteServerIP = ip;
            RemoteServerPort = port;
            try
            {
                // The family comes from the parsed address, so both IPv4 and IPv6 servers work.
                Sock = new Socket(IPAddress.Parse(ip).AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                Sock.Blocking = IsBlock;
                // Turns off Nagle batching, so small frames such as heartbeats go out at once.
                Sock.NoDelay = true;
                Sock.SendBufferSize = SendBufSize;
                Sock.ReceiveBufferSize = RecvBufSize;
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("创建TCP套接字失败\n {0}", e));
                return ENetError.SOCKET_ERR;
            }
            return ENetError.NONE;
        }

        /// <summary>
        /// 连接服务器, 成功后开始收消息和发心跳
        /// </summary>
        public bool Connect()
        {
            // A local copy is used because CloseSocket on another thread may set Sock to null
            // midway.
            Socket sock = Sock;
            if (sock == null)
            {
                return false;
            }
            try
            {
                IAsyncResult ar = sock.BeginConnect(IPAddress.Parse(RemoteServerIP), RemoteServerPort, null, null);
                // Blocks the caller for up to five seconds; a time-out queues TCP_CONNECT_TIMEOUT,
                // while an exception from BeginConnect or EndConnect queues TCP_CONNECT_FAILURE
                // instead.
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeOut))
                {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("连接服务器[{0}:{1}]超时", RemoteServerIP, RemoteServerPort));
                    CloseSocket();
                    CmdMsgHandleManager.Instance.AddQueueMsg(ModelToControlQueueMsg.TCP_CONNECT_TIMEOUT);
                    return false;
                }
                sock.EndConnect(ar);
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("连接服务器[{0}:{1}]失败\n {2}", RemoteServerIP, RemoteServerPort, e));
                CloseSocket();
                CmdMsgHandleManager.Instance.AddQueueMsg(ModelToControlQueueMsg.TCP_CONNECT_FAILURE);
                return false;
            }

            // Each connection gets a fresh receive state and thread bound to this socket, which
            // lets a stale thread spot that it no longer owns Sock.
            TcpSocketProcArg arg = new TcpSocketProcArg();
            arg.Sock = sock;
            arg.Buf = new byte[ProtocolConstant.MaxNetMsgLen];
            arg.Stage = SocketRecvMsgStage.RECV_HEAD;
            Thread thread = new Thread(RecvLoop);
            // A background thread does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.Name = "NetTcpClientRecv";
            thread.Start(arg);

            int period = (int)ProtocolConstant.HeartBeatPeriod;
            // Timer takes milliseconds; the first heartbeat goes out after one period and then
            // every period.
            mHeartBeatTimer = new Timer(SendHeartBeat, null, period, period);
            CmdMsgHandleManager.Instance.AddQueueMsg(ModelToControlQueueMsg.TCP_CONNECT_SUCCESS);
            return true;
        }

        /// <summary>
        /// 主动断开连接(不产生断线通知)
        /// </summary>
        public void CloseConnect()
        {
            // Exchange lets only one caller dispose the timer when the receive thread and the main
            // thread close at the same time.
            Timer timer = Interlocked.Exchange(ref mHeartBeatTimer, null);
            if (timer != null)
            {
                timer.Dispose();
            }
            // After this Sock is null, so the receive thread's resulting exception ends without a
            // disconnect event.
            CloseSocket();
        }

        /// <summary>
        /// 用上次的地址重新连接
        /// </summary>
        public void ReConnect()
        {
            // If CreatSocket fails, ReConnect stops silently with no queued event; when Connect
            // runs, it queues its own success, failure or time-out.
            CloseConnect();
            if (CreatSocket(RemoteServerIP, RemoteServerPort) == ENetError.NONE)
            {
                Connect();
            }
        }

        /// <summary>
        /// 发送消息: 消息头 + 消息体
        /// </summary>
        public void SendMsg(byte[] buf, int len, uint msgid)
        {
            // Oversized bodies are only logged and dropped; the caller gets no result.
            if (len > ProtocolConstant.MaxNetMsgLen)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("消息[{0}]过长: {1}", msgid, len));
                return;
            }
            // The frame is the header plus the first len bytes of buf; a 20-byte body gives a
            // 36-byte frame.
            Send(MsgHead.Frame(msgid, buf, len));
        }

        private void SendHeartBeat(object state)
        {
            // The delegate returns ready-to-send bytes, so no header is added here; null skips
            // this beat.
            byte[] msg = mProtoDelegate.GenerateHeartBeatMsg();
            if (msg != null)
            {
                Send(msg);
            }
        }

        /// <summary>
        /// A failed send is only logged; a broken connection is noticed by the receive loop
        /// instead.
        /// </summary>
        private void Send(byte[] msg)
        {
            Socket sock = Sock;
            if (sock == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "还没有连接服务器, 消息未发送");
                return;
            }
            try
            {
                lock (mSendSync)
                {
                    sock.Send(msg);
                }
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("发送消息失败\n {0}", e));
            }
        }

        /// <summary>
        /// 收消息线程: 先收消息头, 再收消息体
        /// </summary>
        private void RecvLoop(object state)
        {
            TcpSocketProcArg arg = (TcpSocketProcArg)state;
            try
            {
                while (true)
                {
                    // The header stage needs 16 bytes and the body stage needs MsgLen bytes; with
                    // MsgLen 0 the read loop is skipped and an empty body is queued.
                    int need = arg.Stage == SocketRecvMsgStage.RECV_HEAD ? HeadLen : (int)arg.Head.MsgLen;
                    while (arg.HanledDataLen < need)
                    {
                        // Receive may return fewer bytes than asked, so reads continue at offset
                        // HanledDataLen; a 16-byte header can arrive as 10 bytes, then 6.
                        int count = arg.Sock.Receive(arg.Buf, arg.HanledDataLen, need - arg.HanledDataLen, SocketFlags.None);
                        // A zero-byte read means the peer closed, which is turned into an
                        // exception so the disconnect path runs.
                        if (count <= 0)
                        {
                            throw new SocketException((int)SocketError.ConnectionReset);
                        }
                        arg.HanledDataLen += count;
                    }
                    // Header and body are both read from Buf[0], so the offset resets between
                    // stages.
                    arg.HanledDataLen = 0;

                    if (arg.Stage == SocketRecvMsgStage.RECV_HEAD)
                    {
                        arg.Head = UtilNet.BytesToStruct<MsgHead>(arg.Buf);
                        // A bad preamble or a length beyond the buffer drops the connection,
                        // because the stream cannot be resynchronised and the body must fit in
                        // Buf.
                        if (arg.Head.Premable != ProtocolConstant.Premable || arg.Head.MsgLen > ProtocolConstant.MaxNetMsgLen)
                        {
                            throw new InvalidDataException(string.Format("错误的消息头 premable={0}, len={1}", arg.Head.Premable, arg.Head.MsgLen));
                        }
                        arg.Stage = SocketRecvMsgStage.RECV_BODY;
                    }
                    else
                    {
                        // Heartbeat replies are consumed here and never reach the handlers.
                        if (arg.Head.MsgId != mProtoDelegate.GetHeartBeatMsgId())
                        {
                            // The body is copied because Buf is overwritten by the next read.
                            byte[] body = new byte[need];
                            System.Buffer.BlockCopy(arg.Buf, 0, body, 0, need);
                            CmdMsgHandleManager.Instance.AddQueueMsg(ModelToControlQueueMsg.RECV_MESSAGE, arg.Head.MsgId, body);
                        }
                        arg.Stage = SocketRecvMsgStage.RECV_HEAD;
                    }
                }
            }
            catch (Exception e)
            {
                // If Sock is no longer this thread's socket, CloseConnect or ReConnect caused the
                // failure, so the thread exits quietly.
                if (arg.Sock != Sock)
                {
                    return;
                }
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("和服务器的连接断开\n {0}", e));
                // The main thread learns of the loss through EvtNetState when HandleQueueMsg
                // dequeues TCP_DISCONNECT.
                CloseConnect();
                CmdMsgHandleManager.Instance.AddQueueMsg(ModelToControlQueueMsg.TCP_DISCONNECT);
            }
        }
    }
}
