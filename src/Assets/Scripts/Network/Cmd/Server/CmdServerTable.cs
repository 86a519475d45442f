/*
 * Routes table-related server messages to the client's facade. RegiterFunc binds seventeen
 * table.MsgID values to handler methods in the CmdMsgHandleManager singleton, and each handler
 * later receives the raw body bytes for its ID. Every handler follows the same steps: build a log
 * prefix from NetworkManager.GenerateRecvInfo, and deserialize the bytes with
 * UtilNet.DeserializeNetMsg into the matching table message type. If that yields null, it logs an
 * error and returns; otherwise it appends the fields worth logging, if any, writes a debug log and
 * hands the object to a NetworkAccessFacade method. The class keeps no state of its own, so
 * handlers depend only on their arguments and the shared singletons.
 */
using System.Text;
using Framework.SocketMsgHandle;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Network.Cmd.Server
{
    public class CmdServerTable : CmdMsgHandleBase
    {
        public CmdServerTable()
        {
        }

        /// <summary>
        /// Must run before any table message arrives, because a message ID only reaches these
        /// handlers once its delegate is stored in CmdMsgHandleManager. The enum values are cast to
        /// uint because the manager is keyed by uint here.
        /// </summary>
        public override void RegiterFunc()
        {
            // Pairing is by ID only. The handler, not the manager, decides which type the bytes
            // are deserialized into, so an ID bound to the wrong handler would be parsed as the
            // wrong message type.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_EnterTableAck, new HandleMsg(HandleEnterTableRsp));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_AssignSeatNtf, new HandleMsg(HandleAssignSeatNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_SitDownErr, new HandleMsg(HandleSitDownErrRsp));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_SitDownNtf, new HandleMsg(HandleSitDownNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_StandUpErr, new HandleMsg(HandleStandUpErrRsp));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_StandUpNtf, new HandleMsg(HandleStandUpNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_LeaveTableErr, new HandleMsg(HandleLeaveTableErrRsp));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_LeaveTableNtf, new HandleMsg(HandleLeaveTableNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_ChangeTableErr, new HandleMsg(HandleChangeTableErrRsp));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_QueryCustomTableListAck, new HandleMsg(HandleQueryCustomTableListAck));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_CreateCustomTableAck, new HandleMsg(HandleCreateCustomTableAck));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_SearchCustomTableAck, new HandleMsg(HandleSearchCustomTableAck));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_ChangeTableMasterNtf, new HandleMsg(HandleChangeTableMasterNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_InviteUserAck, new HandleMsg(HandleInviteUserAck));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_InviteUserNtf, new HandleMsg(HandleInviteUserNtf));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_KickOutUserAck, new HandleMsg(HandleKickOutUserAck));
            CmdMsgHandleManager.Instance.AddMsgHandleFunc((uint)table.MsgID.MsgID_ChangeTablePasswordAck, new HandleMsg(HandleChangeTablePasswordAck));
        }

        /// <summary>
        /// 进入游戏桌的响应
        /// </summary>
        /// <param name="msg"></param>
        public void HandleEnterTableRsp(int msgid, byte[] msg)
        {
            // The prefix is built before deserializing so that the failure branch and the success
            // branch log the same description.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("进入游戏桌的响应"));
            // A null result is how this helper reports a body that could not be parsed, and the
            // check below relies on that.
            table.EnterTableAck rsp = UtilNet.DeserializeNetMsg<table.EnterTableAck>(msg);
            // Returning here keeps a null message from ever reaching the facade; the same guard
            // appears in every handler below.
            if (rsp == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            /// 记录响应数据
            sb.AppendFormat("result={0}, tableno={1}, maxseat={2}", rsp.result, rsp.tableno, rsp.maxseat);
            // The debug line is written before the facade call, so the received values are
            // recorded even if the facade's processing throws.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            /// 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoEnterTableRsp(rsp);
        }

        /// <summary>
        /// 游戏服务器发送分配座位号的通知
        /// </summary>
        /// <param name="msg"></param>
        public void HandleAssignSeatNtf(int msgid, byte[] msg)
        {
            // Same pipeline as HandleEnterTableRsp, but the body is parsed as an AssignSeat
            // notification.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("游戏服务器发送分配座位号的通知"));
            table.AssignSeat ntf = UtilNet.DeserializeNetMsg<table.AssignSeat>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            /// 记录消息数据
            sb.AppendFormat("seat={0}, asplayer={1}, scene={2}", ntf.seat, ntf.asplayer, ntf.scene);
            // The logged order is seat, asplayer, then scene, matching the format string above.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            /// 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoAssignSeatNtf(ntf);
        }

        /// <summary>
        /// 玩家请求坐下的响应
        /// </summary>
        /// <param name="msg"></param>
        public void HandleSitDownErrRsp(int msgid, byte[] msg)
        {
            // The body is parsed as SitDownErr, and only its result field is written to the log.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求坐下的响应"));
            table.SitDownErr rsp = UtilNet.DeserializeNetMsg<table.SitDownErr>(msg);
            if (rsp == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", rsp.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoEnterTableRsp(rsp);
        }

        /// <summary>
        /// 玩家请求坐下的通知
        /// </summary>
        /// <param name="msg"></param>
        public void HandleSitDownNtf(int msgid, byte[] msg)
        {
            // Unlike the single-field handlers, this one logs every player carried by the
            // notification.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求坐下的通知"));
            table.SitDownNtf ntf = UtilNet.DeserializeNetMsg<table.SitDownNtf>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // With an empty playerlist the loop is skipped. Only the prefix is logged, and the
            // facade is still called.
            for (int i = 0; i < ntf.playerlist.Count; ++i)
            {
                // Entries are appended back to back with no separator after modeltype. Two players
                // therefore log as "...modeltype=Xplayerlist[1] : ..." within one line.
                sb.AppendFormat("playerlist[{0}] : displayname={1}, ismale={2}, chips={3}, vip={4}, seat={5}, ", i, ntf.playerlist[i].displayname, ntf.playerlist[i].ismale, ntf.playerlist[i].chips, ntf.playerlist[i].vip, ntf.playerlist[i].seat);
                // Every entry must carry gamedata. A null one throws here, before the debug log is
                // written and before the facade is called.
                sb.AppendFormat("player.gamedata: win={0}, loss={1}, draw={2}, exp={3}, level={4}, maxhandname={5}, maxwincoin={6}, rank={7}",
                    ntf.playerlist[i].gamedata.win, ntf.playerlist[i].gamedata.loss, ntf.playerlist[i].gamedata.draw, ntf.playerlist[i].gamedata.exp,
                    ntf.playerlist[i].gamedata.level, ntf.playerlist[i].gamedata.maxhandname, ntf.playerlist[i].gamedata.maxwincoin, ntf.playerlist[i].gamedata.rank);
                // imagedata must also be non-null for every entry, for the same reason as
                // gamedata.
                sb.AppendFormat("player.imagedata : modeltype={0}", ntf.playerlist[i].imagedata.modeltype);
            }

            // A single debug line is written for the whole list, after the loop has finished.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoSitDownNtf(ntf);
        }

        /// <summary>
        /// 玩家请求站起
        /// </summary>
        /// <param name="msg"></param>
        public void HandleStandUpErrRsp(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求站起"));
            // The body is parsed as StandUpErr, and only result is logged before it goes to
            // DoStandUpErrRsp.
            table.StandUpErr rsp = UtilNet.DeserializeNetMsg<table.StandUpErr>(msg);
            if (rsp == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", rsp.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoStandUpErrRsp(rsp);
        }

        /// <summary>
        /// 玩家请求站起的通知
        /// </summary>
        /// <param name="msg"></param>
        public void HandleStandUpNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求站起的通知"));
            table.StandUpNtf ntf = UtilNet.DeserializeNetMsg<table.StandUpNtf>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录消息数据
            sb.AppendFormat("seat={0}", ntf.seat);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoStandUpNtf(ntf);
        }

        /// <summary>
        /// 玩家请求离开桌子响应
        /// </summary>
        /// <param name="msg"></param>
        public void HandleLeaveTableErrRsp(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求离开桌子响应"));
            // The body is parsed as LeaveTableErr, and only its result reaches the log.
            table.LeaveTableErr rsp = UtilNet.DeserializeNetMsg<table.LeaveTableErr>(msg);
            if (rsp == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", rsp.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoLeaveTableErrRsp(rsp);
        }

        /// <summary>
        /// 玩家请求离开桌子的通知
        /// </summary>
        /// <param name="msg"></param>
        public void HandleLeaveTableNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求离开桌子的通知"));
            table.LeaveTableNtf ntf = UtilNet.DeserializeNetMsg<table.LeaveTableNtf>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录消息数据
            sb.AppendFormat("displayname={0}", ntf.displayname);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoLeaveTableNtf(ntf);
        }

        /// <summary>
        /// 玩家请求换桌子的响应消息
        /// </summary>
        /// <param name="msg"></param>
        public void HandleChangeTableErrRsp(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家请求换桌子的响应消息"));
            // The body is parsed as ChangeTableErr, and only its result reaches the log.
            table.ChangeTableErr rsp = UtilNet.DeserializeNetMsg<table.ChangeTableErr>(msg);
            if (rsp == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", rsp.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoChangeTableErrRsp(rsp);
        }

        /// <summary>
        /// 查询自定义游戏桌列表的响应
        /// </summary>
        /// <param name="msg"></param>
        public void HandleQueryCustomTableListAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("查询自定义游戏桌列表的返回消息"));
            table.QueryCustomTableListAck ack = UtilNet.DeserializeNetMsg<table.QueryCustomTableListAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoQueryCustomTableListAck(ack);
        }

        /// <summary>
        /// 玩家创建自定义游戏桌响应
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleCreateCustomTableAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家创建自定义游戏桌的回复消息"));
            table.CreateCustomTableAck ack = UtilNet.DeserializeNetMsg<table.CreateCustomTableAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoCreateCustomTableAck(ack);
        }

        /// <summary>
        /// 搜索自定义游戏桌的回复消息
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleSearchCustomTableAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("搜索自定义游戏桌的回复消息"));
            table.SearchCustomTableAck ack = UtilNet.DeserializeNetMsg<table.SearchCustomTableAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoSearchCustomTableAck(ack);
        }

        /// <summary>
        /// 桌主更改后的通知的通知消息
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleChangeTableMasterNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("桌主更改后的通知的通知消息"));
            table.ChangeTableMasterNtf ntf = UtilNet.DeserializeNetMsg<table.ChangeTableMasterNtf>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // No fields are appended, so this debug line is just the prefix. The facade gets the
            // whole ChangeTableMasterNtf.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoChangeTableMasterNtf(ntf);
        }

        /// <summary>
        /// 桌主邀请其他玩家后收到的回复消息
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleInviteUserAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("桌主邀请其他玩家后收到的回复消息"));
            table.InviteUserAck ack = UtilNet.DeserializeNetMsg<table.InviteUserAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoInviteUserAck(ack);
        }

        /// <summary>
        /// 被邀请玩家收到的邀请消息
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleInviteUserNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("被邀请玩家收到的邀请消息"));
            table.InviteUserNtf ntf = UtilNet.DeserializeNetMsg<table.InviteUserNtf>(msg);
            if (ntf == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // As with the table-master notification, nothing is appended, so only the prefix is
            // logged.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoInviteUserNtf(ntf);
        }

        /// <summary>
        /// 桌主踢掉本桌玩家后的收到的回复
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleKickOutUserAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("桌主踢掉本桌玩家后的收到的回复"));
            table.KickOutUserAck ack = UtilNet.DeserializeNetMsg<table.KickOutUserAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoKickOutUserAck(ack);
        }

        /// <summary>
        /// 桌主更改本桌密码的回复
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleChangeTablePasswordAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("桌主更改本桌密码的回复"));
            table.ChangeTablePasswordAck ack = UtilNet.DeserializeNetMsg<table.ChangeTablePasswordAck>(msg);
            if (ack == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // 记录响应数据
            sb.AppendFormat("result={0}", ack.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            // 执行后续处理
            Singleton<NetworkAccessFacade>.Instance.DoChangeTablePasswordAck(ack);
        }
    }
}
