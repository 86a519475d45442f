/*
 * Connects game screens to the network layer in both directions through one shared object.
 * Outgoing requests enter through methods that forward the message unchanged to LobbySendManager,
 * TableSendManager or GameSendManager, depending on its message family. A handful of those methods
 * then call GlobalWaitingNetwork.StartWaiting with an id and a time value. Incoming messages enter
 * through handler methods that each raise exactly one event if a handler is attached, and drop the
 * message otherwise. The only state is the events' handler lists, so a screen must subscribe
 * before its reply arrives and unsubscribe when it goes away; nothing is queued, cached or
 * replayed.
 */
using Assets.Scripts.Network.Cmd.SendManager;
using Framework;

using game;
using lobby;

namespace Assets.Scripts.Network.Cmd.Facade
{
	/// <summary>
	/// Derives from the Framework Singleton base, so every caller raises and subscribes to the same
	/// set of events. The class has no fields of its own beyond the event handler lists. Direction
	/// shows in the method names: names ending in Req send a message out, and names ending in Rsp,
	/// Ack, Ntf or Fuc hand an incoming message to subscribers.
	/// </summary>
	public  class NetworkAccessFacade : Singleton<NetworkAccessFacade>
	{
		/// <summary>
		/// Each delegate fixes the one message type its event carries, and the namespace prefix
		/// (lobby, table, game, club, baccarat) shows the message family. Delegate names and
		/// argument types do not always line up, so go by the parameter; for example, LoginRsp
		/// takes a lobby.LoginAck.
		/// </summary>
		public delegate void LoginRsp(lobby.LoginAck rsp);
		public delegate void GetRoomListRsp(lobby.GetRoomListAck rsp);
		public delegate void EnterRoomRsp(lobby.EnterRoomAck rsp);
		public delegate void EnterTableRsp(table.EnterTableAck rsp);
		public delegate void AssignSeatNtf(table.AssignSeat ntf);
		public delegate void SitDownErrRsp(table.SitDownErr rsp);
		public delegate void SitDownNtf(table.SitDownNtf ntf);
		public delegate void StandUpErrRsp(table.StandUpErr rsp);
		public delegate void StandUpNtf(table.StandUpNtf ntf);
		public delegate void LeaveTableErrRsp(table.LeaveTableErr rsp);
		public delegate void LeaveTableNtf(table.LeaveTableNtf ntf);
		public delegate void LeaveRoomNtf(lobby.LeaveRoomNtf ntf);
		public delegate void ChangeTableErrRsp(table.ChangeTableErr rsp);
		/// <summary>
		/// ExchangeChipsAckRsp carries game.ExchangeChipsAck and ExchangeChipsNtfRsp carries
		/// game.ExchangeChipsNtf; both names keep the Rsp suffix whatever the message kind.
		/// </summary>
		public delegate void ExchangeChipsAckRsp(game.ExchangeChipsAck rsp);
		public delegate void ExchangeChipsNtfRsp(game.ExchangeChipsNtf rsp);
		public delegate void PlayerActionErrRsp(game.PlayerActionErr rsp);
		public delegate void PlayerActionNtf(game.PlayerActionNtf ntf);
		/// <summary>
		/// Despite the Req in its name, this delegate carries a game.PlayerActiveReq that comes in
		/// through DoPlayerActiveReq; no method in this class sends that type.
		/// </summary>
		public delegate void PlayerActiveReq(game.PlayerActiveReq rsp);
		public delegate void ShowHandCardsNtf(game.ShowHandCardsNtf ntf);
		/// <summary>
		/// The Del suffix here, on GamePotNtfDel and on the mail delegates, keeps the delegate name
		/// apart from the message name. Delegates without it, such as ChatNtf or BoardCardsNtf,
		/// hide the same-named message type inside this class. That is why those handler parameters
		/// are written with a game., lobby. or table. prefix. Dropping such a prefix would make the
		/// parameter the delegate type, and the event call would no longer compile.
		/// </summary>
		public delegate void GameStartNtfDel(game.GameStartNtf ntf);
		public delegate void GamePotNtfDel(game.GamePotNtf ntf);
		public delegate void BoardCardsNtf(game.BoardCardsNtf ntf);
		public delegate void GameResultNtf(game.GameResultNtf ntf);
		/// <summary>
		/// The game.ChatNtf type is used in both directions: SendChatNtf sends one out, and
		/// DoChatNtf raises this delegate's event with an incoming one.
		/// </summary>
		public delegate void ChatNtf(game.ChatNtf ntf);
		public delegate void GameSnapshotNtf(game.GameSnapshotNtf ntf);
		public delegate void RegisterTempUserAck(lobby.RegisterTempUserAck rsp);
		public delegate void BindMobileUserAck(lobby.BindUserAck rsp);
		public delegate void GetVerifyCodeAck(lobby.GetVerifyCodeAck rsp);
		public delegate void CheckUserBuyItemAck(lobby.CheckUserBuyItemAck rsp);
		public delegate void BuyItemAck(lobby.BuyItemAck rsp);
		public delegate void ChangeWearItemAck(lobby.ChangeWearItemAck rsp);
		public delegate void GetShopItemListAck(lobby.GetShopItemListAck rsp);
		public delegate void GetPackageItemListAck(lobby.GetPackageItemListAck rsp);
		public delegate void QuerySignsAck(lobby.QuerySignsAck rsp);
		public delegate void UserSignAck(lobby.UserSignAck rsp);
		public delegate void QueryVipInfoAck(lobby.QueryVipInfoAck rsp);
		public delegate void BuyVipAck(lobby.BuyVipAck rsp);
		public delegate void TakeVipEveryDayAwardAck(lobby.TakeVipEveryDayAwardAck rsp);
		public delegate void BuyDiamondAck(lobby.BuyDiamondAck rsp);
		public delegate void NewMailNtfDel(lobby.NewmailNtf ntf);
		public delegate void NewMailNumAckDel(lobby.NewmailNumAck ack);
		public delegate void MailAck(lobby.MailAck rsp);
		public delegate void MaillistAck(lobby.MaillistAck rsp);
		public delegate void MailGetAttachmentsAck(lobby.MailGetAttachmentsAck rsp);
		public delegate void ClearOldMailAck(lobby.ClearOldMailAck rsp);
		public delegate void UserLevelUpNtf(lobby.UserLevelUpNtf rsp);
		public delegate void QueryTaskInfoAck(lobby.QueryTaskInfoAck rsp);
		public delegate void TakeTaskAwardAck(lobby.TakeTaskAwardAck rsp);
		public delegate void TaskCompletedNtf(lobby.TaskCompletedNtf ntf);
		public delegate void QueryUserInfoAck(lobby.QueryUserInfoAck ntf);
		public delegate void AddBlindsByTimeNtf(game.AddBlindsByTimeNtf ntf);
		public delegate void PlayerRankResultNtf(game.PlayerRankResultNtf ntf);
		public delegate void SNGGameEndNtf(game.SNGGameEndNtf ntf);
		public delegate void GetRankList(lobby.GetRankListAck rsp);
		public delegate void GetRankListUserInfo(lobby.GetRankListUserInfoAck rsp);
		public delegate void AppResumeAck(lobby.AppResumeAck rsp);
		public delegate void EmotionErr(game.EmotionErr rsp);
		public delegate void EmotionNtf(game.EmotionNtf rsp);
		public delegate void PresentChipErr(game.PresentChipErr rsp);
		public delegate void PresentChipNtf(game.PresentChipNtf rsp);
		public delegate void NotifyHandTypeNtf(game.NotifyHandTypeNtf rsp);
		public delegate void RegisterUserAck(lobby.RegisterUserAck rsp);
		public delegate void CreateRoleAck(lobby.CreateRoleAck rsp);
		public delegate void FindPasswordAck(lobby.FindPasswordAck rsp);
		public delegate void ModifyPasswordAck(lobby.ModifyPasswordAck rsp);
		public delegate void UseItemAck(lobby.UseItemAck rsp);
		public delegate void UserChangeNameAck(lobby.UserChangeNameAck rsp);
		public delegate void QueryRoomTicketAck(lobby.QueryRoomTicketAck rsp);
		public delegate void QueryClubListAck(club.GetClubListAck ack);
		public delegate void SearchClubListAck(club.SearchClubAck ack);
		public delegate void CreateClubAck(club.CreateClubAck ack);
		public delegate void ApplyJoinClubAck(club.ApplyJoinClubAck ack);
		public delegate void ApplyJoinClubNtf(club.ApplyJoinClubNtf ntf);
		public delegate void GetMyClubAck(club.GetMyClubAck ack);
		public delegate void ClubSignAck(club.ClubSignAck ack);
		public delegate void ModifyClubInfoAck(club.ModifyClubInfoAck ack);
		public delegate void DismissClubAck(club.DismissClubAck ack);
		public delegate void DismissClubNtf(club.DismissClubNtf ntf);
		public delegate void QuitClubAck(club.QuitClubAck ack);
		public delegate void QuitClubNtf(club.QuitClubNtf ntf);
		public delegate void GetClubMemberListAck(club.GetClubMemberListAck ack);
		public delegate void GetClubMemberInfoAck(club.GetClubMemberInfoAck ack);
		public delegate void KickoutClubMemberAck(club.KickoutClubMemberAck ack);
		public delegate void KickoutClubMemberNtf(club.KickoutClubMemberNtf ntf);
		public delegate void GetApplicationListAck(club.GetApplicationListAck ack);
		public delegate void GetApplicationUserInfoAck(club.GetApplicationUserInfoAck ack);
		public delegate void BuyDiamondPrivilegeAck(lobby.BuyDiamondPrivilegeAck ack);
		public delegate void AcceptClubMemberAck(club.AcceptClubMemberAck ack);
		public delegate void AcceptClubMemberNtf(club.AcceptClubMemberNtf ntf);
		public delegate void RefuseClubMemberAck(club.RefuseClubMemberAck ack);
		public delegate void QueryShareCountAck(lobby.QueryShareCountAck rsp);
		public delegate void UserShareAck(lobby.UserShareAck rsp);
		public delegate void QueryWatchADCountAck(lobby.QueryWatchADCountAck rsp);
		public delegate void UserWatchADAck(lobby.UserWatchADAck rsp);
		public delegate void QueryShowGirlIDAck(lobby.QueryShowGirlIDAck rsp);
		public delegate void QueryShowGirlVideoAck(lobby.QueryShowGirlVideoAck rsp);
		public delegate void UnlockShowGirlVideoAck(lobby.UnlockShowGirlVideoAck rsp);
		public delegate void QueryHeadsUpInfoAck(game.QueryHeadsUpInfoAck rsp);
		public delegate void HeadsUpResultNtf(game.HeadsUpResultNtf ntf);
		public delegate void QueryCustomTableListAck(table.QueryCustomTableListAck rsp);
		public delegate void CreateCustomTableAck(table.CreateCustomTableAck ntf);
		public delegate void SearchCustomTableAck(table.SearchCustomTableAck rsp);
		public delegate void ChangeTableMasterNtf(table.ChangeTableMasterNtf ntf);
		public delegate void InviteUserAck(table.InviteUserAck rsp);
		public delegate void InviteUserNtf(table.InviteUserNtf ntf);
		public delegate void KickOutUserAck(table.KickOutUserAck rsp);
		public delegate void ChangeTablePasswordAck(table.ChangeTablePasswordAck rsp);
		public delegate void QueryDiamondToCoinInfoAck(lobby.QueryDiamondToCoinInfoAck rsp);
		public delegate void ConvertDiamondIntoCoinAck(lobby.ConvertDiamondIntoCoinAck rsp);
		public delegate void UserLeaveMessageAck(lobby.UserLeaveMessageAck rsp);
		/// <summary>
		/// The Ask suffix here and on DonateCoinAsk is part of the names only; both delegates carry
		/// replies, lobby.QueryShowGirlCoinAck and lobby.DonateCoinToShowGirlAck.
		/// </summary>
		public delegate void GetGirlHeartValueAsk(lobby.QueryShowGirlCoinAck rsp);
		public delegate void DonateCoinAsk(lobby.DonateCoinToShowGirlAck rsp);
		public delegate void QueryExchangeAck(lobby.QueryExchangePrizeAck rsp);
		public delegate void DoQueryContactInfoAck(lobby.QueryContactInfoAck rsp);
		public delegate void DoEditContactInfoAck(lobby.EditContactInfoAck rsp);
		public delegate void DoApplyForExchangeAck(lobby.ApplyForExchangeAck rsp);
		public delegate void DoQueryExchangeHistoryAck(lobby.QueryExchangeHistoryAck rsp);
		/// <summary>
		/// DoRealTimeMessageAck and DoLogoutNtfAck are delegate types, not methods, even though
		/// they share the Do prefix of the handler methods; they carry lobby.RealTimeMessageNtf and
		/// lobby.LogoutNtf.
		/// </summary>
		public delegate void DoRealTimeMessageAck(lobby.RealTimeMessageNtf rsp);
		public delegate void DoLogoutNtfAck(lobby.LogoutNtf rsp);
		/// <summary>
		/// The baccarat namespace has its own GameResultNtf, separate from game.GameResultNtf. The
		/// full prefix keeps the two apart, and it also keeps either from being read as the
		/// GameResultNtf delegate declared in this class.
		/// </summary>
		public delegate void DoBaccaratGameResultAck(baccarat.GameResultNtf rsp);
		public delegate void DoBaccaratOtherPlayerBetAck(baccarat.OthersBettingNtf rsp);
		public delegate void DoBaccaratBetAck(baccarat.BettingAck rsp);
		public delegate void DoQueryPlayerListAck(baccarat.QueryPlayerListAck rsp);
		public delegate void DoStartBettingNtf(baccarat.StartBettingNtf rsp);
		public delegate void DoWaitforBettingNtf(baccarat.WaitforBettingNtf rsp);
		public delegate void DoApplyForHostNtf(baccarat.ApplyForHostNtf rsp);
		public delegate void DoQueryGameResultHistoryNtf(baccarat.QueryGameResultHistoryNtf rsp);

