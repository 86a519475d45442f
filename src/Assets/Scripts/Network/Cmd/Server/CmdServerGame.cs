/*
 * Routes incoming game-server messages to typed handlers. RegiterFunc binds each numeric message
 * id to one method of this class through the CmdMsgHandleManager singleton, which later calls that
 * method with the id and the raw payload bytes. Every handler follows the same path: decode the
 * bytes with UtilNet.DeserializeNetMsg, log an error and stop if the result is null, otherwise
 * build a debug line in a StringBuilder, write it to CSysLog and pass the decoded object to the
 * matching NetworkAccessFacade method. The handlers keep no state between calls, so the only
 * required order is that RegiterFunc runs before these ids are dispatched.
 */
using Framework;
using Framework.OSAbstract;
using Framework.SocketMsgHandle;
using game;
using baccarat;
using System;
using System.Text;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Network.Cmd.Server
{
    /// <summary>
    /// Holds the handlers for one group of server messages. They are reached through the
    /// registrations made in RegiterFunc, and the ids from 14001 up go to the baccarat handlers in
    /// the region at the end of the class.
    /// </summary>
    public class CmdServerGame : CmdMsgHandleBase
    {
        /// <summary>
        /// Binds each message id to its handler on the shared CmdMsgHandleManager instance. Every
        /// id used here is distinct, so each message type gets exactly one handler from this class.
        /// The private baccarat handlers can be passed because the method groups are taken inside
        /// the class.
        /// </summary>
        public override void RegiterFunc()
        {
            // Each method group is converted to the manager's handler delegate, so every handler
            // must keep the (int msgid, byte[] msg) signature.
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12004, HandleGameStartNotify);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12006, HandleGamePotNotify);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12010, HandleBoardCardsNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12011, HandleGameResultNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12015, HandleChatNtf);

            // The ids need not be registered in ascending order; 12012 follows 12015 here, and
            // each binding stands on its own.
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12012, HandleGameSnapshotNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12009, HandlePlayerActionErrRsp);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12008, HandlePlayerActionNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12007, HandlePlayerActiveReq);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12002, HandleExchangeChipsResp);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12003, HandleExchangeChipsNotify);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12014, HandleShowHandCardsNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12018, HandleAddBlindsByTimeNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12019, HandlePlayerRankResultNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12020, HandleSNGGameEndNtf);

            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12022, HandleEmotionErr);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12023, HandleEmotionNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12025, HandlePresentChipErr);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12026, HandlePresentChipNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12027,HandleNotifyHandTypeNtf );
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12030, HandleQueryHeadsUpInfoAck);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(12035, HandleHeadsUpResultNtf);

            //百家樂
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14001, HandleBetGameStateNtf);
            // The baccarat ids are registered in the same way as the table-game ids. 14010 is
            // bound before 14004, which has no effect since each id maps independently.
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14002, HandleWaitforBettingNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14010, HandleQueryBaccaratPlayerListAck);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14004, HandleBettingAck);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14005, HandleOthersBettingNtf);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14006, HandleBaccaratGameResultNtf);
            // HandleApplyForHostAck decodes this id's payload as ApplyForHostNtf, so the handler
            // name and the payload type differ.
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14008, HandleApplyForHostAck);
            Singleton<CmdMsgHandleManager>.Instance.AddMsgHandleFunc(14012, HandleQueryGameResultHistoryNtf);

        }

        /// <summary>
        /// Decodes GameStartNtf and logs every player's seat and chip total, the dealer and blind
        /// seats with their chip amounts, and the starting-hand card ids. It then hands the message
        /// to DoGameStartNtf.
        /// </summary>
        public void HandleGameStartNotify(int msgid, byte[] msg)
        {
            // The receive label becomes the start of the log text, so even the decode-failure line
            // below carries it.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("游戏开始通知"));

            // A null result is the only failure signal checked. On null the handler logs at ERR
            // and returns without calling the facade.
            GameStartNtf oNetMsg = UtilNet.DeserializeNetMsg<GameStartNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            // Entries are appended back to back without separators. For two players the text runs
            // as playerlist[0], seat=..., totalchips=...playerlist[1], seat=...
            for (int i = 0; i < oNetMsg.playerlist.Count; i++)
            {
                sb.AppendFormat("playerlist[{0}], seat={1}, totalchips={2}", i, oNetMsg.playerlist[i].seat, oNetMsg.playerlist[i].totalchips);
            }

            sb.AppendFormat("dealer={0}， sbseat={1}， bbseat={2}， sbchips={3}， bbchips={4}", oNetMsg.dealer, oNetMsg.sbseat, oNetMsg.bbseat, oNetMsg.sbchips, oNetMsg.bbchips);
            sb.AppendFormat("发出的牌:");
            // The starting hand is logged as raw card ids, each preceded by a space, without name
            // lookup.
            for (int i = 0; i < oNetMsg.startinghand.Count; i++)
            {
                sb.AppendFormat(" {0}", oNetMsg.startinghand[i]);
            }
            // Logging happens before forwarding, so the debug line is already written when the
            // facade call runs.
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoGameStartNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes GamePotNtf and logs the total chips, the main pot, and each side pot amount by
        /// index before forwarding to DoGamePotNtf.
        /// </summary>
        public void HandleGamePotNotify(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("主池边池消息通知"));

            GamePotNtf oNetMsg = UtilNet.DeserializeNetMsg<GamePotNtf>(msg);
            if (oNetMsg == null)
            {
                // Passing the StringBuilder itself to string.Format uses its ToString, which gives
                // the same text as the sb.ToString() form used in other handlers.
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat(string.Format("totalchips={0}, mainpot={1}, sidepot.Count={2}, ", oNetMsg.totalchips, oNetMsg.mainpot, oNetMsg.sidepot.Count));
            if (oNetMsg.sidepot != null)
            {
                // Each side pot is written as sidepot[i]=amount followed by a comma. With pots 100
                // and 40 this reads sidepot[0]=100,sidepot[1]=40,
                for (int i = 0; i < oNetMsg.sidepot.Count; i++)
                {
                    sb.AppendFormat(string.Format("sidepot[{0}]={1},", i, oNetMsg.sidepot[i]));
                }
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoGamePotNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes BoardCardsNtf, logs each revealed board card id with its index, and forwards the
        /// message to DoBoardCardsNtf.
        /// </summary>
        public void HandleBoardCardsNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("翻开台面上的牌的通知"));
            BoardCardsNtf oNetMsg = UtilNet.DeserializeNetMsg<BoardCardsNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            for (int i = 0; i < oNetMsg.cards.Count; i++)
            {
                sb.AppendFormat("cards{0} = {1}", i, oNetMsg.cards[i]);
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoBoardCardsNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes the table game's result message and logs the settlement type, each winner
        /// group's seats, and a block per player with stats, hand cards and best-hand cards. It
        /// then forwards the message to DoGameResultNtf.
        /// </summary>
        public void HandleGameResultNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("游戏结束的通知"));

            // Both the game and baccarat namespaces define GameResultNtf and both are imported.
            // The type must therefore be qualified here, because the unqualified name is
            // ambiguous.
            game.GameResultNtf oNetMsg = UtilNet.DeserializeNetMsg<game.GameResultNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            // Each winner group and each player block ends with \r\n, so the log shows one line
            // per group or player.
            sb.AppendFormat("本局牌结算的类型type={0} \r\n", oNetMsg.type);
            if (oNetMsg.winners != null)
            {
                // winners is a list of groups, each holding several seats. Seat positions inside a
                // group are logged 1-based (j + 1), while group indexes stay 0-based.
                for (int i = 0; i < oNetMsg.winners.Count; i++)
                {
                    sb.AppendFormat("第{0}组获胜的玩家座位号:", i);
                    for (int j = 0; j < oNetMsg.winners[i].playerseats.Count; j++)
                    {
                        sb.AppendFormat("winner[{0}]的seat={1}, ", j + 1, oNetMsg.winners[i].playerseats[j]);
                    }
                    sb.AppendFormat("\r\n");
                }
            }

            if (oNetMsg.players != null)
            {
                for (int i = 0; i < oNetMsg.players.Count; i++)
                {
                    // The player summary covers seat, win flag, chips won, chips total, experience
                    // gained and total, fold flag and hand type. The card lists are appended to
                    // the same line below.
                    sb.AppendFormat("第{0}个玩家: seat={1}, iswinner={2}, winchips={3}, totalchips={4}, exps={5}, totalexps={6}, isfold={7}, handtype={8},  ", i,
                        oNetMsg.players[i].seat,
                        oNetMsg.players[i].iswinner,
                        oNetMsg.players[i].winchips,
                        oNetMsg.players[i].totalchips,
                        oNetMsg.players[i].exps,
                        oNetMsg.players[i].totalexps,
                        oNetMsg.players[i].isfold,
                        oNetMsg.players[i].handtype);

                    for (int j = 0; j < oNetMsg.players[i].handcards.Count; j++)
                    {
                        // Card ids are looked up in ConfigPokerManager only to make the log
                        // readable. The id and the name are logged side by side as [id]-[name].
                        string cardName = Singleton<ConfigPokerManager>.Instance.GetPokerNameByID(oNetMsg.players[i].handcards[j]);
                        sb.AppendFormat("第{0}个手牌=[{1}]-[{2}],  ", j + 1, oNetMsg.players[i].handcards[j], cardName);
                    }
                    sb.AppendFormat("{0}", "组成最大牌型: ");
                    // typecards, the cards that make up the player's best hand per the label, are
                    // logged with their names in the same [id]-[name] form.
                    for (int w = 0; w < oNetMsg.players[i].typecards.Count; w++)
                    {
                        string cardName = Singleton<ConfigPokerManager>.Instance.GetPokerNameByID(oNetMsg.players[i].typecards[w]);
                        sb.AppendFormat("[{0}]-[{1}], ", oNetMsg.players[i].typecards[w], cardName);
                    }

                    sb.AppendFormat("\r\n");
                }
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoGameResultNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes ChatNtf, logs the sender's display name, the chat type and the id, and passes
        /// the message to DoChatNtf.
        /// </summary>
        public void HandleChatNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("游戏内聊天的通知"));

            ChatNtf oNetMsg = UtilNet.DeserializeNetMsg<ChatNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("displayname={0}, type={1}, id={2}", oNetMsg.displayname, oNetMsg.type, oNetMsg.id);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoChatNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes GameSnapshotNtf, which carries the current table state. It logs the dealer and
        /// blind seats, active seat, round chips, board cards, players, any pending action request
        /// and the local hand cards, then forwards to DoGameSnapshotNtf.
        /// </summary>
        public void HandleGameSnapshotNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("游戏快照的通知"));

            GameSnapshotNtf oNetMsg = UtilNet.DeserializeNetMsg<GameSnapshotNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("dealer={0}, sbseat={1}, bbseat={2}, activeseat={3}, roundchips={4} \r\n",
                oNetMsg.dealer, oNetMsg.sbseat, oNetMsg.bbseat, oNetMsg.activeseat, oNetMsg.roundchips);

            sb.AppendFormat("当前已翻开的牌: \r\n");

            // Each optional part of the snapshot is checked for null separately, so a snapshot
            // missing some parts still logs the rest and is still forwarded.
            if (oNetMsg.boardcards != null)
            {
                for (int i = 0; i < oNetMsg.boardcards.Count; i++)
                {
                    sb.AppendFormat("第[{0}]张牌=[{1}], ", i, oNetMsg.boardcards[i]);
                }
            }

            sb.AppendFormat("当前游戏中的玩家: \r\n");

            if (oNetMsg.players != null)
            {
                for (int i = 0; i < oNetMsg.players.Count; i++)
                {
                    // Players are read through their nested info object, so the log shows seat and
                    // display name only.
                    sb.AppendFormat("players[{0}]: seat={1}, displayname={2},   \r\n", i, oNetMsg.players[i].info.seat, oNetMsg.players[i].info.displayname);
                }
            }

            // The action request is logged only when present. Each offered action type is shown as
            // its number and as the text from CommonFuncManager.GetStrByActionType.
            if (oNetMsg.req != null)
            {
                sb.AppendFormat("玩家做动作:  minraisechips={0}, \r\n", oNetMsg.req.minraisechips);
                for (int i = 0; i < oNetMsg.req.actiontype.Count; i++)
                {
                    sb.AppendFormat(string.Format("actiontype[{0}] = {1}, 动作={2}", i, oNetMsg.req.actiontype[i],
                        Singleton<CommonFuncManager>.Instance.GetStrByActionType(oNetMsg.req.actiontype[i])));
                }
            }

            // Hand cards are logged only when exactly two are present. Any other count, including
            // an empty list, skips this line, but the message is still forwarded.
            if (oNetMsg.handcards != null && oNetMsg.handcards.Count == 2)
            {
                sb.AppendFormat("玩家的两张手牌:  handcard_1={0}, handcard_2={1} \r\n",
                    oNetMsg.handcards[0], oNetMsg.handcards[1]);
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoGameSnapshotNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes PlayerActionErr, logs only its result code, and forwards it to
        /// DoPlayerActionErrRsp.
        /// </summary>
        public void HandlePlayerActionErrRsp(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家做动作的响应消息"));

            PlayerActionErr response = UtilNet.DeserializeNetMsg<PlayerActionErr>(msg);
            if (response == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            sb.AppendFormat("result={0}", response.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoPlayerActionErrRsp(response);
        }

        /// <summary>
        /// Decodes PlayerActionNtf and logs the request id, acting seat, chips, action type and
        /// chips left before forwarding.
        /// </summary>
        public void HandlePlayerActionNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家做动作的通知消息"));

            PlayerActionNtf oNetMsg = UtilNet.DeserializeNetMsg<PlayerActionNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            sb.AppendFormat("requestid={0}, seat={1}, chips={2}, actiontype={3}, lefttotalchips={4}",
                oNetMsg.requestid, oNetMsg.seat, oNetMsg.chips, oNetMsg.actiontype, oNetMsg.lefttotalchips);

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoPlayerActionNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes PlayerActiveReq, which the label describes as telling all clients whose turn it
        /// is. It logs the request id, seat and timeout, plus each allowed action with its text.
        /// </summary>
        public void HandlePlayerActiveReq(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("通知给所有客户端该轮到玩家做动作了"));

            PlayerActiveReq oNetMsg = UtilNet.DeserializeNetMsg<PlayerActiveReq>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb.ToString()));
                return;
            }

            sb.AppendFormat("requestid={0}, seat={1}, timeout={2}, ", oNetMsg.requestid, oNetMsg.seat, oNetMsg.timeout);
            // Each allowed action is rendered the same way as in the snapshot request, with its
            // index, number and text.
            for (int i = 0; i < oNetMsg.actiontype.Count; i++)
            {
                sb.AppendFormat(string.Format("actiontype[{0}] = {1}, 动作={2}", i, oNetMsg.actiontype[i],
                        Singleton<CommonFuncManager>.Instance.GetStrByActionType(oNetMsg.actiontype[i])));
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoPlayerActiveReq(oNetMsg);
        }

        //处理兑换筹码的响应结果
        public void HandleExchangeChipsResp(int msgid, byte[] msg)
        {
            // Decodes ExchangeChipsAck, logs its result code, and calls DoExchangeChipsAckRsp.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("兑换筹码错误响应"));

            ExchangeChipsAck oNetMsg = UtilNet.DeserializeNetMsg<ExchangeChipsAck>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("result={0}", oNetMsg.result);

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoExchangeChipsAckRsp(oNetMsg);
        }
        //处理兑换筹码的通知
        public void HandleExchangeChipsNotify(int msgid, byte[] msg)
        {
            // Logs seat, chips, coin, total chips, remaining coin, type and display name from
            // ExchangeChipsNtf, then calls DoExchangeChipsNtfRsp.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("兑换筹码通知"));

            ExchangeChipsNtf oNetMsg = UtilNet.DeserializeNetMsg<ExchangeChipsNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("seat={0}, chips={1}, coin={2}, totalchips={3}, leftcoin={4}, type={5}, displayname={6}",
                oNetMsg.seat, oNetMsg.chips, oNetMsg.coin, oNetMsg.totalchips, oNetMsg.leftcoin, oNetMsg.type, oNetMsg.displayname);

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoExchangeChipsNtfRsp(oNetMsg);
        }

        /// <summary>
        /// 处理亮底牌的通知
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleShowHandCardsNtf(int msgid, byte[] msg)
        {
            // Logs the showing seat and the first two entries of cards, which the label names as
            // the two hole cards, then forwards the message.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("处理亮底牌的通知"));

            ShowHandCardsNtf oNetMsg = UtilNet.DeserializeNetMsg<ShowHandCardsNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat(string.Format("亮牌座位号seat={0}, 两张底牌为[{1}], [{2}]", oNetMsg.seat, oNetMsg.cards[0], oNetMsg.cards[1]));

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoShowHandCardsNtf(oNetMsg);
        }
        /// <summary>
        /// 根据时间升盲注的通知(SNG)
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleAddBlindsByTimeNtf(int msgid, byte[] msg)
        {
            // Logs the current and next small and big blinds carried by AddBlindsByTimeNtf before
            // forwarding it.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("根据时间升盲注(SNG)"));

            AddBlindsByTimeNtf oNetMsg = UtilNet.DeserializeNetMsg<AddBlindsByTimeNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat(string.Format("根据时间升盲注nowsbblinds={0}, nowbbblinds={1}, nextsbblinds={2}, nextbbblinds={3}",
                oNetMsg.nowsbblinds, oNetMsg.nowbbblinds, oNetMsg.nextsbblinds, oNetMsg.nextbbblinds));

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoAddBlindsByTimeNtf(oNetMsg);
        }
        /// <summary>
        /// 玩家名次结果消息(SNG)
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandlePlayerRankResultNtf(int msgid, byte[] msg)
        {
            // Three optional lists are logged in turn: ntfuser, labelled as players knocked out
            // this hand; loseuser, labelled as players already out; and gaminguserseat, labelled
            // as seats still playing. Player positions in the log are 1-based.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家名次结果消息(SNG)"));

            PlayerRankResultNtf oNetMsg = UtilNet.DeserializeNetMsg<PlayerRankResultNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            if (oNetMsg.ntfuser != null)
            {
                sb.AppendFormat("SNG这局淘汰的的玩家: \r\n");
                for (int i = 0; i < oNetMsg.ntfuser.Count; i++)
                {
                    sb.AppendFormat(string.Format("第{0}个玩家: seat={1}, rank={2}, awardcoin={3}, awardpoint={4}",
                        i + 1, oNetMsg.ntfuser[i].seat, oNetMsg.ntfuser[i].rank, oNetMsg.ntfuser[i].awardcoin, oNetMsg.ntfuser[i].awardpoint));
                }
            }

            if (oNetMsg.loseuser != null)
            {
                sb.AppendFormat("SNG已经淘汰了的玩家: \r\n");
                for (int i = 0; i < oNetMsg.loseuser.Count; i++)
                {
                    sb.AppendFormat(string.Format("第{0}个玩家: seat={1}, rank={2}, awardcoin={3}, awardpoint={4}",
                        i + 1, oNetMsg.loseuser[i].seat, oNetMsg.loseuser[i].rank, oNetMsg.loseuser[i].awardcoin, oNetMsg.loseuser[i].awardpoint));
                }
            }

            if (oNetMsg.gaminguserseat != null)
            {
                sb.AppendFormat("SNG还在游戏中的玩家座位号: \r\n");
                for (int i = 0; i < oNetMsg.gaminguserseat.Count; i++)
                {
                    // Remaining seats are appended with no separator, so seats 1, 4 and 7 log as
                    // 147.
                    sb.AppendFormat(string.Format("{0}", oNetMsg.gaminguserseat[i]));
                }
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoPlayerRankResultNtf(oNetMsg);
        }
        /// <summary>
        /// SNG比赛结束消息
        /// </summary>
        /// <param name="msgid"></param>
        /// <param name="msg"></param>
        public void HandleSNGGameEndNtf(int msgid, byte[] msg)
        {
            // No fields of SNGGameEndNtf are logged; only the receive label is written before
            // forwarding.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("SNG比赛结束消息"));

            SNGGameEndNtf oNetMsg = UtilNet.DeserializeNetMsg<SNGGameEndNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoSNGGameEndNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes EmotionErr and logs its result code before calling DoEmotionErr.
        /// </summary>
        public void HandleEmotionErr(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家发送表情回复"));

            EmotionErr oNetMsg = UtilNet.DeserializeNetMsg<EmotionErr>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("result={0}", oNetMsg.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            Singleton<NetworkAccessFacade>.Instance.DoEmotionErr(oNetMsg);
        }

        /// <summary>
        /// Decodes EmotionNtf, logs its sender, reciver and emotionid fields, and forwards it to
        /// DoEmotionNtf.
        /// </summary>
        public void HandleEmotionNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家发送表情的广播"));

            EmotionNtf oNetMsg = UtilNet.DeserializeNetMsg<EmotionNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("sender={0}, reciver={1}, emotionid={2}", oNetMsg.sender, oNetMsg.reciver, oNetMsg.emotionid);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            Singleton<NetworkAccessFacade>.Instance.DoEmotionNtf(oNetMsg);
        }

        /// <summary>
        /// Decodes PresentChipErr, logs its result code, and forwards it to DoPresentChipErr.
        /// </summary>
        public void HandlePresentChipErr(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("赠送筹码失败"));

            PresentChipErr oNetMsg = UtilNet.DeserializeNetMsg<PresentChipErr>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("result={0} ", oNetMsg.result);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            Singleton<NetworkAccessFacade>.Instance.DoPresentChipErr(oNetMsg);
        }

        /// <summary>
        /// Logs the source seat, destination seat and chip amount of a chip gift before forwarding
        /// to DoPresentChipNtf.
        /// </summary>
        public void HandlePresentChipNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("通知玩家给其他玩家赠送筹码"));

            PresentChipNtf oNetMsg = UtilNet.DeserializeNetMsg<PresentChipNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("srcseat={0}, destseat={1}, chip={2} ", oNetMsg.srcseat, oNetMsg.destseat, oNetMsg.chip);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            Singleton<NetworkAccessFacade>.Instance.DoPresentChipNtf(oNetMsg);
        }

        /// <summary>
        /// Logs the seat and hand type, plus each type card id when typecards is present, then
        /// forwards the message to DoNotifyHandTypeNtf.
        /// </summary>
        public void HandleNotifyHandTypeNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("通知玩家牌型"));

            NotifyHandTypeNtf oNetMsg = UtilNet.DeserializeNetMsg<NotifyHandTypeNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb .AppendFormat("seat={0}, handtype={1},", oNetMsg.seat, oNetMsg.handtype);
            if(oNetMsg.typecards != null)
            {
                for (int i = 0; i < oNetMsg.typecards.Count; i++)
                {
                    sb.AppendFormat(" typecards[{0}]={1} ,", i, oNetMsg.typecards[i]);
                }
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());

            Singleton<NetworkAccessFacade>.Instance.DoNotifyHandTypeNtf(oNetMsg);
        }


        /// <summary>
        /// Decodes QueryHeadsUpInfoAck and logs the result and max_hu_count. The normal and sng
        /// sections are each optional and are logged only when present.
        /// </summary>
        public void HandleQueryHeadsUpInfoAck(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("查询HeadsUp信息的返回消息"));

            QueryHeadsUpInfoAck oNetMsg = UtilNet.DeserializeNetMsg<QueryHeadsUpInfoAck>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("result={0},max_hu_count={1}", oNetMsg.result, oNetMsg.max_hu_count);
            if(oNetMsg.normal != null)
            {
                sb.AppendFormat(" normal.hu_count={0}, normal.coins={1}", oNetMsg.normal.hu_count, oNetMsg.normal.coins);
            }

            if(oNetMsg.sng != null)
            {
                sb.AppendFormat(" sng.girl_id={0}, hu_count={1} ", oNetMsg.sng.girl_id, oNetMsg.sng.hu_count);

                if (oNetMsg.sng.ranks != null)
                {
                    // Each sng rank entry is logged as the rank number and the coin cost tied to
                    // it.
                    for (int i = 0; i < oNetMsg.sng.ranks.Count; i++)
                    {
                        sb.AppendFormat(" 第{0}名挑战headsupgirl需要金币{1}", oNetMsg.sng.ranks[i].rank, oNetMsg.sng.ranks[i].coins);
                    }
                }
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoQueryHeadsUpInfoAck(oNetMsg);
        }

        /// <summary>
        /// Decodes HeadsUpResultNtf and logs result, girl_id and max_hu_count. It adds the game
        /// data only in the case checked below, then forwards to DoHeadsUpResultNtf.
        /// </summary>
        public void HandleHeadsUpResultNtf(int msgid, byte[] msg)
        {
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("单挑的结果消息"));

            HeadsUpResultNtf oNetMsg = UtilNet.DeserializeNetMsg<HeadsUpResultNtf>(msg);
            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }

            sb.AppendFormat("result={0}, girl_id={1}, max_hu_count={2}",
                oNetMsg.result, oNetMsg.girl_id, oNetMsg.max_hu_count);
            // Game data is logged only when result is 0 and gamedata is present. Any other result
            // logs just the three header fields, and the message is still forwarded.
            if(oNetMsg.result == 0 && oNetMsg.gamedata != null)
            {
                sb.AppendFormat("hu_count={0}, ", oNetMsg.gamedata.hu_count);
                sb.AppendFormat("底牌为:");
                // Board cards are appended with no separator between ids.
                for(int i = 0; i < oNetMsg.gamedata.board_cards.Count; i++)
                {
                    sb.AppendFormat("{0}", oNetMsg.gamedata.board_cards[i]);
                }

                // girldata, mydata, windata and lossdata are each optional and checked separately,
                // so any subset is logged.
                if (oNetMsg.gamedata.girldata != null)
                {
                    sb.AppendFormat("对家的游戏数据: handtype={0}, leftcoins={1}", oNetMsg.gamedata.girldata.handtype, oNetMsg.gamedata.girldata.leftcoins);
                }
                if (oNetMsg.gamedata.mydata != null)
                {
                    sb.AppendFormat("自家的游戏数据: handtype={0}, leftcoins={1}", oNetMsg.gamedata.mydata.handtype, oNetMsg.gamedata.mydata.leftcoins);
                }
                if (oNetMsg.gamedata.windata != null)
                {
                    sb.AppendFormat("胜利数据: windata.coins={0} ", oNetMsg.gamedata.windata.coins);
                }
                if (oNetMsg.gamedata.lossdata != null)
                {
                    sb.AppendFormat("自家的失败数据: lossdata.headsup_times={0},lossdata.coins={1} ", oNetMsg.gamedata.lossdata.headsup_times,
                        oNetMsg.gamedata.lossdata.coins);
                }  
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoHeadsUpResultNtf(oNetMsg);
        }

        #region 百家樂

        //处理游戏开奖
        private void HandleBaccaratGameResultNtf(int msgid, byte[] msg)
        {
            // Decodes the baccarat result and logs round id, game result, countdown seconds, coin
            // and host coin change. It then logs the cards, per-area income and per-area total
            // bets before forwarding to DoBaccaratGameResultFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("百家乐开牌结果消息"));

            // The baccarat qualifier selects this namespace's result type over game.GameResultNtf.
            baccarat.GameResultNtf oNetMsg = UtilNet.DeserializeNetMsg<baccarat.GameResultNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("roundid:{0},gameresult:{1},countdowsec:{2},coin:{3},hostcoindelta:{4}\n", oNetMsg.roundid,
                oNetMsg.gameresult, oNetMsg.countdownsec, oNetMsg.coin, oNetMsg.hostcoindelta);
            sb.Append("card:");
            // Cards are written as the value followed by a comma. The income and totalbet entries
            // print their area field under the label zone.
            foreach (var item in oNetMsg.cards)
            {
                sb.Append(item + ",");
            }
            sb.Append("income:");
            foreach (var item in oNetMsg.income)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }
            sb.Append("totalbet:");
            foreach (var item in oNetMsg.totalbet)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoBaccaratGameResultFuc(oNetMsg);
        }

        //玩家投注通知
        private void HandleOthersBettingNtf(int msgid, byte[] msg)
        {
            // Logs the maximum bet coin, the countdown and the running total bet per area, then
            // forwards to DoBaccaratOtherPlayerBetFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("其他玩家投注通知消息"));

            OthersBettingNtf oNetMsg = UtilNet.DeserializeNetMsg<OthersBettingNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("maxbetcoub:{0},countdownsec:{1}", oNetMsg.maxbetcoin, oNetMsg.countdownsec);
            foreach (var item in oNetMsg.totalbet)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoBaccaratOtherPlayerBetFuc(oNetMsg);
        }

        //玩家投注
        private void HandleBettingAck(int msgid, byte[] msg)
        {
            // Logs the bet result code, coin, maximum bet coin and per-area totals from
            // BettingAck, then forwards to DoBaccaratBetFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("玩家投注结果返回消息"));

            BettingAck oNetMsg = UtilNet.DeserializeNetMsg<BettingAck>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("result:{0},coin:{1},maxbetcoin:{2}", oNetMsg.result, oNetMsg.coin, oNetMsg.maxbetcoin);
            foreach (var item in oNetMsg.totalbet)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoBaccaratBetFuc(oNetMsg);
        }

        //获取玩家列表
        private void HandleQueryBaccaratPlayerListAck(int msgid, byte[] msg)
        {
            // Logs the result code and total count, then one line per returned player with id,
            // coin, vip, display name and gender flag.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("获取百家乐玩家响应消息"));

            QueryPlayerListAck oNetMsg = UtilNet.DeserializeNetMsg<QueryPlayerListAck>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("result:{0},totalnum:{1},", oNetMsg.result, oNetMsg.totalnum);
            foreach (var item in oNetMsg.players)
            {
                sb.AppendFormat("userid:{0},coin:{1},vip:{2},displayname:{3},ismale:{4}\n", item.userid,
                    item.coin, item.vip, item.displayname, item.ismale);
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoQueryPlayerListFuc(oNetMsg);
        }

        //游戏投注阶段
        private void HandleBetGameStateNtf(int msgid, byte[] msg)
        {
            // Handles the start of the betting phase by logging countdown, coin, maximum bet and
            // host candidacy. It then logs this client's bets per area and the totals per area
            // before calling DoBaccaratGameStateFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("百家乐游戏投注阶段通知消息"));

            StartBettingNtf oNetMsg = UtilNet.DeserializeNetMsg<StartBettingNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("countdownsec:{0},coin:{1},maxbetcoin:{2},ishostcandidate:{3}\n", oNetMsg.countdownsec,
                oNetMsg.coin, oNetMsg.maxbetcoin, oNetMsg.ishostcandidate);
            // mybet and totalbet are written in the same zone:coin form with no separator between
            // the two lists.
            foreach (var item in oNetMsg.mybet)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }
            foreach (var item in oNetMsg.totalbet)
            {
                sb.AppendFormat("zone:{0},coin:{1}", item.area, item.coin);
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoBaccaratGameStateFuc(oNetMsg);
        }
        //游戏等待投注阶段
        private void HandleWaitforBettingNtf(int msgid, byte[] msg)
        {
            // Only the countdown is logged for the waiting phase before forwarding to
            // DoWaitforBettingNtfFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("百家乐游戏等待投注阶段通知消息"));

            WaitforBettingNtf oNetMsg = UtilNet.DeserializeNetMsg<WaitforBettingNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("countdownsec:{0}\n", oNetMsg.countdownsec);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoWaitforBettingNtfFuc(oNetMsg);
        }

        //获取申请上下庄信息响应
        private void HandleApplyForHostAck(int msgid, byte[] msg)
        {
            // Logs host candidacy, the request field and the total count, then each listed player
            // in the same form as the player list query.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("上庄信息通知消息"));

            ApplyForHostNtf oNetMsg = UtilNet.DeserializeNetMsg<ApplyForHostNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            sb.AppendFormat("ishostcandidate:{0},request:{1},totalnum:{2}\n", oNetMsg.ishostcandidate,
                oNetMsg.request, oNetMsg.totalnum);
            foreach (var item in oNetMsg.players)
            {
                sb.AppendFormat("userid:{0},coin:{1},vip:{2},displayname:{3},ismale:{4}\n", item.userid,
                    item.coin, item.vip, item.displayname, item.ismale);
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoApplyForHostNtffFuc(oNetMsg);
        }

        //历史开奖结果
        private void HandleQueryGameResultHistoryNtf(int msgid, byte[] msg)
        {
            // Logs each history entry on its own line, then forwards the decoded message to
            // DoQueryGameResultHistoryNtfFuc.
            StringBuilder sb = new StringBuilder(NetworkManager.GenerateRecvInfo("百家乐获取历史结果消息"));

            QueryGameResultHistoryNtf oNetMsg = UtilNet.DeserializeNetMsg<QueryGameResultHistoryNtf>(msg);

            if (oNetMsg == null)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("{0} 反序列化响应消息失败", sb));
                return;
            }
            foreach (var item in oNetMsg.gameresult)
            {
                sb.AppendFormat("gameresult:{0}\n", item);
            }
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, sb.ToString());
            Singleton<NetworkAccessFacade>.Instance.DoQueryGameResultHistoryNtfFuc(oNetMsg);
        }
        #endregion
    }
}
