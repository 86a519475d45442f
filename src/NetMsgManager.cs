/*
 * Routes server messages to client state and scene changes. InitNetMsgDelegate subscribes a set of
 * handlers to events on the NetworkAccessFacade singleton, plus one on EventBindingManager, and
 * DestoryNetMsgDelegate removes the same handlers, so the two lists must be kept in step. Each
 * handler writes the message's data into shared singletons such as PlayerInfoManager and
 * GameInfoManager and raises DoGlobalUserInfoChanged when currency or stats change. It also shows
 * tip boxes keyed by a config id and a result code. Table notifications are buffered in
 * GameInfoManager while IsInGameScene is false, and JumpToGameScene picks the scene to load from
 * RecordGameScene.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.EnumDefine;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Common;
using Assets.Scripts.Scenes.Global;
using common;
using game;
using lobby;
using table;
using club;
using Framework.OSAbstract;
using Framework;

using MyInt = System.Int32;
using Framework.Unity;

/// <summary>
/// One shared instance, reached through Singleton&lt;NetMsgManager&gt;.Instance like the other
/// managers it calls. It keeps no fields of its own: all state it reads or writes lives in other
/// singletons and static members.
/// </summary>
public class NetMsgManager : Singleton<NetMsgManager>
{
    /// <summary>
    /// Confirm callback for the failure tip box in Instance_EvtHeadsUpResultNtf. It returns to
    /// MainScene only when the pending scene is a game scene and a heads-up result has already been
    /// recorded. In every other case the box closes with no scene change.
    /// </summary>
    private void EvtHeadsUpResultNtf_ConfirmHandle()
    {
        // Both conditions must hold. A failure that arrives before any successful heads-up result
        // leaves HeadsUpResultNtfRecord null, so the player stays where they are.
        if ((DefineSceneName.IsGameScene(Singleton<ChangeSceneManager>.Instance.NextSceneName) && (Singleton<GameInfoManager>.Instance.HeadsUpResultNtfRecord != null))) {
			Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
        }
    }

    private void HandleLogoutNtfAck(LogoutNtf rsp)
    {

    }

    /// <summary>
    /// Maps RecordGameScene, which is set from AssignSeat's scene field, to a scene name: 1 gives
    /// "aomen", 2 gives "lasvegas", and any other value, including 0, falls back to "aomen". The
    /// name is kept in SwitchGameSceneName so other code can see which scene was chosen. Called
    /// from SitDownNtf when the player's own seat appears and from every GameSnapshotNtf.
    /// </summary>
    private void JumpToGameScene()
    {
        if (Singleton<GameInfoManager>.Instance.RecordGameScene == 1) {
            Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "aomen";
        }
        else if (Singleton<GameInfoManager>.Instance.RecordGameScene == 2) {
            Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "lasvegas";    
        }
        else {
            Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "aomen";
        }
        // The scene change is requested first and the heads-up info query second. The query's
        // answer is stored by Instance_EvtQueryHeadsUpInfoAck into GameInfoManager, where the new
        // scene can read it.
        Singleton<ChangeSceneManager>.Instance.ChangeToScene(Singleton<GameInfoManager>.Instance.SwitchGameSceneName, "LoadingScene");
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.SendQueryHeadsUpInfoReq(new QueryHeadsUpInfoReq { });
    }
    /// <summary>
    /// Mirror of InitNetMsgDelegate. Every += added there needs a matching -= here with the same
    /// handler method, or the singleton keeps receiving that message after teardown.
    /// </summary>
    public void DestoryNetMsgDelegate()
    {
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtLoginRsp -= Instance_EvtLoginRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEnterRoomRsp -= Instance_EvtEnterRoomRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAssignSeatNtf -= Instance_EvtAssignSeatNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtSitDownNtf -= Instance_EvtSitDownNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtExchangeChipsNtfRsp -= Instance_EvtExchangeChipsNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtLeaveTableNtf -= Instance_EvtLeaveTableNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChatNtf -= Instance_EvtChatNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameSnapshotNtf -= Instance_EvtGameSnapshotNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameStartNtf -= Instance_EvtGameStartNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBoardCardsNtf -= Instance_EvtBoardCardsNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameResultNtf -= Instance_EvtGameResultNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChangeWearItemAck -= Instance_EvtChangeWearItemAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtTaskCompletedNtf -= Instance_EvtTaskCompletedNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGetRoomListRsp -= Instance_EvtGetRoomListRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserLevelUpNtf -= Instance_EvtUserLevelUpNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryTaskInfoAck -= Instance_EvtQueryTaskInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtTakeTaskAwardAck -= Instance_EvtTakeTaskAwardAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBuyDiamondAck -= Instance_EvtBuyDiamondAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryUserInfoAck -= Instance_EvtQueryUserInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtPresentChipErr -= Instance_EvtPresentChipErr;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGetVerifyCodeAck -= Instance_EvtGetVerifyCodeAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEmotionErr -= Instance_EvtEmotionErr;
        // This line detaches from EventBindingManager rather than from NetworkAccessFacade,
        // matching the one subscription of that kind in InitNetMsgDelegate.
        Singleton<EventBindingManager>.Instance.EvtGlobalNotifyPlayerWearChange -= Instance_EvtGlobalNotifyPlayerWearChange;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAddBlindsByTimeNtf -= Instance_EvtAddBlindsByTimeNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBuyItemAck -= EvtBuyItemAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtKickoutClubMemberNtf -= OnKickoutClubMemberNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAcceptClubMemberNtf -= OnAcceptJoinClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQuitClubNtf -= OnQuitClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtDismissClubNtf -= OnDismissClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserShareAck -= OnUserShareAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserWatchADAck -= OnUserWactchADAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtHeadsUpResultNtf -= Instance_EvtHeadsUpResultNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryHeadsUpInfoAck -= Instance_EvtQueryHeadsUpInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEnterTableRsp -= Instance_EvtEnterTableAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtInviteUserNtf -= Instance_EvtInviteUserNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChangeTableMasterNtf -= Instacne_EvtChangeTableMasterNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryShowGirlIDAck -= OnQueryShowGirlIDAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserLeaveMessageAck -= Instance_EvtUserLeaveMessageAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryDiamondToCoinInfoAck -= OnQueryDiamondToCoinInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtConvertDiamondIntoCoinAck -= OnConvertDiamondIntoCoinAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtRealTimeMessageAck -= HandleServerNoticeAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtLogoutNtfAck -= HandleLogoutNtfAck;
    }
    /// <summary>
    /// Handles server push notices by messagetype. Type 1 is a plain text notice: it sets
    /// MainPanel.bActiveRedSprite and displays the text. Type 0 carries an award list: each award
    /// may update stored currency and is shown as its own formatted message. Any other messagetype
    /// is ignored.
    /// </summary>
    public void HandleServerNoticeAck(RealTimeMessageNtf recvMsg)
    {
        if (recvMsg.messagetype == 1)
        {
            MainPanel.bActiveRedSprite = true;
            if (recvMsg.showstyle == RealTimeMessageNtf.ShowStyle.TIPSTYLE) {
                // ShowScrollMsgBox is called staysecond times with the same text, so staysecond 3
                // queues the notice three times and a value of 0 queues nothing. In the other
                // branch staysecond is passed once as the second argument of
                // AddGlobalTopTipsMsgBox.
                for (int i = 0; i < recvMsg.staysecond; i++) {
                    Framework.Singleton<Framework.Unity.ShowTipsManager>.Instance.ShowScrollMsgBox(recvMsg.text);
                }
            } else {
                MonoSingleton<GlobalTopTipsMsgBox>.Instance.AddGlobalTopTipsMsgBox(recvMsg.text, recvMsg.staysecond);
            }
        } else if (recvMsg.messagetype == 0) {
            // Declared outside the loop. An award whose type matches none of the branches
            // therefore reuses the text built for the previous award.
            string _StrAward = string.Empty;
            foreach (TaskAward _Award in recvMsg.awards)
            {
                if (_Award.type == TaskAward.TaskAwardObjType.COIN)
                {
                    // total is written as the new balance, not added to it. For example, total
                    // 1500 sets coin to 1500 whatever the old value was. Config text 801 becomes a
                    // format string whose argument is the award count.
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = (int)_Award.total;
                    Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
                    _StrAward = Singleton<ConfigTxtManager>.Instance.getTxtById(801);
                }
                else if (_Award.type == TaskAward.TaskAwardObjType.DIAMOND)
                {
                    // Same pattern as the coin branch: the absolute total replaces diamond, and
                    // text 802 is the template.
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = (int)_Award.total;
                    Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
                    _StrAward = Singleton<ConfigTxtManager>.Instance.getTxtById(802);
                }
                else if (_Award.type == TaskAward.TaskAwardObjType.EXP)
                {
                    // EXP and ITEM awards change no stored value here; they only choose the
                    // message text.
                    _StrAward = Singleton<ConfigTxtManager>.Instance.getTxtById(803);
                }
                else if (_Award.type == TaskAward.TaskAwardObjType.ITEM)
                {
                    _StrAward = Singleton<ConfigTxtManager>.Instance.getTxtById(804);
                }
                else if (_Award.type == TaskAward.TaskAwardObjType.TICKET)
                {
                    _StrAward = Singleton<ConfigTxtManager>.Instance.getTxtById(805);
                    // The ticket total is stored after the text is picked. The change is announced
                    // by the DoGlobalUserInfoChanged call that follows the branches.
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = (int)_Award.total;
                }
                // Raised once for every award. COIN and DIAMOND awards have already raised it in
                // their branch, so they trigger listeners twice.
                Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
                // Fills the chosen template with the award's count; for example, a count of 200 is
                // placed into the 801 coin text.
                _StrAward = string.Format(_StrAward, _Award.count);
                // Each award is displayed separately. Two awards with staysecond 2 under TIPSTYLE
                // produce four scrolling messages.
                if (recvMsg.showstyle == RealTimeMessageNtf.ShowStyle.TIPSTYLE)
                {
                    for (int i = 0; i < recvMsg.staysecond; i++)
                    {
                        Singleton<ShowTipsManager>.Instance.ShowScrollMsgBox(_StrAward);
                    }
                }
                else
                {
                    MonoSingleton<GlobalTopTipsMsgBox>.Instance.AddGlobalTopTipsMsgBox(_StrAward, recvMsg.staysecond);
                }
            }

        }
    }
    /// <summary>
    /// Attaches every handler in this class to its event. With +=, a second call without
    /// DestoryNetMsgDelegate in between adds each handler again, and every message is then
    /// processed twice. Any new handler added here also needs its -= in DestoryNetMsgDelegate.
    /// </summary>
    public void InitNetMsgDelegate()
    {
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtLoginRsp += Instance_EvtLoginRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEnterRoomRsp += Instance_EvtEnterRoomRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAssignSeatNtf += Instance_EvtAssignSeatNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtSitDownNtf += Instance_EvtSitDownNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtExchangeChipsNtfRsp += Instance_EvtExchangeChipsNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtLeaveTableNtf += Instance_EvtLeaveTableNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChatNtf += Instance_EvtChatNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameSnapshotNtf += Instance_EvtGameSnapshotNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameStartNtf += Instance_EvtGameStartNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBoardCardsNtf += Instance_EvtBoardCardsNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGameResultNtf += Instance_EvtGameResultNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChangeWearItemAck += Instance_EvtChangeWearItemAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtTaskCompletedNtf += Instance_EvtTaskCompletedNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGetRoomListRsp += Instance_EvtGetRoomListRsp;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserLevelUpNtf += Instance_EvtUserLevelUpNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryTaskInfoAck += Instance_EvtQueryTaskInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtTakeTaskAwardAck += Instance_EvtTakeTaskAwardAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBuyDiamondAck += Instance_EvtBuyDiamondAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryUserInfoAck += Instance_EvtQueryUserInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtPresentChipErr += Instance_EvtPresentChipErr;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtGetVerifyCodeAck += Instance_EvtGetVerifyCodeAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEmotionErr += Instance_EvtEmotionErr;
        Singleton<EventBindingManager>.Instance.EvtGlobalNotifyPlayerWearChange += Instance_EvtGlobalNotifyPlayerWearChange;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAddBlindsByTimeNtf += Instance_EvtAddBlindsByTimeNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtBuyItemAck += EvtBuyItemAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtKickoutClubMemberNtf += OnKickoutClubMemberNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtAcceptClubMemberNtf += OnAcceptJoinClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQuitClubNtf += OnQuitClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtDismissClubNtf += OnDismissClubNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserShareAck += OnUserShareAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserWatchADAck += OnUserWactchADAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtHeadsUpResultNtf += Instance_EvtHeadsUpResultNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryHeadsUpInfoAck += Instance_EvtQueryHeadsUpInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtEnterTableRsp += Instance_EvtEnterTableAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtInviteUserNtf += Instance_EvtInviteUserNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtChangeTableMasterNtf += Instacne_EvtChangeTableMasterNtf;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryShowGirlIDAck += OnQueryShowGirlIDAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtUserLeaveMessageAck += Instance_EvtUserLeaveMessageAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtQueryDiamondToCoinInfoAck += OnQueryDiamondToCoinInfoAck;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.EvtConvertDiamondIntoCoinAck += OnConvertDiamondIntoCoinAck;
        // The short NetworkAccessFacade name resolves through the using directive to the same
        // singleton type as the fully qualified lines above.
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtRealTimeMessageAck += HandleServerNoticeAck;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtLogoutNtfAck += HandleLogoutNtfAck;
    }

    /// <summary>
    /// Replaces the stored custom table with the one from the notification. CustomTableInfo is
    /// later checked in Instance_EvtLeaveTableNtf to decide whether a LeaveTableReq must be sent.
    /// </summary>
    private void Instacne_EvtChangeTableMasterNtf(ChangeTableMasterNtf ntf)
    {
        Singleton<PlayerInfoManager>.Instance.CustomTableInfo = ntf.table;
    }

    // Not GameScene

    public void Instance_EvtLoginRsp(LoginAck rsp)
    {
        // On success the server's userinfo replaces the whole local UserInfo object. The settings
        // file is then written, so the LoginName and LoginType that SendLoginReq may have filled
        // in are saved only after a successful login.
        if (rsp.result == (int)LoginAck.Result.SUCCESS)
        {
            Singleton<PlayerInfoManager>.Instance.UserInfo = rsp.userinfo;
            Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<SystemSettingManager>("SystemSettings.xml", Singleton<SystemSettingManager>.Instance);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "userid="+ Singleton<PlayerInfoManager>.Instance.UserInfo.userid);
            // A continue-game request that was flagged earlier is resent once here. The flag is
            // then cleared so later logins do not repeat it.
            if (Singleton<GlobalMsgBoxManager>.Instance.IsReSendContineGameReq)
            {
                Singleton<CommonFuncManager>.Instance.SendContiueGameReq();
                Singleton<GlobalMsgBoxManager>.Instance.IsReSendContineGameReq = false;
            }
        }
            //不和谐游戏
        else if (rsp.result == 7)
        {
            // Result 7 shows tip 10002/7 with the server's noticemsg inserted into the configured
            // message. The formatting delegate ignores its msg argument and rebuilds the text from
            // GetTipBox.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10002, 7, null, null,
                delegate(string msg)
                {
                    TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10002, 7);
                    return string.Format(tipBox.Message,rsp.noticemsg);
                });
        }
        else if (rsp.result != 2)
        {
            // Result 2 shows nothing and keeps the current scene. Every other failure shows the
            // tip for its code and returns to LoginScene.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10002,
                (int)(rsp.result), null, null, null);
            // Skips the scene change when LoginScene is already the next scene, so repeated
            // failures do not queue the same load again.
            if (Singleton<ChangeSceneManager>.Instance.NextSceneName != "LoginScene")
            {
                Singleton<ChangeSceneManager>.Instance.ChangeToScene("LoginScene", "LoadingScene");
            }
        }
    }

    public void SendLoginReq(LoginReq req)
    {
        // When no login name is saved, the device MAC address is used, and a missing login type
        // becomes "udd.tempuser". This gives a first-time user a device-bound temporary account.
        string maccress = UtilGetSystemInfo.GetMacAddress();//mac
        if (string.IsNullOrEmpty(Singleton<SystemSettingManager>.Instance.LoginName))
        {
            Singleton<SystemSettingManager>.Instance.LoginName = maccress;
        }
        if (string.IsNullOrEmpty(Singleton<SystemSettingManager>.Instance.LoginType))
        {
            Singleton<SystemSettingManager>.Instance.LoginType = "udd.tempuser";
        }
        // These four fields of the caller's req are always overwritten, so any values the caller
        // set for them are replaced.
        req.loginname = Singleton<SystemSettingManager>.Instance.LoginName;
        req.logintype = Singleton<SystemSettingManager>.Instance.LoginType;
        req.cert = Singleton<CommonFuncManager>.Instance.GetLoginCert();
        req.env = Singleton<CommonFuncManager>.Instance.GetLoginEnvironment();
        NetworkAccessFacade.Instance.SendLoginReq(req);
    }

    public void SendEnterRoomReq(EnterRoomReq req)
    {
        // Sends the request straight through; the answer comes back in Instance_EvtEnterRoomRsp.
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.SendEnterRoomReq(req);
    }

    // Not Game Scene
    void Instance_EvtEnterRoomRsp(EnterRoomAck rsp)
    {
        // The result is cast once for the enum comparisons below, while success is tested on the
        // raw value 0.
        EnterRoomAck.Result _res = (EnterRoomAck.Result)rsp.result;
        if (rsp.result == 0)
        {
            // RoomInfo is stored for every successful entry, but only room types 40, 41 and 42
            // lead to a scene change in this handler.
            Singleton<GameInfoManager>.Instance.RoomInfo = rsp.roominfo;

            if (rsp.roominfo.basedata.roomtype == 40 ||
                rsp.roominfo.basedata.roomtype == 41 ||
                rsp.roominfo.basedata.roomtype == 42)
            {
				// A limit of 0 means no limit. For example, mintakechips 1000 with coin 800 shows
				// text 901 filled with 1000. A coin balance above a nonzero maxtakechips shows tip
				// box 99 instead.
				if (rsp.roominfo.basedata.mintakechips == 0 || rsp.roominfo.basedata.mintakechips <= Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin)
				{
					if (rsp.roominfo.basedata.maxtakechips == 0 || rsp.roominfo.basedata.maxtakechips >= Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin)
					{
						// For example, sbchips 50 sets ApplyHostMinGold to 50000 before the
						// baccarat scene loads.
						BaccaratScene.ApplyHostMinGold = rsp.roominfo.basedata.sbchips * 1000; // 上庄条件
						Singleton<ChangeSceneManager>.Instance.ChangeToScene("baccarat", "LoadingScene");
					}
					else
					{
						Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox (99, 0, null, null, null);
					}
				}
				else
				{
					Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox (string.Format (Singleton<ConfigTxtManager>.Instance.getTxtById (901), (long)rsp.roominfo.basedata.mintakechips));
				}
            }
			
        }
        else if (_res == EnterRoomAck.Result.NOT_ENOUGH_COIN)
        {
            // The tip's configured message is formatted with lackcoins, the shortfall reported by
            // the server.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10006,
                (int)(_res), null, null,
                delegate(string msg)
                {
                    return string.Format(msg, rsp.lackcoins);
                });
        }
        else
        {
            // For a duplicate entry, a LeaveRoomReq is sent before the error tip is shown.
            if(_res == EnterRoomAck.Result.DUPLICATE_ENTERROOM)
            {
                LeaveRoomReq _req = new LeaveRoomReq();
                NetworkAccessFacade.Instance.SendLeaveRoomReq(_req);
            }
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10006,
                (int)(rsp.result), null, null, null);
        }
    }

    // Not Game Scene
    void Instance_EvtAssignSeatNtf(AssignSeat ntf)
    {
		// 如果当前正在游戏中，就不赋值了
		if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene) {
			// These values are kept only outside a game scene. The seat is later matched in
			// SitDownNtf and ExchangeChipsNtf to recognise the local player, and the scene value
			// drives JumpToGameScene.
			Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat = ntf.seat;
			Singleton<GameInfoManager>.Instance.RecordGameScene = ntf.scene;
		}
    }

    // Not Game Scene
    void Instance_EvtSitDownNtf(SitDownNtf ntf)
    {
        // The list is created on first use. Each listed player is then appended without checking
        // for an existing entry, so the same player sent twice appears twice. GameSnapshotNtf
        // rebuilds the list, and LeaveTableNtf removes entries by display name.
        if (Singleton<GameInfoManager>.Instance.GamePlayersInTable == null) {
            Singleton<GameInfoManager>.Instance.GamePlayersInTable = new SitDownNtf();
        }
        for (int i = 0; i < ntf.playerlist.Count; i++) {
            Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.Add(ntf.playerlist[i]);
        }

        bool _IsInGameScene = Singleton<PlayerInfoManager>.Instance.IsInGameScene;
        //自己刚从游戏中退出没有刷新,重复进桌处理
		if (!_IsInGameScene)
			Singleton<GameInfoManager>.Instance.UpdateSitDownNtf(ntf);
        // The local player counts as seated when any listed seat equals the seat stored from
        // AssignSeat. Only then does the handler jump to the game scene, whether or not
        // IsInGameScene is already set.
        bool _IsFindMyInfo = false;
        foreach (PlayerInfo _Player in ntf.playerlist)
        {
            if (_Player.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
            {
                _IsFindMyInfo = true;
            }
        }

		if (_IsFindMyInfo) JumpToGameScene();
    }

    // Not Game Scene
    void Instance_EvtExchangeChipsNtf(ExchangeChipsNtf ntf)
    {
        // Coin is updated only when the exchange is for the local player's seat. leftcoin is taken
        // as the new balance.
        if (ntf.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat) {
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = ntf.leftcoin;
        }
        //自己刚从游戏中退出没有刷新,重复进桌处理
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene)
            Singleton<GameInfoManager>.Instance.UpdateExchangeChipsNtf(ntf);
    }

    /// <summary>
    /// Reason 4 combined with the local player's own display name triggers a full exit: buffered
    /// table data is cleared, the save type is computed, and MainScene is loaded.
    /// </summary>
    void Instance_EvtLeaveTableNtf(LeaveTableNtf ntf)
    {
        if (ntf.reason == 4 && ntf.displayname == Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname)
        {
            Singleton<GameInfoManager>.Instance.SitDownPlayersInTable = null;
            Singleton<GameInfoManager>.Instance.gameSnapshotNtf = null;
            // 退到游戏大厅               
            Singleton<PlayerInfoManager>.Instance.IsInGameScene = false;
            // The save type is computed from RoomInfo before the scene change is requested.
            Singleton<ChangeSceneManager>.Instance.SaveType = Singleton<GameInfoManager>.Instance.GetChangeRoomSaveType(Singleton<GameInfoManager>.Instance.RoomInfo);
            // 停止特效播放，方式播放时未清空
            MonoSingleton<GlobalContinuousMsgBox>.Instance.StopGlobalContinuousMsgBox();
            Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
			// For a custom table, a LeaveTableReq is also sent and local custom table state is
			// dropped. The Clear call expects GamePlayersInTable to exist already, created by an
			// earlier SitDownNtf or GameSnapshotNtf.
			if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
			{
				LeaveTableReq req = new LeaveTableReq();
				NetworkAccessFacade.Instance.SendLeaveTableReq(req);
				Singleton<PlayerInfoManager>.Instance.CustomTableInfo = null;
                Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.Clear();
			}
        }
        
        // Applies only to other players. After the local player's own exit above, IsInGameScene is
        // already false, but the name check still excludes them.
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene && ntf.displayname != Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname)
        {
            Singleton<GameInfoManager>.Instance.UpdateSitDownPlayerLeaveTableNtf(ntf);
        }
        // Removes only the first entry whose display name matches. The break stops the loop right
        // after RemoveAt, so no index past the shifted items is read.
        if (ntf.displayname != Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname && Singleton<GameInfoManager>.Instance.GamePlayersInTable != null)
        {
            for (int i = 0; i < Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.Count; i++ )
            {
                if (ntf.displayname.Equals(Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist[i].displayname))
                {
                    Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.RemoveAt(i);
                    break;
                }
            }
        }
    }

    void Instance_EvtChatNtf(ChatNtf ntf)
    {
        // Chat handling is left entirely to GameInfoManager.
        Singleton<GameInfoManager>.Instance.HandleChatNtf(ntf);
    }

    // Not Game Scene
    void Instance_EvtGameSnapshotNtf(GameSnapshotNtf ntf)
    {
        // Outside a game scene, both player lists are rebuilt from scratch from the snapshot's
        // player info, and the snapshot is kept for the scene to replay once it loads.
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene)
        {
            Singleton<GameInfoManager>.Instance.SitDownPlayersInTable = new SitDownNtf();
            Singleton<GameInfoManager>.Instance.GamePlayersInTable = new SitDownNtf();
            for (int i = 0; i < ntf.players.Count; i++) {
                Singleton<GameInfoManager>.Instance.SitDownPlayersInTable.playerlist.Add(ntf.players[i].info);
                Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.Add(ntf.players[i].info);
            }
            // 否则记录数据，进入场景后再处理
            Singleton<GameInfoManager>.Instance.gameSnapshotNtf = ntf;
        }
        // Runs for every snapshot, including when already in a game scene.
        JumpToGameScene();

    }

    void Instance_EvtGameStartNtf(GameStartNtf ntf)
    {
        // Only the most recent GameStartNtf is kept; a newer one overwrites it. In a game scene
        // nothing is stored here.
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene)
        {
            // 否则记录数据，进入场景后再处理
            Singleton<GameInfoManager>.Instance.gameStartNtf = ntf;
        }
    }

    void Instance_EvtBoardCardsNtf(BoardCardsNtf ntf)
    {
        // Same buffering rule as GameStartNtf: the latest board cards are kept for the scene to
        // apply once it loads.
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene)
        {
            // 否则记录数据，进入场景后再处理
            Singleton<GameInfoManager>.Instance.boardCardsNtf = ntf;
        }
    }

    void Instance_EvtGameResultNtf(GameResultNtf ntf)
    {
        // Same buffering rule: the latest result is kept only while outside a game scene.
        if (!Singleton<PlayerInfoManager>.Instance.IsInGameScene)
        {
            // 否则记录数据，进入场景后再处理
            Singleton<GameInfoManager>.Instance.gameResultNtf = ntf;
        }
    }

    void Instance_EvtChangeWearItemAck(ChangeWearItemAck rsp)
    {
        // Only the positions the server accepted are applied, each passed with the flag true.
        // Positions missing from successposes keep their previous wear data.
        for (int i = 0; i < rsp.successposes.Count; i++) {
            Singleton<PlayerInfoManager>.Instance.UpdateUserWearData(rsp.successposes[i].wearpos, rsp.successposes[i].weardirection,
                rsp.successposes[i].itemid, rsp.successposes[i].leftseconds, true);
        }
    }

    void Instance_EvtTaskCompletedNtf(TaskCompletedNtf ntf)
    {
        // After the sound, all three task lists are queried again. Each answer is merged by
        // Instance_EvtQueryTaskInfoAck.
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(509);
        // 重新刷新任务
        SendQueryAllTaskInfoReq();
    }

    void Instance_EvtGetRoomListRsp(GetRoomListAck rsp)
    {
        // Room type 0 fills the main room list and type 10 the SNG list. Lists for any other room
        // type are dropped.
        if (rsp.roomtype == 0)
        {
            Singleton<GameInfoManager>.Instance.RoomInfoList = rsp.roomlist;
        }
        else if (rsp.roomtype == 10)
        {
            Singleton<GameInfoManager>.Instance.SngRoomInfoList = rsp.roomlist;
        }
    }

    void Instance_EvtUserLevelUpNtf(UserLevelUpNtf ntf)
    {
        // The three values are written before DoGlobalUserInfoChanged so listeners read the new
        // level; then the effect and sound play.
        Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp = ntf.exp;
        Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.level = ntf.level;
        Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.nextlevelexp = ntf.nextlevelexp;
        Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        MonoSingleton<GlobalScene>.Instance.ShowLevelUpEffect();
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(42);
    }

    void Instance_EvtQueryTaskInfoAck(QueryTaskInfoAck rsp)
    {
        // Each of the three requests sent by SendQueryAllTaskInfoReq gets its own ack, and each
        // success is merged into the task maps. A failure shows tip 10044, the same id the waiting
        // indicator uses.
        if (rsp.result == 0)
        {
            Singleton<PlayerInfoManager>.Instance.UpdateUserTaskMap(rsp);
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
        else { 
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10044,
                (int)(rsp.result), null, null, null);
        }
    }

    //after refresh mainsence task info
    public void SendQueryAllTaskInfoReq()
    {
        // Sends one request each for daily, weekly and special tasks, then starts waiting
        // indicator 10044 with 5.0 as its second argument. The three acks may arrive in any order.
        QueryTaskInfoReq evtReq = new QueryTaskInfoReq();
        evtReq.type = TaskType.TaskType_EveryDay;
        QueryTaskInfoReq evtReq1 = new QueryTaskInfoReq();
        evtReq1.type = TaskType.TaskType_EveryWeek;
        QueryTaskInfoReq evtReq2 = new QueryTaskInfoReq();
        evtReq2.type = TaskType.TaskType_Special;
        NetworkAccessFacade.Instance.SendQueryTaskInfoReq(evtReq);
        NetworkAccessFacade.Instance.SendQueryTaskInfoReq(evtReq1);
        NetworkAccessFacade.Instance.SendQueryTaskInfoReq(evtReq2);
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting(10044, 5.0f);
    }

    void Instance_EvtTakeTaskAwardAck(TakeTaskAwardAck rsp)
    {
        if (rsp.result == 0)
        {
            // The three maps are checked in order: daily, weekly, then special. Only the first map
            // holding taskid is marked, with progress set equal to goal and the award flagged as
            // taken.
            if (Singleton<PlayerInfoManager>.Instance.EveryDayTaskMap.ContainsKey(rsp.taskid))
            {
                Singleton<PlayerInfoManager>.Instance.EveryDayTaskMap[rsp.taskid].progress = Singleton<PlayerInfoManager>.Instance.EveryDayTaskMap[rsp.taskid].goal;
                Singleton<PlayerInfoManager>.Instance.EveryDayTaskMap[rsp.taskid].hastakeaward = true;
            }
            else if (Singleton<PlayerInfoManager>.Instance.EveryWeekTaskMap.ContainsKey(rsp.taskid))
            {
                Singleton<PlayerInfoManager>.Instance.EveryWeekTaskMap[rsp.taskid].progress = Singleton<PlayerInfoManager>.Instance.EveryWeekTaskMap[rsp.taskid].goal;
                Singleton<PlayerInfoManager>.Instance.EveryWeekTaskMap[rsp.taskid].hastakeaward = true;
            }
            else if (Singleton<PlayerInfoManager>.Instance.EspeciallyTaskMap.ContainsKey(rsp.taskid))
            {
                Singleton<PlayerInfoManager>.Instance.EspeciallyTaskMap[rsp.taskid].progress = Singleton<PlayerInfoManager>.Instance.EspeciallyTaskMap[rsp.taskid].goal;
                Singleton<PlayerInfoManager>.Instance.EspeciallyTaskMap[rsp.taskid].hastakeaward = true;
            }
            // Raised after every success, even when taskid is in none of the maps and nothing was
            // changed.
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10046,
                (int)(rsp.result), null, null, null);
        }
       
    }

    void Instance_EvtBuyDiamondAck(BuyDiamondAck rsp)
    {
        if (rsp.result == 0)
        {
            // Both totals replace the stored values. The message uses text 34 with the bought
            // diamonds and bonus tickets, and 2 as the second argument.
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.totaldiamond;
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.totalticket;
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
            Singleton<ShowTipsManager>.Instance.ShowContinousMsgBox(string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(34), rsp.buydiamond, rsp.awardticket), 2);
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10037,
                (int)(rsp.result), null, null, null);
        }
    }

    void Instance_EvtQueryUserInfoAck(QueryUserInfoAck ntf)
    {
        // Applies only to the local player's own info and only while the bag panel is not open.
        // Outside those cases the data is discarded.
        if (ntf.result == (int)QueryUserInfoAck.Result.SUCCESS && ntf.displayname == Singleton<PlayerInfoManager>.Instance.UserInfo.displayname 
            && !MainSceneBagPanel.OpenBag)
        {
            // Four sub-objects are replaced; every other UserInfo field keeps its current value.
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata = ntf.playerinfo.currencydata;
            Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata = ntf.playerinfo.gamedata;
            Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata = ntf.playerinfo.imagedata;
            Singleton<PlayerInfoManager>.Instance.UserInfo.snggamedata = ntf.playerinfo.snggamedata;
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
    }

    void Instance_EvtPresentChipErr(PresentChipErr rsp)
    {
        // Shows the present-chip error text for the given result under tip id 12025.
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(12025,
            (int)(rsp.result), null, null, null);
    }

    void Instance_EvtGlobalNotifyPlayerWearChange(MyInt wearPos, MyInt itemId, bool wearActive)
    {
    }

    void Instance_EvtAddBlindsByTimeNtf(AddBlindsByTimeNtf ntf)
    {
        // Keeps only the latest notification, in a static field on GameRecordData.
        GameRecordData.NewAddBlindsByTimeNtf = ntf;
    }

    void Instance_EvtGetVerifyCodeAck(GetVerifyCodeAck rsp)
    {
        // Shows the verify-code tip for the result code, success included, under id 10066.
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10066,
            (int)(rsp.result), null, null, null);
    }

    void Instance_EvtEmotionErr(EmotionErr rsp)
    {
        // Result 7 formats its configured message with a line break as the argument. Other results
        // show their configured text unchanged.
        if ((int)rsp.result == 7)
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(12022,
                (int)(rsp.result), null, null,
                delegate(string msg)
                {
                    TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(12022, 7);
                    return string.Format(_TipBoxData.Message, "\r\n");
                });
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(12022,
                (int)(rsp.result), null, null, null);
        }
    }

    void OnAcceptClubMemberNtf(AcceptClubMemberNtf ntf)
    {
        // Formats tip 13034/0 with the member's display name and the club name.
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13034,
            0, null, null,
            delegate(string msg)
            {
                TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13034,0);
                return string.Format(_TipBoxData.Message, ntf.displayname,ntf.clubname);
            });
    }

    void OnKickoutClubMemberNtf(KickoutClubMemberNtf ntf)
    {
        // When the kicked user is the local player, variant 0 is shown and local clubdata is set
        // to null. For another member, variant 1 is shown with that member's display name.
        if (ntf.userid == Singleton<PlayerInfoManager>.Instance.UserInfo.userid)
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13027,
            0, null, null, null);
            Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = null;
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13027,
            1, null, null,
            delegate(string msg)
            {
                TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13027,1);
                return string.Format(_TipBoxData.Message, ntf.displayname);
            });
        }
        
    }

    void OnAcceptJoinClubNtf(AcceptClubMemberNtf ntf)
    {
        // Variant 0 is shown when the accepted user is the local player. Otherwise variant 1 is
        // shown with the new member's display name. Unlike a kick, no club data is written here.
        if (ntf.userid == Singleton<PlayerInfoManager>.Instance.UserInfo.userid)
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13034,
                0, null, null, null);   
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13034,
            1, null, null,
            delegate(string msg)
            {
                TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13034, 1);
                return string.Format(_TipBoxData.Message, ntf.displayname);
            });
        }
    }

    void OnQuitClubNtf(QuitClubNtf ntf)
    {
        // Same self-or-other split as for kicks, using tip 13020 variants 0 and 1. This handler
        // only shows messages.
        if (ntf.userid == Singleton<PlayerInfoManager>.Instance.UserInfo.userid)
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13020,
            0, null, null, null);
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13020,
            1, null, null,
            delegate(string msg)
            {
                TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13020, 1);
                return string.Format(_TipBoxData.Message, ntf.displayname);
            });
        }
    }

    void OnDismissClubNtf(DismissClubNtf ntf)
    {
        // Shows dismissal tip 13017 with a line break as its format argument. This handler only
        // shows a message.
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13017,
            0, null, null,
            delegate(string msg)
            {
                TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13017, 0);
                return string.Format(_TipBoxData.Message, "\r\n");
            });
        
    }

	// 用户分享结果
	void OnUserShareAck(UserShareAck ack)
	{
        // Success with a diamond award shows variant 0 with the amount and stores totaldiamond as
        // the new balance. Success with no award shows variant 2. A failure shows variant 1.
        if (ack.result == 0)
        {
            if (ack.awarddiamond > 0)
            {
                Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10086,
                0, null, null,
                delegate(string msg)
                {
                    TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10086, 0);
                    return string.Format(_TipBoxData.Message, ack.awarddiamond);
                });
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = ack.totaldiamond;
                Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
            }      
            else
            {
                Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10086,
                2, null, null,
                delegate(string msg)
                {
                    TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10086, 2);
                    return _TipBoxData.Message;
                });
            }		
        }
        else  
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10086,
                1, null, null,
                delegate(string msg)
                {
                    TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10086, 1);
                    return _TipBoxData.Message;
                });
		}
	}
	private void OnUserWactchADAck(UserWatchADAck ack)
	{
		// Failures show nothing. On success the diamond award takes precedence: coin is considered
		// only when awarddiamond is not positive. The chosen amount and a currency text are
		// inserted into tip 10090/0's message.
		if (ack.result == 0) {
            TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10090,0);
           
            string noticeMsg = "";
			if (ack.awarddiamond > 0) {
                noticeMsg = string.Format(_TipBoxData.Message, ack.awarddiamond, Singleton<ConfigTxtManager>.Instance.getTxtById(0xcc)); 
				Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = ack.totaldiamond;
			} else if (ack.awardcoin > 0) {
                noticeMsg = string.Format(_TipBoxData.Message, ack.awardcoin, Singleton<ConfigTxtManager>.Instance.getTxtById(0xc9));
				// coin is set from totalcoin, the server's new balance, and the icon effect starts
				// only for coin awards.
				Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = ack.totalcoin;
				MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect ();
			}
			Singleton<Framework.Unity.AlertManager>.Instance.ShowAlert (noticeMsg, null, null);
			Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
		}
	}

    void EvtBuyItemAck(BuyItemAck rsp)
    {
        // On success the tip is shown and all three currency values are copied from successdata.
        // Failures show nothing from this handler.
        if (rsp.result == 0)
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10019,
                    0, null, null, null);
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
    }
    public void Instance_EvtHeadsUpResultNtf(HeadsUpResultNtf ntf)
    {
        // 进场成功
        if (ntf.result == 0)
        {
			// The first successful result loads "aomen". Later results, with a record already
			// present, only update the stored record and coin balance without reloading.
			if (Singleton<GameInfoManager>.Instance.HeadsUpResultNtfRecord == null) {
				Singleton<ChangeSceneManager>.Instance.ChangeToScene("aomen", "LoadingScene");
			}
            Singleton<GameInfoManager>.Instance.HeadsUpResultNtfRecord = ntf;
            // Coin is read back through the record that was just stored, so it equals this
            // notification's leftcoins.
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = Singleton<GameInfoManager>.Instance.HeadsUpResultNtfRecord.gamedata.mydata.leftcoins;
        }
        // 进场失败
        else
        {
			// Failure shows tip 12035 for the result. Its confirm callback decides whether to
			// return to MainScene.
			Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(12035,
                (int)(ntf.result), EvtHeadsUpResultNtf_ConfirmHandle, null, null);
        }
    }

    // Not Game Scene
    void Instance_EvtQueryHeadsUpInfoAck(QueryHeadsUpInfoAck rsp)
    {
        if (rsp.result == 0)
        {
            // The whole ack is kept. NextUnlockHeadsupGirlId is set only when normal is null and
            // sng is not.
            Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord = rsp;
            if (rsp.normal == null && rsp.sng != null)
            {
                Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId = rsp.sng.girl_id;
            }
        }
    }

    void Instance_EvtEnterTableAck(EnterTableAck ack)
    {
        // Waiting stops before the result is checked, so both success and failure dismiss the
        // indicator.
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        if (ack.result == 0)
        {
            // On success the invitation for this table number is removed before the joined table
            // is stored.
            Singleton<MBMessageManager>.Instance.RemoveInvitaion(ack.tableno);
            Singleton<PlayerInfoManager>.Instance.CustomTableInfo = ack.table;
        }
        else
        {
            // The delegate looks up the message for this exact result code under tip 11002 and
            // returns it unformatted.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(11002,
                (int)(ack.result), null, null, 
                delegate(string msg)
                {
                    Assets.Scripts.Datas.ConfigDatas.TipBoxData _TipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(11002, ack.result);
                    return _TipBoxData.Message;
                });
        }
    }

    void Instance_EvtInviteUserNtf(InviteUserNtf ntf)
    {
        // Records the invitation with its table and time; a successful EnterTableAck removes it by
        // table number.
        Singleton<MBMessageManager>.Instance.AddInvitation(ntf.table, ntf.time);
    }

    void OnQueryShowGirlIDAck(QueryShowGirlIDAck rsp)
    {
        if (rsp.result == 0)
        {
            // The girl list is replaced only on success; on failure the old list stays.
            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList = rsp.girls;
        }
    }
    void OnQueryDiamondToCoinInfoAck(QueryDiamondToCoinInfoAck ack)
    {
        // Stored without a result check, so any ack replaces the current list.
        Singleton<GameInfoManager>.Instance.DiamondToCoinInfoList = ack.info;
    }

    void OnConvertDiamondIntoCoinAck(ConvertDiamondIntoCoinAck ack)
    {
        // On success coin becomes totalcoin and diamond becomes leftdiamond. Tip 10094 is then
        // shown for every result, success included.
        if (ack.result == 0)
        {
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = ack.successdata.totalcoin;
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = ack.successdata.leftdiamond;
            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10094,
            (int)ack.result, null, null, null);
    }

    void Instance_EvtUserLeaveMessageAck(UserLeaveMessageAck ack)
    {
        // Shows the leave-message tip for the result code under id 10096, success included.
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10096,
            (int)(ack.result), null, null, null);
    }
}