		/// <summary>
		/// These are field-like events, so code outside the class can only add or remove handlers
		/// with += and -=, and only the methods here can raise them. An event with no handlers is
		/// null, which is what every handler method tests before raising.
		/// </summary>
		public event LoginRsp EvtLoginRsp;
		public event GetRoomListRsp EvtGetRoomListRsp;
		public event EnterRoomRsp EvtEnterRoomRsp;
		public event EnterTableRsp EvtEnterTableRsp;
        /// <summary>
        /// Raised from DoAssignSeatNtf with a table.AssignSeat, a message type whose name has no
        /// Ntf suffix.
        /// </summary>
        public event AssignSeatNtf EvtAssignSeatNtf;

		public event SitDownErrRsp EvtSitDownErrRsp;
		public event SitDownNtf EvtSitDownNtf;
		public event StandUpErrRsp EvtStandUpErrRsp;
		public event StandUpNtf EvtStandUpNtf;
		public event LeaveTableErrRsp EvtLeaveTableErrRsp;
        public event LeaveTableNtf EvtLeaveTableNtf;
        public event LeaveRoomNtf EvtLeaveRoomNtf;
        public event ChangeTableErrRsp EvtChangeTableErrRsp;

        /// <summary>
        /// Raised by DoExchangeChipsAckRsp with every game.ExchangeChipsAck it receives, without
        /// inspecting it; the Err in the event name is not a filter.
        /// </summary>
        public event ExchangeChipsAckRsp EvtExchangeChipsErrRsp;
        public event ExchangeChipsNtfRsp EvtExchangeChipsNtfRsp;

		public event PlayerActionErrRsp EvtPlayerActionErrRsp;
		public event PlayerActionNtf EvtPlayerActionNtf;
		/// <summary>
		/// Raised by DoPlayerActiveReq; handlers receive the incoming PlayerActiveReq message, and
		/// no Send method in this class produces that type.
		/// </summary>
		public event PlayerActiveReq EvtPlayerActiveReq;
		public event ShowHandCardsNtf EvtShowHandCardsNtf;
		public event GameStartNtfDel EvtGameStartNtf;
		public event GamePotNtfDel EvtGamePotNtf;
		public event BoardCardsNtf EvtBoardCardsNtf;
		public event GameResultNtf EvtGameResultNtf;
		public event ChatNtf EvtChatNtf;
		public event GameSnapshotNtf EvtGameSnapshotNtf;
        public event RegisterTempUserAck EvtRegisterTempUserAck;
        public event BindMobileUserAck EvtBindMobileUserAck;
        public event GetVerifyCodeAck EvtGetVerifyCodeAck;
        public event CheckUserBuyItemAck EvtCheckUserBuyItemAck;
        public event BuyItemAck EvtBuyItemAck;
        public event ChangeWearItemAck EvtChangeWearItemAck;
        public event GetShopItemListAck EvtGetShopItemListAck;
        public event GetPackageItemListAck EvtGetPackageItemListAck;
        public event QuerySignsAck EvtQuerySignsAck;
        public event UserSignAck EvtUserSignAck;
        public event QueryVipInfoAck EvtQueryVipInfoAck;
        public event BuyVipAck EvtBuyVipAck;
        public event TakeVipEveryDayAwardAck EvtTakeVipEveryDayAwardAck;
        public event BuyDiamondAck EvtBuyDiamondAck;
        /// <summary>
        /// EvtNewMailNtf and EvtNewMailNumAck carry different types: a NewmailNtf notice, and the
        /// NewmailNumAck reply that follows SendQueryNewMailNum.
        /// </summary>
        public event NewMailNtfDel EvtNewMailNtf;
        public event NewMailNumAckDel EvtNewMailNumAck;
        public event MailAck EvtMailAck;
        public event MaillistAck EvtMaillistAck;
        public event MailGetAttachmentsAck EvtMailGetAttachmentsAck;
        public event ClearOldMailAck EvtClearOldMailAck;
        public event UserLevelUpNtf EvtUserLevelUpNtf;
        public event QueryTaskInfoAck EvtQueryTaskInfoAck;
        public event TakeTaskAwardAck EvtTakeTaskAwardAck;
        public event TaskCompletedNtf EvtTaskCompletedNtf;
		public event QueryUserInfoAck EvtQueryUserInfoAck;
        public event AddBlindsByTimeNtf EvtAddBlindsByTimeNtf;
        public event PlayerRankResultNtf EvtPlayerRankResultNtf;
        public event SNGGameEndNtf EvtSNGGameEndNtf;
		/// <summary>
		/// EvtGetRankList and EvtGetRankListUserInfo lack the Ack suffix that most reply events
		/// use; DoGetRankList and DoGetRankListUserInfo raise them.
		/// </summary>
		public event GetRankList EvtGetRankList;
		public event GetRankListUserInfo EvtGetRankListUserInfo;
        public event AppResumeAck EvtAppResumeAck;
        public event EmotionErr EvtEmotionErr;
        public event EmotionNtf EvtEmotionNtf;
        public event PresentChipErr EvtPresentChipErr;
        public event PresentChipNtf EvtPresentChipNtf;
		public event NotifyHandTypeNtf EvtNotifyHandTypeNtf;
        public event RegisterUserAck EvtRegisterUserAck;
        public event CreateRoleAck EvtCreateRoleAck;
        public event FindPasswordAck EvtFindPasswordAck;
        public event ModifyPasswordAck EvtModifyPasswordAck;
        public event UseItemAck EvtUseItemAck;
        public event UserChangeNameAck EvtUserChangeNameAck;
        public event QueryRoomTicketAck EvtQueryRoomTicketAck;
        public event QueryClubListAck EvtQueryClubListAck;
        public event SearchClubListAck EvtSearchClubListAck;
        public event CreateClubAck EvtCreateClubAck;
        public event ApplyJoinClubAck EvtApplyJoinClubAck;
        public event ApplyJoinClubNtf EvtApplyJoinClubNtf;
        public event GetMyClubAck EvtGetMyClubAck;
        public event ClubSignAck EvtClubSignAck;
        public event ModifyClubInfoAck EvtModifyClubInfoAck;
        public event DismissClubAck EvtDismissClubAck;
        public event DismissClubNtf EvtDismissClubNtf;
        public event QuitClubAck EvtQuitClubAck;
        public event QuitClubNtf EvtQuitClubNtf;
        public event GetClubMemberListAck EvtGetClubMemberListAck;
        public event GetClubMemberInfoAck EvtGetClubMemberInfoAck;
        public event KickoutClubMemberAck EvtKickoutClubMemberAck;
        public event KickoutClubMemberNtf EvtKickoutClubMemberNtf;
        public event GetApplicationListAck EvtGetApplicationListAck;
        public event GetApplicationUserInfoAck EvtGetApplicationUserInfoAck;
        public event BuyDiamondPrivilegeAck EvtBuyDiamondPrivilegeAck;
        public event AcceptClubMemberAck EvtAcceptClubMemberAck;
        public event AcceptClubMemberNtf EvtAcceptClubMemberNtf;
        public event RefuseClubMemberAck EvtRefuseClubMemberAck;
        public event QueryShareCountAck EvtQueryShareCountAck;
        public event UserShareAck EvtUserShareAck;
        public event QueryWatchADCountAck EvtQueryWatchADCountAck;
        public event UserWatchADAck EvtUserWatchADAck;
        public event QueryShowGirlIDAck EvtQueryShowGirlIDAck;
        public event QueryShowGirlVideoAck EvtQueryShowGirlVideoAck;
        public event UnlockShowGirlVideoAck EvtUnlockShowGirlVideoAck;

        public event QueryHeadsUpInfoAck EvtQueryHeadsUpInfoAck;
        public event HeadsUpResultNtf EvtHeadsUpResultNtf;

        public event QueryCustomTableListAck EvtQueryCustomTableListAck;
        public event CreateCustomTableAck EvtCreateCustomTableAck;
        public event SearchCustomTableAck EvtSearchCustomTableAck;
        public event ChangeTableMasterNtf EvtChangeTableMasterNtf;
        public event InviteUserAck EvtInviteUserAck;
        public event InviteUserNtf EvtInviteUserNtf;
        public event KickOutUserAck EvtKickOutUserAck;
        public event ChangeTablePasswordAck EvtChangeTablePasswordAck;

