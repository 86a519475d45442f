/*
 * Turns each typed lobby or club request object into one outgoing network message and one debug
 * log entry. Every public method follows the same sequence. It builds a header from
 * NetworkManager.GenerateSendInfo with a short label, then passes the request, a fixed unsigned
 * constant and that header to NetworkManager.SendMsg. It then appends selected request fields to
 * the same builder and writes the whole text to CSysLog at DEBUG level. Since SendMsg gets
 * sb.ToString() before the fields are appended, it sees only the header while the log sees header
 * plus fields; SendDonateCoinReq is the one method that appends before sending. The class keeps no
 * state between calls, so its methods can be called in any order.
 */
using System;
using Framework.OSAbstract;
using Assets.Scripts.Network;
using System.Text;
using Framework;

namespace Assets.Scripts.Network.Cmd.SendManager
{
    /// <summary>
    /// Derives from Singleton&lt;LobbySendManager&gt; and declares no fields; every method is a
    /// self-contained wrapper whose only effects are one SendMsg call and one log write.
    /// </summary>
    public class LobbySendManager : Singleton<LobbySendManager>
    {
        /// <summary>
        /// Empty because the class has nothing to initialise; all data used by a send comes from
        /// the request passed in.
        /// </summary>
        public LobbySendManager()
       {
        }

        /// <summary>
        /// 向大厅服发送登陆请求
        /// </summary>
        public void SendLoginReq(lobby.LoginReq req)
        {
            // The builder is seeded with the GenerateSendInfo text plus " , ", so the same prefix
            // reaches both SendMsg and the log written at the end.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("登陆游戏请求")));
            // SendMsg receives a snapshot of the builder taken at this point, so logintype,
            // loginname and the env fields appended below appear only in the log text, not in the
            // string SendMsg gets.
            NetworkManager.SendMsg(req, 10001u, sb.ToString());
            sb.AppendFormat("logintype={0}, loginname={1}, ", req.logintype, req.loginname);
            // env may be absent on the request; when it is null only logintype and loginname are
            // logged and no env member is read.
            if (null != req.env)
            {
                // All seven device fields are written on one line; phonetype is printed without
                // the env. prefix even though its value is read from req.env like the others.
                sb.AppendFormat("env.deviceid={0}, env.imsi={1}, env.phonenumber={2}, env.packagename={3}, env.channel={4}, env.version={5}, phonetype={6}", req.env.deviceid, req.env.imsi,
                    req.env.phonenumber, req.env.packagename, req.env.channel, req.env.version, req.env.phonetype);
            }
            // The log is written after SendMsg has returned, so it describes a request already
            // handed to NetworkManager.
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }


        /// <summary>
        /// 向大厅服发送获取场馆列表请求
        /// </summary>
        public void SendGetRoomListReq(lobby.GetRoomListReq req)
        {
            // Same header pattern as the login request: label text from GenerateSendInfo followed
            // by " , ".
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取场馆列表请求")));
            // Only the header is passed to SendMsg; roomtype is added afterwards and so reaches
            // the log alone.
            NetworkManager.SendMsg(req, 10003u, sb.ToString());
            // roomtype is the only request field this method records.
            sb.AppendFormat("roomtype={0}", req.roomtype);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }


