/*
 * Table of received-message handlers by message id, and the queue that carries network events
 * from the socket threads to the main thread: the main loop calls HandleQueueMsg each frame, which
 * calls the handler of each received message and raises EvtNetState for connection events.
 */
using System;
using System.Collections.Generic;
using Framework.OSAbstract;

namespace Framework.SocketMsgHandle
{
    public class CmdMsgHandleManager : Singleton<CmdMsgHandleManager>
    {
        private class QueueMsg
        {
            public ModelToControlQueueMsg Type;
            public uint MsgId;
            public byte[] Body;
        }

        private Dictionary<uint, HandleMsg> mHandleFuncs = new Dictionary<uint, HandleMsg>();
        private Queue<QueueMsg> mQueue = new Queue<QueueMsg>();

        private CmdMsgHandleManager()
        {
        }

        /// <summary>
        /// 连接事件(连接成功/失败/超时, 断线), 在主线程的HandleQueueMsg中触发
        /// </summary>
        public event Action<ModelToControlQueueMsg> EvtNetState;

        /// <summary>
        /// 注册消息处理函数
        /// </summary>
        public void AddMsgHandleFunc(uint msgId, HandleMsg handler)
        {
            mHandleFuncs[msgId] = handler;
        }

        /// <summary>
        /// 网络线程投递事件或收到的消息
        /// </summary>
        public void AddQueueMsg(ModelToControlQueueMsg type, uint msgId = 0, byte[] body = null)
        {
            lock (mQueue)
            {
                mQueue.Enqueue(new QueueMsg { Type = type, MsgId = msgId, Body = body });
            }
        }

        /// <summary>
        /// 主线程每帧调用: 处理队列中的全部消息
        /// </summary>
        public void HandleQueueMsg()
        {
            while (true)
            {
                QueueMsg msg;
                lock (mQueue)
                {
                    if (mQueue.Count == 0)
                    {
                        return;
                    }
                    msg = mQueue.Dequeue();
                }

                if (msg.Type != ModelToControlQueueMsg.RECV_MESSAGE)
                {
                    if (EvtNetState != null)
                    {
                        EvtNetState(msg.Type);
                    }
                    continue;
                }

                HandleMsg handler;
                if (mHandleFuncs.TryGetValue(msg.MsgId, out handler))
                {
                    handler((int)msg.MsgId, msg.Body);
                }
                else
                {
                    CSysLog.Instance.Write(SysLogLevel.WARNING, string.Format("消息[{0}]没有处理函数", msg.MsgId));
                }
            }
        }
    }
}