        public event QueryDiamondToCoinInfoAck EvtQueryDiamondToCoinInfoAck;
        public event ConvertDiamondIntoCoinAck EvtConvertDiamondIntoCoinAck;

        public event UserLeaveMessageAck EvtUserLeaveMessageAck;

        /// <summary>
        /// Named with Ack although its delegate is GetGirlHeartValueAsk; DoGetGirlHeartValueAck
        /// raises it with a QueryShowGirlCoinAck.
        /// </summary>
        public event GetGirlHeartValueAsk EvtGetGirlHeartValueAck;
        public event DonateCoinAsk EvtDonateCoinAck;

        public event QueryExchangeAck EvtQueryExchangeAck;
        public event DoQueryContactInfoAck EvtQueryContactInfoAck;
        public event DoEditContactInfoAck EvtEditContactInfoAck;
        public event DoApplyForExchangeAck EvtApplyForExchangeAck;
        public event DoQueryExchangeHistoryAck EvtQueryExchangeHistoryAck;
        /// <summary>
        /// EvtRealTimeMessageAck carries a RealTimeMessageNtf and EvtLogoutNtfAck carries a
        /// LogoutNtf; both are raised from a region that has no sender.
        /// </summary>
        public event DoRealTimeMessageAck EvtRealTimeMessageAck;
        public event DoLogoutNtfAck EvtLogoutNtfAck;

        /// <summary>
        /// The baccarat events below are raised by methods ending in Fuc, while their outgoing
        /// counterparts are Do...Req methods that call GameSendManager.
        /// </summary>
        public event DoBaccaratGameResultAck EvtBaccaratGameResultAck;
        public event DoBaccaratOtherPlayerBetAck EvtBaccaratOtherPlayerBetAck;
        public event DoBaccaratBetAck EvtBaccaratBetAck;
        public event DoQueryPlayerListAck EvtQueryPlayerListAck;
        /// <summary>
        /// Raised by DoBaccaratGameStateFuc, not by a method named after the event.
        /// </summary>
        public event DoStartBettingNtf EvtDoStartBettingNtf;
        public event DoWaitforBettingNtf EvtWaitforBettingNtf;
        public event DoApplyForHostNtf EvtApplyForHostNtf;
        public event DoQueryGameResultHistoryNtf EvtQueryGameResultHistoryNtf;

        #region 登录网络接收
        /// <summary>
        /// Every handler below follows this pattern. The null test avoids a NullReferenceException
        /// when nothing is subscribed, so a reply with no subscriber is discarded. Handlers run
        /// synchronously on the calling thread in subscription order. An exception thrown by one
        /// handler propagates out of this method and skips the handlers after it.
        /// </summary>
        public void DoLoginRsp(LoginAck loginRsp)
		{
			if (null != EvtLoginRsp)
			{
                EvtLoginRsp(loginRsp);
			}
		}

		/// <summary>
		/// Unlike most senders, this one returns early on a null req, so nothing is sent and no
		/// waiting indicator starts.
		/// </summary>
		public void SendLoginReq(LoginReq req)
		{
		    if (null == req)
			    return;
			// The send comes before StartWaiting, so if the lobby sender throws, the waiting
			// indicator is never started.
			LobbySendManager.Instance.SendLoginReq(req);

            // Login passes 10f where every other waiting request in this class passes 5f. The id
            // and the value go to GlobalWaitingNetwork unchanged, and this class never stops the
            // waiting itself.
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10002, 10f);
		} 
		#endregion

		#region 房间列表接收
		/// <summary>
		/// The room list reply is raised and then forgotten; a screen that subscribes after this
		/// call does not see it.
		/// </summary>
		public void DoGetRoomListRsp(GetRoomListAck getRoomListRsp)
		{
			if (null != EvtGetRoomListRsp)
			{
				EvtGetRoomListRsp(getRoomListRsp);
			}
		}

		/// <summary>
		/// There is no null guard and no waiting indicator; req, null or not, goes straight to the
		/// lobby sender.
		/// </summary>
		public void SendGetRoomListReq(GetRoomListReq req)
		{
			LobbySendManager.Instance.SendGetRoomListReq(req);
		}
		#endregion

		#region 进入房间接收
		/// <summary>
		/// Replies of type lobby.EnterRoomAck arrive here after SendEnterRoomReq below.
		/// </summary>
		public void DoEnterRoomRsp(EnterRoomAck enterroomrsp)
		{
			if (null != EvtEnterRoomRsp)
			{
				EvtEnterRoomRsp(enterroomrsp);
			}
		}