        /// <summary>
        /// 向大厅服发送进入房间请求
        /// </summary>
        public void SendEnterRoomReq(lobby.EnterRoomReq req)
        {
            // Header for the enter-room request, built before any request field is read.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("进入房间请求")));
            // Sent with its own fixed constant; the roomtype and roomlevel text appended next is
            // not part of what SendMsg receives.
            NetworkManager.SendMsg(req, 10005u, sb.ToString());
            // The two values are separated by a space rather than a comma, so the log reads like
            // roomtype=3 roomlevel=2 for a request with those values.
            sb.AppendFormat("roomtype={0} roomlevel={1}", req.roomtype, req.roomlevel);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 向大厅服发送退出房间请求
        /// </summary>
        public void SendLeaveRoomReq(lobby.LeaveRoomReq req)
        {
            // Leaving a room logs no request fields, so the header is the entire log line.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("退出房间请求")));
            NetworkManager.SendMsg(req, 10011u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 向大厅服发送 注册临时用户 请求
        /// </summary>
        public void SendRegisterTempUserReq(lobby.RegisterTempUserReq req)
        {
            // The label says temporary player; the request carries login name, gender flag and
            // image data.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("注册临时玩家请求")));
            // Sent before the wear items are enumerated, so the item loop below affects only the
            // log text.
            NetworkManager.SendMsg(req, 10013u, sb.ToString());
            // Ends with \r\n so the wear item entries that follow start on new lines.
            sb.AppendFormat("loginname={0}, ismale={1}\r\n", req.loginname, req.ismale);
            // Walks req.imagedata.wearitems in order; each item contributes one line to the log.
            foreach (common.UserInfo.ImageData.WearItem item in req.imagedata.wearitems)
            {
                // With wear items 101 and 102 the log gets itemid=101 and itemid=102 on separate
                // lines after the loginname/ismale line.
                sb.AppendFormat("itemid={0}\r\n", item.itemid);
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 向大厅服发送 绑定手机用户 请求
        /// </summary>
        public void SendBindMobileUserReq(lobby.BindUserReq req)
        {
            // Header for binding a mobile user; no request field is read for the log.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("绑定手机用户请求")));
            NetworkManager.SendMsg(req, 10015u, sb.ToString());
            // Appends the literal text verifycode=*** without reading req, so the actual
            // verification code never enters the log; registration and password modification use
            // the same pattern.
            sb.Append("verifycode=***");
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 向大厅服发送 获取验证码 请求
        /// </summary>
        public void SendGetVerifyCodeReq(lobby.GetVerifyCodeReq req)
        {
            // Header for the verify-code request.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("发送获取验证码请求")));
            NetworkManager.SendMsg(req, 10017u, sb.ToString());
            // mobile and type are read from the request and written to the log as plain text after
            // the send.
            sb.AppendFormat("mobile={0} , type={1}", req.mobile, req.type);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 检查玩家要购买的物品 请求
        /// </summary>
        public void SendCheckUserBuyItemReq(lobby.CheckUserBuyItemReq req)
        {
            // Header for checking items a player intends to buy.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("检查玩家要购买的物品")));
            NetworkManager.SendMsg(req, 10055u, sb.ToString());
            // items may be null; then the loop is skipped and only the header is logged. An empty
            // list likewise adds nothing.
            if (null != req.items)
            {
                // i runs from 0 to Count - 1, so the printed position is zero-based.
                for (Int32 i = 0; i < req.items.Count; ++i)
                {
                    // Each entry ends with \n; for items [7, 9] the log shows entry 0 with
                    // itemid=7 and entry 1 with itemid=9 on separate lines. items[i] is formatted
                    // as it stands, so whatever its ToString yields is shown as itemid.
                    sb.AppendFormat("购买的第【{0}】个物品:  itemid={1}\n", i, req.items[i]);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 购买物品请求
        /// </summary>
        public void SendBuyItemReq(lobby.BuyItemReq req)
        {
            // Header for the buy-item request.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("发送购买物品请求")));
            // Only the header goes to SendMsg; the per-item details exist only in the log.
            NetworkManager.SendMsg(req, 10018u, sb.ToString());
            // A null items list skips the loop, leaving just the header in the log.
            if (null != req.items)
            {
                for (Int32 i = 0; i < req.items.Count; ++i)
                {
                    // Entries are appended with no separator, so with two items the second entry's
                    // text starts directly after the first entry's count value on the same line.
                    sb.AppendFormat("购买的第【{0}】个物品:  itemid={1} , validity={2}, count={3}", i, 
                        req.items[i].itemid, req.items[i].validity, req.items[i].count);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送换装请求
        /// </summary>
        public void SendChangeWearItemReq(lobby.ChangeWearItemReq req)
        {
            // Header for changing worn items.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("发送玩家换装请求")));
            NetworkManager.SendMsg(req, 10020u, sb.ToString());
            // modifyitems may be null, in which case nothing beyond the header is logged.
            if (null != req.modifyitems)
            {
                for (Int32 i = 0; i < req.modifyitems.Count; ++i)
                {
                    // Each entry logs wearpos, itemid and weardirection with a zero-based index;
                    // like the buy-item loop, consecutive entries are not separated.
                    sb.AppendFormat("第[{0}]个换装信息为:  wearpos={1} , itemid={2}, weardirection={3}", i, 
                        req.modifyitems[i].wearpos, req.modifyitems[i].itemid, req.modifyitems[i].weardirection);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送获取商城物品列表的请求
        /// </summary>
        public void SendGetShopItemListReq(lobby.GetShopItemListReq req)
        {
            // Header for fetching the shop item list.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取商城物品列表")));
            NetworkManager.SendMsg(req, 10022u, sb.ToString());
            // Logs the category (type, subtype) and the paging pair beginpos/getitemcount, e.g.
            // beginpos=0, getitemcount=20 for a first page of twenty.
            sb.AppendFormat("type={0}, subtype={1}, beginpos={2}, getitemcount={3}", req.type, req.subtype, req.beginpos, req.getitemcount);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送获取玩家背包物品的请求
        /// </summary>
        public void SendGetPackageItemListReq(lobby.GetPackageItemListReq req)
        {
            // Header for fetching the player's package items.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取玩家背包物品的请求")));
            NetworkManager.SendMsg(req, 10024u, sb.ToString());
            // Only the paging fields are logged for this request.
            sb.AppendFormat("beginpos={0}, getitemcount={1}", req.beginpos, req.getitemcount);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 用户签到状态请求
        /// </summary>
        public void SendQuerySignsReq(lobby.QuerySignsReq req)
        {
            // Querying sign-in state logs the header only.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("用户签到状态请求")));
            NetworkManager.SendMsg(req, 10026u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 用户签到请求
        /// </summary>
        public void SendUserSignReq(lobby.UserSignReq req)
        {
            // The sign-in request itself also logs no fields.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("用户签到请求")));
            NetworkManager.SendMsg(req, 10028u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 请求自己的会员信息
        /// </summary>
        public void SendQueryVipInfoReq(lobby.QueryVipInfoReq req)
        {
            // VIP info query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("请求自己的会员信息")));
            NetworkManager.SendMsg(req, 10030u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 购买/续费会员
        /// </summary>
        public void SendBuyVipReq(lobby.BuyVipReq req)
        {
            // Header for buying or renewing VIP.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("购买/续费会员")));
            NetworkManager.SendMsg(req, 10032u, sb.ToString());
            // vip is the only field recorded.
            sb.AppendFormat("vip={0}", req.vip);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 领取会员每天奖励
        /// </summary>
        public void SendTakeVipEveryDayAwardReq(lobby.TakeVipEveryDayAwardReq req)
        {
            // Daily VIP award: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("领取会员每天奖励")));
            NetworkManager.SendMsg(req, 10034u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /*--------------------------邮件相关--------------------------Start--*/
        /// <summary>
        /// 发送 获取未读邮件数量的请求
        /// </summary>
        public void SendQueryNewMailNumReq(lobby.NewmailNumReq req)
        {
            // Header for the unread mail count request; nothing else is logged.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取未读邮件数量的请求")));
            NetworkManager.SendMsg(req, 10052u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取邮件详细内容请求
        /// </summary>
        public void SendMailReq(lobby.MailReq req)
        {
            // Header for reading one mail's details.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取邮件详细内容请求")));
            NetworkManager.SendMsg(req, 10040u, sb.ToString());
            // The mail ID is written after the send, so it appears in the log only.
            sb.AppendFormat("ID={0}", req.ID);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 获取邮件列表请求
        /// </summary>
        public void SendMaillistReq(lobby.MaillistReq req)
        {
            // Mail list request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("获取邮件列表请求")));
            NetworkManager.SendMsg(req, 10038u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 领取附件请求
        /// </summary>
        public void SendMailGetAttachmentsReq(lobby.MailGetAttachmentsReq req)
        {
            // Header for taking mail attachments.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("领取附件请求")));
            NetworkManager.SendMsg(req, 10048u, sb.ToString());
            // Logs the ID of the mail whose attachments are requested.
            sb.AppendFormat("ID={0}", req.ID);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 清除旧邮件请求
        /// </summary>
        public void SendClearOldMailReq(lobby.ClearOldMailReq req)
        {
            // Uses the type name ClearOldMailReq as its label rather than a descriptive phrase, so
            // this log line reads differently from its neighbours.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("ClearOldMailReq")));
            NetworkManager.SendMsg(req, 10050u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------邮件相关--------------------------End--*/

        /*--------------------------任务相关---------------------------Start--*/
        /// <summary>
        /// 发送 查询任务信息请求
        /// </summary>
        public void SendQueryTaskInfoReq(lobby.QueryTaskInfoReq req)
        {
            // Header for querying task information.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("查询任务信息请求")));
            NetworkManager.SendMsg(req, 10043u, sb.ToString());
            // type is the only field recorded.
            sb.AppendFormat("type={0}", req.type);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 领取任务奖励请求
        /// </summary>
        public void SendTakeTaskAwardReq(lobby.TakeTaskAwardReq req)
        {
            // Header for taking a task reward.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("领取任务奖励请求")));
            NetworkManager.SendMsg(req, 10045u, sb.ToString());
            // taskid is logged after the send.
            sb.AppendFormat("taskid={0}", req.taskid);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------任务相关---------------------------End--*/

        /*--------------------------玩家信息---------------------------Start--*/
        /// <summary>
        /// 发送 查询玩家信息请求
        /// </summary>
        public void SendQueryUserInfoReq(lobby.QueryUserInfoReq req)
        {
            // Header for looking up a player.
            StringBuilder sb = new StringBuilder(String.Format("{0} , ", NetworkManager.GenerateSendInfo("查询玩家信息请求")));
            NetworkManager.SendMsg(req, 10057u, sb.ToString());
            // The lookup is logged by displayname.
            sb.AppendFormat("displayname={0}", req.displayname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------玩家信息------------------------End--*/

        /*--------------------------排行榜信息------------------------Start--*/
        /// <summary>
        /// 发送 获取排行榜请求
        /// </summary>
        public void SendGetRankListReq(lobby.GetRankListReq req)
        {
            // From here on the header separator is a bare comma instead of " , "; this changes
            // only the text given to SendMsg and the log, not the request.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取排行榜请求")));
            NetworkManager.SendMsg(req, 10062u, sb.ToString());
            // Logs the list type and the paging pair, e.g. type = 1,beginpos = 0,count = 10.
            sb.AppendFormat("type = {0},beginpos = {1},count = {2}", req.type, req.beginpos, req.count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取排行榜中玩家信息的请求
        /// </summary>
        public void SendGetRankListUserInfoReq(lobby.GetRankListUserInfoReq req)
        {
            // Header for fetching a player's details from a rank list.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取排行榜中玩家信息的请求")));
            NetworkManager.SendMsg(req, 10064u, sb.ToString());
            // The label text prefixes each value with req., while the values themselves are read
            // directly from the request fields.
            sb.AppendFormat("req.ranklisttype = {0},req.pos = {1},req.userid = {2}, req.type = {3}",
                req.ranklisttype, req.pos, req.userid, req.type);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------排行榜信息------------------------End--*/

        /*--------------------------APP前后台------------------------Start--*/
        /// <summary>
        /// 发送 App暂停接收游戏消息请求
        /// </summary>
        public void SendAppPauseReq(lobby.AppPauseReq req)
        {
            // Header for the app-pause request; no fields are logged.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("App暂停接收游戏消息请求")));
            NetworkManager.SendMsg(req, 10059u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 App恢复接收游戏消息请求
        /// </summary>
        public void SendAppResumeReq(lobby.AppResumeReq req)
        {
            // Counterpart of the pause request, likewise logging only the header.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("App恢复接收游戏消息请求")));
            NetworkManager.SendMsg(req, 10060u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------APP前后台------------------------End--*/

        /*--------------------------注册和创建角色信息------------------------Start--*/
        /// <summary>
        /// 发送 注册正式玩家的请求
        /// </summary>
        public void SendRegisterUserReq(lobby.RegisterUserReq req)
        {
            // Header for registering a full player account.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("注册正式玩家的请求")));
            NetworkManager.SendMsg(req, 10067u, sb.ToString());
            // Only the literal verifycode=*** is appended, so the verification code is kept out of
            // the log.
            sb.Append("verifycode=***");
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 创建游戏角色请求
        /// </summary>
        public void SendCreateRoleReq(lobby.CreateRoleReq req)
        {
            // Header for creating a game role.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("创建游戏角色请求")));
            NetworkManager.SendMsg(req, 10069u, sb.ToString());
            // displayname and ismale are logged after the send.
            sb.AppendFormat("displayname={0}, ismale={1}", req.displayname, 
                req.ismale);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------注册和创建角色信息------------------------End--*/
        
        /*--------------------------密码相关------------------------Start--*/
        /// <summary>
        /// 发送 找回密码请求
        /// </summary>
        public void SendFindPasswordReq(lobby.FindPasswordReq req)
        {
            // Header for the find-password request.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("找回密码请求")));
            NetworkManager.SendMsg(req, 10071u, sb.ToString());
            // mobile is logged as plain text.
            sb.AppendFormat("mobile={0}", req.mobile);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 修改密码请求
        /// </summary>
        public void SendModifyPasswordReq(lobby.ModifyPasswordReq req)
        {
            // Header for modifying the password.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("修改密码请求")));
            NetworkManager.SendMsg(req, 10073u, sb.ToString());
            // As with registration, only the literal verifycode=*** is appended and no request
            // field is read.
            sb.Append("verifycode=***");
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------密码相关------------------------End--*/

        /*--------------------------使用道具------------------------Start--*/
        /// <summary>
        /// 发送 使用道具请求
        /// </summary>
        public void SendUseItemReq(lobby.UseItemReq req)
        {
            // Header for using an item.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("使用道具请求")));
            NetworkManager.SendMsg(req, 10075u, sb.ToString());
            // itemid is the only field logged.
            sb.AppendFormat("itemid={0}", req.itemid);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------使用道具------------------------End--*/

        /*--------------------------玩家更改名字------------------------Start--*/
        /// <summary>
        /// 发送 玩家更改名字
        /// </summary>
        public void SendUserChangeNameReq(lobby.UserChangeNameReq req)
        {
            // Header for the name change request.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家更改名字")));
            NetworkManager.SendMsg(req, 10077u, sb.ToString());
            // The requested new name is logged after the send.
            sb.AppendFormat("newname={0}", req.newname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        /*--------------------------玩家更改名字------------------------End--*/
        /*--------------------------玩家查询对应场馆是否有门票------------------------Start--*/
        /// <summary>
        /// 发送 玩家查询对应场馆是否有门票(SNG)
        /// </summary>
        public void SendQueryRoomTicketReq(lobby.QueryRoomTicketReq req)
        {
            // Header for checking whether the player holds a ticket for a room.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家查询对应场馆是否有门票(SNG)")));
            NetworkManager.SendMsg(req, 10079u, sb.ToString());
            // roomtype and roomlevel identify the room being checked.
            sb.AppendFormat("roomtype={0}, roomlevel={1}", req.roomtype, req.roomlevel);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 购买钻石的请求
        /// </summary>
        public void SendBuyDiamondReq(lobby.BuyDiamondReq req)
        {
            // Header for the diamond purchase request.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("购买钻石的请求")));
            NetworkManager.SendMsg(req, 10036u, sb.ToString());
            // paychannel and payresult are logged after the send.
            sb.AppendFormat("paychannel={0}, payresult={1}", req.paychannel, req.payresult);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取俱乐部列表..
        /// </summary>
        public void SendQueryClubListReq(club.GetClubListReq req)
        {
            // First of the club requests; these take club.* request types and 13000-range
            // constants, while the lobby requests use 10000-range constants.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取俱乐部列表..")));
            NetworkManager.SendMsg(req, 13001u, sb.ToString());
            // Logs the paging pair for the club list.
            sb.AppendFormat("beginpos={0}, count={1}", req.beginpos, req.count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 搜索俱乐部..
        /// </summary>
        public void SendSearchClubReq(club.SearchClubReq req)
        {
            // Header for searching clubs.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("搜索俱乐部..")));
            NetworkManager.SendMsg(req, 13003u, sb.ToString());
            // The search term is written as search name=... .
            sb.AppendFormat("search name={0}", req.name);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 创建俱乐部..
        /// </summary>
        public void SendCreateClubReq(club.CreateClubReq req)
        {
            // Header for creating a club.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("创建俱乐部..")));
            NetworkManager.SendMsg(req, 13005u, sb.ToString());
            // clubname and clubimage are logged after the send.
            sb.AppendFormat("clubname={0}, clubimage={1}", req.clubname, req.clubimage);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 申请加入俱乐部..
        /// </summary>
        public void SendApplyJoinClubReq(club.ApplyJoinClubReq req)
        {
            // Club join application: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("申请加入俱乐部..")));
            NetworkManager.SendMsg(req, 13007u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取我的俱乐部..
        /// </summary>
        public void SendGetMyClubReq(club.GetMyClubReq req)
        {
            // Own-club request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取我的俱乐部..")));
            NetworkManager.SendMsg(req, 13009u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 俱乐部每日签到..
        /// </summary>
        public void SendClubSignReq(club.ClubSignReq req)
        {
            // Club daily sign-in: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("俱乐部每日签到..")));
            NetworkManager.SendMsg(req, 13011u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 修改俱乐部信息..
        /// </summary>
        public void SendModifyClubInfoReq(club.ModifyClubInfoReq req)
        {
            // Club info modification logs no request fields.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("修改俱乐部信息..")));
            NetworkManager.SendMsg(req, 13013u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 解散俱乐部..
        /// </summary>
        public void SendDismissClubReq(club.DismissClubReq req)
        {
            // Club dismissal: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("解散俱乐部..")));
            NetworkManager.SendMsg(req, 13015u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 退出俱乐部..
        /// </summary>
        public void SendQuitClubReq(club.QuitClubReq req)
        {
            // Leaving a club: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("退出俱乐部..")));
            NetworkManager.SendMsg(req, 13018u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取俱乐部成员列表..
        /// </summary>
        public void SendGetClubMemberListReq(club.GetClubMemberListReq req)
        {
            // Member list request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取俱乐部成员列表..")));
            NetworkManager.SendMsg(req, 13021u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取俱乐部成员数据..
        /// </summary>
        public void SendGetClubMemberInfoReq(club.GetClubMemberInfoReq req)
        {
            // Single member info request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取俱乐部成员数据..")));
            NetworkManager.SendMsg(req, 13023u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 踢出俱乐部成员..
        /// </summary>
        public void SendKickoutClubMemberReq(club.KickoutClubMemberReq req)
        {
            // Kicking a member logs no request fields.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("踢出俱乐部成员..")));
            NetworkManager.SendMsg(req, 13025u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取申请成为俱乐部成员列表..
        /// </summary>
        public void SendGetApplicationListReq(club.GetApplicationListReq req)
        {
            // Applicant list request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取申请成为俱乐部成员列表..")));
            NetworkManager.SendMsg(req, 13028u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取申请成为俱乐部成员的玩家数据..
        /// </summary>
        public void SendGetApplicationUserInfoReq(club.GetApplicationUserInfoReq req)
        {
            // Applicant info request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取申请成为俱乐部成员的玩家数据..")));
            NetworkManager.SendMsg(req, 13030u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 获取俱乐部购买钻石，额外钻石..
        /// </summary>
        public void SendBuyDiamondPrivilegeReq(lobby.BuyDiamondPrivilegeReq req)
        {
            // Grouped with the club methods but takes a lobby request type and a 10000-range
            // constant.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("获取俱乐部购买钻石，额外钻石..")));
            NetworkManager.SendMsg(req, 10081u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 同意成为俱乐部成员..
        /// </summary>
        public void SendAcceptClubMemberReq(club.AcceptClubMemberReq req)
        {
            // Accepting a club member: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("同意成为俱乐部成员..")));
            NetworkManager.SendMsg(req, 13032u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 拒绝成为俱乐部成员消息..
        /// </summary>
        public void SendRefuseClubMemberReq(club.RefuseClubMemberReq req)
        {
            // Refusing a club member: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("拒绝成为俱乐部成员消息..")));
            NetworkManager.SendMsg(req, 13035u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 查询今日分享次数的请求..
        /// </summary>
        public void SendQueryShareCountReq(lobby.QueryShareCountReq req)
        {
            // Share count query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("查询今日分享次数的请求..")));
            NetworkManager.SendMsg(req, 10083u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 玩家分享信息消息的请求..
        /// </summary>
        public void SendUserShareReq(lobby.UserShareReq req)
        {
            // Share request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家分享信息消息的请求..")));
            NetworkManager.SendMsg(req, 10085u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 发送 玩家查询看广告得钻石次数的请求..
        /// </summary>
        public void SendQueryWatchADCountReq(lobby.QueryWatchADCountReq req)
        {
            // Ad watch count query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家查询看广告得钻石次数的请求..")));
            NetworkManager.SendMsg(req, 10087u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 发送 玩家观看广告消息的请求..
        /// </summary>
        public void SendUserWatchADReq(lobby.UserWatchADReq req)
        {
            // Ad watch request: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家观看广告消息的请求..")));
            NetworkManager.SendMsg(req, 10089u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家查询ShowGirl的ID消息
        /// </summary>
        public void SendQueryShowGirlIDReq(lobby.QueryShowGirlIDReq req)
        {
            // ShowGirl ID query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家查询ShowGirl的ID消息")));
            NetworkManager.SendMsg(req, 10097u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家查询ShowGirl视频信息消息
        /// </summary>
        public void SendQueryShowGirlVideoReq(lobby.QueryShowGirlVideoReq req)
        {
            // Header for querying ShowGirl videos.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家查询ShowGirl视频信息消息")));
            NetworkManager.SendMsg(req, 10099u, sb.ToString());
            // Logs which girl and which slice of videos is requested, e.g. video_begin_index=0,
            // video_count=10.
            sb.AppendFormat("girl_id={0}, video_begin_index={1}, video_count={2}", req.girl_id, req.video_begin_index, req.video_count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 解锁ShowGirl某个视频消息
        /// </summary>
        public void SendUnlockShowGirlVideoReq(lobby.UnlockShowGirlVideoReq req)
        {
            // Video unlock request logs no fields.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("解锁ShowGirl某个视频消息")));
            NetworkManager.SendMsg(req, 10101u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家查询钻石兑换金币档位消息
        /// </summary>
        public void SendQueryDiamondToCoinInfoReq(lobby.QueryDiamondToCoinInfoReq req)
        {
            // Header for querying diamond-to-coin tiers; nothing else is logged.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家查询钻石兑换金币档位消息")));
            NetworkManager.SendMsg(req, 10091u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家使用钻石兑换金币消息
        /// </summary>
        public void SendConvertDiamondIntoCoinReq(lobby.ConvertDiamondIntoCoinReq req)
        {
            // Diamond-to-coin conversion: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家使用钻石兑换金币消息")));
            NetworkManager.SendMsg(req, 10093u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家给服务器留言请求
        /// </summary>
        public void SendUserLeaveMessageReq(lobby.UserLeaveMessageReq req)
        {
            // Message to the server: header only; the message content is not logged.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家给服务器留言请求")));
            NetworkManager.SendMsg(req, 10095u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 客户端获取网红金币数据
        /// </summary>
        public void SendGetGirlInfoReq(lobby.QueryShowGirlCoinReq req)
        {
            // Coin data query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("客户端获取网红金币数据")));
            NetworkManager.SendMsg(req, 10103u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 玩家向网红赠送金币
        /// </summary>
        public void SendDonateCoinReq(lobby.DonateCoinToShowGirlReq req)
        {
            // Header for donating coins.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("玩家向网红赠送金币")));
            // Appended before the send, so unlike every other method the text SendMsg receives
            // already includes girl_id and coin; the \n puts the coin amount on its own line.
            sb.Append("网红ID：" + req.girl_id + "\n赠送金币的数量：" + req.coin);
            // SendMsg and the log receive the same full text here because nothing is appended
            // after this call.
            NetworkManager.SendMsg(req, 10105u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 客户端获取兑换列表
        /// </summary>
        public void SendQueryExchangeReq(lobby.QueryExchangePrizeReq req)
        {
            // Exchange list query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("客户端获取兑换列表")));
            NetworkManager.SendMsg(req, 10107u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 客户端获取玩家联系信息
        /// </summary>
        public void SendQueryContactInfoReq(lobby.QueryContactInfoReq req)
        {
            // Contact info query: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("客户端获取玩家联系信息")));
            NetworkManager.SendMsg(req, 10109u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
        
        /// <summary>
        /// 客户端修改玩家联系信息
        /// </summary>
        public void SendEditContactInfoReq(lobby.EditContactInfoReq req)
        {
            // Contact info edit: header only; the edited contact details are not logged.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("客户端修改玩家联系信息")));
            NetworkManager.SendMsg(req, 10111u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 兑换物品 
        /// </summary>
        public void SendApplyForExchangeReq(lobby.ApplyForExchangeReq req)
        {
            // Exchange application: header only.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("兑换物品")));
            NetworkManager.SendMsg(req, 10113u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }

        /// <summary>
        /// 客户端获取兑换记录
        /// </summary>
        public void SendQueryExchangeHistoryReq(lobby.QueryExchangeHistoryReq req)
        {
            // Exchange history query: header only, like the other fieldless requests.
            StringBuilder sb = new StringBuilder(String.Format("{0},", NetworkManager.GenerateSendInfo("客户端获取兑换记录")));
            NetworkManager.SendMsg(req, 10115u, sb.ToString());
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
        }
    }
}
