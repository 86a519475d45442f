/*
 * Drives the lobby's main screen: it shows the player's currencies, name, level, VIP badge and the
 * mail and task badges, and routes each button click to a panel switch on the parent MainScene.
 * Awake caches the scene and wires clicks, and it does a first refresh. OnEnable subscribes to
 * network and user-info events, refreshes again and asks the server for the new-mail count, and
 * OnDisable removes those same handlers. Server acks write results back into PlayerInfoManager and
 * the labels. Static flags set by other code (bActiveRedSprite,
 * GameInfoManager.EnterBaccaratScene, MBMessageManager.hasNewMessage) are read and cleared here.
 */
using System;
using Framework.Unity;
using Framework;
using Assets.Scripts.Manager.Common;
using DG.Tweening;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;

public class MainPanel : UnityEngine.MonoBehaviour
{
    #region 组件

    #region 左上角显示
    public UILabel LevelLabel;
    public UISprite VIPSprite;
    public UILabel RoleNameLabel;
    #endregion

    #region 右上角按钮
    public UnityEngine.GameObject BlidingBtn;
    public UnityEngine.GameObject RoleInfoBtn;
	public UILabel CoinNumLabel;
    public UnityEngine.GameObject SupplementCoinButton;
    public UILabel DiamondNumLabel;
    public UnityEngine.GameObject SupplementDiamondButton;
    public UILabel CouponNumLabel;
    public UnityEngine.GameObject SettingBtn;
    public UnityEngine.GameObject PaycityShowGirlButton;
    public UnityEngine.GameObject CustomServiceButton;
    /// <summary>
    /// Any code may set this static flag, even off this object; Update turns each set into one
    /// activation of RedSpriteGo and then clears it.
    /// </summary>
    public static bool bActiveRedSprite = false;
    public UnityEngine.GameObject RedSpriteGo;
    public UnityEngine.GameObject MessageBoxButton;

    #endregion

    #region 左下角按钮
    public UnityEngine.GameObject MailBtn;
    /// <summary>
    /// Found at runtime under MailBtn ("num_sprite" and its "num_label" child) by the user-info
    /// refresh, not set in the inspector. They must be assigned before MailsCountIconShow or
    /// HiddenMailsCountIcon runs, which Awake guarantees through InitComponent.
    /// </summary>
    private UnityEngine.GameObject mMailNumSprite;
    private UILabel mMailCountLabel;
    public UIAtlas             PlayerInfoAtlas;
    #endregion

    #region 右下角按钮
    public UnityEngine.GameObject TexaspokerSelectBtn;
    public UnityEngine.GameObject RankBtn;
    public UnityEngine.GameObject ActivityBtn;
    public UnityEngine.GameObject TaskBtn;
    public UnityEngine.GameObject MenberBtn;
    public UnityEngine.GameObject ShopBtn;
    public UnityEngine.GameObject BagBtn;
    public UnityEngine.GameObject DuihuanButton;
    public UnityEngine.GameObject WanghongButton;
    public UnityEngine.GameObject BaccaratButton;
    
    private enum BaccractRoom { CommonRoom = 40 };
    #endregion
    #region 玩家信息
    #endregion
    #endregion

    /// <summary>
    /// Parent scene found in Awake; nearly every button handler switches panels through it, so it
    /// must be found before InitChangeSceneInformation runs.
    /// </summary>
    private MainScene mMainScene = null;
	/// <summary>
	/// Set when the role-info button sends its query. Only a successful QueryUserInfoAck that
	/// arrives while it is set opens the role panel, so acks caused by other queries open nothing.
	/// </summary>
	private bool ActiveRoleInfoPanel = false;	
	/// <summary>
	/// Last MainPanel to run Awake; a new panel replaces the reference.
	/// </summary>
	public static MainPanel Instance;
	