		/// <summary>
		/// Entering a room goes through the lobby sender, while entering a table below goes through
		/// the table sender.
		/// </summary>
		public void SendEnterRoomReq(EnterRoomReq req)
		{
			LobbySendManager.Instance.SendEnterRoomReq(req);

            // Waiting starts only after the send returns. Nothing checks req first, so a null req
            // still starts the indicator.
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10006, 5f);
		}
		#endregion

		#region 进入桌子接收
		/// <summary>
		/// Takes table.EnterTableAck. An overload with the same name further down takes
		/// table.SitDownErr and raises a different event.
		/// </summary>
		public void DoEnterTableRsp(table.EnterTableAck enterTableRsp)
		{
			if (null != EvtEnterTableRsp)
			{
				EvtEnterTableRsp(enterTableRsp);
			}
		}

		/// <summary>
		/// Routed to TableSendManager; replies of type table.EnterTableAck come back through the
		/// overload above.
		/// </summary>
		public void SendEnterTableReq(table.EnterTableReq req)
		{
			TableSendManager.Instance.SendEnterTableReq(req);
		}

	    /// <summary>
	    /// Seat assignment is a separate table.AssignSeat message with its own event, and nothing
	    /// here orders it relative to the EnterTableAck above.
	    /// </summary>
	    public void DoAssignSeatNtf(table.AssignSeat assignSeatNtf)
		{
	        if (EvtAssignSeatNtf != null)
	        {
	            EvtAssignSeatNtf(assignSeatNtf);    
	        }
		}
		#endregion


		#region 入座
		/// <summary>
		/// Shares its name with the EnterTableAck handler but is overloaded on table.SitDownErr, so
		/// the compiler picks it by argument type. It raises EvtSitDownErrRsp, not
		/// EvtEnterTableRsp. Renaming either overload changes which call sites bind to which.
		/// </summary>
		public void DoEnterTableRsp(table.SitDownErr sitDownErrRsp)
		{
			if (null != EvtSitDownErrRsp)
			{
				EvtSitDownErrRsp(sitDownErrRsp);
			}
		}

		/// <summary>
		/// Sent through the table sender. Replies of type table.SitDownErr reach the overload
		/// above, and replies of type table.SitDownNtf reach DoSitDownNtf below.
		/// </summary>
		public void SendSitDownReq(table.SitDownReq req)
		{
			TableSendManager.Instance.SendSitDownReq(req);
		}
		#endregion


		#region 坐下
		/// <summary>
		/// The sit-down notice is raised exactly as received, with no filtering by seat or player.
		/// </summary>
		public void DoSitDownNtf(table.SitDownNtf sitDownNtf)
		{
			if (null != EvtSitDownNtf)
			{
				EvtSitDownNtf(sitDownNtf);
			}
		}
		#endregion


		#region 站起
		/// <summary>
		/// Only the error type for standing up is handled here; stand-up notices have their own
		/// handler, DoStandUpNtf.
		/// </summary>
		public void DoStandUpErrRsp(table.StandUpErr standUpErrRsp)
		{
			if (null != EvtStandUpErrRsp)
			{
				EvtStandUpErrRsp(standUpErrRsp);
			}
		}

		/// <summary>
		/// Sent through the table sender, with no null check and no waiting indicator.
		/// </summary>
		public void SendStandUpReq(table.StandUpReq req)
		{
			TableSendManager.Instance.SendStandUpReq(req);
		}
		#endregion


		#region 站起通知
		public void DoStandUpNtf(table.StandUpNtf standUpNtf)
		{
			if (null != EvtStandUpNtf)
			{
				EvtStandUpNtf(standUpNtf);
			}
		}
		#endregion


		#region 离开桌子
		/// <summary>
		/// Leave-table failures arrive as table.LeaveTableErr and notices as table.LeaveTableNtf,
		/// each with its own handler and event.
		/// </summary>
		public void DoLeaveTableErrRsp(table.LeaveTableErr leaveTableErrRsp)
		{
			if (null != EvtLeaveTableErrRsp)
			{
				EvtLeaveTableErrRsp(leaveTableErrRsp);
			}
		}

		/// <summary>
		/// Routed to the table sender, whereas leaving the room below uses the lobby sender.
		/// </summary>
		public void SendLeaveTableReq(table.LeaveTableReq req)
		{
			TableSendManager.Instance.SendLeaveTableReq(req);
		}
		#endregion


		#region 离开桌子通知
		public void DoLeaveTableNtf(table.LeaveTableNtf leaveTableNtf)
		{
			if (null != EvtLeaveTableNtf)
			{
				EvtLeaveTableNtf(leaveTableNtf);
			}
		}
		#endregion


		#region 离开房间
		/// <summary>
		/// Takes the lobby.LeaveRoomNtf message type, written with its prefix because the
		/// LeaveRoomNtf delegate declared in this class would otherwise be meant.
		/// </summary>
		public void DoLeaveRoomNtf(lobby.LeaveRoomNtf leaveRoomNtf)
		{
			if (null != EvtLeaveRoomNtf)
			{
				EvtLeaveRoomNtf(leaveRoomNtf);
			}
		}

		/// <summary>
		/// LeaveRoomReq resolves through the lobby using directive; for leaving a room this class
		/// handles only the notice above.
		/// </summary>
		public void SendLeaveRoomReq(LeaveRoomReq req)
		{
			LobbySendManager.Instance.SendLeaveRoomReq(req);
		}
		#endregion


		#region 换桌
		/// <summary>
		/// For table changes only an error type, table.ChangeTableErr, has a handler in this class.
		/// </summary>
		public void DoChangeTableErrRsp(table.ChangeTableErr changeTableErr)
		{
			if (null != EvtChangeTableErrRsp)
			{
				EvtChangeTableErrRsp(changeTableErr);
			}
		}

		/// <summary>
		/// Sent through the table sender with no waiting indicator.
		/// </summary>
		public void SendChangeTableReq(table.ChangeTableReq req)
		{
            TableSendManager.Instance.SendChangeTableReq(req);
		}
		#endregion

        #region 换码
        /// <summary>
        /// Raises EvtExchangeChipsErrRsp, whose delegate is ExchangeChipsAckRsp, for every ack
        /// passed in, without inspecting it.
        /// </summary>
        public void DoExchangeChipsAckRsp(ExchangeChipsAck rsp)
        {
            if (null != EvtExchangeChipsErrRsp)
            {
                EvtExchangeChipsErrRsp(rsp);
            }
        }
        /// <summary>
        /// Separate from the ack above: the notice type game.ExchangeChipsNtf feeds
        /// EvtExchangeChipsNtfRsp.
        /// </summary>
        public void DoExchangeChipsNtfRsp(ExchangeChipsNtf rsp)
        {
            if (null != EvtExchangeChipsNtfRsp)
            {
                EvtExchangeChipsNtfRsp(rsp);
            }
        }

        /// <summary>
        /// Chip exchange goes through the game sender rather than the lobby sender.
        /// </summary>
        public void SendExchangeChipsReq(ExchangeChipsReq req)
        {
            GameSendManager.Instance.SendExchangeChipsReq(req);
        }
        #endregion

        #region 玩家行为

        #region 玩家行为错误应答(弃牌　过牌　下注　跟注　加注　全下)
        /// <summary>
        /// A single PlayerActionErr handler serves every action kind, so subscribers must read the
        /// message to tell which action failed.
        /// </summary>
        public void DoPlayerActionErrRsp(PlayerActionErr playerActionErrRsp)
		{
			if (null != EvtPlayerActionErrRsp)
			{
				EvtPlayerActionErrRsp(playerActionErrRsp);
			}
		}

		/// <summary>
		/// Incoming action notices use the same game.PlayerActionNtf type that SendPlayerActionNtf
		/// sends.
		/// </summary>
		public void DoPlayerActionNtf(game.PlayerActionNtf playerActionNtf)
		{
			if (null != EvtPlayerActionNtf)
			{
				EvtPlayerActionNtf(playerActionNtf);
			}
		}

		/// <summary>
		/// Sends a PlayerActionNtf, not a request type, through the game sender; the incoming
		/// handler above uses the same type.
		/// </summary>
		public void SendPlayerActionNtf(game.PlayerActionNtf req)
		{
            GameSendManager.Instance.SendPlayerActionNtf(req);
		} 
        #endregion

		#region 玩家轮到你请求
		/// <summary>
		/// Raises EvtPlayerActiveReq with an incoming message; this class has no sender for that
		/// type.
		/// </summary>
		public void DoPlayerActiveReq(game.PlayerActiveReq playerActiveReq)
		{
			if (null != EvtPlayerActiveReq)
			{
				EvtPlayerActiveReq(playerActiveReq);
			}
		}


		/// <summary>
		/// GameStepForwardReq goes through the game sender, and no reply type for it is handled in
		/// this class.
		/// </summary>
		public void SendGameStepForwardReq(GameStepForwardReq req)
		{
            GameSendManager.Instance.SendGameStepForwardReq(req);
		}

		#endregion
		
		#endregion

		#region 展示手牌请求
		/// <summary>
		/// Showing hand cards uses two types: ShowHandCardsNtf comes in and ShowHandCardsReq goes
		/// out.
		/// </summary>
		public void DoShowHandCardsNtf(game.ShowHandCardsNtf showHandCardsNtf)
		{
			if (null != EvtShowHandCardsNtf)
			{
				EvtShowHandCardsNtf(showHandCardsNtf);
			}
		}

		public void SendShowHandCardsReq(ShowHandCardsReq req)
		{
		    GameSendManager.Instance.SendShowHandCardsReq(req);
		}
		#endregion

		#region 游戏开始通知请求
		/// <summary>
		/// The parameter needs no prefix because the delegate is named GameStartNtfDel, so the bare
		/// name still means the message type.
		/// </summary>
		public void DoGameStartNtf(GameStartNtf gameStartNtf)
		{
			if (null != EvtGameStartNtf)
			{
				EvtGameStartNtf(gameStartNtf);
			}
		}
		#endregion

		#region 底池通知
		/// <summary>
		/// GamePotNtfDel likewise leaves the bare name GamePotNtf free for the message type that
		/// the event expects.
		/// </summary>
		public void DoGamePotNtf(GamePotNtf gamePotNtf)
		{
			if (null != EvtGamePotNtf)
			{
				EvtGamePotNtf(gamePotNtf);
			}
		}
		#endregion

		#region 公共牌通知
		/// <summary>
		/// Written as game.BoardCardsNtf because the BoardCardsNtf delegate in this class hides the
		/// bare message name.
		/// </summary>
		public void DoBoardCardsNtf(game.BoardCardsNtf boardCardsNtf)
		{
			if (null != EvtBoardCardsNtf)
			{
				EvtBoardCardsNtf(boardCardsNtf);
			}
		}
		#endregion

		#region 游戏结束通知
		/// <summary>
		/// Handles the table game's result. The baccarat result is a different type and goes
		/// through DoBaccaratGameResultFuc.
		/// </summary>
		public void DoGameResultNtf(game.GameResultNtf gameResultNtf)
		{
			if (null != EvtGameResultNtf)
			{
				EvtGameResultNtf(gameResultNtf);
			}
		}
		#endregion

		#region 聊天通知
		public void DoChatNtf(game.ChatNtf chatNtf)
        {
			if (null != EvtChatNtf)
			{
				EvtChatNtf(chatNtf);
			}
		}

		/// <summary>
		/// Outgoing chat uses the same game.ChatNtf type as incoming chat and is sent through the
		/// game sender.
		/// </summary>
		public void SendChatNtf(game.ChatNtf req)
		{
            GameSendManager.Instance.SendChatNtf(req);
		}
		#endregion

		#region 快照通知
		public void DoGameSnapshotNtf(game.GameSnapshotNtf gameSnapshotNtf)
		{
			if (null != EvtGameSnapshotNtf)
			{
				EvtGameSnapshotNtf(gameSnapshotNtf);
			}
		}
        #endregion

        #region 注册临时账号
        /// <summary>
        /// Account messages from here on are lobby types, and their requests all go through
        /// LobbySendManager.
        /// </summary>
        public void DoRegisterTempUserAck(lobby.RegisterTempUserAck registerTempUserAck)
        {
            if (EvtRegisterTempUserAck != null)
            {
                EvtRegisterTempUserAck(registerTempUserAck);
            }
        }

        /// <summary>
        /// Temporary registration is sent without a waiting indicator.
        /// </summary>
        public void SendRegisterTempUserReq(RegisterTempUserReq req)
        {
            LobbySendManager.Instance.SendRegisterTempUserReq(req);
        }
        #endregion

        #region 注册正式账号
        /// <summary>
        /// Takes lobby.BindUserAck, even though the event and delegate are named for a mobile
        /// binding.
        /// </summary>
        public void DoBindMobileUserAck(BindUserAck bindMobileUserAck)
        {
            if (EvtBindMobileUserAck != null)
            {
                EvtBindMobileUserAck(bindMobileUserAck);
            }
        }

        /// <summary>
        /// Forwards a BindUserReq to SendBindMobileUserReq on the lobby sender.
        /// </summary>
        public void SendBindMobileUserReq(BindUserReq req)
        {
            LobbySendManager.Instance.SendBindMobileUserReq(req);
        }
        #endregion

        #region 请求验证码
        public void DoGetVerifyCodeAck(lobby.GetVerifyCodeAck getVerifyCodeAck)
        {
            if (EvtGetVerifyCodeAck != null)
            {
                EvtGetVerifyCodeAck(getVerifyCodeAck);
            }
        }

        /// <summary>
        /// The verification code request has no null check and no waiting indicator.
        /// </summary>
        public void SendGetVerifyCodeReq(GetVerifyCodeReq req)
        {
            LobbySendManager.Instance.SendGetVerifyCodeReq(req);
        }
        #endregion

        #region 获取商品类型
        public void DoCheckUserBuyItemAck(int msgid,lobby.CheckUserBuyItemAck buyItemAck)
        {
            if (EvtCheckUserBuyItemAck != null)
            {
                EvtCheckUserBuyItemAck(buyItemAck);
            }
        }
        /// <summary>
        /// The indicator starts after the send, so a send that throws leaves no indicator running.
        /// </summary>
        public void SendCheckUserBuyItemReq(CheckUserBuyItemReq req)
        {
            LobbySendManager.Instance.SendCheckUserBuyItemReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10056, 5f);
        }
        #endregion

        #region 购买
        public void DoBuyItemAck(int msgid,lobby.BuyItemAck buyItemAck)
        {
            if (EvtBuyItemAck != null)
            {
                EvtBuyItemAck(buyItemAck);
            }
        }
        /// <summary>
        /// Buying waits with its own id. With no null guard, a null req still starts the indicator.
        /// </summary>
        public void SendBuyItemReq(BuyItemReq req)
        {
            LobbySendManager.Instance.SendBuyItemReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10019, 5f);
        }
        #endregion

        #region 商品穿戴
        public void DoChangeWearItemAck(lobby.ChangeWearItemAck changeWearItemAck)
        {
            if (EvtChangeWearItemAck != null)
            {
                EvtChangeWearItemAck(changeWearItemAck);
            }
        }

        /// <summary>
        /// Wear changes are sent without a waiting indicator, unlike the list and purchase requests
        /// around them.
        /// </summary>
        public void SendChangeWearItemReq(ChangeWearItemReq req)
        {
            LobbySendManager.Instance.SendChangeWearItemReq(req);
        }
        #endregion

        #region 获得商城列表商品
        public void DoGetShopItemListAck(lobby.GetShopItemListAck getShopItemListAck)
        {
            if (EvtGetShopItemListAck != null)
            {
                EvtGetShopItemListAck(getShopItemListAck);
            }
        }
        /// <summary>
        /// The shop list request waits after sending.
        /// </summary>
        public void SendGetShopItemListReq(GetShopItemListReq req)
        {
            LobbySendManager.Instance.SendGetShopItemListReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10023, 5f);
        }
        #endregion

        #region 获得背包商品列表
        public void DoGetPackageItemListAck(lobby.GetPackageItemListAck getPackageItemListAck)
        {
            if (EvtGetPackageItemListAck != null)
            {
                EvtGetPackageItemListAck(getPackageItemListAck);
            }
        }
        /// <summary>
        /// The package list request also waits after sending, with its own id.
        /// </summary>
        public void SendGetPackageItemListReq(GetPackageItemListReq req)
        {
            LobbySendManager.Instance.SendGetPackageItemListReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10025, 5f);
        }
        #endregion

        #region 查询签到
        public void DoQuerySignsAck(lobby.QuerySignsAck querySignsAck)
        {
            if (EvtQuerySignsAck != null)
            {
                EvtQuerySignsAck(querySignsAck);
            }
        }
        /// <summary>
        /// Querying sign-ins waits, while SendUserSignReq below sends without waiting.
        /// </summary>
        public void SendQuerySignsReq(QuerySignsReq req)
        {
            LobbySendManager.Instance.SendQuerySignsReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10027, 5f);
        }
        #endregion

        #region 用户签到
        public void DoUserSignAck(lobby.UserSignAck userSignAck)
        {
            if (EvtUserSignAck != null)
            {
                EvtUserSignAck(userSignAck);
            }
        }
        public void SendUserSignReq(UserSignReq req)
        {
            LobbySendManager.Instance.SendUserSignReq(req);
        }
        #endregion

        #region 查询vip信息
        public void DoQueryVipInfoAck(lobby.QueryVipInfoAck queryVipInfoAck)
        {
            if (EvtQueryVipInfoAck != null)
            {
                EvtQueryVipInfoAck(queryVipInfoAck);
            }
        }
        /// <summary>
        /// VIP info and VIP purchase send without waiting; only the daily VIP award below starts
        /// the indicator.
        /// </summary>
        public void SendQueryVipInfoReq(QueryVipInfoReq req)
        {
            LobbySendManager.Instance.SendQueryVipInfoReq(req);
        }
        #endregion

        #region 购买vip
        public void DoBuyVipAck(lobby.BuyVipAck buyVipAck)
        {
            if (EvtBuyVipAck != null)
            {
                EvtBuyVipAck(buyVipAck);
            }
        }
        public void SendBuyVipReq(BuyVipReq req)
        {
            LobbySendManager.Instance.SendBuyVipReq(req);
        }
        #endregion

        #region 领取每日vip奖励
        public void DoTakeVipEveryDayAwardAck(lobby.TakeVipEveryDayAwardAck takeVipEveryDayAwardAck)
        {
            if (EvtTakeVipEveryDayAwardAck != null)
            {
                EvtTakeVipEveryDayAwardAck(takeVipEveryDayAwardAck);
            }
        }
        public void SendTakeVipEveryDayAwardReq(TakeVipEveryDayAwardReq req)
        {
            LobbySendManager.Instance.SendTakeVipEveryDayAwardReq(req);
            // Started after the award request is handed to the lobby sender.
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10035, 5f);
        }
        #endregion

        #region 购买钻石
        public void DoBuyDiamondAck(lobby.BuyDiamondAck buyDiamondAck)
        {
            if (EvtBuyDiamondAck != null)
            {
                EvtBuyDiamondAck(buyDiamondAck);
            }
        }
        /// <summary>
        /// Diamond purchase sends with no waiting indicator, unlike SendBuyItemReq.
        /// </summary>
        public void SendBuyDiamondReq(BuyDiamondReq req)
        {
            LobbySendManager.Instance.SendBuyDiamondReq(req);
        }
        #endregion

        #region 邮箱通知
        /// <summary>
        /// The parameter type NewmailNtf is the lobby message, distinct from the NewMailNtfDel
        /// delegate that the event uses.
        /// </summary>
        public void DoNewMailNtf(NewmailNtf newmailNtf)
        {
            if (EvtNewMailNtf != null)
            {
                EvtNewMailNtf(newmailNtf);
            }
        }
        /// <summary>
        /// Raises the NewmailNumAck that follows SendQueryNewMailNum below.
        /// </summary>
        public void DoNewMailNumAck(NewmailNumAck newmailack)
        {
            if (EvtNewMailNumAck != null)
            {
                EvtNewMailNumAck(newmailack);
            }
        }
        /// <summary>
        /// Named without the Req suffix; it forwards to SendQueryNewMailNumReq on the lobby sender
        /// without waiting.
        /// </summary>
        public void SendQueryNewMailNum(NewmailNumReq req)
        {
            LobbySendManager.Instance.SendQueryNewMailNumReq(req);
        }
        #endregion

        #region 邮箱信息
        public void DoMailAck(lobby.MailAck mailAck)
        {
            if (EvtMailAck != null)
            {
                EvtMailAck(mailAck);
            }
        }
        public void SendMailReq(MailReq req)
        {
            LobbySendManager.Instance.SendMailReq(req);
            // Opening a mail waits, as do the mail list and attachment collection below; clearing
            // old mail does not.
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10041, 5f);
        }
        #endregion

        #region 邮箱列表
        public void DoMaillistAck(lobby.MaillistAck maillistAck)
        {
            if (EvtMaillistAck != null)
            {
                EvtMaillistAck(maillistAck);
            }
        }
        public void SendMaillistReq(MaillistReq req)
        {
            LobbySendManager.Instance.SendMaillistReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10039, 5f);
        }
        #endregion

        #region 领取邮件附件
        public void DoMailGetAttachmentsAck(lobby.MailGetAttachmentsAck mailGetAttachmentsAck)
        {
            if (EvtMailGetAttachmentsAck != null)
            {
                EvtMailGetAttachmentsAck(mailGetAttachmentsAck);
            }
        }
        public void SendMailGetAttachmentsReq(MailGetAttachmentsReq req)
        {
            LobbySendManager.Instance.SendMailGetAttachmentsReq(req);
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10049, 5f);
        }
        #endregion

        #region 清理过期邮件
        public void DoClearOldMailAck(lobby.ClearOldMailAck clearOldMailAck)
        {
            if (EvtClearOldMailAck != null)
            {
                EvtClearOldMailAck(clearOldMailAck);
            }
        }
        /// <summary>
        /// Clearing old mail is sent without waiting.
        /// </summary>
        public void SendClearOldMailReq(ClearOldMailReq req)
        {
            LobbySendManager.Instance.SendClearOldMailReq(req);
        }
        #endregion

        #region 用户等级更新通知
        /// <summary>
        /// Level-up has only a notice handler in this class, with no matching sender.
        /// </summary>
        public void DoUserLevelUpNtf(lobby.UserLevelUpNtf userLevelUpNtf)
        {
            if (EvtUserLevelUpNtf != null)
            {
                EvtUserLevelUpNtf(userLevelUpNtf);
            }
        }
        #endregion

        #region 查询任务信息
        public void DoQueryTaskInfoAck(lobby.QueryTaskInfoAck queryTaskInfoAck)
        {
            if (EvtQueryTaskInfoAck != null)
            {
                EvtQueryTaskInfoAck(queryTaskInfoAck);
            }
        }

        /// <summary>
        /// Task info is queried without waiting, while taking a task award below waits.
        /// </summary>
        public void SendQueryTaskInfoReq(QueryTaskInfoReq req)
        {
            LobbySendManager.Instance.SendQueryTaskInfoReq(req);
        }
        #endregion

        #region 领取完成的任务奖励
        public void DoTakeTaskAwardAck(lobby.TakeTaskAwardAck takeTaskAwardAck)
        {
            if (EvtTakeTaskAwardAck != null)
            {
                EvtTakeTaskAwardAck(takeTaskAwardAck);
            }
        }

        public void SendTakeTaskAwardReq(TakeTaskAwardReq req)
        {
            LobbySendManager.Instance.SendTakeTaskAwardReq(req);
            // Waiting starts only once the award request has been passed to the lobby sender.
            MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10046, 5f);
        }
        #endregion

        #region 任务完成通知
        /// <summary>
        /// Task completion, like level-up, has only a notice handler here.
        /// </summary>
        public void DoTaskCompletedNtf(lobby.TaskCompletedNtf taskCompletedNtf)
        {
            if (EvtTaskCompletedNtf != null)
            {
                EvtTaskCompletedNtf(taskCompletedNtf);
            }
        }
        #endregion

		#region 查询好友信息返回
		public void DoQueryUserInfoAck(lobby.QueryUserInfoAck queryUserInfoAck)
		{
		    if (EvtQueryUserInfoAck != null)
		    {
		        EvtQueryUserInfoAck(queryUserInfoAck);    
		    }
		}

		/// <summary>
		/// User info is queried through the lobby sender without waiting.
		/// </summary>
		public void SendQueryUserInfoReq(QueryUserInfoReq req)
		{
            LobbySendManager.Instance.SendQueryUserInfoReq(req);
		}
		#endregion

        #region 按时间进行盲注增长
        /// <summary>
        /// Blind increases by time have only a notice handler; no sender for them exists here.
        /// </summary>
        public void DoAddBlindsByTimeNtf(game.AddBlindsByTimeNtf addBlindsByTimeNtf)
        {
            if (EvtAddBlindsByTimeNtf != null)
            {
                EvtAddBlindsByTimeNtf(addBlindsByTimeNtf);
            }
        }
        #endregion

        #region 玩家在sng模式下一轮游戏结束排名结果
        public void DoPlayerRankResultNtf(game.PlayerRankResultNtf playerRankResultNtf)
        {
            if (EvtPlayerRankResultNtf != null)
            {
                EvtPlayerRankResultNtf(playerRankResultNtf);
            }
        }
        #endregion

        /// <summary>
        /// This notice sits outside any region. It raises EvtSNGGameEndNtf as received and, like
        /// the ranking notice above, has no sender.
        /// </summary>
        public void DoSNGGameEndNtf(game.SNGGameEndNtf sNGGameEndNtf)
        {
            if (EvtSNGGameEndNtf != null)
            {
                EvtSNGGameEndNtf(sNGGameEndNtf);
            }
        }

        #region 获得排行榜
        /// <summary>
        /// Raises EvtGetRankList, whose name lacks the Ack suffix that most events use.
        /// </summary>
        public void DoGetRankList(GetRankListAck getRankListAck)
		{
			if (EvtGetRankList != null)
			{
				EvtGetRankList(getRankListAck);
			}
		}

		public void SendGetRankListReq(GetRankListReq req)
		{
			LobbySendManager.Instance.SendGetRankListReq(req);
			// Rank list requests wait. Nothing checks req, so a null one still starts the
			// indicator.
			MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10063, 5f);
		}
		#endregion

		#region 获取排行用户详细
		/// <summary>
		/// The whole GetRankListUserInfoAck is passed on, whatever the parameter name suggests.
		/// </summary>
		public void DoGetRankListUserInfo(GetRankListUserInfoAck getRankListUserImageAck)
		{
			if (EvtGetRankListUserInfo != null)
			{
				EvtGetRankListUserInfo(getRankListUserImageAck);
			}
		}

		/// <summary>
		/// Details for a ranked user are also requested with a waiting indicator, using their own
		/// id.
		/// </summary>
		public void SendGetRankListUserInfoReq(GetRankListUserInfoReq req)
		{
            LobbySendManager.Instance.SendGetRankListUserInfoReq(req);
			MonoSingleton<Scenes.Global.GlobalWaitingNetwork>.Instance.StartWaiting(10065, 5f);
		}
		#endregion

        #region 心跳返回
        /// <summary>
        /// Only resume has a reply handler; pause is sent with no reply type handled in this class.
        /// </summary>
        public void DoAppResumeAck(lobby.AppResumeAck appResumeAck)
        {
            if (EvtAppResumeAck != null)
            {
                EvtAppResumeAck(appResumeAck);
            }
        }

        /// <summary>
        /// Pause and resume are both lobby requests, sent without waiting or null checks.
        /// </summary>
        public void SendAppPauseReq(AppPauseReq req)
        {
            LobbySendManager.Instance.SendAppPauseReq(req);
        }

        public void SendAppResumeReq(AppResumeReq req)
        {
            LobbySendManager.Instance.SendAppResumeReq(req);
        }
        #endregion

		#region 表情错误返回
		/// <summary>
		/// Emotion failures and emotion notices use separate types and separate events.
		/// </summary>
		public void DoEmotionErr(game.EmotionErr emotionErr)
		{
			if (EvtEmotionErr != null)
			{
				EvtEmotionErr(emotionErr);
			}
		}
		#endregion

		#region 表情请求
		/// <summary>
		/// Emotions go through the game sender.
		/// </summary>
		public void SendEmotionReq(EmotionReq req)
		{
            GameSendManager.Instance.SendEmotionReq(req);
		}
		#endregion

		#region 表情返回
		public void DoEmotionNtf(game.EmotionNtf emotionNtf)
		{
			if (EvtEmotionNtf != null)
			{
				EvtEmotionNtf(emotionNtf);
			}
		}
		#endregion

		#region 送金币错误返回
		/// <summary>
		/// Presenting chips has an error handler, a notice handler and a sender, all using game
		/// types.
		/// </summary>
		public void DoPresentChipErr(game.PresentChipErr presentChipErr)
		{
			if (EvtPresentChipErr != null)
			{
				EvtPresentChipErr(presentChipErr);
			}
		}
		#endregion

		#region 送金币返回
		public void DoPresentChipNtf(game.PresentChipNtf presentChipNtf)
		{
			if (EvtPresentChipNtf != null)
			{
				EvtPresentChipNtf(presentChipNtf);
			}
		}
		#endregion

		#region 送金币请求
		/// <summary>
		/// Sent through the game sender. Messages of type PresentChipErr and PresentChipNtf are
		/// raised by the two handlers above.
		/// </summary>
		public void SendPresentChipReq(PresentChipReq req)
		{
            GameSendManager.Instance.SendPresentChipReq(req);
		}
		#endregion

        #region 玩家牌型
        /// <summary>
        /// Hand-type notices have only a handler; the message type is game.NotifyHandTypeNtf.
        /// </summary>
        public void DoNotifyHandTypeNtf(game.NotifyHandTypeNtf notifyHandTypeNtf)
        {
            if (EvtNotifyHandTypeNtf != null)
            {
                EvtNotifyHandTypeNtf(notifyHandTypeNtf);
            }            
        }
        #endregion

        #region 验证码注册
        /// <summary>
        /// Handles verification-code registration replies; the temporary-account reply has its own
        /// handler further up.
        /// </summary>
        public void DoRegisterUserAck(lobby.RegisterUserAck registerUserAck)
        {
            if (EvtRegisterUserAck != null)
            {
                EvtRegisterUserAck(registerUserAck);
            }
        }

        public void SendRegisterUserReq(RegisterUserReq req)
        {
            LobbySendManager.Instance.SendRegisterUserReq(req);
        }
        #endregion

        #region 创建昵称
        /// <summary>
        /// The nickname creation reply arrives as lobby.CreateRoleAck.
        /// </summary>
        public void DoCreateRoleAck(lobby.CreateRoleAck createRoleAck)
        {
            if (EvtCreateRoleAck != null)
            {
                EvtCreateRoleAck(createRoleAck);
            }
        }

        public void SendCreateRoleReq(CreateRoleReq req)
        {
            LobbySendManager.Instance.SendCreateRoleReq(req);
        }
        #endregion


        #region 找回密码
        public void DoFindPasswordAck(lobby.FindPasswordAck findPasswordAck)
        {
            if (EvtFindPasswordAck != null)
            {
                EvtFindPasswordAck(findPasswordAck);
            }
        }

        /// <summary>
        /// Password recovery and password change are separate lobby requests, and neither waits.
        /// </summary>
        public void SendFindPasswordReq(FindPasswordReq req)
        {
            LobbySendManager.Instance.SendFindPasswordReq(req);
        }
        #endregion

        #region 修改密码
        public void DoModifyPasswordAck(lobby.ModifyPasswordAck modifyPasswordAck)
        {
            if (EvtModifyPasswordAck != null)
            {
                EvtModifyPasswordAck(modifyPasswordAck);
            }
        }

        public void SendModifyPasswordReq(ModifyPasswordReq req)
        {
            LobbySendManager.Instance.SendModifyPasswordReq(req);
        }
        #endregion

        #region 使用道具
        public void DoUseItemAck(lobby.UseItemAck useItemAck)
        {
            if (EvtUseItemAck != null)
            {
                EvtUseItemAck(useItemAck);
            }
        }

        /// <summary>
        /// Item use goes to the lobby sender with no waiting, unlike buying an item.
        /// </summary>
        public void SendUseItemReq(UseItemReq req)
        {
            LobbySendManager.Instance.SendUseItemReq(req);
        }
        #endregion

        #region 修改昵称
        public void DoUserChangeNameAck(lobby.UserChangeNameAck userChangeNameAck)
        {
            if (EvtUserChangeNameAck != null)
            {
                EvtUserChangeNameAck(userChangeNameAck);
            }
        }

        public void SendUserChangeNameReq(UserChangeNameReq req)
        {
            LobbySendManager.Instance.SendUserChangeNameReq(req);
        }
        #endregion

        #region 获取玩家房间列表
        /// <summary>
        /// The reply type is QueryRoomTicketAck; go by the type rather than the region title.
        /// </summary>
        public void DoQueryRoomTicketAck(lobby.QueryRoomTicketAck queryRoomTicketAck)
        {
            if (EvtQueryRoomTicketAck != null)
            {
                EvtQueryRoomTicketAck(queryRoomTicketAck);
            }
        }

        public void SendQueryRoomTicketReq(QueryRoomTicketReq req)
        {
            LobbySendManager.Instance.SendQueryRoomTicketReq(req);
        }
        #endregion


        #region 获取推荐俱乐部列表
        /// <summary>
        /// Club messages from here on come from the club namespace, yet every club request is sent
        /// through LobbySendManager.
        /// </summary>
        public void DoQueryClubListAck(club.GetClubListAck ack)
        {
            if (EvtQueryClubListAck != null)
            {
                EvtQueryClubListAck(ack);
            }
        }

        /// <summary>
        /// Forwards a club.GetClubListReq to SendQueryClubListReq.
        /// </summary>
        public void SendQueryClubListReq(club.GetClubListReq req)
        {
            LobbySendManager.Instance.SendQueryClubListReq(req);
        }
        #endregion

        #region 搜索俱乐部列表
        public void DoSearchClubListAck(club.SearchClubAck ack)
        {
            if (null != EvtSearchClubListAck)
            {
                EvtSearchClubListAck(ack);
            }
        }

        /// <summary>
        /// This method is named SendSearchClubListReq but calls SendSearchClubReq on the lobby
        /// sender.
        /// </summary>
        public void SendSearchClubListReq(club.SearchClubReq req)
        {
            LobbySendManager.Instance.SendSearchClubReq(req);
        }
        #endregion

        #region 创建俱乐部
        public void DoCreateClubAck(club.CreateClubAck ack)
        {
            if (null != EvtCreateClubAck)
            {
                EvtCreateClubAck(ack);
            }
        }

        public void SendCreateClubReq(club.CreateClubReq req)
        {
            LobbySendManager.Instance.SendCreateClubReq(req);
        }
        #endregion

        #region 申请加入俱乐部
        public void DoApplyJoinClubAck(club.ApplyJoinClubAck ack)
        {
            if (null != EvtApplyJoinClubAck)
            {
                EvtApplyJoinClubAck(ack);
            }
        }

        /// <summary>
        /// The join application is sent through the lobby sender; replies of type ApplyJoinClubAck
        /// reach the handler above.
        /// </summary>
        public void SendApplyJoinClubReq(club.ApplyJoinClubReq req)
        {
            LobbySendManager.Instance.SendApplyJoinClubReq(req);
        }

        /// <summary>
        /// ApplyJoinClubNtf is a separate type from the ack above with its own event, so a screen
        /// that needs both must subscribe to both.
        /// </summary>
        public void DoApplyJoinClubNtf(club.ApplyJoinClubNtf ntf)
        {
            if (null != EvtApplyJoinClubNtf)
            {
                EvtApplyJoinClubNtf(ntf);
            }
        }
        #endregion

        #region 获取我的俱乐部
        public void DoGetMyClubAck(club.GetMyClubAck ack)
        {
            if (null != EvtGetMyClubAck)
            {
                EvtGetMyClubAck(ack);
            }
        }

        public void SendGetMyClubReq(club.GetMyClubReq req)
        {
            LobbySendManager.Instance.SendGetMyClubReq(req);
        }
        #endregion

        #region 签到
        /// <summary>
        /// Club sign-in is separate from the lobby sign-in handled by DoUserSignAck.
        /// </summary>
        public void DoClubSignAck(club.ClubSignAck ack)
        {
            if (null != EvtClubSignAck)
            {
                EvtClubSignAck(ack);
            }
        }

        public void SendClubSignReq(club.ClubSignReq req)
        {
            LobbySendManager.Instance.SendClubSignReq(req);
        }
        #endregion

        #region 修改俱乐部个人信息
        public void DoModifyClubInfoAck(club.ModifyClubInfoAck ack)
        {
            if (null != EvtModifyClubInfoAck)
            {
                EvtModifyClubInfoAck(ack);
            }
        }

        public void SendModifyClubInfoReq(club.ModifyClubInfoReq req)
        {
            LobbySendManager.Instance.SendModifyClubInfoReq(req);
        }
        #endregion

        #region 解散俱乐部
        public void DoDismissClubAck(club.DismissClubAck ack)
        {
            if (null != EvtDismissClubAck)
            {
                EvtDismissClubAck(ack);
            }
        }

        public void SendDismissClubReq(club.DismissClubReq req)
        {
            LobbySendManager.Instance.SendDismissClubReq(req);
        }

        /// <summary>
        /// Dismissal comes in two types, DismissClubAck and DismissClubNtf, each raising its own
        /// event.
        /// </summary>
        public void DoDismissClubNtf(club.DismissClubNtf ntf)
        {
            if(null != EvtDismissClubNtf)
            {
                EvtDismissClubNtf(ntf);
            }
        }
        #endregion

        #region 退出俱乐部
        public void DoQuitClubAck(club.QuitClubAck ack)
        {
            if (null != EvtQuitClubAck)
            {
                EvtQuitClubAck(ack);
            }
        }

        public void SendQuitClubReq(club.QuitClubReq req)
        {
            LobbySendManager.Instance.SendQuitClubReq(req);
        }

        /// <summary>
        /// As with dismissal, quitting has an ack and a notice, each handled separately.
        /// </summary>
        public void DoQuitClubNtf(club.QuitClubNtf ntf)
        {
            if(null != EvtQuitClubNtf)
            {
                EvtQuitClubNtf(ntf);
            }
        }
        #endregion

        #region 获取俱乐部成员列表
        public void DoGetClubMemberListAck(club.GetClubMemberListAck ack)
        {
            if (null != EvtGetClubMemberListAck)
            {
                EvtGetClubMemberListAck(ack);
            }
        }

        public void SendGetClubMemberListReq(club.GetClubMemberListReq req)
        {
            LobbySendManager.Instance.SendGetClubMemberListReq(req);
        }

        /// <summary>
        /// Member info and the member list are separate requests and replies within one region.
        /// </summary>
        public void DoGetClubMemberInfoAck(club.GetClubMemberInfoAck ack)
        {
            if (null != EvtGetClubMemberInfoAck)
            {
                EvtGetClubMemberInfoAck(ack);
            }
        }

        public void SendGetClubMemberInfoReq(club.GetClubMemberInfoReq req)
        {
            LobbySendManager.Instance.SendGetClubMemberInfoReq(req);
        }
        #endregion

        #region 俱乐部成员踢除
        public void DoKickoutClubMemberAck(club.KickoutClubMemberAck ack)
        {
            if (null != EvtKickoutClubMemberAck)
            {
                EvtKickoutClubMemberAck(ack);
            }
        }

        public void SendKickoutClubMemberReq(club.KickoutClubMemberReq req)
        {
            LobbySendManager.Instance.SendKickoutClubMemberReq(req);
        }

        /// <summary>
        /// The kick-out notice is a separate type from the kick-out ack above.
        /// </summary>
        public void DoKickoutClubMemberNtf(club.KickoutClubMemberNtf ntf)
        {
            if (null != EvtKickoutClubMemberNtf)
            {
                EvtKickoutClubMemberNtf(ntf);
            }
        }
        #endregion

        #region 获取申请列表
        public void DoGetApplicationListAck(club.GetApplicationListAck ack)
        {
            if (null != EvtGetApplicationListAck)
            {
                EvtGetApplicationListAck(ack);
            }
        }
        public void SendGetApplicationListReq(club.GetApplicationListReq req)
        {
            LobbySendManager.Instance.SendGetApplicationListReq(req);
        }

        /// <summary>
        /// Applicant user info is a separate request from the application list.
        /// </summary>
        public void DoGetApplicationUserInfoAck(club.GetApplicationUserInfoAck ack)
        {
            if (null != EvtGetApplicationUserInfoAck)
            {
                EvtGetApplicationUserInfoAck(ack);
            }
        }
        public void SendGetApplicationUserInfoReq(club.GetApplicationUserInfoReq req)
        {
            LobbySendManager.Instance.SendGetApplicationUserInfoReq(req);
        }
        #endregion

        #region 钻石开通特权
        /// <summary>
        /// A lobby type placed between the club regions; like them, it goes through the lobby
        /// sender.
        /// </summary>
        public void DoBuyDiamondPrivilegeAck(lobby.BuyDiamondPrivilegeAck ack)
        {
            if (null != EvtBuyDiamondPrivilegeAck)
            {
                EvtBuyDiamondPrivilegeAck(ack);
            }
        }

        public void SendBuyDiamondPrivilegeReq(BuyDiamondPrivilegeReq req)
        {
            LobbySendManager.Instance.SendBuyDiamondPrivilegeReq(req);
        }
        #endregion

        #region 接受加入俱乐部申请
        public void DoAcceptClubMemberAck(club.AcceptClubMemberAck ack)
        {
            if (null != EvtAcceptClubMemberAck)
            {
                EvtAcceptClubMemberAck(ack);
            }

        }
        public void SendAcceptClubMemberReq(club.AcceptClubMemberReq req)
        {
            LobbySendManager.Instance.SendAcceptClubMemberReq(req);
        }

        /// <summary>
        /// Accepting a member has both an ack and a notice, while refusing one below has only an
        /// ack.
        /// </summary>
        public void DoAcceptClubMemberNtf(club.AcceptClubMemberNtf ntf)
        {
            if(null != EvtAcceptClubMemberNtf)
            {
                EvtAcceptClubMemberNtf(ntf);
            }
        }
        #endregion

        #region 拒绝加入俱乐部申请
        public void DoRefuseClubMemberAck(club.RefuseClubMemberAck ack)
        {
            if (null != EvtRefuseClubMemberAck)
            {
                EvtRefuseClubMemberAck(ack);
            }
        }
        public void SendRefuseClubMemberReq(club.RefuseClubMemberReq req)
        {
            LobbySendManager.Instance.SendRefuseClubMemberReq(req);
        }
        #endregion

        #region 获取分享次数
        public void DoQueryShareCountAck(lobby.QueryShareCountAck queryShareCountAck)
        {
            if (null != EvtQueryShareCountAck)
            {
                EvtQueryShareCountAck(queryShareCountAck);
            }
        }

        /// <summary>
        /// From here through the show-girl requests, each sender returns early on a null req, so
        /// nothing reaches the lobby sender; none of them start waiting.
        /// </summary>
        public void SendQueryShareCountReq(QueryShareCountReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendQueryShareCountReq(req);
        }
        #endregion

        #region 分享
        public void DoUserShareAck(lobby.UserShareAck userShareAck)
        {
            if (null != EvtUserShareAck)
            {
                EvtUserShareAck(userShareAck);
            }
        }

        public void SendUserShareReq(UserShareReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendUserShareReq(req);
        }
        #endregion

        #region 请求看广告次数
        public void DoQueryWatchADCountAck(lobby.QueryWatchADCountAck queryWatchADCountAck)
        {
            if(null != EvtQueryWatchADCountAck)
            {
                EvtQueryWatchADCountAck(queryWatchADCountAck);
            }
        }

        /// <summary>
        /// Uses the same early return on null as the share senders.
        /// </summary>
        public void SendQueryWatchADCountReq(QueryWatchADCountReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendQueryWatchADCountReq(req);
        }
        #endregion

        #region 看广告
        public void DoUserWatchADAck(lobby.UserWatchADAck userWatchADAck)
        {
            if(null != EvtUserWatchADAck)
            {
                EvtUserWatchADAck(userWatchADAck);
            }
        }

        public void SendUserWatchADReq(UserWatchADReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendUserWatchADReq(req);
        }
        #endregion


        #region 查询看片女孩id
        public void DoQueryShowGirlIDAck(lobby.QueryShowGirlIDAck queryShowGirlIDAck)
        {
            if (null != EvtQueryShowGirlIDAck)
            {
                EvtQueryShowGirlIDAck(queryShowGirlIDAck);
            }
        }

        /// <summary>
        /// Null requests are dropped here too, before the lobby sender is called.
        /// </summary>
        public void SendQueryShowGirlIDReq(QueryShowGirlIDReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendQueryShowGirlIDReq(req);
        }
        #endregion

        #region 查询看片女孩视频列表
        public void DoQueryShowGirlVideoAck(lobby.QueryShowGirlVideoAck queryShowGirlVideoAck)
        {
            if (null != EvtQueryShowGirlVideoAck)
            {
                EvtQueryShowGirlVideoAck(queryShowGirlVideoAck);
            }
        }

        public void SendQueryShowGirlVideoReq(QueryShowGirlVideoReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendQueryShowGirlVideoReq(req);
        }
        #endregion

        #region 解锁看片女孩视频
        public void DoUnlockShowGirlVideoAck(lobby.UnlockShowGirlVideoAck unlockShowGirlVideoAck)
        {
            if (null != EvtUnlockShowGirlVideoAck)
            {
                EvtUnlockShowGirlVideoAck(unlockShowGirlVideoAck);
            }
        }

        public void SendUnlockShowGirlVideoReq(UnlockShowGirlVideoReq req)
        {
            if (null == req)
                return;
            LobbySendManager.Instance.SendUnlockShowGirlVideoReq(req);
        }
        #endregion


        #region 查询headsup信息
        /// <summary>
        /// Heads-up messages are game types. The query and all four heads-up senders below
        /// null-check and use the game sender.
        /// </summary>
        public void DoQueryHeadsUpInfoAck(game.QueryHeadsUpInfoAck queryHeadsUpInfoAck)
        {
            if (null != EvtQueryHeadsUpInfoAck)
            {
                EvtQueryHeadsUpInfoAck(queryHeadsUpInfoAck);
            }
        }

        public void SendQueryHeadsUpInfoReq(game.QueryHeadsUpInfoReq req)
        {
            if (null == req)
                return;
            GameSendManager.Instance.SendQueryHeadsUpInfoReq(req);
        }
        #endregion


        #region heads up结果通知
        public void DoHeadsUpResultNtf(game.HeadsUpResultNtf headsUpResultNtf)
        {
            if (null != EvtHeadsUpResultNtf)
            {
                EvtHeadsUpResultNtf(headsUpResultNtf);
            }
        }

        /// <summary>
        /// The begin, re-, continue and end requests each guard against null separately.
        /// </summary>
        public void SendBeginHeadsUpReq(game.BeginHeadsUpReq req)
        {
            if (null == req)
                return;
            GameSendManager.Instance.SendBeginHeadsUpReq(req);
        }

        public void SendReHeadsUpReq(game.ReHeadsUpReq req)
        {
            if (null == req)
                return;
            GameSendManager.Instance.SendReHeadsUpReq(req);
        }

        public void SendContinueHeadsUpReq(game.ContinueHeadsUpReq req)
        {
            if (null == req)
                return;
            GameSendManager.Instance.SendContinueHeadsUpReq(req);
        }

        public void SendEndHeadsUpReq(game.EndHeadsUpReq req)
        {
            if (null == req)
                return;
            GameSendManager.Instance.SendEndHeadsUpReq(req);
        }
        #endregion

        #region 查询自定义桌子列表
        /// <summary>
        /// Custom table messages are table types sent through TableSendManager, with no null guard,
        /// unlike the heads-up senders above.
        /// </summary>
        public void DoQueryCustomTableListAck(table.QueryCustomTableListAck queryCustomTableListAck)
        {
            if (null != EvtQueryCustomTableListAck)
            {
                EvtQueryCustomTableListAck(queryCustomTableListAck);
            }
        }

        public void SendQueryCustomTableListReq(table.QueryCustomTableListReq req)
        {
            TableSendManager.Instance.SendQueryCustomTableListReq(req);
        }
        #endregion

        #region 创建自定义桌子
        public void DoCreateCustomTableAck(table.CreateCustomTableAck createCustomTableAck)
        {
            if (null != EvtCreateCustomTableAck)
            {
                EvtCreateCustomTableAck(createCustomTableAck);
            }
        }

        /// <summary>
        /// Creating a table goes through the table sender; its ack has its own event above.
        /// </summary>
        public void SendCreateCustomTableReq(table.CreateCustomTableReq req)
        {
            TableSendManager.Instance.SendCreateCustomTableReq(req);
        }
        #endregion

        #region 搜索桌子
        public void DoSearchCustomTableAck(table.SearchCustomTableAck searchCustomTableAck)
        {
            if (null != EvtSearchCustomTableAck)
            {
                EvtSearchCustomTableAck(searchCustomTableAck);
            }
        }

        public void SendSearchCustomTableReq(table.SearchCustomTableReq req)
        {
            TableSendManager.Instance.SendSearchCustomTableReq(req);
        }
        #endregion

        #region 桌主被转通知
        /// <summary>
        /// A change of table master arrives only as a notice; this class has no sender for it.
        /// </summary>
        public void DoChangeTableMasterNtf(table.ChangeTableMasterNtf changeTableMasterNtf)
        {
            if (null != EvtChangeTableMasterNtf)
            {
                EvtChangeTableMasterNtf(changeTableMasterNtf);
            }
        }
        #endregion

        #region 邀请玩家进入确认
        public void DoInviteUserAck(table.InviteUserAck inviteUserAck)
        {
            if (null != EvtInviteUserAck)
            {
                EvtInviteUserAck(inviteUserAck);
            }
        }

        /// <summary>
        /// Invitations are sent through the table sender; the ack and the invite notice are handled
        /// by different methods.
        /// </summary>
        public void SendInviteUserReq(table.InviteUserReq req)
        {
            TableSendManager.Instance.SendInviteUserReq(req);
        }
        #endregion

        #region 邀请玩家进入通知
        public void DoInviteUserNtf(table.InviteUserNtf inviteUserNtf)
        {
            if (null != EvtInviteUserNtf)
            {
                EvtInviteUserNtf(inviteUserNtf);
            }
        }
        #endregion

        #region 踢出玩家应答
        public void DoKickOutUserAck(table.KickOutUserAck kickOutUserAck)
        {
            if (null != EvtKickOutUserAck)
            {
                EvtKickOutUserAck(kickOutUserAck);
            }
        }

        public void SendKickOutUserReq(table.KickOutUserReq req)
        {
            TableSendManager.Instance.SendKickOutUserReq(req);
        }
        #endregion


        #region 修改密码应答
        /// <summary>
        /// This password change applies to a table and uses table types; account passwords use
        /// DoModifyPasswordAck.
        /// </summary>
        public void DoChangeTablePasswordAck(table.ChangeTablePasswordAck changeTablePasswordAck)
        {
            if (null != EvtChangeTablePasswordAck)
            {
                EvtChangeTablePasswordAck(changeTablePasswordAck);
            }
        }

        public void SendChangeTablePasswordReq(table.ChangeTablePasswordReq req)
        {
            TableSendManager.Instance.SendChangeTablePasswordReq(req);
        }
        #endregion


        #region 查询钻石转换金币信息
        public void DoQueryDiamondToCoinInfoAck(lobby.QueryDiamondToCoinInfoAck queryDiamondToCoinInfoAck)
        {
            if (null != EvtQueryDiamondToCoinInfoAck)
            {
                EvtQueryDiamondToCoinInfoAck(queryDiamondToCoinInfoAck);
            }
        }

        /// <summary>
        /// Conversion info and the conversion itself are separate lobby requests, and neither
        /// waits.
        /// </summary>
        public void SendQueryDiamondToCoinInfoReq(QueryDiamondToCoinInfoReq req)
        {
            LobbySendManager.Instance.SendQueryDiamondToCoinInfoReq(req);
        }
        #endregion


        #region 钻石转化成金币
        public void DoConvertDiamondIntoCoinAck(lobby.ConvertDiamondIntoCoinAck convertDiamondIntoCoinAck)
        {
            if (null != EvtConvertDiamondIntoCoinAck)
            {
                EvtConvertDiamondIntoCoinAck(convertDiamondIntoCoinAck);
            }
        }

        public void SendConvertDiamondIntoCoinReq(ConvertDiamondIntoCoinReq req)
        {
            LobbySendManager.Instance.SendConvertDiamondIntoCoinReq(req);
        }
        #endregion

        #region 玩家留言
        public void DoUserLeaveMessageAck(lobby.UserLeaveMessageAck userLeaveMessageAck)
        {
            if (null != EvtUserLeaveMessageAck)
            {
                EvtUserLeaveMessageAck(userLeaveMessageAck);
            }
        }

        /// <summary>
        /// Leave-message requests go through the lobby sender.
        /// </summary>
        public void SendUserLeaveMessageReq(UserLeaveMessageReq req)
        {
            LobbySendManager.Instance.SendUserLeaveMessageReq(req);
        }
        #endregion

        #region 获得女孩的心值
        public void DoGetGirlHeartValueAck(QueryShowGirlCoinAck rsp)
        {
            if (null != EvtGetGirlHeartValueAck)
            {
                EvtGetGirlHeartValueAck(rsp);
            }
        }

        /// <summary>
        /// This method sends even though it has no Send prefix: it forwards a QueryShowGirlCoinReq
        /// to SendGetGirlInfoReq, a differently named lobby sender method.
        /// </summary>
        public void GetGirlHeartValueReq(QueryShowGirlCoinReq req)
        {
            LobbySendManager.Instance.SendGetGirlInfoReq(req);
        }
        #endregion

        #region 赠送金币应答

        public void DoDonateCoinAck(DonateCoinToShowGirlAck rsp)
        {
            if (null != EvtDonateCoinAck)
            {
                EvtDonateCoinAck(rsp);
            }
        }

        /// <summary>
        /// Outgoing with no Send prefix; it calls SendDonateCoinReq with a DonateCoinToShowGirlReq.
        /// </summary>
        public void DonateCoinReq(DonateCoinToShowGirlReq req)
        {
            LobbySendManager.Instance.SendDonateCoinReq(req);
        }
        #endregion

        #region 查询兑换奖品
        public void DoQueryExchangeAck(QueryExchangePrizeAck rsp)
        {
            if (null != EvtQueryExchangeAck)
            {
                EvtQueryExchangeAck(rsp);
            }
        }
        /// <summary>
        /// Outgoing despite the Do prefix: the prize query goes to SendQueryExchangeReq, and
        /// DoQueryExchangeAck above raises the reply.
        /// </summary>
        public void DoQueryChangeReq(QueryExchangePrizeReq req)
        {
            LobbySendManager.Instance.SendQueryExchangeReq(req);
        }

        #endregion
        #region 获得联系人列表
        /// <summary>
        /// From here on, incoming handlers end in Fuc and outgoing methods start with Do and end in
        /// Req, so the suffix, not the prefix, gives the direction.
        /// </summary>
        public void DoQueryContactInfoAckFuc(QueryContactInfoAck rsp)
        {
            if (null != EvtQueryContactInfoAck)
            {
                EvtQueryContactInfoAck(rsp);
            }
        }
        public void DoQueryContactInfoReq(QueryContactInfoReq req)
        {
            LobbySendManager.Instance.SendQueryContactInfoReq(req);
        }

        #endregion
        #region 编辑联系人列表
        public void DoEditContactInfoAckFuc(EditContactInfoAck rsp)
        {
            if (null != EvtEditContactInfoAck)
            {
                EvtEditContactInfoAck(rsp);
            }
        }
        /// <summary>
        /// Named ...AckReq, yet it sends an EditContactInfoReq; replies of type EditContactInfoAck
        /// reach DoEditContactInfoAckFuc.
        /// </summary>
        public void DoEditContactInfoAckReq(EditContactInfoReq req)
        {
            LobbySendManager.Instance.SendEditContactInfoReq(req);
        }

        #endregion
        #region 申请兑换
        public void DoApplyForExchangeAckFuc(ApplyForExchangeAck rsp)
        {
            if (null != EvtApplyForExchangeAck)
            {
                EvtApplyForExchangeAck(rsp);
            }
        }
        public void DoApplyForExchangeReq(ApplyForExchangeReq req)
        {
            LobbySendManager.Instance.SendApplyForExchangeReq(req);
        }

        #endregion
        #region  获得兑换记录列表
        public void DoQueryExchangeHistoryAckFuc(QueryExchangeHistoryAck rsp)
        {
            if (null != EvtQueryExchangeHistoryAck)
            {
                EvtQueryExchangeHistoryAck(rsp);
            }
        }
        public void DoQueryExchangeHistoryReq(QueryExchangeHistoryReq req)
        {
            LobbySendManager.Instance.SendQueryExchangeHistoryReq(req);
        }
        #endregion

        #region 实时短信广播
        /// <summary>
        /// Real-time broadcast notices raise EvtRealTimeMessageAck; this region has no sender.
        /// </summary>
        public void DoRealTimeMessageFuc(RealTimeMessageNtf rsp)
        {
            if (null != EvtRealTimeMessageAck)
            {
                EvtRealTimeMessageAck(rsp);
            }
        }

        /// <summary>
        /// Logout notices share this region; subscribers of EvtLogoutNtfAck get the LogoutNtf as
        /// received.
        /// </summary>
        public void DoLogoutNtfFuc(LogoutNtf rsp)
        {
            if (null != EvtLogoutNtfAck)
            {
                EvtLogoutNtfAck(rsp);
            }
        }
        #endregion

        #region 百人玩法
        //结算通知
        public void DoBaccaratGameResultFuc(baccarat.GameResultNtf rsp)
        {
            // Baccarat settlement uses baccarat.GameResultNtf, a different type from the
            // game.GameResultNtf raised by DoGameResultNtf.
            if (null != EvtBaccaratGameResultAck)
            {
                EvtBaccaratGameResultAck(rsp);
            }
        }
        //其他玩家的下注通知
        public void DoBaccaratOtherPlayerBetFuc(baccarat.OthersBettingNtf rsp)
        {
            // Each OthersBettingNtf received is raised on its own; nothing here merges or batches
            // bets.
            if (null != EvtBaccaratOtherPlayerBetAck)
            {
                EvtBaccaratOtherPlayerBetAck(rsp);
            }
        }

        //请求玩家下注返回
        public void DoBaccaratBetFuc(baccarat.BettingAck rsp)
        {
            if (null != EvtBaccaratBetAck)
            {
                EvtBaccaratBetAck(rsp);
            }
        }

        /// <summary>
        /// Reaches the sender through Framework.Singleton&lt;GameSendManager&gt;.Instance, not the
        /// GameSendManager.Instance form used by the earlier game senders, and has no null guard.
        /// </summary>
        public void DoBaccaratBetReq(baccarat.BettingReq req)
        {
            Framework.Singleton<Assets.Scripts.Network.Cmd.SendManager.GameSendManager>.Instance.SendBaccaratBetReq(req);
        }
        //请求玩家名单返回
        public void DoQueryPlayerListFuc(baccarat.QueryPlayerListAck rsp)
        {
            if (null != EvtQueryPlayerListAck)
            {
                EvtQueryPlayerListAck(rsp);
            }
        }
        //查询玩家名单提交
        public void DoQueryPlayerListReq(baccarat.QueryPlayerListReq req)
        {
            // Uses the same fully written singleton access as the bet request.
            Framework.Singleton<Assets.Scripts.Network.Cmd.SendManager.GameSendManager>.Instance.SendQueryPlayerListReq(req);
        }

        //开始下注通知
        public void DoBaccaratGameStateFuc(baccarat.StartBettingNtf rsp)
        {
            // Raises EvtDoStartBettingNtf, although the method is named for game state.
            if (null != EvtDoStartBettingNtf)
            {
                EvtDoStartBettingNtf(rsp);
            }
        }

        //等待下注通知（只显示倒计时的状态）
        public void DoWaitforBettingNtfFuc(baccarat.WaitforBettingNtf rsp)
        {
            if (null != EvtWaitforBettingNtf)
            {
                EvtWaitforBettingNtf(rsp);
            }
        }

        //上庄状态
        public void DoApplyForHostNtffFuc(baccarat.ApplyForHostNtf rsp)
        {
            // Host-application state arrives as baccarat.ApplyForHostNtf and is raised as
            // received.
            if (null != EvtApplyForHostNtf)
            {
                EvtApplyForHostNtf(rsp);
            }
        }

        //申请上庄
        public void DoApplyForHostNtffReq(baccarat.ApplyForHostReq req)
        {
            // Outgoing despite its Ntff naming: it sends a baccarat.ApplyForHostReq through the
            // game sender.
            Framework.Singleton<Assets.Scripts.Network.Cmd.SendManager.GameSendManager>.Instance.SendApplyForHostReq(req);
        }

        //查询游戏结果返回
        public void DoQueryGameResultHistoryNtfFuc(baccarat.QueryGameResultHistoryNtf rsp)
        {
            if (null != EvtQueryGameResultHistoryNtf)
            {
                EvtQueryGameResultHistoryNtf(rsp);
            }
        }

        //查询游戏结果请求
        public void DoQueryGameResultHistroeyReq(baccarat.QueryGameResultHistoryReq req)
        {
            // Sends a QueryGameResultHistoryReq; replies of type QueryGameResultHistoryNtf are
            // raised by DoQueryGameResultHistoryNtfFuc.
            Framework.Singleton<Assets.Scripts.Network.Cmd.SendManager.GameSendManager>.Instance.SendQueryGameResultHistoryReq(req);
        }
        #endregion
    }
}
