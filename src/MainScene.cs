/*
 * Drives the lobby screen. On every enable it wires up references and sends queries for user info,
 * diamond-to-coin rates, the room list, the show-girl list and tasks. On a fresh lobby entry it
 * also picks one first popup. Popups are created under PopPanel through PopPanelManager, and the
 * Switch and From methods hide or restore MainPanel parts and RoleDisplay around them. A 3D role
 * is built under role_parent, rotated by dragging RoleTexture, and re-equipped when the global
 * wear-change event fires. Network handlers are added in OnEnable and removed in OnDisable, so
 * each enable and disable pair stays balanced.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using lobby;
using UnityEngine;
using Framework;
using Framework.UI;
using Framework.Unity;
using System.Collections.Generic;
using Assets.Scripts.Scenes.Main.PopWidget.Club;
using Assets.Scripts.Scenes.Game.PopWidget;
using Assets.Scripts.Scenes.Main.PopWidget.Rank;
using Assets.Scripts.Scenes.Animation;

public class MainScene : MonoBehaviour {

	public MainPanel MainPanelComponent;		//The Panel that not Game

	public GameObject PopPanel;					//The Panel that Game

	/// <summary>
	/// Holds the child "role_parent" that InitComponent caches in mRole; the scene role model is
	/// created under it.
	/// </summary>
	public GameObject RolePoint;

	public GameObject RoleDisplay;

	/// <summary>
	/// Drag target whose onDrag rotates mRole about its vertical axis.
	/// </summary>
	public GameObject RoleTexture;

	/// <summary>
	/// Assigned by CreateSceneRole; ChangeEquipment uses it, so it is null until a role has been
	/// created.
	/// </summary>
	private RoleEquipment mRoleEquipment;

	private GameObject mRole = null;

	/// <summary>
	/// Cached this-week and last-week rank widgets, created lazily by SwitchRankPanel and then
	/// toggled with SetActive instead of being re-created.
	/// </summary>
	public GameObject ThisWeekRankGameObject { get; set; }

	public GameObject LastWeekRankGameObject { get; set; }

	/// <summary>
	/// Set by CheckSignToday so a sign acknowledgement opens the sign panel only after this scene
	/// asked for it; it is cleared once the panel opens, and it stays set if the ack says today is
	/// already signed.
	/// </summary>
	private bool HasCheckSign = false;

    #region Native Function
    /// <summary>
    /// Runs on each activation, so every query below is re-sent each time the lobby is shown again.
    /// </summary>
    void OnEnable()
    {
        InitComponent();

        AddEvent();

        AddNetEvents();

        CheckNeedSwitchShowGirlPanel();
    }
    void Start()
    {

    }
    void InitComponent()
    {
        // FindChild returns null when the child is missing, and .gameObject then throws; mRole
        // must be set before CreateSceneRole runs further down.
        mRole = RolePoint.transform.FindChild("role_parent").gameObject;

        //To get usercoin and diamond
        QueryUserInfoReq ntf = new QueryUserInfoReq();
        // The request only fetches the user's coins and diamonds; the reply is handled outside
        // this class.
        NetworkAccessFacade.Instance.SendQueryUserInfoReq(ntf);

        // Runs only on the first enable after entering the lobby, and shows at most one popup, in
        // priority order: new announcement, then open activities, then the daily sign check.
        if (GameInfoManager.Instance.NewEnterLobby == true)
        {
            List<string> OpenActivityIdList = new List<string>();
            // Collects the IDs of configured activities whose Openning value is exactly "1"; an
            // empty list means no activity popup.
            for (int i = 0; i < ConfigActivityManager.Instance.ActivityDataList.Count; i++)
            {
                if (ConfigActivityManager.Instance.ActivityDataList[i].Openning == "1")
                {
                    OpenActivityIdList.Add(ConfigActivityManager.Instance.ActivityDataList[i].ID);
                }
            }

            // The last seen announcement id is stored in SystemSettings.xml. It is saved before
            // the panel opens, so a given announcement id pops up only once across sessions.
            if (SystemSettingManager.Instance.OldAnnouncementId != ConfigAnnouncementManager.Instance.AnnouncementID)
            {
                SystemSettingManager.Instance.OldAnnouncementId = ConfigAnnouncementManager.Instance.AnnouncementID;
                UtilXmlSerializer.Instance.SerializerXmlToFile<SystemSettingManager>("SystemSettings.xml", SystemSettingManager.Instance);

                SwitchAnnouncementPanel();
            }
            else if (OpenActivityIdList.Count > 0)
            {
                // Configures ActivityPanel through its static fields before the widget is added,
                // then opens the first open activity in its large view.
                ActivityPanel.GuangGaoEnter = true;
                ActivityPanel.OpenActivityIdList = OpenActivityIdList;
                GameObject activityPanel = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "activity_panel", "activity_panel", PopPanel);
                ActivityPanel ap = activityPanel.GetComponent<ActivityPanel>();
                ap.OpenBigActivity(OpenActivityIdList[0]);
            }
            else
            {
                CheckSignToday();
            }
            
            // Cleared here so later enables skip this block; CheckSignToday clears it too.
            GameInfoManager.Instance.NewEnterLobby = false;
        }
        
        //判断充值界面钻石和金币的列表是否为0，如果为0则发送请求
        if (GameInfoManager.Instance.DiamondToCoinInfoList.Count == 0)
        {
            // Requested only while the cached list is empty, so the rates are fetched until a
            // reply fills the list.
            QueryDiamondToCoinInfoReq req = new QueryDiamondToCoinInfoReq();
            NetworkAccessFacade.Instance.SendQueryDiamondToCoinInfoReq(req);
        }

        //打开ShowGirl
        if (GameInfoManager.Instance.EnterMainSceneOpenShowGirl)
        {
            // One-shot flag: cleared before the panel opens so the show-girl panel is not reopened
            // on the next enable.
            GameInfoManager.Instance.EnterMainSceneOpenShowGirl = false;
            SwitchPaycityShowGirlPanel();
        }

        if (GameInfoManager.Instance.OpenRechargePanel)
        {
            GameInfoManager.Instance.OpenRechargePanel = false;
            SwitchRechargePanel();
        }

        // Builds the lobby role from the current user's image data on every enable.
        CreateSceneRole();

        // A null list means rooms were never fetched; roomtype 0 is sent as is.
        if (GameInfoManager.Instance.RoomInfoList == null)
        {
            GetRoomListReq roomReq = new GetRoomListReq();
            roomReq.roomtype = 0;
            NetworkAccessFacade.Instance.SendGetRoomListReq(roomReq);
        }

        // Queries the show-girl list only while the shared manager has none.
        if (MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList == null)
        {
            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.QueryShowGirlInfoList();
        }


        // Task info is re-requested unconditionally on each enable.
        NetMsgManager.Instance.SendQueryAllTaskInfoReq();
    }

    void CheckNeedSwitchShowGirlPanel()
    {
        // One-shot request left in ChangeSceneManager; it is reset before opening the panel.
        if (ChangeSceneManager.Instance.NeedToShowVideoPanel)
        {
            ChangeSceneManager.Instance.NeedToShowVideoPanel = false;
            SwitchPaycityShowGirlPanel();
        }
    }

    void OnDisable()
    {
        // Must mirror AddNetEvents. Multicast delegates accept duplicates, so a missing removal
        // would make each handler fire once more per later enable.
        RomoveNetEvents();
    }

    void AddNetEvents()
    {
        NetworkAccessFacade.Instance.EvtQuerySignsAck += Instance_EvtQuerySignsAck;
        EventBindingManager.Instance.EvtGlobalNotifyPlayerWearChange += Instance_EvtGlobalNotifyPlayerWearChange;
    }

    void RomoveNetEvents()
    {
        EventBindingManager.Instance.EvtGlobalNotifyPlayerWearChange -= Instance_EvtGlobalNotifyPlayerWearChange;
        NetworkAccessFacade.Instance.EvtQuerySignsAck -= Instance_EvtQuerySignsAck;
    }

    void AddEvent()
    {
        // Plain assignment replaces any earlier onDrag, so repeated enables do not stack handlers.
        UIEventListener.Get(RoleTexture).onDrag = OnRoleTextureDrag;
    }

    private void Instance_EvtQuerySignsAck(lobby.QuerySignsAck rsp)
    {
        // Opens the sign panel only when the server reports today unsigned and this scene made the
        // request.
        if (!rsp.signtoday)
        {
            if (HasCheckSign)
            {
                SwitchSignPanel();
                HasCheckSign = false;
            }
        }
    }

    public bool IsWindowOpen(string windowname)
    {
        // Checks only direct children of PopPanel, by the GameObject name given as the second
        // argument to AddPopWidgetToPopPanel; for example, the club widget is named "club_pannel".
        for (int i = 0; i < PopPanel.transform.childCount; i++)
        {
            if (windowname == PopPanel.transform.GetChild(i).gameObject.name)
            {
                return true;
            }
        }
        return false;
    }

    public void CloseBagPanel()
    {
        // Assumes a bag_panel child exists; without one, GetComponent is called on null and
        // throws.
        MainSceneBagPanel bag = PopPanel.transform.FindChild("bag_panel").GetComponent<MainSceneBagPanel>();
        bag.CloseBagPanel();
    }

    //switch game venue panel
    public void SwitchLobbyPanel()
    {
        // Full-screen panels hide the whole MainPanel and the role view;
        // FromLobbySwitchToMainPanel restores both.
        MainPanelComponent.gameObject.SetActive(false);
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "game_venue_panel", "game_venue_panel", PopPanel);
        RoleDisplay.SetActive(false);
    }

    //switch create room panel
    public void SwitchCreateRoomPanel()
    {
        MainPanelComponent.gameObject.SetActive(false);
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "create_room_panel", "create_room_panel", PopPanel);
        RoleDisplay.SetActive(false);
    }

    public void FromLobbySwitchToMainPanel()
    {
        MainPanelComponent.gameObject.SetActive(true);
        RoleDisplay.SetActive(true);
    }

    public void SwitchRoleInfoPanel(QueryUserInfoAck ntf)
    {
        GameObject roleInfoGameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Game/" + "game_playerinfo_panel", "game_playerinfo_panel", PopPanel);
        GamePlayerInfoWidget roleInfo = roleInfoGameObject.GetComponent<GamePlayerInfoWidget>();
        // The suffix "2" is appended to the display name and passed through unchanged.
        roleInfo.SetQuerySelfOrOther(ntf.displayname + "2");
        roleInfo.WearItems = ntf.playerinfo.imagedata.wearitems;
        roleInfo.CreateRole(ntf.playerinfo.imagedata);
        roleInfo.SetUIInfo
            (
                ntf.playerinfo.displayname,
                ntf.playerinfo.ismale,
                ntf.playerinfo.vip,
                ntf.playerinfo.currencydata,
                ntf.playerinfo.gamedata,
                ntf.playerinfo.snggamedata
            );
        // Hidden while the info panel shows its own role; FromRoleInfoPanelSwitchToMainPanel turns
        // it back on.
        RoleDisplay.SetActive(false);
        roleInfo.DisplaySelfInfo();
    }

    public void FromRoleInfoPanelSwitchToMainPanel()
    {
        RoleDisplay.SetActive(true);
    }

    public void SwitchRegisterPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "bind_phone_normal_panel", "bind_phone_normal_panel", PopPanel);
    }

    public void FromRegisterPanelSwitchToMainPanel()
    {
        RoleDisplay.SetActive(true);
    }

    #region  Shop
    public GameObject SwitchShopPanel()
    {
        // The shop hides only the center and bottom parts of MainPanel; FromShopSwitchToMainPanel
        // or DelShopPanel restores them.
        SwitchMainPanel(false);
        GameObject shopgameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "shop_panel", "shop_panel", PopPanel);
        return shopgameObject;
    }

    public GameObject SwitchBuyCoinPanel()
    {
        GameObject shopgameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "buy_coin_panel", "buy_coin_panel", PopPanel);
        return shopgameObject;
    }
    public void FromBagSwitchToMainPanel()
    {
        SwitchMainPanel(true);
    }

    public void FromShopSwitchToMainPanel()
    {
        SwitchMainPanel(true);
    }
    #endregion

    public void SwitchTexaspokerSelectPanel()
    {
        GameObject selectgameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "texaspoker_select_panel", "texaspoker_select_panel", PopPanel);
    }

    #region rank
    public void FromRankSwitchToMainPanel()
    {
        // Removes every popup under PopPanel, not just the rank widgets, and also drops nothing
        // from the cached rank references.
        UtilUnity.RemoveAllChild(PopPanel.transform);
        SwitchMainPanel(true);
        RoleDisplay.SetActive(true);
    }
    #endregion

    //task
    public void SwitchTaskPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "task_panel", "task_panel", PopPanel);
    }

    public void FromTaskPanelSwitchToMainPanel()
    {
        SwitchMainPanel(true);
    }

    //bag
    #region bag
    public void SwitchBagPanel()
    {
        SwitchMainPanel(false);
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "bag_panel", "bag_panel", PopPanel);
    }
    #endregion

    //rank panel
    public void SwitchRankPanel(bool isCurrentWeek = true, int type = 1)
    {
        // Last-week rank types are current-week types offset by 100. For example, isCurrentWeek
        // false with type 1 sets RankPanel.type to 101, and a later current-week call with 101
        // maps back to 1.
        SwitchMainPanel(false);
        RoleDisplay.SetActive(false);
        if (!isCurrentWeek)
        {
            type += 100;
            RankPanel.type = type;
            // The last-week widget is created on first use and reused afterwards; only one of the
            // two rank widgets is left active.
            if (null == LastWeekRankGameObject)
            {
                LastWeekRankGameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "lastweekrank_panel", "lastweekrank_panel", PopPanel);
                RankPanel lastweekRankPanel = LastWeekRankGameObject.GetComponent<RankPanel>();
                lastweekRankPanel.IsCurrentWeek = false;
                RankPanel.type = type;
            }
            else
            {
                RankPanel lastweekRankPanel = LastWeekRankGameObject.GetComponent<RankPanel>();
                RankPanel.type = type;
                LastWeekRankGameObject.SetActive(true);
            }
            if (ThisWeekRankGameObject != null)
            {
                ThisWeekRankGameObject.SetActive(false);
            }
        }
        else
        {
            // Strips the last-week offset so a type carried over from the last-week view still
            // maps to a current-week type.
            if (type > 100)
            {
                type -= 100;
            }
            RankPanel.type = type;
            if (null == ThisWeekRankGameObject)
            {
                ThisWeekRankGameObject = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "rank_panel", "rank_panel", PopPanel);
                RankPanel thisweekRankPanel = ThisWeekRankGameObject.GetComponent<RankPanel>();
                thisweekRankPanel.IsCurrentWeek = true;
                // The label refresh happens only when the widget is first created; reactivating it
                // skips the refresh.
                thisweekRankPanel.RefreshRankLabel();
                RankPanel.type = type;
            }
            else
            {
                ThisWeekRankGameObject.SetActive(true);
            }
            if (LastWeekRankGameObject != null)
            {
                LastWeekRankGameObject.SetActive(false);
            }
        }

    }

    //sign panel
    #region sign
    public void SwitchSignPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "sign_panel", "sign_panel", PopPanel);
    }

    public void FromSignPanelSwitchToMainPanel()
    {
        SwitchMainPanel(true);
    }
    #endregion

    #region activity panel
    public void SwitchActivityPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "activity_panel", "activity_panel", PopPanel);
    }
    #endregion

    #region announcement panel
    public void SwitchAnnouncementPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "announcement_panel", "announcement_panel", PopPanel);
    }
    #endregion

    #region mail system
    //The way to Enter MailPanel
    public void SwitchMailPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "mail_panel", "mail_panel", PopPanel);
    }
    #endregion

    #region member
    //switch member panel
    public void SwitchMemberPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "member_panel", "member_panel", PopPanel);
    }
    #endregion

    //switch recharge panel
    #region RechargePanel
    public void SwitchRechargePanel()
    {
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "recharge_panel", "recharge_panel", PopPanel);
        RechargePanel recharge = go.GetComponent<RechargePanel>();
    }
    #endregion

    //switch setting panel
    public void SwitchSettingPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "setting_panel", "setting_panel", PopPanel);
    }

    #region SNG
    public void SwitchSNGPanel()
    {
        MainPanelComponent.gameObject.SetActive(false);
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "sng_panel", "sng_panel", PopPanel);
        SNGRoomPanel panel = go.GetComponent<SNGRoomPanel>();
        // The back-reference is set only when the prefab carries the component; otherwise the
        // widget is still added.
        if (panel != null)
        {
            panel.mMainScene = this;
        }
        RoleDisplay.SetActive(false);
    }
    #endregion

    //Switch Club
    #region Club
    public void SwitchClubPanel()
    {
        MainPanelComponent.gameObject.SetActive(false);
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_panel", "club_pannel", PopPanel);
        ClubPanel panel = go.GetComponent<ClubPanel>();
        if (panel != null)
        {
            panel.mMainScene = this;
        }
        RoleDisplay.SetActive(false);
    }
    #endregion

    #region Baccarat
    public void SwitchBaccaratRoomPanel()
    {
        MainPanelComponent.gameObject.SetActive(false);
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "baccarat_room", "baccarat_room", PopPanel);
        RoleDisplay.SetActive(false);
    }
    #endregion

    //SwitchMainPanel
    void SwitchMainPanel(bool isActive)
    {
        // Only the center and bottom children are toggled; other children of MainPanel stay as
        // they are.
        MainPanelComponent.transform.FindChild("center").gameObject.SetActive(isActive);
        MainPanelComponent.transform.FindChild("bottom").gameObject.SetActive(isActive);
    }

    public void SwitchPaycityShowGirlPanel()
    {
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "paycity_showgirl_panel", "paycity_showgirl_panel", PopPanel);
    }


    public void SwitchCustomServicePanel()
    {
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "kefu_panel", "kefu_panel", PopPanel);
    }

    public void SwitchGirlRankPanel()
    {
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "girl_rank_panel", "girl_rank_panel", PopPanel);
    }
    #endregion

    #region ChangeCertification
    public void SwitchCertificationPanel()
    {
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "change_panel", "change_panel", PopPanel);
    }
    #endregion 

    #region  CreateRole
    public void CreateSceneRole()
    {
        // CreateNewRole builds the model under mRole from the user's image data with the show
        // animation type.
        GameObject role = CommonFuncManager.Instance.CreateNewRole(mRole.transform, PlayerInfoManager.Instance.UserInfo.imagedata, AnimationType.ANIMAITON_SHOW);
        // Looks for the equipment component on a child named "role" under mRole, which later calls
        // expect to exist.
        mRoleEquipment = mRole.transform.FindChild("role").GetComponent<RoleEquipment>();
        // The GamePlayer component is removed at once from the created role, so the lobby model
        // carries no GamePlayer behaviour.
        Object.DestroyImmediate(role.transform.GetComponent<GamePlayer>());
    }

    public void RolePlayAnimation(string animationNmae)
    {

        GameObject roleNode = mRole.transform.FindChild("role").gameObject;

        RoleAnimationControler scene_animationcontroler = roleNode.transform.GetComponent<RoleAnimationControler>();

        // Throws if the "role" child or its RoleAnimationControler is missing; the name is passed
        // as given.
        scene_animationcontroler.PlayAnimation(animationNmae);
    }

    public void DelRole()
    {
        // Safe to call with no role present; only the first child named "role" is destroyed.
        if (null != mRole.transform.FindChild("role"))
        {
            Object.DestroyImmediate(mRole.transform.FindChild("role").gameObject);
        }
    }
    #endregion

    public bool DelShopPanel()
    {
        // Returns true only when a shop panel existed and was destroyed, after restoring the
        // center and bottom parts.
        if (null != PopPanel.transform.FindChild("shop_panel"))
        {
            Object.DestroyImmediate(PopPanel.transform.FindChild("shop_panel").gameObject);
            FromShopSwitchToMainPanel();
            return true;
        }
        return false;
    }

    public bool DelBagPanel()
    {
        // Same pattern as DelShopPanel, applied to the bag panel.
        if (null != PopPanel.transform.FindChild("bag_panel"))
        {
            Object.DestroyImmediate(PopPanel.transform.FindChild("bag_panel").gameObject);
            FromBagSwitchToMainPanel();
            return true;
        }
        return false;
    }

    void OnRoleTextureDrag(GameObject go, Vector2 delta)
    {
        // Horizontal drag maps to yaw with the sign flipped. For example, a delta.x of 10 rotates
        // the role by -10 degrees about its up axis.
        this.mRole.transform.Rotate(Vector3.up * -delta.x);
    }

    //更换装备
    public void ChangeEquipment(EnumRoleSex sextype, EnumWearPosition wearpos, EquipmentData equipmengdata)
    {
        // Requires CreateSceneRole to have run; a null equipment data argument is what the
        // wear-change handler uses to empty a slot.
        mRoleEquipment.ChangeEquipment(sextype, wearpos, equipmengdata);
    }

    public void CheckSignToday()
    {
        // The flag marks that the coming QuerySignsAck belongs to this request.
        HasCheckSign = true;
        QuerySignsReq ntf = new QuerySignsReq();
        NetworkAccessFacade.Instance.SendQuerySignsReq(ntf);
        GameInfoManager.Instance.NewEnterLobby = false;
    }

    #region instance_EvtGlobalNotifyPlayerWearChange
    void Instance_EvtGlobalNotifyPlayerWearChange(int wearPos, int itemId, bool wearActive)
    {
        // Sex type and wear slot come from config lookups by item id, so the wearPos argument of
        // the event is not used.
        EnumRoleSex sextype = ConfigEquipmentManager.Instance.GetClothSexType(itemId);
        ItemListData itemListData = ConfigItemListManager.Instance.GetItem(itemId);
        //如果全部脱掉
        if (!wearActive)
        {
            // Taking an item off passes null equipment for that item's configured slot.
            ChangeEquipment(sextype, (EnumWearPosition)itemListData.WearPos, null);
        }
        else
        {
            EquipmentData equipmengdata = ConfigEquipmentManager.Instance.GetById(itemId);
            ChangeEquipment(sextype, (EnumWearPosition)itemListData.WearPos, equipmengdata);
        }
    }
    #endregion
}