    /// <summary>
    /// Order matters: InitComponent uses the scene and the mail and task child objects, and the
    /// flag reset drops any red-dot request made before this panel existed.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        bActiveRedSprite = false;
        InitComponent();
        AddBtnEvents();
    }

    void Start()
    {
        // The flag is one-shot. It is cleared before entering so a later Start does not re-enter
        // the baccarat panel.
        if(Framework.Singleton<GameInfoManager>.Instance.EnterBaccaratScene)
        {
            Framework.Singleton<GameInfoManager>.Instance.EnterBaccaratScene = false;
            EnterBaccarat();
        }
    }
    
	/// <summary>
	/// Polls the static flag each frame, so RedSpriteGo is only touched from this component's own
	/// update.
	/// </summary>
	void Update()
	{
        if (bActiveRedSprite)
        {
            bActiveRedSprite = false;
            RedSpriteGo.SetActive(true);
        }
	}

    void OnEnable()
    {
        // Each subscription here is undone in OnDisable. A disabled panel receives no acks, so
        // refreshing and re-requesting the mail count on enable keeps the badges current.
        AddNetEvents();

        Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged    += Instance_EvtGlobalUserInfoChanged;
        Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged    += Instance_EvtGlobalMemberChanged;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtQueryVipInfoAck += ReceiveVipInfoEvent;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf += Instance_EvtInviteUserNtf;
        
        // The invite notification only lights the badge and leaves hasNewMessage alone, so this
        // restores the badge only for messages flagged through MBMessageManager.
        if (Framework.Singleton<MBMessageManager>.Instance.hasNewMessage)
        {
            MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(true);
        }
        Instance_EvtGlobalUserInfoChanged();
        SendQueryNewMailNumReq();
    }

    void OnDisable()
    {
        RemoveNetEvents();

        Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged    -= Instance_EvtGlobalUserInfoChanged;
        Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged    -= Instance_EvtGlobalMemberChanged;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtQueryVipInfoAck          -= ReceiveVipInfoEvent;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf          -= Instance_EvtInviteUserNtf;
    }

    void InitComponent()
    {
        // Searches up the hierarchy; the switch calls below assume a MainScene ancestor exists.
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);

        Instance_EvtGlobalUserInfoChanged();

        InitChangeSceneInformation();

        lobby.QueryVipInfoReq queryVipInfoReq = new lobby.QueryVipInfoReq();
        Framework.Singleton<NetworkAccessFacade>.Instance.SendQueryVipInfoReq(queryVipInfoReq);

        // Only accounts whose login type is exactly this string keep the guest account-binding
        // button; all others have it hidden.
        if (Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.logintype != "udd.tempuser")
        {
            BlidingBtn.gameObject.SetActive(false);
        }
    }

    void SendQueryNewMailNumReq()
    {
        lobby.NewmailNumReq req = new lobby.NewmailNumReq();
        Framework.Singleton<NetworkAccessFacade>.Instance.SendQueryNewMailNum(req);
    }

    /// <summary>
    /// Stores the full VIP list as received; nothing on this panel redraws from it.
    /// </summary>
    void ReceiveVipInfoEvent(lobby.QueryVipInfoAck rsp)
    {
        Framework.Singleton<PlayerInfoManager>.Instance.UserAllVipInfo = rsp.allvip;
    }

    /// <summary>
    /// Reads the reason saved by the scene that was just left. The two game-exit cases reset it to
    /// None so a later load does not switch again, while CustomRoomExit leaves it set, and any
    /// other value changes nothing.
    /// </summary>
    void InitChangeSceneInformation()
    {
        SceneChangeInfoSaveType saveInfoES = Framework.Singleton<ChangeSceneManager>.Instance.SaveType;

        switch (saveInfoES)
        {
            case SceneChangeInfoSaveType.EasyLobbyGameExit:                                    //从房间出来后回到德州扑克的大厅界面
                {
                    mMainScene.SwitchLobbyPanel();
                    Framework.Singleton<ChangeSceneManager>.Instance.SaveType = SceneChangeInfoSaveType.None;

                }
                break;
            case SceneChangeInfoSaveType.SNGGameExit:                                          //从房间出来后回到3.0的lobby界面
                {
                    mMainScene.SwitchSNGPanel();
                    Framework.Singleton<ChangeSceneManager>.Instance.SaveType = SceneChangeInfoSaveType.None;
                }
                break;
            case SceneChangeInfoSaveType.CustomRoomExit:                                       //从自建房出来后回到德州扑克的大厅界面
                {
                    mMainScene.SwitchLobbyPanel();
                }
                break;
                
        }
    }

    /// <summary>
    /// Assigning onClick with "=" replaces any delegate already on that listener, so each button
    /// has exactly the handler named here. ShopBtn gets its own handler instead of the
    /// bottom-button one.
    /// </summary>
    void AddBtnEvents()
    {
        UIEventListener.Get(BlidingBtn).onClick               = OnUpButtonClick;
        UIEventListener.Get(RoleInfoBtn).onClick              = OnUpButtonClick;
        UIEventListener.Get(SettingBtn).onClick               = OnUpButtonClick;
        UIEventListener.Get(MailBtn).onClick                  = OnUpButtonClick;
        UIEventListener.Get(PaycityShowGirlButton).onClick    = OnUpButtonClick;
        UIEventListener.Get(CustomServiceButton).onClick      = OnUpButtonClick;

        UIEventListener.Get(TexaspokerSelectBtn).onClick      = OnCenterButtonClick;
        UIEventListener.Get(BaccaratButton).onClick           = OnCenterButtonClick;
        

        UIEventListener.Get(RankBtn).onClick                  = OnButtomButtonClick;
        UIEventListener.Get(ActivityBtn).onClick              = OnButtomButtonClick;
        UIEventListener.Get(TaskBtn).onClick                  = OnButtomButtonClick;
        UIEventListener.Get(MenberBtn).onClick                = OnButtomButtonClick;
        UIEventListener.Get(WanghongButton).onClick           = OnButtomButtonClick;
        UIEventListener.Get(DuihuanButton).onClick            = OnButtomButtonClick;
        UIEventListener.Get(ShopBtn).onClick                  = OnShopButtonClick;
        UIEventListener.Get(BagBtn).onClick                   = OnButtomButtonClick;

        UIEventListener.Get(SupplementCoinButton).onClick     = OnSupplementButtonClick;
        UIEventListener.Get(SupplementDiamondButton).onClick  = OnSupplementButtonClick;
        UIEventListener.Get(MessageBoxButton).onClick         = OnMessageBoxClick;
    }

    void AddNetEvents()
    {
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtNewMailNtf       += Instance_EvtNewMailNtf;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtNewMailNumAck    += Instance_EvtNewMailNumAck;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck       += Instance_EvtBuyItemAck;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtQueryUserInfoAck += Instance_EvtQueryUserInfoAck;
    }

    void RemoveNetEvents()
    {
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtNewMailNtf       -= Instance_EvtNewMailNtf;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtNewMailNumAck    -= Instance_EvtNewMailNumAck;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck       -= Instance_EvtBuyItemAck;
        Framework.Singleton<NetworkAccessFacade>.Instance.EvtQueryUserInfoAck -= Instance_EvtQueryUserInfoAck;
    }

    /// <summary>
    /// All top-bar buttons share one handler and are told apart by reference to the clicked object.
    /// </summary>
    void OnUpButtonClick(UnityEngine.GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        if (sender.Equals(BlidingBtn))
        { // 游客绑定账号
            mMainScene.SwitchRegisterPanel();
        }
        else if (sender.Equals(RoleInfoBtn))
        {
            // The role panel does not open here. It waits for Instance_EvtQueryUserInfoAck with
            // result 0, which checks ActiveRoleInfoPanel.
            lobby.QueryUserInfoReq req      = new lobby.QueryUserInfoReq();
            req.displayname = Framework.Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname;
            Framework.Singleton<NetworkAccessFacade>.Instance.SendQueryUserInfoReq(req);
            ActiveRoleInfoPanel = true;
        }
        else if (sender.Equals(SettingBtn))
        {
            mMainScene.SwitchSettingPanel();
        }
        else if (sender.Equals(MailBtn))
        {
            mMainScene.SwitchMailPanel();
        }
        else if (sender.Equals(PaycityShowGirlButton))
        {
            mMainScene.SwitchPaycityShowGirlPanel();
        }
        else if (sender.Equals(CustomServiceButton))
        {
            // Hides the red dot that Update shows when bActiveRedSprite is set.
            RedSpriteGo.SetActive(false);
            mMainScene.SwitchCustomServicePanel();
        }
    }

    void OnCenterButtonClick(UnityEngine.GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if (sender.Equals(TexaspokerSelectBtn))
        {
            // Slides the center buttons off to the right before opening the poker selection.
            // ControlCenterButtonActive(true) brings them back.
            ControlCenterButtonActive(false);
            mMainScene.SwitchTexaspokerSelectPanel();
        }
        else if (sender.Equals(BaccaratButton))
        {
            EnterBaccarat();
        }
    }

    /// <summary>
    /// Shared by the click handler and by Start, which uses it when GameInfoManager asked to enter
    /// baccarat directly.
    /// </summary>
    void EnterBaccarat()
    {
        // 百家乐实体场景界面
        mMainScene.SwitchBaccaratRoomPanel();
    }

    void OnButtomButtonClick(UnityEngine.GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if (sender.Equals(ActivityBtn))
        {
            mMainScene.SwitchActivityPanel();
        }
        else if (sender.Equals(TaskBtn))
        {
            mMainScene.SwitchTaskPanel();
        }
        else if (sender.Equals(MenberBtn))
        {
            mMainScene.SwitchMemberPanel();
        }
        else if (sender.Equals(ShopBtn))
        {
        }
        else if (sender.Equals(BagBtn))
        {
             mMainScene.SwitchBagPanel();
        }
        else if (sender.Equals(RankBtn))
        {
            //排行榜
            bool isSwitchTabel = true;
            // Passed with the true flag to the rank panel as its starting tab settings.
            int type = 1;
            mMainScene.SwitchRankPanel(isSwitchTabel, type);     //排行榜
        }
        else if (sender.Equals(WanghongButton))
        {
            // N29战队
            mMainScene.SwitchClubPanel();
        }
        else if (sender.Equals(DuihuanButton))
        {
            //奖品兑换
            mMainScene.SwitchCertificationPanel();
        }
    }
    void OnShopButtonClick(UnityEngine.GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.SwitchShopPanel();
    }
    void OnSupplementButtonClick(UnityEngine.GameObject sender)
    {
			MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
			if (sender.Equals(SupplementCoinButton))
			{
				// The bag panel is closed first if it is open, so it is not left open under the
				// coin purchase panel.
				if (mMainScene.IsWindowOpen("bag_panel"))
				{
					mMainScene.CloseBagPanel();
				}
				UnityEngine.GameObject obj = mMainScene.SwitchBuyCoinPanel();
			}
			else if (sender.Equals(SupplementDiamondButton))
			{
				mMainScene.SwitchRechargePanel();
			}
    }

    /// <summary>
    /// A positive count shows the badge with that number and scales it up to full size over 0.5 s.
    /// Zero or a negative count hides it. Example: mailcount 3 sets the label to "3" and grows the
    /// sprite to Vector3.one.
    /// </summary>
    public void MailsCountIconShow(bool isShow,int mailcount = 0)
    {
        if (mailcount > 0)
        {
            mMailNumSprite.SetActive(true);
            mMailCountLabel.gameObject.SetActive(true);
            mMailCountLabel.text = mailcount.ToString();
            mMailNumSprite.transform.DOScale(UnityEngine.Vector3.one, 0.5f);
        }
        else
        {
            HiddenMailsCountIcon();
        }

    }

    /// <summary>
    /// The label hides at once, but the sprite shrinks to zero over 0.5 s. It is only deactivated
    /// in the completion callback, so the shrink stays visible.
    /// </summary>
    public void HiddenMailsCountIcon()
    {
        mMailCountLabel.gameObject.SetActive(false);
        mMailNumSprite.transform.DOScale(UnityEngine.Vector3.zero, 0.5f).OnComplete(HiddenMailsCountIconComplete);
    }

    private void HiddenMailsCountIconComplete()
    {
        mMailNumSprite.SetActive(false);
    }

    /// <summary>
    /// 消息框
    /// </summary>
    /// <param name="obj"></param>
    void OnMessageBoxClick(UnityEngine.GameObject obj)
    {
        // Clears both the manager flag and the badge so OnEnable does not light it again.
        Framework.Singleton<MBMessageManager>.Instance.hasNewMessage = false;
        MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(false);

        // Loads "Prefab/PopWidget/Lobby/msg_box_panel" into the scene's pop panel. The invite
        // widget is then given the scene so it can switch panels itself.
        UnityEngine.GameObject panelObj = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "msg_box_panel"), "msg_box_panel", mMainScene.PopPanel);
        panelObj.GetComponent<MsgBoxPanel>().InviteWidget.MainScene = mMainScene;
    }

    /// <summary>
    /// A push notification only ever shows the badge. A count of 0 leaves it as it is, and the
    /// count is not written into UserInfo.
    /// </summary>
    void Instance_EvtNewMailNtf(lobby.NewmailNtf ntf)
    {
        if (ntf.num > 0)
        {
            MailsCountIconShow(true, ntf.num);
        }
    }

    /// <summary>
    /// Unlike the push, this ack is stored in UserInfo and can also hide the badge: 0 hides it, and
    /// 5 shows "5".
    /// </summary>
    void Instance_EvtNewMailNumAck(lobby.NewmailNumAck ack)
    {
        //新邮件数量存储
        Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.maildata.newmail = ack.num;

        MailsCountIconShow(true, ack.num);
    }


    void Instance_EvtBuyItemAck(lobby.BuyItemAck rsp)
    {
        // Result 0 means success. The purchase result's coin, diamond and ticket totals overwrite
        // both the labels and the cached UserInfo, so a later user-info refresh shows the same
        // numbers.
        if (rsp.result == 0)
        {
            Framework.Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10019, 0, null, null, null);
            CoinNumLabel.text = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(rsp.successdata.currencydata.coin);
            DiamondNumLabel.text = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(rsp.successdata.currencydata.diamond);
            CouponNumLabel.text = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(rsp.successdata.currencydata.ticket);
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;
        }
        else
        {
            // The two flags make reasons 15 and 16 each raise at most one alert per ack, however
            // many failed items carry them.
            bool needToShowAlertBuyZuanshi = true;
            bool needToShowAlertBuyLiquan = true;

            foreach (var item in rsp.faileditems)
            {
                // The tip text for the item's reason is looked up first. For reasons 15 and 16 it
                // is used as a format string filled with the matching needed amount from
                // GlobalTishikuangBangzu, and the alert also depends on IsNeedToShowAlert.
                var tipstr = Framework.Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10019, item.reason).Message;
                if (item.reason == 15)
                {
                    if (needToShowAlertBuyZuanshi)
                    {
                        needToShowAlertBuyZuanshi = false;
                        tipstr = string.Format(tipstr, Framework.Singleton<GlobalTishikuangBangzu>.Instance.needZuanshiNum);
                        if (Framework.Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                        {
                            Framework.Singleton<AlertManager>.Instance.ShowAlert(tipstr);
                        }
                    }
                }
                else if (item.reason == 16)
                {
                    if (needToShowAlertBuyLiquan)
                    {
                        needToShowAlertBuyLiquan = false;
                        tipstr = string.Format(tipstr, Framework.Singleton<GlobalTishikuangBangzu>.Instance.needLiquanNum);
                        if (Framework.Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                        {
                            Framework.Singleton<AlertManager>.Instance.ShowAlert(tipstr);
                        }
                    }
                }
                else
                {
                    Framework.Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10019, item.reason, null, null, null);
                }
            }

            // Runs after every failed purchase, once the loop has used the stored amounts, setting
            // both needed counts to zero.
            Framework.Singleton<GlobalTishikuangBangzu>.Instance.AddZuanshiAndliQuanNeedCount(0, 0);
        }
    }

    /// <summary>
    /// Redraws everything that comes from PlayerInfoManager.UserInfo. It also (re)binds the mail
    /// badge objects that MailsCountIconShow relies on. The mail badge is only shown here, never
    /// hidden, so a badge already visible stays until a count ack or HiddenMailsCountIcon.
    /// </summary>
    void Instance_EvtGlobalUserInfoChanged()
    {
        CoinNumLabel.text       = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin);
        DiamondNumLabel.text    = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond);
        CouponNumLabel.text     = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket);
        RoleNameLabel.text      = Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.displayname;
        LevelLabel.text         = Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.level.ToString();

        Instance_EvtGlobalMemberChanged();

        mMailNumSprite = MailBtn.transform.Find("num_sprite").gameObject;
        mMailCountLabel = MailBtn.transform.Find("num_sprite/num_label").GetComponent<UILabel>();
        if (Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.maildata.newmail > 0)
        {
            MailsCountIconShow(true, Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.maildata.newmail);
        }

        int count1 = Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(lobby.TaskType.TaskType_EveryDay);
        int count2 = Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(lobby.TaskType.TaskType_EveryWeek);
        int count3 = Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(lobby.TaskType.TaskType_Special);
        // The task badge shows the sum of completed tasks of the three types. Example: 2 daily, 0
        // weekly and 1 special shows "3". A sum of 0 hides the badge object that holds the label.
        int allTaskCount = count1 + count2 + count3;
        UnityEngine.GameObject taskNumSpriteObj = TaskBtn.transform.Find("num_sprite/num_label").gameObject;
        if (allTaskCount > 0)
        {
            taskNumSpriteObj.transform.parent.gameObject.SetActive(true);
            UILabel taskCountLabel = taskNumSpriteObj.transform.GetComponent<UILabel>();
            taskCountLabel.text = string.Format("{0}", allTaskCount);
        }
        else
        {
            taskNumSpriteObj.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A level of 0 or below hides the VIP sprite, but its atlas and sprite name are still set, so
    /// showing it later needs only a new level.
    /// </summary>
    void Instance_EvtGlobalMemberChanged()
    {
        int  vipLevel = Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.vip;
        VIPSprite.atlas = PlayerInfoAtlas;
        VIPSprite.gameObject.SetActive(vipLevel > 0);
        VIPSprite.spriteName    = Framework.Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(vipLevel);
    }

    void Instance_EvtQueryUserInfoAck(lobby.QueryUserInfoAck ntf)
    {
        // A failed query leaves ActiveRoleInfoPanel set, so the next successful ack opens the
        // panel.
        if (ntf.result != 0)
            return;

        if(ActiveRoleInfoPanel)
        {
            mMainScene.SwitchRoleInfoPanel(ntf);
            ActiveRoleInfoPanel = false;
        }

    }
    /// <summary>
    /// Lights the message-box badge without setting MBMessageManager.hasNewMessage.
    /// </summary>
    void Instance_EvtInviteUserNtf(table.InviteUserNtf ntf)
    {
        MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(true);
    }
    /// <summary>
    /// Showing moves the three buttons to fixed local x positions (-833, -236, 363) over 0.5 s.
    /// Hiding shifts each one 2000 to the right of where it is now: a button at -833 ends at 1167.
    /// Two hides in a row add 4000, and one show puts all three back at their fixed spots.
    /// </summary>
    public void ControlCenterButtonActive(bool bActive)
    {
        if (bActive)
        {
            TexaspokerSelectBtn.transform.DOLocalMoveX(-833f, 0.5f);
            BaccaratButton.transform.DOLocalMoveX(-236f, 0.5f);
            WanghongButton.transform.DOLocalMoveX(363f, 0.5f);
        }
        else
        {
            BaccaratButton.transform.DOLocalMoveX(BaccaratButton.transform.localPosition.x + 2000f, 0.5f);
            TexaspokerSelectBtn.transform.DOLocalMoveX(TexaspokerSelectBtn.transform.localPosition.x + 2000f, 0.5f);
            WanghongButton.transform.DOLocalMoveX(WanghongButton.transform.localPosition.x + 2000f, 0.5f);
        }
    }
}
