/*
 * Decodes lobby and club replies and pushes that arrive as raw byte arrays, writes their contents
 * to the system log, and hands the decoded objects to NetworkAccessFacade. RegiterFunc binds each
 * numeric message id to one handler on the CmdMsgHandleManager singleton. Most handlers follow one
 * path: seed a StringBuilder with NetworkManager.GenerateRecvInfo, decode with
 * UtilNet.DeserializeNetMsg, log an error and stop when that yields null, append chosen fields,
 * write the text through CSysLog, then forward. The class holds no fields, so the only shared
 * state is in those singletons. Some handlers drop failure results before forwarding, and the
 * kick-out handler shows a tip box instead of forwarding.
 */
using System.Collections.Generic;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.OSAbstract;
using Framework.SocketMsgHandle;
using UnityEngine;
using System.Text;
using System;
using Assets.Scripts.Manager.Config;
namespace Assets.Scripts.Network.Cmd.Server
{
    /// <summary>
    /// 大厅收到的回复消息
    /// </summary>
    public class CmdServerLobby : CmdMsgHandleBase
    {

        /// <summary>
        /// Does no setup of its own; handlers are bound only when RegiterFunc is called.
        /// </summary>
        public CmdServerLobby()
        {

        }

        /// <summary>
        /// Binds message ids to handlers on CmdMsgHandleManager, so dispatch through the manager
        /// reaches these methods only after this has run. No id appears twice in this list and each
        /// handler is bound once. Ids in the 10xxx range go to handlers that decode lobby.* types,
        /// and ids in the 13xxx range go to handlers that decode club.* types.
        /// </summary>
        public override void RegiterFunc()
        {
            // Login, room list, enter-room, leave-room and kick-out ids. Of these,
            // HandleKickOutNtf is the only handler in the class that does not forward to
            // NetworkAccessFacade.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10002u, HandleLoginRsp);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10004u, HandleGetRoomListRsp);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10006u, HandleEnterRoomAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10012u, HandleLeaveRoomNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10008u, HandleKickOutNtf);

            // Temporary-account registration and mobile binding replies.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10014u, HandleRegisterTempUserAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10016u, HandleBindMobileUserAck);


            // Shop, sign-in, vip, mail, task, player info and leaderboard ids. The order of the
            // list does not match the numeric order of the ids.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10019u, HandleBuyItemAck);
            // HandleCheckUserBuyItemAck and HandleBuyItemAck are the only handlers here that pass
            // msgid on to the facade together with the decoded reply.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10056u, HandleCheckUserBuyItemAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10021u, HandleChangeWearItemAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10023u, HandleGetShopItemListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10025u, HandleGetPackageItemListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10027u, HandleQuerySignsAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10029u, HandleUserSignAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10031u, HandleQueryVipInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10033u, HandleBuyVipAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10035u, HandleTakeVipEveryDayAwardAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10037u, HandleBuyDiamondAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10047u, HandleNewMailNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10041u, HandleMailAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10039u, HandleMaillistAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10049u, HandleMailGetAttachmentsAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10053u, HandleNewMailNumAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10051u, HandleClearOldMailAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10042u, HandleUserLevelUpNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10044u, HandleQueryTaskInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10046u, HandleTakeTaskAwardAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10054u, HandleTaskCompletedNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10058u, HandleQueryUserInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10063u, HandleGetRankListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10065u, HandleGetRankListUserInfoAck);

            // Reply the server sends when the app comes back to the foreground, as the handler's
            // log label says.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10061u, HandleAppResumeAck);

            // Account flows: verification code, full registration, role creation, password
            // recovery and change, item use, rename and the SNG room ticket query.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10066u, HandleGetVerifyCodeAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10068u, HandleRegisterUserAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10070u, HandleCreateRoleAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10072u, HandleFindPasswordAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10074u, HandleModifyPasswordAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10076u, HandleUseItemAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10078u, HandleUserChangeNameAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10080u, HandleQueryRoomTicketAck);

            // Share-count query and share result.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10084u, HandleQueryShareCountAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10086u, HandleUserShareAck);

            // Ad-view counts and results, followed by the ShowGirl id, video list and video unlock
            // replies.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10088u, HandleQueryWatchADCountAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10090u, HandleUserWatchADAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10098u, HandleQueryShowGirlIDAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10100u, HandleQueryShowGirlVideoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10102u, HandleUnlockShowGirlVideoAck);

            // Diamond-to-coin tier query and the conversion itself.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10092u, HandleQueryDiamondToCoinInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10094u, HandleConvertDiamondIntoCoinAck);

            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10096u, HandleUserLeaveMessageAckAck);

            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10082u, HandleBuyDiamondPrivilegeAck);

            // Club ids. Every club handler logs only its label and passes the whole club.* object
            // on without printing any fields.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13002u, HandleGetClubListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13004u, HandleSearchClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13006u, HandleCreateClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13008u, HandleApplyJoinClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13037u, HandleJoinClubNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13010u, HandleGetMyClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13012u, HandleClubSignAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13014u, HandleModifyClubInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13016u, HandleDismissClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13017u, HandleDismissClubNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13019u, HandleQuitClubAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13020u, HandleQuitClubNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13022u, HandleGetClubMemberListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13024u, HandleGetClubMemberInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13026u, HandleKickoutClubMemberAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13027u, HandleKickoutClubMemberNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13029u, HandleGetApplicationListAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13031u, HandleGetApplicationUserInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13033u, HandleAcceptClubMemberAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13034u, HandleAcceptClubMemberNtf);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(13036u, HandleRefuseClubMemberAck);

