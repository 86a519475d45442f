/*
 * Sends the client's game-table requests to the server. Each public method takes one request
 * object and passes it to NetworkManager.SendMsg with its own fixed numeric code and a description
 * that NetworkManager.GenerateSendInfo builds from a Chinese label. It then writes a DEBUG entry
 * to the CSysLog singleton. The methods share no state and can be called in any order, reaching
 * the class through Singleton<TableSendManager>. The log write comes after SendMsg, so an entry is
 * written only once that call has returned.
 */
using table;
using Framework;
using Framework.OSAbstract;


namespace Assets.Scripts.Network.Cmd.SendManager
{
    /// <summary>
    /// 游戏桌协议发送类
    /// </summary>
    public class TableSendManager : Singleton<TableSendManager>
    {
        /// <summary>
        /// Empty constructor: the class has no fields, so nothing has to be set up before any send
        /// method is used.
        /// </summary>
        public TableSendManager()
        {

        }

        /// <summary>
        /// 发送进入游戏桌的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendEnterTableReq(EnterTableReq req)
        {
            // GenerateSendInfo is called twice with the same label, once for the send and once for
            // the log line, rather than reusing one result.
            NetworkManager.SendMsg(req, 11001u, NetworkManager.GenerateSendInfo("发送进入游戏桌的请求"));
            // This is the only log line that adds a request field: for a request with tableid 5 it
            // reads as the generated text followed by ", tableid=5".
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}, tableid={1}", NetworkManager.GenerateSendInfo("发送进入游戏桌的请求"), req.tableid));
        }

        /// <summary>
        /// 发送玩家坐下的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendSitDownReq(SitDownReq req)
        {
            // Same send-then-log order as SendEnterTableReq, but the log carries only the
            // generated text and no field of req.
            NetworkManager.SendMsg(req, 11004u, NetworkManager.GenerateSendInfo("发送玩家坐下的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送玩家坐下的请求")));
        }

        /// <summary>
        /// 发送玩家站起的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendStandUpReq(StandUpReq req)
        {
            // The req object is handed to SendMsg as is; no field is checked or filled in here
            // before sending.
            NetworkManager.SendMsg(req, 11007u, NetworkManager.GenerateSendInfo("发送玩家站起的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送玩家站起的请求")));
        }

        /// <summary>
        /// 发送玩家离开桌子的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendLeaveTableReq(LeaveTableReq req)
        {
            // Codes are literals written into each method, so a new request type needs its own
            // method with its own code.
            NetworkManager.SendMsg(req, 11010u, NetworkManager.GenerateSendInfo("发送玩家离开桌子的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送玩家离开桌子的请求")));
        }

        /// <summary>
        /// 发送玩家换桌子的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendChangeTableReq(ChangeTableReq req)
        {
            // No code repeats within this class; they run from 11001 in SendEnterTableReq up to
            // 11027.
            NetworkManager.SendMsg(req, 11013u, NetworkManager.GenerateSendInfo("发送玩家换桌子的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送玩家换桌子的请求")));
        }

        /// <summary>
        /// 发送查询自定义游戏桌列表的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendQueryCustomTableListReq(QueryCustomTableListReq req)
        {
            // As in the other methods, string.Format with a single {0} only copies the generated
            // description into the log.
            NetworkManager.SendMsg(req, 11015u, NetworkManager.GenerateSendInfo("发送查询自定义游戏桌列表的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送查询自定义游戏桌列表的请求")));
        }

        /// <summary>
        /// 发送玩家创建自定义游戏桌的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendCreateCustomTableReq(CreateCustomTableReq req)
        {
            // A null req reaches SendMsg unchanged, since this method does not check it.
            NetworkManager.SendMsg(req, 11017u, NetworkManager.GenerateSendInfo("发送玩家创建自定义游戏桌的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送玩家创建自定义游戏桌的请求")));
        }

        /// <summary>
        /// 发送搜索自定义游戏桌的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendSearchCustomTableReq(SearchCustomTableReq req)
        {
            // The label text appears twice, once in the send call and once in the log call, and
            // both copies are passed separately.
            NetworkManager.SendMsg(req, 11019u, NetworkManager.GenerateSendInfo("发送搜索自定义游戏桌的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送搜索自定义游戏桌的请求")));
        }

        /// <summary>
        /// 发送桌主邀请其他玩家的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendInviteUserReq(InviteUserReq req)
        {
            // Sending and logging both happen on the calling thread, in that order.
            NetworkManager.SendMsg(req, 11022u, NetworkManager.GenerateSendInfo("发送桌主邀请其他玩家的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送桌主邀请其他玩家的请求")));
        }

        /// <summary>
        /// 发送桌主踢走本桌玩家的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendKickOutUserReq(KickOutUserReq req)
        {
            // No return value: the method reports nothing back to its caller about the send.
            NetworkManager.SendMsg(req, 11025u, NetworkManager.GenerateSendInfo("发送桌主踢走本桌玩家的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送桌主踢走本桌玩家的请求")));
        }

        /// <summary>
        /// 发送桌主修改游戏桌密码的请求
        /// </summary>
        /// <param name="req"></param>
        public void SendChangeTablePasswordReq(ChangeTablePasswordReq req)
        {
            // The log line contains only the generated description; none of req's fields are
            // written.
            NetworkManager.SendMsg(req, 11027u, NetworkManager.GenerateSendInfo("发送桌主踢走本桌玩家的请求"));
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("{0}", NetworkManager.GenerateSendInfo("发送桌主踢走本桌玩家的请求")));
        }
    }
}
