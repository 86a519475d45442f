/*
 * Sends Texas poker and baccarat requests to the server: each method takes a protocol message the
 * caller has already filled, pairs it with its id from the game or baccarat MsgID enum cast to
 * uint, and passes both to NetworkManager.SendMsg with a log label from GenerateSendInfo. No
 * method keeps state, checks its argument or waits for a reply, so calls can come in any order.
 */
using Framework;

namespace Assets.Scripts.Network.Cmd.SendManager
{
    /// <summary>
    /// 游戏(德州扑克/百家乐)协议发送类
    /// </summary>
    public class GameSendManager : Singleton<GameSendManager>
    {
        /// <summary>
        /// Pattern for every method here: the message id must match the request type, or the server
        /// reads the body as a different message.
        /// </summary>
        public void SendExchangeChipsReq(game.ExchangeChipsReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_ExchangeChipsReq, NetworkManager.GenerateSendInfo("兑换筹码请求"));
        }

        /// <summary>
        /// Notification message: it is sent with the same call as the requests.
        /// </summary>
        public void SendPlayerActionNtf(game.PlayerActionNtf req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_PlayerActionNtf, NetworkManager.GenerateSendInfo("玩家操作"));
        }

        /// <summary>
        /// This id has no Req suffix in the enum, unlike the others in this class.
        /// </summary>
        public void SendGameStepForwardReq(game.GameStepForwardReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_GameStepForward, NetworkManager.GenerateSendInfo("游戏步进请求"));
        }

        public void SendShowHandCardsReq(game.ShowHandCardsReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_ShowHandCardsReq, NetworkManager.GenerateSendInfo("亮牌请求"));
        }

        public void SendChatNtf(game.ChatNtf req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_ChatNtf, NetworkManager.GenerateSendInfo("聊天"));
        }

        public void SendEmotionReq(game.EmotionReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_EmotionReq, NetworkManager.GenerateSendInfo("互动表情请求"));
        }

        public void SendPresentChipReq(game.PresentChipReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_PresentChipReq, NetworkManager.GenerateSendInfo("赠送筹码请求"));
        }

        /// <summary>
        /// The heads-up requests (query, begin, again, continue, end) each use their own id;
        /// sending one does not send any other.
        /// </summary>
        public void SendQueryHeadsUpInfoReq(game.QueryHeadsUpInfoReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_QueryHeadsUpInfoReq, NetworkManager.GenerateSendInfo("查询单挑信息请求"));
        }

        public void SendBeginHeadsUpReq(game.BeginHeadsUpReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_BeginHeadsUpReq, NetworkManager.GenerateSendInfo("开始单挑请求"));
        }

        public void SendReHeadsUpReq(game.ReHeadsUpReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_ReHeadsUpReq, NetworkManager.GenerateSendInfo("重新单挑请求"));
        }

        public void SendContinueHeadsUpReq(game.ContinueHeadsUpReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_ContinueHeadsUpReq, NetworkManager.GenerateSendInfo("继续单挑请求"));
        }

        public void SendEndHeadsUpReq(game.EndHeadsUpReq req)
        {
            NetworkManager.SendMsg(req, (uint)game.MsgID.MsgID_EndHeadsUpReq, NetworkManager.GenerateSendInfo("结束单挑请求"));
        }

        /// <summary>
        /// Baccarat messages take their ids from baccarat.MsgID, a separate enum from game.MsgID.
        /// </summary>
        public void SendBaccaratBetReq(baccarat.BettingReq req)
        {
            NetworkManager.SendMsg(req, (uint)baccarat.MsgID.MsgID_BettingReq, NetworkManager.GenerateSendInfo("百家乐下注请求"));
        }

        public void SendQueryPlayerListReq(baccarat.QueryPlayerListReq req)
        {
            NetworkManager.SendMsg(req, (uint)baccarat.MsgID.MsgID_QueryPlayerListReq, NetworkManager.GenerateSendInfo("百家乐玩家列表请求"));
        }

        public void SendApplyForHostReq(baccarat.ApplyForHostReq req)
        {
            NetworkManager.SendMsg(req, (uint)baccarat.MsgID.MsgID_ApplyForHostReq, NetworkManager.GenerateSendInfo("百家乐申请上庄请求"));
        }

        public void SendQueryGameResultHistoryReq(baccarat.QueryGameResultHistoryReq req)
        {
            NetworkManager.SendMsg(req, (uint)baccarat.MsgID.MsgID_QueryGameResultHistoryReq, NetworkManager.GenerateSendInfo("百家乐历史结果请求"));
        }

        /// <summary>
        /// The request type is baccarat.QueryGameStateReq; the method name adds Baccarat to tell it
        /// apart.
        /// </summary>
        public void SendQueryGameBaccaratStateReq(baccarat.QueryGameStateReq req)
        {
            NetworkManager.SendMsg(req, (uint)baccarat.MsgID.MsgID_QueryGameStateReq, NetworkManager.GenerateSendInfo("百家乐游戏状态请求"));
        }
    }
}