            //大厅的点赞显示
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10104u, HandleGetGirlInfoData);
            // Donation and prize-exchange ids. Unlike most other handlers, several of these drop
            // replies with a failure result instead of forwarding them.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10106u, HandleDonateCoin);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10108u, HandleQueryExchangeAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10110u, HandleQueryContactInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10112u, HandleEditContactInfoAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10114u, HandleApplyForExchangeAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10116u, HandleQueryExchangeHistoryAck);

            // Server-initiated pushes: free-form real-time notices and forced logout. Both
            // handlers write their log at ERR level.
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10117u, HandleServerNoticeAck);
            CmdMsgHandleManager.Instance.AddMsgHandleFunc(10120u, HandleLogoutNtfAck);
        }
        #region 推送
        /// <summary>
        /// Handles the forced-logout push. It appends the notice's type to the label, writes the
        /// text at ERR level, and hands the whole notice to DoLogoutNtfFuc.
        /// </summary>
        private void HandleLogoutNtfAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("服务器推送logout消息") );

            lobby.LogoutNtf logoutNtf = UtilNet.DeserializeNetMsg<lobby.LogoutNtf>(msg);
            sbRecvMsg.AppendFormat("type:{0}", logoutNtf.type);
            CSysLog.Instance.Write(SysLogLevel.ERR, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoLogoutNtfFuc(logoutNtf);
        }
        /// <summary>
        /// Handles a real-time notice. The log text depends on messagetype: TEXT appends the notice
        /// text, REWARD appends one line per award, and any other type leaves only the label. In
        /// every one of these cases a decoded notice still reaches DoRealTimeMessageFuc.
        /// </summary>
        private void HandleServerNoticeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("服务器推送消息"));

            lobby.RealTimeMessageNtf realTimeMessageNtf = UtilNet.DeserializeNetMsg<lobby.RealTimeMessageNtf>(msg);
            if (realTimeMessageNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            // messagetype is held as an int, so each enum member is cast to int before the
            // comparison.
            if(realTimeMessageNtf.messagetype == (int)lobby.RealTimeMessageNtf.MessageType.TEXT )
            {
                sbRecvMsg.Append("\n" + realTimeMessageNtf.text); //加换行符，因为第一行是log文本
            }
            else if(realTimeMessageNtf.messagetype == (int)lobby.RealTimeMessageNtf.MessageType.REWARD)
            {
                // Each award becomes its own line with type, count and total. For example, two
                // awards give the label followed by two reward lines.
                List<lobby.TaskAward> awards = realTimeMessageNtf.awards;
                foreach (var award in awards)
                {
                    sbRecvMsg.AppendFormat("\n reward_type:{0},reward_count:{1},reward_total:{2}", award.type, award.count, award.total);
                }
            }

            // ERR level is used even for an ordinary notice, the same level the logout push uses.
            CSysLog.Instance.Write(SysLogLevel.ERR, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoRealTimeMessageFuc(realTimeMessageNtf);
        }
        #endregion
        #region 兑换
        /// <summary>
        /// Handles the exchange-history reply. A FAILED result writes a fixed error text without
        /// the receive label and returns, so DoQueryExchangeHistoryAckFuc only receives replies
        /// that are not FAILED.
        /// </summary>
        private void HandleQueryExchangeHistoryAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("获取兑换记录")); 
            
            lobby.QueryExchangeHistoryAck queryExchangeHistoryAck = UtilNet.DeserializeNetMsg<lobby.QueryExchangeHistoryAck>(msg);
            if (queryExchangeHistoryAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            if (queryExchangeHistoryAck.result == (int)lobby.QueryExchangeHistoryAck.Result.FAILED)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "服务器返回失败的消息");
                return;
            }
            // One line per transaction with item id, item name, user name, time and state. For
            // example, three transactions add three lines after the label, each framed by line
            // breaks.
            for (int i = 0; i < queryExchangeHistoryAck.transaction.Count; i++)
            {
                sbRecvMsg.AppendFormat(" \nitemid={0},itemname={1},username={2},Time={3},state={4}\n",
                                              queryExchangeHistoryAck.transaction[i].itemid,
                                              queryExchangeHistoryAck.transaction[i].itemname,
                                              queryExchangeHistoryAck.transaction[i].username,
                                              queryExchangeHistoryAck.transaction[i].time,
                                              queryExchangeHistoryAck.transaction[i].state
                                            );
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryExchangeHistoryAckFuc(queryExchangeHistoryAck);
        }
        /// <summary>
        /// Handles the reply to an exchange request. Three result codes end the handler early with
        /// their own fixed error text: FAILED, ITEM_ERROR (invalid item id) and TICKET_INSUFFICENT
        /// (not enough exchange tickets). Only replies with any other result are logged and passed
        /// to DoApplyForExchangeAckFuc, so the facade never receives those three outcomes.
        /// </summary>
        private void HandleApplyForExchangeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家兑换物品操作"));

            lobby.ApplyForExchangeAck applyforexchangeAck = UtilNet.DeserializeNetMsg<lobby.ApplyForExchangeAck>(msg);
            if (applyforexchangeAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            if (applyforexchangeAck.result == (int)lobby.ApplyForExchangeAck.Result.FAILED)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "服务器返回失败的消息");
                return;
            }
            else if (applyforexchangeAck.result == (int)lobby.ApplyForExchangeAck.Result.ITEM_ERROR)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "无效的物品ID");
                return;
            }
            else if (applyforexchangeAck.result == (int)lobby.ApplyForExchangeAck.Result.TICKET_INSUFFICENT)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "没有足够的兑换券");
                return;
            }
         

            // At this point result is none of the three rejected codes, so the logged result is
            // whatever other value the server sent, followed by the player's userticket.
            sbRecvMsg.AppendFormat(" \nresult={0},userticket={1}\n",
                                          applyforexchangeAck.result,
                                          applyforexchangeAck.userticket
                                          );
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoApplyForExchangeAckFuc(applyforexchangeAck);
        }

        /// <summary>
        /// Handles the reply after the player edits contact details. No payload field is logged; on
        /// success only the label is written at DEBUG level. A FAILED reply is logged with a fixed
        /// text and is not forwarded.
        /// </summary>
        private void HandleEditContactInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家修改联系信息"));

            lobby.EditContactInfoAck EditContactInfoAck = UtilNet.DeserializeNetMsg<lobby.EditContactInfoAck>(msg);
            if (EditContactInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            if (EditContactInfoAck.result == (int)lobby.EditContactInfoAck.Result.FAILED)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "服务器返回失败的消息");
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoEditContactInfoAckFuc(EditContactInfoAck);
        }
        /// <summary>
        /// Handles the contact-details query. When the result is not FAILED, it logs name, mobile,
        /// account, address and Email on one line and forwards the reply. A FAILED result returns
        /// before either of these steps.
        /// </summary>
        private void HandleQueryContactInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("获取玩家联系信息"));

            lobby.QueryContactInfoAck QueryContactInfoAck = UtilNet.DeserializeNetMsg<lobby.QueryContactInfoAck>(msg);
            if (QueryContactInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            if (QueryContactInfoAck.result == (int)lobby.QueryContactInfoAck.Result.FAILED)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "服务器返回失败的消息");
                return;
            }

            sbRecvMsg.AppendFormat(" \nname={0},mobile={1},account={2},address={3},Email={4} ",
                                            QueryContactInfoAck.name,
                                            QueryContactInfoAck.mobile,
                                            QueryContactInfoAck.account,
                                            QueryContactInfoAck.address,
                                            QueryContactInfoAck.Email
                                            );
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryContactInfoAckFuc(QueryContactInfoAck);
        }

        /// <summary>
        /// Handles the list of exchangeable prizes. When the result is not FAILED, it logs the
        /// prize count, then one line per prize with item id, ticket, value (printed under the name
        /// count), name, photo URL and expiry time. For example, three prizes log itemCount=3
        /// followed by three prize lines.
        /// </summary>
        private void HandleQueryExchangeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("获取兑换物品响应"));

            lobby.QueryExchangePrizeAck queryexchangeprizeack = UtilNet.DeserializeNetMsg<lobby.QueryExchangePrizeAck>(msg);
            if (queryexchangeprizeack == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            if (queryexchangeprizeack.result == (int)lobby.QueryExchangePrizeAck.Result.FAILED)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, "服务器返回失败的消息");
                return;
            }

            sbRecvMsg.AppendFormat(" \nitemCount={0}, ", queryexchangeprizeack.prize.Count);
            for (int i = 0; i < queryexchangeprizeack.prize.Count; i++)
            {
                sbRecvMsg.AppendFormat("\nID={0},ticket = {1},count={2},name={3},photo_url={4},expiredtime={5}  \r\n" ,
                                            queryexchangeprizeack.prize[i].itemid,
                                            queryexchangeprizeack.prize[i].ticket,
                                            queryexchangeprizeack.prize[i].value,
                                            queryexchangeprizeack.prize[i].name,
                                            queryexchangeprizeack.prize[i].photo_url,
                                            queryexchangeprizeack.prize[i].expiredtime);
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryExchangeAck(queryexchangeprizeack);
        }
        #endregion

        #region 点赞显示
        /// <summary>
        /// 用户向网红赠送金币
        /// </summary>
        private void HandleDonateCoin(int msgid, byte[] msg)
        {
            // Handles the result of donating coins to the girl named by girl_id. FAILED logs
            // girl_id and the player's remaining coins, NOGIRL logs that the server has no such
            // girl, and both return without forwarding. Any other result logs girl_id, the girl's
            // total coins and the player's remaining coins at DEBUG level, then passes the reply
            // to DoDonateCoinAck.
            StringBuilder strRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家向网红赠送金币结果"));

            lobby.DonateCoinToShowGirlAck donateCoinToShowGirlAck = UtilNet.DeserializeNetMsg<lobby.DonateCoinToShowGirlAck>(msg);
            if (donateCoinToShowGirlAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", strRecvMsg.ToString()));
                return;
            }
            // On this failure path the log keeps userleftcoin, so the player's balance after the
            // failed attempt is still recorded.
            if (donateCoinToShowGirlAck.result == (int)lobby.DonateCoinToShowGirlAck.Result.FAILED)
            {
                strRecvMsg.AppendFormat("result: girl_id={0}, leftcoin={1}\r\n", donateCoinToShowGirlAck.girl_id, donateCoinToShowGirlAck.userleftcoin);
                strRecvMsg.Append("服务器返回失败的消息");
                CSysLog.Instance.Write(SysLogLevel.ERR, strRecvMsg.ToString());
                return;
            }
            if (donateCoinToShowGirlAck.result == (int)lobby.DonateCoinToShowGirlAck.Result.NOGIRL)
            {
                strRecvMsg.Append("服务器消息没有这个网红的信息");
                CSysLog.Instance.Write(SysLogLevel.ERR, strRecvMsg.ToString());
                return;
            }
            strRecvMsg.AppendFormat("result: girl_id={0},girl_coin={1} leftcoin={2}\r\n", donateCoinToShowGirlAck.girl_id, donateCoinToShowGirlAck.girltotalcoin, donateCoinToShowGirlAck.userleftcoin);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, strRecvMsg.ToString());
            

            NetworkAccessFacade.Instance.DoDonateCoinAck(donateCoinToShowGirlAck);
        }

        /// <summary>
        /// 获取网红将获得的金币数
        /// </summary>
        private void HandleGetGirlInfoData(int msgid, byte[] msg)
        {
            // Handles the query for how many coins each girl gains. The reply reaches
            // DoGetGirlHeartValueAck only when result is not FAILED and equals 0. A result that is
            // neither of these passes both checks, logs nothing and forwards nothing.
            StringBuilder strRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("获取网红赠送金币信息的响应"));

            lobby.QueryShowGirlCoinAck queryShowGirlCoinAck = UtilNet.DeserializeNetMsg<lobby.QueryShowGirlCoinAck>(msg);
            if (queryShowGirlCoinAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", strRecvMsg.ToString()));
                return;
            }
            if (queryShowGirlCoinAck.result == (int)lobby.QueryShowGirlCoinAck.Result.FAILED)
            {
                strRecvMsg.Append("服务器返回失败的消息");
                CSysLog.Instance.Write(SysLogLevel.ERR, strRecvMsg.ToString());
                return;
            }
            // Each girl adds one girl_id/gaincoin line, so two girls give two lines before the
            // DEBUG write.
            if (queryShowGirlCoinAck.result == 0)
            {
                foreach (var item in queryShowGirlCoinAck.girls)
                {
                    strRecvMsg.AppendFormat("girlinfo: girl_id={0}, gaincoin={1}\r\n", item.girl_id, item.gaincoin);
                }
                CSysLog.Instance.Write(SysLogLevel.DEBUG, strRecvMsg.ToString());


                NetworkAccessFacade.Instance.DoGetGirlHeartValueAck(queryShowGirlCoinAck);
            }
        }
        #endregion
        /// <summary>
        /// 处理玩家登陆成功后的回复
        /// </summary>
        public void HandleLoginRsp(int msgid, byte[] msg)
        {
            // Logs the login reply and forwards it to DoLoginRsp whenever it decodes, whatever the
            // result. On SUCCESSFUL it prints the nested user profile section by section. Any
            // other result prints only noticemsg.
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("登陆游戏返回的响应"));

            lobby.LoginAck loginAck = UtilNet.DeserializeNetMsg<lobby.LoginAck>(msg);
            if (loginAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }

            sbRecvMsg.AppendFormat("result={0}\r\n", loginAck.result);
            if (loginAck.result == (int)lobby.LoginAck.Result.SUCCESSFUL)
            {
                // A successful reply is expected to carry userinfo with vipdata, currencydata,
                // gamedata, imagedata, snggamedata, packagedata and maildata, because each of them
                // is dereferenced here without a null check.
                sbRecvMsg.AppendFormat("userinfo: logintype={0}, loginname={1}, displayname={2}, ismale={3}, userid={4}, lastsigntime={5}\r\n", loginAck.userinfo.logintype, loginAck.userinfo.loginname, loginAck.userinfo.displayname, loginAck.userinfo.ismale, loginAck.userinfo.userid, loginAck.userinfo.lastsigntime);
                sbRecvMsg.AppendFormat("userinfo.vipdata: vip={0}, leftviptime={1}, endtime={2}, discount={3}\r\n", loginAck.userinfo.vipdata.vip, loginAck.userinfo.vipdata.leftviptime, loginAck.userinfo.vipdata.endtime, loginAck.userinfo.vipdata.discount);
                sbRecvMsg.AppendFormat("userinfo.currencydata: coin={0}, diamond={1}, ticket={2}\r\n", loginAck.userinfo.currencydata.coin, loginAck.userinfo.currencydata.diamond, loginAck.userinfo.currencydata.ticket);
                sbRecvMsg.AppendFormat("userinfo.gamedata: win={0}, loss={1}, draw={2}, exp={3}, level={4}, maxhandname={5}, maxwincoin={6}, rank={7}\r\n", loginAck.userinfo.gamedata.win, loginAck.userinfo.gamedata.loss, loginAck.userinfo.gamedata.draw, loginAck.userinfo.gamedata.exp, loginAck.userinfo.gamedata.level, loginAck.userinfo.gamedata.maxhandname, loginAck.userinfo.gamedata.maxwincoin, loginAck.userinfo.gamedata.rank);
                // The best-hand cards are printed with their index. For example, a five-card hand
                // logs entries [0] through [4], one per line.
                for (int i = 0; i < loginAck.userinfo.gamedata.maxhandcards.Count; i++)
                {
                    sbRecvMsg.AppendFormat("userinfo.gamedata.maxhandcards[{0}]: handcard={1}\r\n", i, loginAck.userinfo.gamedata.maxhandcards[i]);
                }
                sbRecvMsg.AppendFormat("userinfo.imagedata: modeltype={0}, headimage={1}\r\n", loginAck.userinfo.imagedata.modeltype, loginAck.userinfo.imagedata.headimage);
                // Worn items log item id, direction, pos and leftseconds, each indexed from 0.
                for (int i = 0; i < loginAck.userinfo.imagedata.wearitems.Count; i++)
                {
                    sbRecvMsg.AppendFormat("wearitems[{0}]: itemid={1}, direction={2}, pos={3}, leftseconds={4}\r\n", i, loginAck.userinfo.imagedata.wearitems[i].itemid, loginAck.userinfo.imagedata.wearitems[i].direction, loginAck.userinfo.imagedata.wearitems[i].pos, loginAck.userinfo.imagedata.wearitems[i].leftseconds);
                }
                // The empty line separates the worn-item block from the SNG data that follows.
                sbRecvMsg.AppendFormat("\r\n");
                sbRecvMsg.AppendFormat("userinfo.snggamedata: weekpoint={0}, weekrank={1}, totalwin1={2} \r\n", loginAck.userinfo.snggamedata.weekpoint, loginAck.userinfo.snggamedata.weekrank, loginAck.userinfo.snggamedata.totalwin1);

                sbRecvMsg.AppendFormat("userinfo.packagedata:\r\n");
                // Package items log item id, count and leftseconds. An empty package logs only the
                // section header and the blank line after it.
                for (int i = 0; i < loginAck.userinfo.packagedata.items.Count; i++)
                {
                    sbRecvMsg.AppendFormat("packageitems[{0}]: itemid={1}, count={2}, leftseconds={3}\r\n", i, loginAck.userinfo.packagedata.items[i].itemid, loginAck.userinfo.packagedata.items[i].count, loginAck.userinfo.packagedata.items[i].leftseconds);
                }
                sbRecvMsg.AppendFormat("\r\n");

                sbRecvMsg.AppendFormat("userinfo.maildata: newmail={0}\r\n", loginAck.userinfo.maildata.newmail);
            }
            else
            {
                // Without a successful result, the profile is skipped and noticemsg is the only
                // detail in the log.
                sbRecvMsg.AppendFormat("noticemsg={0}", loginAck.noticemsg);
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoLoginRsp(loginAck);
        }



        /// <summary>
        /// Logs the room list reply: the room type first, then two parts per room, its static
        /// basedata settings and its live usercount and needpassword flag. No result code is
        /// checked, so any decoded reply goes to DoGetRoomListRsp.
        /// </summary>
        public void HandleGetRoomListRsp(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("获取房间列表的响应"));

            lobby.GetRoomListAck getRoomListAck = UtilNet.DeserializeNetMsg<lobby.GetRoomListAck>(msg);
            if (getRoomListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg.ToString()));
                return;
            }
            sbRecvMsg.AppendFormat(" roomtype={0},  ", getRoomListAck.roomtype);

            for (int i = 0; i < getRoomListAck.roomlist.Count; i++)
            {
                sbRecvMsg.AppendFormat("roomlist[{0}].basedata : roomtype={1}, roomlevel={2}, roomname={3}, servicefee={4}, sbchips={5}, bbchips={6}, mintakechips={7}, maxtakechips={8},  \r\n",
                    i,
                    getRoomListAck.roomlist[i].basedata.roomtype,
                    getRoomListAck.roomlist[i].basedata.roomlevel,
                    getRoomListAck.roomlist[i].basedata.roomname,
                    getRoomListAck.roomlist[i].basedata.servicefee,
                    getRoomListAck.roomlist[i].basedata.sbchips,
                    getRoomListAck.roomlist[i].basedata.bbchips,
                    getRoomListAck.roomlist[i].basedata.mintakechips,
                    getRoomListAck.roomlist[i].basedata.maxtakechips);

                // This dynamic-data fragment ends without a line break, so it runs straight into
                // the next room's basedata line in the log.
                sbRecvMsg.AppendFormat("roomlist[{0}].dynamicdata : usercount={1},needpassword={2}",
                    i,
                    getRoomListAck.roomlist[i].dynamicdata.usercount,
                    getRoomListAck.roomlist[i].dynamicdata.needpassword
                  );
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetRoomListRsp(getRoomListAck);
        }

        /// <summary>
        /// Handles the enter-room reply. lackcoins is logged first whatever the outcome. A result
        /// other than SUCCESSFUL is written at ERR level with its code. A successful result adds
        /// room details and is written at DEBUG level. In both cases the reply still goes to
        /// DoEnterRoomRsp, so the facade also receives failed attempts.
        /// </summary>
        public void HandleEnterRoomAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(NetworkManager.GenerateRecvInfo("进入房间响应"));

            lobby.EnterRoomAck enterRoomAck = UtilNet.DeserializeNetMsg<lobby.EnterRoomAck>(msg);
            if (enterRoomAck == null)
            {
                // The builder is passed to string.Format directly; Format calls its ToString,
                // giving the same text the other handlers produce with an explicit ToString.
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("lackcoins = {0}", enterRoomAck.lackcoins);

            if (enterRoomAck.result != (int)lobby.EnterRoomAck.Result.SUCCESSFUL)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 消息返回失败[{1}]", sbRecvMsg, enterRoomAck.result));

            }
            else
            {
                sbRecvMsg.AppendFormat("result = {0}, ", enterRoomAck.result);

                // roominfo and sngdata are each optional. A null roominfo skips all room detail,
                // and a room without sngdata logs no entry fee, ticket or award section.
                if (enterRoomAck.roominfo != null)
                {
                    sbRecvMsg.AppendFormat("roomlist.basedata : roomtype={0}, roomlevel={1}, roomname={2}, servicefee={3}, sbchips={4}, bbchips={5}, mintakechips={6}, maxtakechips={7}, \r\n",
                        enterRoomAck.roominfo.basedata.roomtype,
                        enterRoomAck.roominfo.basedata.roomlevel,
                        enterRoomAck.roominfo.basedata.roomname,
                        enterRoomAck.roominfo.basedata.servicefee,
                        enterRoomAck.roominfo.basedata.sbchips,
                        enterRoomAck.roominfo.basedata.bbchips,
                        enterRoomAck.roominfo.basedata.mintakechips,
                        enterRoomAck.roominfo.basedata.maxtakechips);

                    sbRecvMsg.AppendFormat("roomlist.dynamicdata : usercount={0}", enterRoomAck.roominfo.dynamicdata.usercount);

                    if (enterRoomAck.roominfo.sngdata != null)
                    {
                        sbRecvMsg.AppendFormat("roominfo.sngdata: entryfee={0}, servicefee={1}, ticket={2}", enterRoomAck.roominfo.sngdata.entryfee, enterRoomAck.roominfo.sngdata.servicefee, enterRoomAck.roominfo.sngdata.ticket);
                        sbRecvMsg.AppendFormat("按名次获得的奖励: \r\n");
                        // Each award rank appends rank, coin and sngpoint with no line break. For
                        // example, three award entries appear as three comma-separated groups on
                        // one line.
                        for (int i = 0; i < enterRoomAck.roominfo.sngdata.award.Count; i++)
                        {
                            sbRecvMsg.AppendFormat("rank={0}, coin={1}, sngpoint={2}, ", enterRoomAck.roominfo.sngdata.award[i].rank, enterRoomAck.roominfo.sngdata.award[i].coin, enterRoomAck.roominfo.sngdata.award[i].sngpoint);
                        }
                    }
                    
                }
                

                CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());
            }

            NetworkAccessFacade.Instance.DoEnterRoomRsp(enterRoomAck);
        }


        /// <summary>
        /// Handles the leave-room notice. It logs room type, room level, leave reason and lackcoin,
        /// then forwards to DoLeaveRoomNtf without checking any result field.
        /// </summary>
        public void HandleLeaveRoomNtf(int msgid, byte[] msg)
        {
            // Wrapping the label in string.Format with a single placeholder yields the same text
            // as passing the label directly.
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("退出房间响应")));

            lobby.LeaveRoomNtf leaveRoomNtf = UtilNet.DeserializeNetMsg<lobby.LeaveRoomNtf>(msg);
            if (leaveRoomNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            sbRecvMsg.AppendFormat("roomtype={0}, roomlevel={1}, leavereason={2}, lackcoin={3}", leaveRoomNtf.roomtype, leaveRoomNtf.roomlevel, leaveRoomNtf.leavereason, leaveRoomNtf.lackcoin);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

             NetworkAccessFacade.Instance.DoLeaveRoomNtf(leaveRoomNtf);
        }

        /// <summary>
        /// Handles the kick-out notice without going through NetworkAccessFacade. After logging the
        /// reason, it asks ConfigTipBoxManager for a confirm-only tip box keyed by msgid, which is
        /// 10008 when dispatched through RegiterFunc.
        /// </summary>
        public void HandleKickOutNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("用户被剔除通知")));

            lobby.KickOutNtf kickOutNtf = UtilNet.DeserializeNetMsg<lobby.KickOutNtf>(msg);
            if (kickOutNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("reason={0}", kickOutNtf.reason);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            // The confirm callback loads the scene named LoginScene with Unity's
            // Application.LoadLevel, which replaces the current scene. The switch happens only
            // after the player confirms, and the two null arguments supply no further handlers.
            ConfigTipBoxManager.Instance.DisplayTipBox(msgid, (int)TipBoxType.CONFIRM_ONLY_TIP_BOX, delegate() { Application.LoadLevel("LoginScene"); }, null, null);
        }


        /// <summary>
        /// Handles the temporary-account registration reply. It logs only the result and forwards
        /// to DoRegisterTempUserAck for any result value.
        /// </summary>
        public void HandleRegisterTempUserAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("注册临时用户的响应")));

            lobby.RegisterTempUserAck registerTempUser = UtilNet.DeserializeNetMsg<lobby.RegisterTempUserAck>(msg);
            if (registerTempUser == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, ", registerTempUser.result);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoRegisterTempUserAck(registerTempUser);
        }

        /// <summary>
        /// Handles the mobile-binding reply. It logs result and loginname, then forwards whether
        /// the binding succeeded or not.
        /// </summary>
        public void HandleBindMobileUserAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("绑定手机用户回复")));

            lobby.BindUserAck bindUser = UtilNet.DeserializeNetMsg<lobby.BindUserAck>(msg);
            if (bindUser == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, loginname={1}", bindUser.result, bindUser.loginname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoBindMobileUserAck(bindUser);
        }
        /// <summary>
        /// Handles the pre-purchase check. The receive label is followed by a comma here, so item
        /// lines start after it on the same line. The reply goes to DoCheckUserBuyItemAck together
        /// with msgid.
        /// </summary>
        public void HandleCheckUserBuyItemAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}, ", NetworkManager.GenerateRecvInfo("检查玩家要购买的物品响应")));

            lobby.CheckUserBuyItemAck checkUserBuyItmeAck = UtilNet.DeserializeNetMsg<lobby.CheckUserBuyItemAck>(msg);
            if (checkUserBuyItmeAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            // A null items list skips the per-item lines and logs only the label.
            if (checkUserBuyItmeAck.items != null)
            {
                for (int i = 0; i < checkUserBuyItmeAck.items.Count; i++)
                {
                    // The state is shown as its member name from lobby.CheckUserBuyItemAck.State
                    // through Enum.GetName. A state number with no matching member gives null,
                    // which Format prints as empty text.
                    sbRecvMsg.AppendFormat("第[{0}]个物品: itemid={1}, state={2}\n", i, checkUserBuyItmeAck.items[i].itemid, Enum.GetName(typeof(lobby.CheckUserBuyItemAck.State) ,checkUserBuyItmeAck.items[i].state));
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoCheckUserBuyItemAck(msgid, checkUserBuyItmeAck);
        }
        /// <summary>
        /// Handles the purchase reply. successdata and faileditems are each optional, so one reply
        /// may log a success block, a failure block, both or neither. The whole reply and msgid go
        /// to DoBuyItemAck.
        /// </summary>
        public void HandleBuyItemAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("购买物品的响应")));

            lobby.BuyItemAck buyItemAck = UtilNet.DeserializeNetMsg<lobby.BuyItemAck>(msg);
            if (buyItemAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}  \r\n", buyItemAck.result);
            // The success block logs what was paid and what remains in coin, diamond and ticket,
            // then the number of bought items.
            if (buyItemAck.successdata != null)
            {
                sbRecvMsg.AppendFormat("玩家花费了货币: coin={0}, diamond={1}, ticket={2} \r\n", buyItemAck.successdata.pay.coin, buyItemAck.successdata.pay.diamond, buyItemAck.successdata.pay.ticket);
                sbRecvMsg.AppendFormat("玩家还剩余的货币: coin={0}, diamond={1}, ticket={2} \r\n", buyItemAck.successdata.currencydata.coin, buyItemAck.successdata.currencydata.diamond, buyItemAck.successdata.currencydata.ticket);

                sbRecvMsg.AppendFormat("玩家购买成功了{0}件物品: ", buyItemAck.successdata.okitems.Count);
                for (int i = 0; i < buyItemAck.successdata.okitems.Count; i++)
                {
                    // Bought items are numbered i + 1, so the first one prints as item 1, while
                    // the failed-item loop below prints no position.
                    sbRecvMsg.AppendFormat("第{0}件物品: itemID={1}, count={2}, leftseconds={3}, renewal={4} \r\n", i + 1, buyItemAck.successdata.okitems[i].itemid, buyItemAck.successdata.okitems[i].count, buyItemAck.successdata.okitems[i].leftseconds, buyItemAck.successdata.okitems[i].renewal);
               
                }
            }
            // Each failed item logs itemid, reason and renewal; the count line comes first, so two
            // failures print a count of 2 and then two lines.
            if (buyItemAck.faileditems != null)
            {
                sbRecvMsg.AppendFormat("玩家购买失败的物品有{0}个 ： \r\n", buyItemAck.faileditems.Count);
                for (int i = 0; i < buyItemAck.faileditems.Count; i++)
                {
                    sbRecvMsg.AppendFormat("玩家花费了货币: itemid={0}, reason={1}, renewal={2} \r\n", buyItemAck.faileditems[i].itemid, buyItemAck.faileditems[i].reason, buyItemAck.faileditems[i].renewal);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoBuyItemAck(msgid, buyItemAck);
        }
        /// <summary>
        /// Handles the outfit-change reply. successposes lists each slot that changed, with item
        /// id, weardirection and leftseconds. failedposes lists each slot that did not change, with
        /// a reason. Either list may be null and is then skipped. The reply is forwarded whatever
        /// the result.
        /// </summary>
        public void HandleChangeWearItemAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家换装的回复")));

            lobby.ChangeWearItemAck changeWearItemAck = UtilNet.DeserializeNetMsg<lobby.ChangeWearItemAck>(msg);
            if (changeWearItemAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}", changeWearItemAck.result);
            if (changeWearItemAck.successposes != null)
            {
                sbRecvMsg.AppendFormat("换装成功的位置为:");
                for (int i = 0; i < changeWearItemAck.successposes.Count; i++)
                {
                    sbRecvMsg.AppendFormat("successposes[{0}]: wearpos={1},  itemid={2}, weardirection={3}, leftseconds={4},  ", i, changeWearItemAck.successposes[i].wearpos, changeWearItemAck.successposes[i].itemid, changeWearItemAck.successposes[i].weardirection, changeWearItemAck.successposes[i].leftseconds);

                }
            }
            if (changeWearItemAck.failedposes != null)
            {
                sbRecvMsg.AppendFormat("换装失败的位置为:");
                for (int i = 0; i < changeWearItemAck.failedposes.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第[{0}]个穿戴失败的信息为: wearpos={1}, reason={2}", i, changeWearItemAck.failedposes[i].wearpos, changeWearItemAck.failedposes[i].reason);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoChangeWearItemAck(changeWearItemAck);
        }
        /// <summary>
        /// Handles one response of the shop list. The header logs result, type, subtype, beginpos,
        /// getitemcount and total. Each item then logs only its id, while the full item objects are
        /// forwarded to DoGetShopItemListAck.
        /// </summary>
        public void HandleGetShopItemListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取商城物品列表的返回值")));

            lobby.GetShopItemListAck getShopItemListAck = UtilNet.DeserializeNetMsg<lobby.GetShopItemListAck>(msg);
            if (getShopItemListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            sbRecvMsg.AppendFormat("result={0}, type={1}, subtype={2}, beginpos={3}, getitemcount={4}, total={5}", getShopItemListAck.result, getShopItemListAck.type, getShopItemListAck.subtype, getShopItemListAck.beginpos, getShopItemListAck.getitemcount, getShopItemListAck.total);
            if (getShopItemListAck.items != null)
            {
                for (int i = 0; i < getShopItemListAck.items.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第[{0}]个商品为: itemid={1}", i, getShopItemListAck.items[i].itemid);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetShopItemListAck(getShopItemListAck);
        }
        /// <summary>
        /// Handles the backpack item list. It logs a header with result, beginpos, getitemcount and
        /// total, then id, count and leftseconds for each item. A null item list logs only the
        /// header. The reply is forwarded in every case.
        /// </summary>
        public void HandleGetPackageItemListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取玩家背包物品的返回")));

            lobby.GetPackageItemListAck getPackageItemListAck = UtilNet.DeserializeNetMsg<lobby.GetPackageItemListAck>(msg);

            if (getPackageItemListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, beginpos={1}, getitemcount={2}, total={3}", getPackageItemListAck.result, getPackageItemListAck.beginpos, getPackageItemListAck.getitemcount, getPackageItemListAck.total);

            if (getPackageItemListAck.items != null)
            {
                for (int i = 0; i < getPackageItemListAck.items.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第[{0}]个商品为: itemid={1}, count={2}, leftseconds={3}", i, getPackageItemListAck.items[i].itemid, getPackageItemListAck.items[i].count, getPackageItemListAck.items[i].leftseconds);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetPackageItemListAck(getPackageItemListAck);
        }
        /// <summary>
        /// Handles the sign-in status query. It logs signdays and signtoday, then forwards.
        /// </summary>
        public void HandleQuerySignsAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取用户签到状态返回")));

            lobby.QuerySignsAck querySigsAck = UtilNet.DeserializeNetMsg<lobby.QuerySignsAck>(msg);
            if (querySigsAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("signdays={0}, signtoday={1}", querySigsAck.signdays, querySigsAck.signtoday);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQuerySignsAck(querySigsAck);
        }
        /// <summary>
        /// Handles the daily sign-in reply. When signaward is present, each currency is logged in
        /// pairs: coin with awardcoin, diamond with awardiamond, ticket with awardticket, exps with
        /// awardexps. The reply is forwarded whether or not signaward is present.
        /// </summary>
        public void HandleUserSignAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("用户签到成功/失败返回")));

            lobby.UserSignAck userSignAck = UtilNet.DeserializeNetMsg<lobby.UserSignAck>(msg);
            if (userSignAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, ", userSignAck.result);
            if (userSignAck.signaward != null)
            {
                sbRecvMsg.AppendFormat("coin={0}, awardcoin={1}, diamond={2}, awardiamond={3}, ticket={4}, awardticket={5}, exps={6}, awardexps={7}", userSignAck.signaward.coin, userSignAck.signaward.awardcoin, userSignAck.signaward.diamond, userSignAck.signaward.awardiamond, userSignAck.signaward.ticket, userSignAck.signaward.awardticket, userSignAck.signaward.exps, userSignAck.signaward.awardexps);
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoUserSignAck(userSignAck);
        }
        /// <summary>
        /// Handles the vip info query. It logs whether today's award was taken and the current
        /// vipdata, then every entry of allvip.
        /// </summary>
        public void HandleQueryVipInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("查询会员信息")));

            lobby.QueryVipInfoAck queryVipInfoAck = UtilNet.DeserializeNetMsg<lobby.QueryVipInfoAck>(msg);
            if (queryVipInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("hastaketodayaward={0}, ", queryVipInfoAck.hastaketodayaward);

            // vipdata is read without a null check, so the reply is expected to carry it, while
            // allvip is checked below and may be absent.
            sbRecvMsg.AppendFormat("vipdata: vip={0}, leftviptime={1}, endtime={2},  ", queryVipInfoAck.vipdata.vip, queryVipInfoAck.vipdata.leftviptime, queryVipInfoAck.vipdata.endtime);
            
            if (queryVipInfoAck.allvip != null)
            {
                for (int i = 0; i < queryVipInfoAck.allvip.Count; i++)
                {
                    sbRecvMsg.AppendFormat("allvip[{0}], vipdata: vip={1}, leftviptime={2}, endtime={3},  ", i, queryVipInfoAck.allvip[i].vip, queryVipInfoAck.allvip[i].leftviptime, queryVipInfoAck.allvip[i].endtime);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryVipInfoAck(queryVipInfoAck);
        }
        /// <summary>
        /// Handles the vip purchase or renewal reply. It logs result and vip, then the optional
        /// successdata with diamonds paid and left, and coins and exp awarded with their totals.
        /// The optional vipinfo block comes after that. Unlike HandleQueryVipInfoAck, discount is
        /// logged here for every vip entry.
        /// </summary>
        public void HandleBuyVipAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("购买/续费会员的返回值")));

            lobby.BuyVipAck buyVipAck = UtilNet.DeserializeNetMsg<lobby.BuyVipAck>(msg);
            if (buyVipAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, vip={1}, ", buyVipAck.result, buyVipAck.vip);
            if (buyVipAck.successdata != null)
            {
                sbRecvMsg.AppendFormat("SuccessData: paydiamond={0}, leftdiamond={1}, awardcoin={2}, totalcoin={3}, awardexp={4}, totalexp={5}", buyVipAck.successdata.paydiamond, buyVipAck.successdata.leftdiamond, buyVipAck.successdata.awardcoin, buyVipAck.successdata.totalcoin, buyVipAck.successdata.awardexp, buyVipAck.successdata.totalexp);
            }
            if (buyVipAck.vipinfo != null)
            {
                sbRecvMsg.AppendFormat("hastaketodayaward={0}, ", buyVipAck.vipinfo.hastaketodayaward);
                sbRecvMsg.AppendFormat("vipdata: vip={0}, leftviptime={1}, endtime={2}, discount={3} ", buyVipAck.vipinfo.vipdata.vip, buyVipAck.vipinfo.vipdata.leftviptime, buyVipAck.vipinfo.vipdata.endtime, buyVipAck.vipinfo.vipdata.discount);
                // Inside vipinfo, vipdata is dereferenced directly and only allvip is checked for
                // null.
                if (buyVipAck.vipinfo.allvip != null)
                {
                    for (int i = 0; i < buyVipAck.vipinfo.allvip.Count; i++)
                    {
                        sbRecvMsg.AppendFormat("allvip[{0}], vipdata: vip={1}, leftviptime={2}, endtime={3}, discount={4} ", i, buyVipAck.vipinfo.allvip[i].vip, buyVipAck.vipinfo.allvip[i].leftviptime, buyVipAck.vipinfo.allvip[i].endtime, buyVipAck.vipinfo.allvip[i].discount);
                    }
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoBuyVipAck(buyVipAck);
        }
        /// <summary>
        /// Handles the daily vip award reply. It logs result, vip, awardcoin and totalcoin on one
        /// line, then forwards.
        /// </summary>
        public void HandleTakeVipEveryDayAwardAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("领取会员每天奖励的回复")));

            lobby.TakeVipEveryDayAwardAck takeVipEveryDayAwardAck = UtilNet.DeserializeNetMsg<lobby.TakeVipEveryDayAwardAck>(msg);
            if (takeVipEveryDayAwardAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, vip={1}, awardcoin={2}, totalcoin={3}", takeVipEveryDayAwardAck.result, takeVipEveryDayAwardAck.vip, takeVipEveryDayAwardAck.awardcoin, takeVipEveryDayAwardAck.totalcoin);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoTakeVipEveryDayAwardAck(takeVipEveryDayAwardAck);
        }
        /// <summary>
        /// Handles the diamond purchase reply. It logs result, buydiamond, totaldiamond,
        /// awardticket and totalticket on one line, then forwards for any result.
        /// </summary>
        public void HandleBuyDiamondAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("购买钻石的返回值")));

            lobby.BuyDiamondAck buyDiamondAck = UtilNet.DeserializeNetMsg<lobby.BuyDiamondAck>(msg);
            if (buyDiamondAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, buydiamond={1}, totaldiamond={2}, awardcoin={3}, totalcoin={4}", buyDiamondAck.result, buyDiamondAck.buydiamond, buyDiamondAck.totaldiamond, buyDiamondAck.awardticket, buyDiamondAck.totalticket);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoBuyDiamondAck(buyDiamondAck);
        }
        /// <summary>
        /// Handles the new-mail push. It logs the unread count and the new mail's header: ID,
        /// sender, title, time and read flag. newmail is read without a null check, so the push is
        /// expected to carry it.
        /// </summary>
        public void HandleNewMailNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("新邮件通知")));

            lobby.NewmailNtf newmailNtf = UtilNet.DeserializeNetMsg<lobby.NewmailNtf>(msg);
            if (newmailNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("未读邮件的数量 = {0}\r\n", newmailNtf.num);
            sbRecvMsg.AppendFormat("新邮件概要信息: ID={0}, from={1}, title={2}, time={3}, isRead={4}\r\n", newmailNtf.newmail.ID, newmailNtf.newmail.from, newmailNtf.newmail.title, newmailNtf.newmail.time, newmailNtf.newmail.isRead);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoNewMailNtf(newmailNtf);
        }

        /// <summary>
        /// Handles a full mail. The header and content are logged only when mail is set.
        /// Attachments add coins, ticket, diamond and the isdraw flag, and each attached item is
        /// numbered from 1. A null mail skips every block and is still forwarded.
        /// </summary>
        public void HandleMailAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("邮件详细内容响应")));

            lobby.MailAck mailAck = UtilNet.DeserializeNetMsg<lobby.MailAck>(msg);
            if (mailAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            if (mailAck.mail != null)
            {
                sbRecvMsg.AppendFormat("邮件mailhead: ID={0}, from={1}, title={2}, time={3}, isRead={4}  \r\n", mailAck.mail.header.ID, mailAck.mail.header.from, mailAck.mail.header.title, mailAck.mail.header.time, mailAck.mail.header.isRead);
                sbRecvMsg.AppendFormat("邮件内容: content={0} \r\n", mailAck.mail.content);
            }
            // mail is tested again here because this block runs separately from the one above;
            // without that test a null mail would be dereferenced.
            if (mailAck.mail != null && mailAck.mail.attachments != null)
            {
                sbRecvMsg.AppendFormat("邮件附件: coins={0}, ticket={1}, diamond={2}, isdraw={3} \r\n", mailAck.mail.attachments.coins, mailAck.mail.attachments.ticket, mailAck.mail.attachments.diamond, mailAck.mail.attachments.isdraw);
                if (mailAck.mail.attachments.item != null)
                {
                    for (int i = 0; i < mailAck.mail.attachments.item.Count; i++)
                    {
                        sbRecvMsg.AppendFormat("第{0}个附件: itemid={1}, count={2} \r\n", i + 1, mailAck.mail.attachments.item[i].itemid, mailAck.mail.attachments.item[i].count);
                    }
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoMailAck(mailAck);
        }

        /// <summary>
        /// Handles the mail list. It logs the count, then one header line per mail, numbered from 0
        /// rather than from 1 as the attachments in HandleMailAck are. A null list logs only the
        /// label.
        /// </summary>
        public void HandleMaillistAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取邮件列表响应")));

            lobby.MaillistAck maillistAck = UtilNet.DeserializeNetMsg<lobby.MaillistAck>(msg);
            if (maillistAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            if (maillistAck.mailhead != null)
            {
                sbRecvMsg.AppendFormat("一共获取到{0}条邮件列表: \r\n", maillistAck.mailhead.Count);
                for (int i = 0; i < maillistAck.mailhead.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}条邮件: ID={1}, from={2}, title={3}, time={4}, isRead={5} \r\n", i, maillistAck.mailhead[i].ID, maillistAck.mailhead[i].from, maillistAck.mailhead[i].title, maillistAck.mailhead[i].time, maillistAck.mailhead[i].isRead);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoMaillistAck(maillistAck);
        }

        /// <summary>
        /// Handles the reply to taking a mail's attachments. It logs the mail ID and result, then
        /// forwards.
        /// </summary>
        public void HandleMailGetAttachmentsAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("领取附件返回响应")));

            lobby.MailGetAttachmentsAck mailgetattachmentsAck = UtilNet.DeserializeNetMsg<lobby.MailGetAttachmentsAck>(msg);
            if (mailgetattachmentsAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("ID={0}, result={1} \r\n", mailgetattachmentsAck.ID, mailgetattachmentsAck.result);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoMailGetAttachmentsAck(mailgetattachmentsAck);
        }
        /// <summary>
        /// Handles the unread-mail count query. It logs num and forwards.
        /// </summary>
        public void HandleNewMailNumAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("查询未读邮件数量响应")));

            lobby.NewmailNumAck newmailnumAck = UtilNet.DeserializeNetMsg<lobby.NewmailNumAck>(msg);
            if (newmailnumAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("新邮件数量={0}\r\n", newmailnumAck.num);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoNewMailNumAck(newmailnumAck);
        }
        /// <summary>
        /// Handles the old-mail cleanup reply. The remaining mails sit under maillist.mailhead.
        /// Both levels are checked for null before the count and one header line per remaining mail
        /// are logged.
        /// </summary>
        public void HandleClearOldMailAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("清理邮件请求的返回")));

            lobby.ClearOldMailAck clearOldMailAck = UtilNet.DeserializeNetMsg<lobby.ClearOldMailAck>(msg);
            if (clearOldMailAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0} \r\n", clearOldMailAck.result);
            if (clearOldMailAck.maillist != null && clearOldMailAck.maillist.mailhead != null)
            {
                sbRecvMsg.AppendFormat("清理后还有{0}条邮件列表: \r\n", clearOldMailAck.maillist.mailhead.Count);
                for (int i = 0; i < clearOldMailAck.maillist.mailhead.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}条邮件: ID={1}, from={2}, title={3}, time={4}, isRead={5} \r\n", i, clearOldMailAck.maillist.mailhead[i].ID, clearOldMailAck.maillist.mailhead[i].from, clearOldMailAck.maillist.mailhead[i].title, clearOldMailAck.maillist.mailhead[i].time, clearOldMailAck.maillist.mailhead[i].isRead);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoClearOldMailAck(clearOldMailAck);
        }

        /// <summary>
        /// Handles the level-up push. It logs exp, the new level and nextlevelexp, then forwards.
        /// </summary>
        public void HandleUserLevelUpNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家等级升级了")));

            lobby.UserLevelUpNtf userLevelUpNtf = UtilNet.DeserializeNetMsg<lobby.UserLevelUpNtf>(msg);
            if (userLevelUpNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("exp={0}, level={1}, nextlevelexp={2} \r\n", userLevelUpNtf.exp, userLevelUpNtf.level, userLevelUpNtf.nextlevelexp);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoUserLevelUpNtf(userLevelUpNtf);
        }


        /// <summary>
        /// Handles the task list. Each task logs id, goal, progress and hastakeaward, followed by
        /// its awards. The awards use their own counter j, so award numbering restarts at 0 for
        /// every task. For example, two tasks with one award each print task 0, award 0, task 1,
        /// award 0.
        /// </summary>
        public void HandleQueryTaskInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("查询任务信息的回复")));

            lobby.QueryTaskInfoAck queryTaskInfoAck = UtilNet.DeserializeNetMsg<lobby.QueryTaskInfoAck>(msg);
            if (queryTaskInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, type={1} \r\n", queryTaskInfoAck.result, queryTaskInfoAck.type);
            if (queryTaskInfoAck.tasks != null)
            {
                sbRecvMsg.AppendFormat("一共有{0}条任务信息: \r\n", queryTaskInfoAck.tasks.Count);
                for (int i = 0; i < queryTaskInfoAck.tasks.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}条任务: taskid={1}, goal={2}, progress={3}, hastakeaward={4}, \r\n", i, queryTaskInfoAck.tasks[i].taskid, queryTaskInfoAck.tasks[i].goal, queryTaskInfoAck.tasks[i].progress, queryTaskInfoAck.tasks[i].hastakeaward);
                    if (queryTaskInfoAck.tasks[i].awards != null)
                    {
                        for (int j = 0; j < queryTaskInfoAck.tasks[i].awards.Count; j++)
                        {
                            sbRecvMsg.AppendFormat("第{0}个奖励物品: type={1}, count={2}, total={3} \r\n", j, queryTaskInfoAck.tasks[i].awards[j].type, queryTaskInfoAck.tasks[i].awards[j].count, queryTaskInfoAck.tasks[i].awards[j].total);
                        }
                    }
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryTaskInfoAck(queryTaskInfoAck);
        }
        /// <summary>
        /// Handles the reply to taking a task award. It logs result and taskid, then the award
        /// count and type, count and total for each award. A null awards list skips that part.
        /// </summary>
        public void HandleTakeTaskAwardAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("领取任务奖励的回复")));

            lobby.TakeTaskAwardAck takeTaskAwardAck = UtilNet.DeserializeNetMsg<lobby.TakeTaskAwardAck>(msg);
            if (takeTaskAwardAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, taskid={1} \r\n", takeTaskAwardAck.result, takeTaskAwardAck.taskid);
            if (takeTaskAwardAck.awards != null)
            {
                sbRecvMsg.AppendFormat("一共奖励了{0}个物品:  \r\n", takeTaskAwardAck.awards.Count);
                for (int i = 0; i < takeTaskAwardAck.awards.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}个奖励物品: type={1}, count={2}, total={3} \r\n", i, takeTaskAwardAck.awards[i].type, takeTaskAwardAck.awards[i].count, takeTaskAwardAck.awards[i].total);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoTakeTaskAwardAck(takeTaskAwardAck);
        }

        /// <summary>
        /// Handles the task-completed push. Only the label is logged, and the decoded object goes
        /// to DoTaskCompletedNtf.
        /// </summary>
        public void HandleTaskCompletedNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("完成任务的消息通知")));

            lobby.TaskCompletedNtf taskCompletedNtf = UtilNet.DeserializeNetMsg<lobby.TaskCompletedNtf>(msg);
            if (taskCompletedNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoTaskCompletedNtf(taskCompletedNtf);
        }

        /// <summary>
        /// Handles a player info query. It logs result and the top-level displayname, then the
        /// optional playerinfo. Both displayname fields are logged when playerinfo is present.
        /// </summary>
        public void HandleQueryUserInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("查询玩家信息的回复")));

            lobby.QueryUserInfoAck queryUserInfoAck = UtilNet.DeserializeNetMsg<lobby.QueryUserInfoAck>(msg);
            if (queryUserInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, displayname={1}", queryUserInfoAck.result, queryUserInfoAck.displayname);
            // Inside playerinfo, currencydata, gamedata and imagedata are read directly, and only
            // imagedata.wearitems is checked for null.
            if (queryUserInfoAck.playerinfo != null)
            {
                sbRecvMsg.AppendFormat("displayname={0}, ismale={1}, chips={2}, vip={3}, seat={4},  ", queryUserInfoAck.playerinfo.displayname, queryUserInfoAck.playerinfo.ismale, queryUserInfoAck.playerinfo.chips, queryUserInfoAck.playerinfo.vip, queryUserInfoAck.playerinfo.seat);
                sbRecvMsg.AppendFormat("player.currencydata: coin={0}, diamond={1}, ticket={2}, ", queryUserInfoAck.playerinfo.currencydata.coin, queryUserInfoAck.playerinfo.currencydata.diamond, queryUserInfoAck.playerinfo.currencydata.ticket);
                sbRecvMsg.AppendFormat("player.gamedata: win={0}, loss={1}, draw={2}, exp={3}, level={4}, maxhandname={5}, maxwincoin={6}, rank={7}, nextlevelexp={8}", queryUserInfoAck.playerinfo.gamedata.win, queryUserInfoAck.playerinfo.gamedata.loss, queryUserInfoAck.playerinfo.gamedata.draw, queryUserInfoAck.playerinfo.gamedata.exp, queryUserInfoAck.playerinfo.gamedata.level, queryUserInfoAck.playerinfo.gamedata.maxhandname, queryUserInfoAck.playerinfo.gamedata.maxwincoin, queryUserInfoAck.playerinfo.gamedata.rank, queryUserInfoAck.playerinfo.gamedata.nextlevelexp);
                sbRecvMsg.AppendFormat("player.imagedata: modeltype={0}", queryUserInfoAck.playerinfo.imagedata.modeltype);
                if (queryUserInfoAck.playerinfo.imagedata.wearitems != null)
                {
                    sbRecvMsg.AppendFormat("玩家的穿着信息: \r\n");
                    for (int i = 0; i < queryUserInfoAck.playerinfo.imagedata.wearitems.Count; i++)
                    {
                        sbRecvMsg.AppendFormat("第{0}件穿戴信息: pos={1}, direction={2}, itemid={3}, leftseconds={4}", i, queryUserInfoAck.playerinfo.imagedata.wearitems[i].pos, queryUserInfoAck.playerinfo.imagedata.wearitems[i].direction, queryUserInfoAck.playerinfo.imagedata.wearitems[i].itemid, queryUserInfoAck.playerinfo.imagedata.wearitems[i].leftseconds);
                    }
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryUserInfoAck(queryUserInfoAck);
        }

        /// <summary>
        /// Handles a leaderboard reply. The header has result, type, beginpos and totalitem. When
        /// myrank is present its rank and value follow, then one line per entry with rank, userid,
        /// value, level, vip and displayname.
        /// </summary>
        public void HandleGetRankListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取排行榜的返回")));

            lobby.GetRankListAck getRankListAck = UtilNet.DeserializeNetMsg<lobby.GetRankListAck>(msg);
            if (getRankListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, type={1}, beginpos={2}, totalitem={3}", getRankListAck.result, getRankListAck.type, getRankListAck.beginpos, getRankListAck.totalitem);
            if (getRankListAck.myrank != null)
            {
                sbRecvMsg.AppendFormat("myrank.rank ={0}, myrank.value ={1}", getRankListAck.myrank.rank, getRankListAck.myrank.value);
            }
            if (getRankListAck.items != null)
            {
                foreach (var value in getRankListAck.items)
                {
                    sbRecvMsg.AppendFormat("-> rank={0}, userid={1}, value={2}, level={3}, vip={4}, displayname= {5}", value.rank, value.userid, value.value, value.level, value.vip, value.displayname);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetRankList(getRankListAck);
        }

        /// <summary>
        /// Handles the image data of one leaderboard entry. It logs result, list type and pos, then
        /// only the item id of each worn item. The worn-item loop runs only when both imagedata and
        /// its wearitems are set.
        /// </summary>
        public void HandleGetRankListUserInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取排行榜玩家形象的返回")));

            lobby.GetRankListUserInfoAck getRankListUserInfoAck = UtilNet.DeserializeNetMsg<lobby.GetRankListUserInfoAck>(msg);
            if (getRankListUserInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, ranktype={1}, pos={2}", getRankListUserInfoAck.result, getRankListUserInfoAck.ranklisttype, getRankListUserInfoAck.pos);
            if (getRankListUserInfoAck.imagedata != null && getRankListUserInfoAck.imagedata.wearitems != null)
            {
                for (int i = 0; i < getRankListUserInfoAck.imagedata.wearitems.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}个物品: itemid={1} \r\n", i, getRankListUserInfoAck.imagedata.wearitems[i].itemid);
                }
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetRankListUserInfo(getRankListUserInfoAck);
        }

        /// <summary>
        /// Handles the reply sent when the player comes back to the game from the background, as
        /// its label says. It logs result and forwards.
        /// </summary>
        public void HandleAppResumeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家从后台再次回到游戏响应")));

            lobby.AppResumeAck appResumeAck = UtilNet.DeserializeNetMsg<lobby.AppResumeAck>(msg);
            if (appResumeAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0} ", appResumeAck.result);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoAppResumeAck(appResumeAck);
        }

        /// <summary>
        /// Handles the reply to an SMS verification code request. It logs result, mobile and type,
        /// then forwards whatever the result.
        /// </summary>
        public void HandleGetVerifyCodeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("请求手机短信验证码的回复")));

            lobby.GetVerifyCodeAck getVerifyCodeAck = UtilNet.DeserializeNetMsg<lobby.GetVerifyCodeAck>(msg);
            if (getVerifyCodeAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, mobile={1}, type={2} ", getVerifyCodeAck.result, getVerifyCodeAck.mobile, getVerifyCodeAck.type);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetVerifyCodeAck(getVerifyCodeAck);
        }

        /// <summary>
        /// Handles the full-account registration reply. It logs result and loginname, then forwards
        /// for any result.
        /// </summary>
        public void HandleRegisterUserAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("注册正式玩家的回复")));

            lobby.RegisterUserAck registerUserAck = UtilNet.DeserializeNetMsg<lobby.RegisterUserAck>(msg);
            if (registerUserAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, loginname={1} ", registerUserAck.result, registerUserAck.loginname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoRegisterUserAck(registerUserAck);
        }

        /// <summary>
        /// Handles role creation. It logs result, loginname and displayname, then forwards.
        /// </summary>
        public void HandleCreateRoleAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("创建游戏角色回复")));

            lobby.CreateRoleAck createRoleAck = UtilNet.DeserializeNetMsg<lobby.CreateRoleAck>(msg);
            if (createRoleAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, loginname={1}, displayname={2} ", createRoleAck.result, createRoleAck.loginname, createRoleAck.displayname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoCreateRoleAck(createRoleAck);
        }

        /// <summary>
        /// Handles password recovery. It logs result and mobile, then forwards.
        /// </summary>
        public void HandleFindPasswordAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("找回密码回复")));

            lobby.FindPasswordAck findPasswordAck = UtilNet.DeserializeNetMsg<lobby.FindPasswordAck>(msg);
            if (findPasswordAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, mobile={1} ", findPasswordAck.result, findPasswordAck.mobile);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoFindPasswordAck(findPasswordAck);
        }

        /// <summary>
        /// Handles a password change. It logs result and loginname, then forwards.
        /// </summary>
        public void HandleModifyPasswordAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("修改密码回复")));

            lobby.ModifyPasswordAck modifyPasswordAck = UtilNet.DeserializeNetMsg<lobby.ModifyPasswordAck>(msg);
            if (modifyPasswordAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, loginname={1} ", modifyPasswordAck.result, modifyPasswordAck.loginname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoModifyPasswordAck(modifyPasswordAck);
        }

        /// <summary>
        /// Handles item use. It logs result, itemid and itemcount, then forwards.
        /// </summary>
        public void HandleUseItemAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("使用道具结果")));

            lobby.UseItemAck useItemAck = UtilNet.DeserializeNetMsg<lobby.UseItemAck>(msg);
            if (useItemAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, itemid={1}, itemcount={2} ", useItemAck.result, useItemAck.itemid, useItemAck.itemcount);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoUseItemAck(useItemAck);
        }

        /// <summary>
        /// Handles a rename. It logs result and newname, then forwards.
        /// </summary>
        public void HandleUserChangeNameAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家更改名字结果")));

            lobby.UserChangeNameAck userChangeNameAck = UtilNet.DeserializeNetMsg<lobby.UserChangeNameAck>(msg);
            if (userChangeNameAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, newname={1} ", userChangeNameAck.result, userChangeNameAck.newname);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());


            NetworkAccessFacade.Instance.DoUserChangeNameAck(userChangeNameAck);
        }

        /// <summary>
        /// Handles the SNG room ticket query. It logs result and itemid, then forwards.
        /// </summary>
        public void HandleQueryRoomTicketAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家查询对应场馆是否有门票结果（SNG）")));

            lobby.QueryRoomTicketAck queryRoomTicketAck = UtilNet.DeserializeNetMsg<lobby.QueryRoomTicketAck>(msg);
            if (queryRoomTicketAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, itemid={1} ", queryRoomTicketAck.result, queryRoomTicketAck.itemid);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryRoomTicketAck(queryRoomTicketAck);
        }

        /// <summary>
        /// Handles the extra-diamond privilege reply, whose label ties it to clubs. It logs only
        /// the label and forwards the decoded object.
        /// </summary>
        public void HandleBuyDiamondPrivilegeAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取俱乐部购买钻石额外钻石返回")));

            lobby.BuyDiamondPrivilegeAck buyDiamondPrivilegeAck = UtilNet.DeserializeNetMsg<lobby.BuyDiamondPrivilegeAck>(msg);
            if (buyDiamondPrivilegeAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoBuyDiamondPrivilegeAck(buyDiamondPrivilegeAck);
        }

        /// <summary>
        /// Club list reply: it writes a label-only log, then calls DoQueryClubListAck.
        /// </summary>
        public void HandleGetClubListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取俱乐部列表返回")));

            club.GetClubListAck getClubListAck = UtilNet.DeserializeNetMsg<club.GetClubListAck>(msg);
            if (getClubListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryClubListAck(getClubListAck);
        }

        /// <summary>
        /// Club search reply, forwarded to DoSearchClubListAck after a label-only log.
        /// </summary>
        public void HandleSearchClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("搜索俱乐部返回")));

            club.SearchClubAck searchClubAck = UtilNet.DeserializeNetMsg<club.SearchClubAck>(msg);
            if (searchClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoSearchClubListAck(searchClubAck);
        }

        /// <summary>
        /// Club creation reply, forwarded to DoCreateClubAck.
        /// </summary>
        public void HandleCreateClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("创建俱乐部返回")));

            club.CreateClubAck createClubAck = UtilNet.DeserializeNetMsg<club.CreateClubAck>(msg);
            if (createClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoCreateClubAck(createClubAck);
        }

        /// <summary>
        /// Reply to a join request, forwarded to DoApplyJoinClubAck.
        /// </summary>
        public void HandleApplyJoinClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("申请加入俱乐部返回")));

            club.ApplyJoinClubAck applyJoinClubAck = UtilNet.DeserializeNetMsg<club.ApplyJoinClubAck>(msg);
            if (applyJoinClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoApplyJoinClubAck(applyJoinClubAck);
        }

        /// <summary>
        /// Registered for id 13037. It decodes the bytes as club.ApplyJoinClubNtf and forwards them
        /// to DoApplyJoinClubNtf.
        /// </summary>
        public void HandleJoinClubNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("申请加入俱乐部推送")));

            club.ApplyJoinClubNtf joinClubNtf = UtilNet.DeserializeNetMsg<club.ApplyJoinClubNtf>(msg);
            if (joinClubNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoApplyJoinClubNtf(joinClubNtf);
        }

        /// <summary>
        /// Reply with the player's own club, forwarded to DoGetMyClubAck.
        /// </summary>
        public void HandleGetMyClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取我的俱乐部返回")));

            club.GetMyClubAck getMyClubAck = UtilNet.DeserializeNetMsg<club.GetMyClubAck>(msg);
            if (getMyClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetMyClubAck(getMyClubAck);
        }

        /// <summary>
        /// Club daily sign-in reply, forwarded to DoClubSignAck.
        /// </summary>
        public void HandleClubSignAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("俱乐部每日签到返回")));

            club.ClubSignAck clubSignAck = UtilNet.DeserializeNetMsg<club.ClubSignAck>(msg);
            if (clubSignAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoClubSignAck(clubSignAck);
        }

        /// <summary>
        /// Club info change reply, forwarded to DoModifyClubInfoAck.
        /// </summary>
        public void HandleModifyClubInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("修改俱乐部信息返回")));

            club.ModifyClubInfoAck clubInfoAck = UtilNet.DeserializeNetMsg<club.ModifyClubInfoAck>(msg);
            if (clubInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoModifyClubInfoAck(clubInfoAck);

        }

        /// <summary>
        /// Reply to the player's own dismiss request, forwarded to DoDismissClubAck.
        /// </summary>
        public void HandleDismissClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("解散俱乐部返回")));

            club.DismissClubAck dismissClubAck = UtilNet.DeserializeNetMsg<club.DismissClubAck>(msg);
            if (dismissClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoDismissClubAck(dismissClubAck);
        }

        /// <summary>
        /// Dismiss push, id 13017. It shares its log label with the reply above, so the log tells
        /// the two apart only by the type that follows.
        /// </summary>
        public void HandleDismissClubNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("解散俱乐部返回")));

            club.DismissClubNtf dismissClubNtf = UtilNet.DeserializeNetMsg<club.DismissClubNtf>(msg);
            if (dismissClubNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoDismissClubNtf(dismissClubNtf);
        }

        /// <summary>
        /// Reply to leaving a club, forwarded to DoQuitClubAck.
        /// </summary>
        public void HandleQuitClubAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("退出俱乐部返回")));

            club.QuitClubAck quitClubAck = UtilNet.DeserializeNetMsg<club.QuitClubAck>(msg);
            if (quitClubAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQuitClubAck(quitClubAck);
        }

        /// <summary>
        /// Push that someone left a club, forwarded to DoQuitClubNtf.
        /// </summary>
        public void HandleQuitClubNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("退出俱乐部推送")));

            club.QuitClubNtf quitClubNtf = UtilNet.DeserializeNetMsg<club.QuitClubNtf>(msg);
            if (quitClubNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQuitClubNtf(quitClubNtf);
        }

        /// <summary>
        /// Club member list reply, forwarded to DoGetClubMemberListAck.
        /// </summary>
        public void HandleGetClubMemberListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取俱乐部成员列表返回")));

            club.GetClubMemberListAck getClubMemberListAck = UtilNet.DeserializeNetMsg<club.GetClubMemberListAck>(msg);
            if (getClubMemberListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetClubMemberListAck(getClubMemberListAck);
        }

        /// <summary>
        /// Data of one club member, forwarded to DoGetClubMemberInfoAck.
        /// </summary>
        public void HandleGetClubMemberInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取俱乐部成员数据返回")));

            club.GetClubMemberInfoAck getClubMemberInfoAck = UtilNet.DeserializeNetMsg<club.GetClubMemberInfoAck>(msg);
            if (getClubMemberInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetClubMemberInfoAck(getClubMemberInfoAck);
        }

        /// <summary>
        /// Reply to kicking a club member, forwarded to DoKickoutClubMemberAck.
        /// </summary>
        public void HandleKickoutClubMemberAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("踢出俱乐部成员返回")));

            club.KickoutClubMemberAck kickoutClubMemberAck = UtilNet.DeserializeNetMsg<club.KickoutClubMemberAck>(msg);
            if (kickoutClubMemberAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoKickoutClubMemberAck(kickoutClubMemberAck);
        }

        /// <summary>
        /// Push that a member was kicked from a club, forwarded to DoKickoutClubMemberNtf.
        /// </summary>
        public void HandleKickoutClubMemberNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("踢出俱乐部成员推送")));

            club.KickoutClubMemberNtf kickoutClubMemberNtf = UtilNet.DeserializeNetMsg<club.KickoutClubMemberNtf>(msg);
            if (kickoutClubMemberNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoKickoutClubMemberNtf(kickoutClubMemberNtf);
        }

        /// <summary>
        /// List of pending membership applications, forwarded to DoGetApplicationListAck.
        /// </summary>
        public void HandleGetApplicationListAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取申请成为俱乐部成员列表返回")));

            club.GetApplicationListAck getApplicationListAck = UtilNet.DeserializeNetMsg<club.GetApplicationListAck>(msg);
            if (getApplicationListAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetApplicationListAck(getApplicationListAck);
        }

        /// <summary>
        /// Data of an applicant, forwarded to DoGetApplicationUserInfoAck.
        /// </summary>
        public void HandleGetApplicationUserInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("获取申请成为俱乐部成员的玩家数据返回")));

            club.GetApplicationUserInfoAck getApplicationUserInfoAck = UtilNet.DeserializeNetMsg<club.GetApplicationUserInfoAck>(msg);
            if (getApplicationUserInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoGetApplicationUserInfoAck(getApplicationUserInfoAck);
        }

        /// <summary>
        /// Reply to accepting a member, forwarded to DoAcceptClubMemberAck.
        /// </summary>
        public void HandleAcceptClubMemberAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("同意成为俱乐部成员返回")));

            club.AcceptClubMemberAck acceptClubMemberAck = UtilNet.DeserializeNetMsg<club.AcceptClubMemberAck>(msg);
            if (acceptClubMemberAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoAcceptClubMemberAck(acceptClubMemberAck);
        }

        /// <summary>
        /// Accept push, id 13034. It shares its log label with the accept reply above.
        /// </summary>
        public void HandleAcceptClubMemberNtf(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("同意成为俱乐部成员返回")));

            club.AcceptClubMemberNtf acceptClubMemberNtf = UtilNet.DeserializeNetMsg<club.AcceptClubMemberNtf>(msg);
            if (acceptClubMemberNtf == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoAcceptClubMemberNtf(acceptClubMemberNtf);
        }

        /// <summary>
        /// Reply to refusing an applicant, forwarded to DoRefuseClubMemberAck.
        /// </summary>
        public void HandleRefuseClubMemberAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("拒绝成为俱乐部成员返回")));

            club.RefuseClubMemberAck refuseClubMemberAck = UtilNet.DeserializeNetMsg<club.RefuseClubMemberAck>(msg);
            if (refuseClubMemberAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }

            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoRefuseClubMemberAck(refuseClubMemberAck);
        }

        /// <summary>
        /// Handles the share-count query. It logs result and the four remaining-share counters (SNG
        /// result, game result, user info, heads-up result), then forwards.
        /// </summary>
        public void HandleQueryShareCountAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("查询今日分享次数的回复消息")));

            lobby.QueryShareCountAck queryShareCountAck = UtilNet.DeserializeNetMsg<lobby.QueryShareCountAck>(msg);
            if (queryShareCountAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, left_share_sng_result={1}, left_share_game_result={2}, left_share_user_info={3}, left_share_headsup_result={4} ", queryShareCountAck.result, queryShareCountAck.left_share_sng_result, queryShareCountAck.left_share_game_result, queryShareCountAck.left_share_user_info, queryShareCountAck.left_share_headsup_result);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryShareCountAck(queryShareCountAck);
        }

        /// <summary>
        /// Handles a share result. It logs type, channel, the diamonds awarded and the new diamond
        /// total, then forwards.
        /// </summary>
        public void HandleUserShareAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家分享信息的回复消息")));

            lobby.UserShareAck userShareAck = UtilNet.DeserializeNetMsg<lobby.UserShareAck>(msg);
            if (userShareAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, type={1}, channel={2}, awarddiamond={3}, totaldiamond={4} ", userShareAck.result, userShareAck.type, userShareAck.channel, userShareAck.awarddiamond, userShareAck.totaldiamond);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoUserShareAck(userShareAck);
        }

        /// <summary>
        /// Handles the ad-view count query. It logs the remaining views for shop, box, normal room
        /// and SNG room, together with box_time_left, then forwards.
        /// </summary>
        public void HandleQueryWatchADCountAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家查询看广告得钻石的回复消息")));

            lobby.QueryWatchADCountAck queryWatchADCountAck = UtilNet.DeserializeNetMsg<lobby.QueryWatchADCountAck>(msg);
            if (queryWatchADCountAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, left_shop_ad_count={1}, left_box_ad_count={2},  box_time_left={3}, left_normal_room_ad_count={4}, left_sng_room_ad_count={5}", queryWatchADCountAck.result, queryWatchADCountAck.left_shop_ad_count, queryWatchADCountAck.left_box_ad_count, queryWatchADCountAck.box_time_left, queryWatchADCountAck.left_normal_room_ad_count, queryWatchADCountAck.left_sng_room_ad_count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryWatchADCountAck(queryWatchADCountAck);
        }

        /// <summary>
        /// Handles an ad-view result. It logs type, remaining views, and the diamonds and coins
        /// awarded with their totals, then forwards.
        /// </summary>
        public void HandleUserWatchADAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家观看广告的回复消息")));

            lobby.UserWatchADAck userWatchAdAck = UtilNet.DeserializeNetMsg<lobby.UserWatchADAck>(msg);
            if (userWatchAdAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, type={1}, left_watch_ad_count={2},  awarddiamond={3}, totaldiamond={4}, awardcoin={5}, totalcoin={6}", userWatchAdAck.result, userWatchAdAck.type, userWatchAdAck.left_watch_ad_count, userWatchAdAck.awarddiamond, userWatchAdAck.totaldiamond, userWatchAdAck.awardcoin, userWatchAdAck.totalcoin);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoUserWatchADAck(userWatchAdAck);
        }

        /// <summary>
        /// Handles the ShowGirl id query. It logs only result and the size of girls. The list is
        /// read without a null check, so the reply is expected to carry it, possibly empty.
        /// </summary>
        public void HandleQueryShowGirlIDAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家查询ShowGirl的ID的返回消息")));

            lobby.QueryShowGirlIDAck queryShowGirlIdAck = UtilNet.DeserializeNetMsg<lobby.QueryShowGirlIDAck>(msg);
            if (queryShowGirlIdAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, girls.count={1}", queryShowGirlIdAck.result, queryShowGirlIdAck.girls.Count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryShowGirlIDAck(queryShowGirlIdAck);
        }

        /// <summary>
        /// Handles the ShowGirl video list. It logs the video count, then id, url, preview image
        /// and name for each video, numbered from 1. A null list prints the same zero count that an
        /// empty list would.
        /// </summary>
        public void HandleQueryShowGirlVideoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家查询ShowGirl视频信息的返回消息")));

            lobby.QueryShowGirlVideoAck queryShowGirlVideoAck = UtilNet.DeserializeNetMsg<lobby.QueryShowGirlVideoAck>(msg);
            if (queryShowGirlVideoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}", queryShowGirlVideoAck.result);
            if (queryShowGirlVideoAck.videoes != null)
            {
                sbRecvMsg.AppendFormat("girl共有视频{0}个", queryShowGirlVideoAck.videoes.Count);
                for (int i = 0; i < queryShowGirlVideoAck.videoes.Count; i++)
                {
                    sbRecvMsg.AppendFormat("第{0}个视频信息: video_id={1}, video_url={2}, preview_img={3}, video_name={4}", i + 1, queryShowGirlVideoAck.videoes[i].video_id, queryShowGirlVideoAck.videoes[i].video_url, queryShowGirlVideoAck.videoes[i].preview_img, queryShowGirlVideoAck.videoes[i].video_name);
                }
            }
            else
            {
                sbRecvMsg.AppendFormat("girl共有视频0个");
            }
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryShowGirlVideoAck(queryShowGirlVideoAck);
        }

        /// <summary>
        /// Handles a video unlock. It logs result, girl_id and video_id, then forwards.
        /// </summary>
        public void HandleUnlockShowGirlVideoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("解锁ShowGirl某个视频的回复消息")));

            lobby.UnlockShowGirlVideoAck unlockShowGirlVideoAck = UtilNet.DeserializeNetMsg<lobby.UnlockShowGirlVideoAck>(msg);
            if (unlockShowGirlVideoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, girl_id={1}, video_id={2} ", unlockShowGirlVideoAck.result, unlockShowGirlVideoAck.girl_id, unlockShowGirlVideoAck.video_id);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoUnlockShowGirlVideoAck(unlockShowGirlVideoAck);
        }

        /// <summary>
        /// Handles the diamond-to-coin tier query. It logs only the number of entries in info,
        /// which is read without a null check, then forwards.
        /// </summary>
        public void HandleQueryDiamondToCoinInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家查询钻石兑换金币档位消息的回复消息")));

            lobby.QueryDiamondToCoinInfoAck queryDiamondToCoinInfoAck = UtilNet.DeserializeNetMsg<lobby.QueryDiamondToCoinInfoAck>(msg);
            if (queryDiamondToCoinInfoAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("info.count={0} ", queryDiamondToCoinInfoAck.info.Count);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoQueryDiamondToCoinInfoAck(queryDiamondToCoinInfoAck);
        }

 
        /// <summary>
        /// Handles a diamond-to-coin conversion. It logs result and forwards.
        /// </summary>
        public void HandleConvertDiamondIntoCoinAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家使用钻石兑换金币消息的回复消息")));

            lobby.ConvertDiamondIntoCoinAck convertDiamondIntoCoinAck = UtilNet.DeserializeNetMsg<lobby.ConvertDiamondIntoCoinAck>(msg);
            if (convertDiamondIntoCoinAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0} ", convertDiamondIntoCoinAck.result);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoConvertDiamondIntoCoinAck(convertDiamondIntoCoinAck);
        }

        /// <summary>
        /// Handles the reply to a player's message to the server. It logs result and the reply
        /// text, then forwards.
        /// </summary>
        public void HandleUserLeaveMessageAckAck(int msgid, byte[] msg)
        {
            StringBuilder sbRecvMsg = new StringBuilder(string.Format("{0}", NetworkManager.GenerateRecvInfo("玩家给服务器留言的回复消息")));

            lobby.UserLeaveMessageAck userLeaveMessageAck = UtilNet.DeserializeNetMsg<lobby.UserLeaveMessageAck>(msg);
            if (userLeaveMessageAck == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("{0} 玩家给服务器留言的回复消息", sbRecvMsg));
                return;
            }
            sbRecvMsg.AppendFormat("result={0}, reply={1} ", userLeaveMessageAck.result, userLeaveMessageAck.reply);
            CSysLog.Instance.Write(SysLogLevel.DEBUG, sbRecvMsg.ToString());

            NetworkAccessFacade.Instance.DoUserLeaveMessageAck(userLeaveMessageAck);
        }
    }
}
