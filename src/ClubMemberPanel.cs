/*
 * Runs the club member screen. When enabled, it subscribes to network replies and shows or hides
 * the manage and apply buttons based on the local player's club data. It then asks the server for
 * the apply list and the first page of members. A member list reply rebuilds the grid of
 * ClubMemberItem rows and is kept in ClubUserList, which the manage popup receives. A member info
 * reply either opens the full player info popup or redraws the left side with the member's 3D
 * role, duty, name and VIP icon, and stores the outfit in curImageData. The one-click buy runs as
 * a check request, then a shopping cart popup, then a BuyItemAck that updates the local currency.
 * Disabling unsubscribes everything and clears the rows.
 */
using UnityEngine;
using System.Collections.Generic;
using club;
using System;
using lobby;
using Assets.Scripts.Network.Cmd.Facade;
using common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Scenes.Game.PopWidget;
using Assets.Scripts.Scenes.Main.PopWidget;
using Framework;
using Framework.UI;
using Framework.Unity;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart;

public class ClubMemberPanel : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every instance and outlives a single opening of this panel;
    /// OnDisable resets it to null so a stale selection does not carry over.
    /// </summary>
    public static ClubMemberItem CurrentClickMember;
    GameObject mPopPanel;
    GameObject memberNamePositionCenter;
    GameObject memberNamePositionRight;
    GameObject mBackgroundTexture;
    GameObject mExitBtn;
    GameObject mManageBtn;
    GameObject mApplyBtn;
    GameObject mApplyTipRoot;
    UILabel mApplyTipLabel;
    GameObject mBuyAllBtn;
    UILabel mDutyLabel;
    UILabel mNameLabel;
    UISprite mVIPIcon;
    GameObject mRoleObjParent;
    GameObject mRoleTexture;
    GameObject mItemParent;
    UIScrollView mScroll;
    GameObject mItemPrefab;
    /// <summary>
    /// Outfit of the member whose role was last built by CreateRole; OnBuyAllBtnClick reads its
    /// wear items, so it stays null until a member's role has been shown.
    /// </summary>
    UserInfo.ImageData curImageData;
    /// <summary>
    /// 当前所在的俱乐部的ID
    /// </summary>
    public int MyClubID
    {
        // Set in OnEnable from the local player's club data and sent with member list queries and
        // to the kick popup; when the player has no club it keeps whatever value it had before.
        get;
        private set;
    }
    /// <summary>
    /// 是直接查看绸缎俱乐部中的用户信息还是查看申请加入列表中的用户信息
    /// </summary>
    public bool IsShowInfoPanel
    {
        // Read and then reset to false by GetClubMemberInfoCallback, so setting it to true affects
        // only the next successful member info reply.
        get;
        set;
    }
    /// <summary>
    /// 当前俱乐部用户列表
    /// </summary>
    public List<ClubUserInfo> ClubUserList
    {
        // Filled by a successful member list reply or by CreateTestUserList and null until then;
        // SwitchManagePanel will not open the manage popup while it is null or empty.
        get;
        private set;
    }

    void Awake()
    {
        // Components must be found before AddEvent binds click and drag handlers to them; network
        // handlers are bound separately in OnEnable.
        InitComponent();
        AddEvent();
    }
    /// <summary>
    /// 创建测试数据
    /// </summary>
    void CreateTestUserList()
    {
        ClubUserList = new List<ClubUserInfo>();

        // Builds 20 entries with random vip, level and apply status, and the current local time as
        // text for jointime.
        for (int i = 0; i < 20; i++)
        {
            ClubUserInfo clubUser = new ClubUserInfo();
            clubUser.displayname = "Test_" + i.ToString("D2");
            clubUser.userid = i;
            clubUser.jointime = DateTime.Now.ToString();
            clubUser.vip = UnityEngine.Random.Range(0, 7);
            // Only the first entry gets duty 1, so CreateItem picks it as the default row.
            clubUser.duty = i != 0 ? 100 : 1;
            clubUser.level = UnityEngine.Random.Range(1, 30);
            clubUser.applystatus = UnityEngine.Random.Range(0, 4);
            ClubUserList.Add(clubUser);
        }
    }
    /// <summary>
    /// 测试创建列表
    /// </summary>
    void TestCreateList()
    {
        // Clears first because CreateItem appends rows to the grid instead of replacing them.
        ClearItem();
        CreateItem(ClubUserList);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Network handlers are added on enable and removed on disable. Replies only reach this
        // panel while it is active, and reopening it does not subscribe the same handler twice.
        AddDgeEvent();

        UserInfo.ClubData clubData = PlayerInfoManager.Instance.UserInfo.clubdata;
        // Both buttons hide when the player has no club data or has duty 100; any other duty shows
        // them.
        mManageBtn.SetActive(!(clubData == null || clubData.duty == 100));   //true if (null != clubData && clubData.duty != 100); 
        mApplyBtn.SetActive(!(clubData == null || clubData.duty == 100));

        if (clubData != null)
        {
            // Runs only inside the null check, so MyClubID is refreshed only for a player with a
            // club. The apply list and member list queries below both depend on it.
            MyClubID = PlayerInfoManager.Instance.UserInfo.clubdata.id;

            //向服务器查询是否有新的公会申请
            ClubManager.Instance.QueryApplyList(MyClubID);

            //现在进入到当前界面则向服务器查询成员列表
            QueryClubMemberList();
        }

    }

    void OnDisable()
    {
        RemoveDgeEvent();

        // With the selection and the rows cleared, the next OnEnable starts from an empty grid
        // until the member list reply arrives.
        CurrentClickMember = null;
        ClearItem();
    }

    /// <summary>
    /// 获取组件
    /// </summary>
    void InitComponent()
    {
        // Every lookup uses a fixed child path; a missing child makes .gameObject or GetComponent
        // throw here, during Awake.
        mPopPanel = transform.Find("pop_panel").gameObject;
        mExitBtn = transform.Find("club_mine_back_btn").gameObject;
        mBackgroundTexture = transform.Find("club_background_texture").gameObject;

        //------------ 右侧部分------------//
        mManageBtn = transform.Find("right/top/club_member_manage_btn").gameObject;
        mApplyBtn = transform.Find("right/top/club_member_apply_btn").gameObject;
        mApplyTipRoot = mApplyBtn.transform.Find("club_member_new_sprite").gameObject;
        mApplyTipLabel = mApplyTipRoot.transform.Find("club_member_new_label").GetComponent<UILabel>();

        //------------ 左侧部分 ------------//
        mBuyAllBtn = transform.Find("left/one_key_buy_btn").gameObject;
        mRoleTexture = transform.Find("left/left_role_texture ").gameObject;
        ///左侧信息部分
        mDutyLabel = transform.Find("left_bottom/member_title_label").GetComponent<UILabel>();
        mNameLabel = transform.Find("left_bottom/member_name_label").GetComponent<UILabel>();

        memberNamePositionCenter = transform.Find("left_bottom/member_name_center").gameObject;
        memberNamePositionRight = transform.Find("left_bottom/member_name_right").gameObject;
        mVIPIcon = transform.Find("left_bottom/member_vip_sprite").GetComponent<UISprite>();
        // Role
        mRoleObjParent = transform.Find("3d_role_point/role_parent").gameObject;

        //------------------- 排列部分 ------------------//
        mItemParent = transform.Find("right/center/scrollview_widget/grid").gameObject;
        // The UIScrollView sits on the grid's parent; ClearItem uses it to reset scrolling.
        mScroll = mItemParent.transform.parent.GetComponent<UIScrollView>();
        //-------------- 加载Item 预设 --------------//
        mItemPrefab = Resources.Load("Prefab/PopWidget/LobbyItem/ClubItem/member_list_item") as GameObject;
    }
    /// <summary>
    /// 相应事件绑定
    /// </summary>
    void AddEvent()
    {
        // Assigning onClick replaces any handler already on that listener instead of adding
        // another one.
        UIEventListener.Get(mExitBtn).onClick = OnExitButtonClick;
        UIEventListener.Get(mBuyAllBtn).onClick = OnButtonClick;

        UIEventListener.Get(mManageBtn).onClick = OnButtonClick;
        UIEventListener.Get(mApplyBtn).onClick = OnButtonClick;


        // Dragging across the role texture spins the 3D role through OnRoleTextureDrag.
        UIEventListener.Get(mRoleTexture).onDrag = OnRoleTextureDrag;
    }

    /// <summary>
    /// 监听相应事件
    /// </summary>
    void AddDgeEvent()
    {
        // Every handler added here has a matching removal in RemoveDgeEvent; the two lists must be
        // kept in step.
        NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck += EvtCheckUserBuyItemAck;
        NetworkAccessFacade.Instance.EvtBuyItemAck += EvtBuyItemAck;


        //Logic
        NetworkAccessFacade.Instance.EvtGetClubMemberInfoAck += GetClubMemberInfoCallback;
        NetworkAccessFacade.Instance.EvtGetApplicationUserInfoAck += GetApplicationInfoCallback;
        NetworkAccessFacade.Instance.EvtGetClubMemberListAck += GetClubMemberListAckCallback;

        NetworkAccessFacade.Instance.EvtKickoutClubMemberAck += KickoutClubMemberCallback;
        NetworkAccessFacade.Instance.EvtGetApplicationListAck += GetApplicationListCallback;
    }


    /// <summary>
    /// 移除相应事件
    /// </summary>
    void RemoveDgeEvent()
    {
        // Mirrors AddDgeEvent. A handler left subscribed would keep a disabled panel reacting to
        // server replies.
        NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck -= EvtCheckUserBuyItemAck;
        NetworkAccessFacade.Instance.EvtBuyItemAck -= EvtBuyItemAck;

        NetworkAccessFacade.Instance.EvtGetClubMemberInfoAck -= GetClubMemberInfoCallback;
        NetworkAccessFacade.Instance.EvtGetApplicationUserInfoAck -= GetApplicationInfoCallback;
        NetworkAccessFacade.Instance.EvtGetClubMemberListAck -= GetClubMemberListAckCallback;

        NetworkAccessFacade.Instance.EvtKickoutClubMemberAck -= KickoutClubMemberCallback;
        NetworkAccessFacade.Instance.EvtGetApplicationListAck -= GetApplicationListCallback;
    }

    #region 按钮事件及回调

    /// <summary>
    /// Shared handler for the buy, manage and apply buttons, dispatched by comparing the sender
    /// with the stored button objects.
    /// </summary>
    void OnButtonClick(GameObject sender)
    {
        SystemSoundManager.Instance.PlaySoundEffect(503);

        #region
        if (sender.Equals(mBuyAllBtn))
        {
            OnBuyAllBtnClick();
        }
        else if (sender.Equals(mManageBtn))
        {
            SwitchManagePanel();
        }
        else if (sender.Equals(mApplyBtn))
        {
            SwitchApplyPanel();
        }
        #endregion

    }

    void OnExitButtonClick(GameObject sender)
    {
        SystemSoundManager.Instance.PlaySoundEffect(506);
        // Leaves by asking ClubManager to show MyClubPanel rather than by destroying this object.
        ClubManager.Instance.SwitchClubWidget(ClubManager.ClubPanelType.MyClubPanel);
    }

    /// <summary>
    /// 一键购买按钮处理
    /// </summary>
    void OnBuyAllBtnClick()
    {
        // Sends one check request listing the item id of every piece the shown member wears; the
        // reply is handled in EvtCheckUserBuyItemAck. An empty outfit sends nothing.
        List<UserInfo.ImageData.WearItem> items = curImageData.wearitems;
        if (items.Count > 0)
        {
            CheckUserBuyItemReq req = new CheckUserBuyItemReq();
            foreach (UserInfo.ImageData.WearItem item in items)
            {
                req.items.Add(item.itemid);
            }
            NetworkAccessFacade.Instance.SendCheckUserBuyItemReq(req);
        }

    }

    /// <summary>
    /// 切换至申请列表面板
    /// </summary>
    void SwitchApplyPanel()
    {
        // Opens the apply list popup under mPopPanel and passes this panel to it through
        // SwitchMemberApplyPanel.
        GameObject clubMemberManageWidget = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_member_apply_list", "club_member_apply_list", mPopPanel);
        ClubMemberManagePanel ClubManage = clubMemberManageWidget.GetComponent<ClubMemberManagePanel>();
        ClubManage.SwitchMemberApplyPanel(this);
    }

    /// <summary>
    /// 切换会员管理面板
    /// </summary>
    void SwitchManagePanel()
    {
        // The manage popup is built from ClubUserList, so it does not open before a member list
        // reply has filled the list.
        if (ClubUserList == null || ClubUserList.Count <= 0)
        {
            return;
        }
        GameObject clubMemberManageWidget = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_member_manager_widget", "club_member_manager_widget", mPopPanel);
        ClubMemberManagePanel ClubManage = clubMemberManageWidget.GetComponent<ClubMemberManagePanel>();
        ClubManage.SwitchMemberManagePanel(this, ClubUserList);
    }

    /// <summary>
    /// 切换至踢出用户面板
    /// </summary>
    /// <param name="MemberItemData"></param>
    public void SwitchKickOffPanel(ClubUserInfo MemberItemData)
    {
        // Opens the confirmation popup with the chosen member and MyClubID. That popup sends the
        // kick request itself, and the reply comes back to KickoutClubMemberCallback.
        GameObject mClubMemberKickOffPanel = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_kick_panel", "club_kick_panel", mPopPanel);
        KickOffClubMember KickPanel = mClubMemberKickOffPanel.GetComponent<KickOffClubMember>();
        KickPanel.RefreshUser(MemberItemData, MyClubID);
    }


    /// <summary>
    /// 获取人物信息之后的回调
    /// </summary>
    /// <param name="ack"></param>
    void GetClubMemberInfoCallback(GetClubMemberInfoAck ack)
    {
        // A failed reply returns early, so the waiting indicator is not stopped here and
        // IsShowInfoPanel keeps its value.
        if (ack.result != 0)
        {
            return;
        }
        // True opens the full player info popup; false redraws this panel's left side with the
        // member's role and labels.
        if (IsShowInfoPanel)
        {
            CreateRoleInfoPanel(ack.playerinfo);
        }
        else
        {

            CreateRole(ack.playerinfo.imagedata);
            RefreshRoleInfo(ack.playerinfo);
        }
        // Reset after each successful reply so that one true setting covers a single request.
        IsShowInfoPanel = false;
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
    }

    void GetApplicationInfoCallback(GetApplicationUserInfoAck ack)
    {
        if (ack.result != 0)
        {
            return;
        }
        // Application user info always opens the info popup, whatever IsShowInfoPanel holds.
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        CreateRoleInfoPanel(ack.playerinfo);
    }

    /// <summary>
    /// 处理会员列表信息回调
    /// </summary>
    /// <param name="ack"></param>
    void GetClubMemberListAckCallback(GetClubMemberListAck ack)
    {
        // On success the grid is rebuilt from the reply and the list is kept for the manage popup.
        // On failure the old rows and the old list stay in place.
        if (ack.result == 0)
        {
            ClearItem();
            CreateItem(ack.users);
            ClubUserList = ack.users;
        }
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        // A tip box is shown for every result, success included, with the message picked by the
        // result code; the formatter fills the message's {0} with a line break.
        ConfigTipBoxManager.Instance.DisplayTipBox(13022, ack.result, null, null, delegate (string msg)
        {
            TipBoxData data = ConfigTipBoxManager.Instance.GetTipBox(13022, ack.result);
            return string.Format(data.Message, "\r\n");
        });
    }

    /// <summary>
    /// 踢出用户响应途中
    /// </summary>
    /// <param name="ack"></param>
    void KickoutClubMemberCallback(KickoutClubMemberAck ack)
    {
        // The kick popup has already destroyed itself by the time this arrives, so the result is
        // reported only through a tip box chosen by the result code.
        ConfigTipBoxManager.Instance.DisplayTipBox(13026, ack.result, null, null, delegate (string msg) 
        {
            TipBoxData data = ConfigTipBoxManager.Instance.GetTipBox(13026, ack.result);
            return string.Format(data.Message);
        });
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
    }


    /// <summary>   
    /// 处理查询申请加入公会玩家列表回调
    /// </summary>
    /// <param name="ack"></param>
    void GetApplicationListCallback(GetApplicationListAck ack)
    {
        if (ack.result == 0)
        {
            // Counts only entries with applystatus 0. For example, statuses 0, 2, 0 show a badge
            // of 2, while a count of zero hides the badge.
            int ApplyCount = 0;
            for (int i = 0; i < ack.users.Count; i++)
            {
                if (ack.users[i].applystatus == 0)
                {
                    ApplyCount++;
                }
            }
            mApplyTipLabel.text = ApplyCount.ToString();
            mApplyTipRoot.SetActive(ApplyCount > 0);
        }
        else
        {
            // A failed query hides the badge rather than keeping an old count.
            mApplyTipRoot.SetActive(false);
        }

        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
    }

    #endregion
    void OnRoleTextureDrag(GameObject go, Vector2 delta)
    {
        // Transform.Rotate turns the role around its own up axis by the negative horizontal drag
        // in degrees. A drag of 10 to the right turns it by -10.
        mRoleObjParent.transform.Rotate(Vector3.up * -delta.x);
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    void CreateRole(UserInfo.ImageData imageData)
    {
        // Stores the outfit for the one-click buy, then removes any earlier model so only one role
        // sits under mRoleObjParent.
        curImageData = imageData;
        UtilUnity.RemoveAllChild(mRoleObjParent.transform);
        GameObject role = Singleton<CommonFuncManager>.Instance.CreateNewRole(mRoleObjParent.transform, imageData, AnimationType.ANIMAITON_SHOW);
        var player = role.transform.GetComponent<GamePlayer>();
        // DestroyImmediate removes the new role's GamePlayer component within the same frame and
        // leaves the rest of the model in place.
        DestroyImmediate(player);
    }

    void EvtCheckUserBuyItemAck(CheckUserBuyItemAck rsp)
    {
        // Ignores the reply while a game_playerinfo_panel child is open under mPopPanel.
        if (mPopPanel.transform.Find("game_playerinfo_panel") != null)
            return;

        List<int> itemlist = new List<int>();
        if (rsp.items != null)
        {
            // Becomes true if any item cannot be added, either because its state is neither NOHAVE
            // nor OWNER or because it is a default cloth. Only non-default items in those two
            // states reach itemlist.
            bool isNothave = false;
            foreach (CheckUserBuyItemAck.BuyItemStatus item in rsp.items)
            {
                if (item.state == CheckUserBuyItemAck.State.NOHAVE || item.state == CheckUserBuyItemAck.State.OWNER)
                {
                    if (Singleton<ConfigEquipmentManager>.Instance.IsDefaultCloth(item.itemid))
                    {
                        isNothave = true;
                    }
                    else
                        itemlist.Add(item.itemid);
                }
                else
                {
                    isNothave = true;
                }

            }


            if (isNothave == true)
            {
                // With several items, tip 35 asks for confirmation and opens the cart with the
                // items that passed. With a single item, tip 52 is shown and nothing opens.
                // Example: of three items where one is a default cloth, confirming opens the cart
                // with two.
                if (rsp.items.Count > 1)
                    ConfigTipBoxManager.Instance.DisplayTipBox(35
                        , 1, delegate()
                            {
                                TipBoxConfirmHandle(itemlist);
                            }, null);
                else if (rsp.items.Count == 1)
                    ConfigTipBoxManager.Instance.DisplayTipBox(52
                        , 1, null, null);
            }
            else
            {
                // Every item passed the filter, so the cart opens without asking.
                DisplayShoppingCart(itemlist);
            }
        }
    }

    void DisplayShoppingCart(List<int> itemlist)
    {
        // An empty list opens nothing, for example when every confirmed item was filtered out.
        if (itemlist.Count != 0)
            SwitchToShoppingCart(itemlist);
    }

    /// <summary>
    /// 切换至购物车
    /// </summary>
    /// <param name="items"></param>
    public void SwitchToShoppingCart(List<int> items)
    {
        // Opens the cart popup under mPopPanel and hands it the item ids. While this panel is
        // enabled, BuyItemAck replies are handled by EvtBuyItemAck.
        GameObject shoppingCartWidgetGo = PopPanelManager.AddPopWidgetToPopPanel(
              "Prefab/PopWidget/Lobby/" +
              "shopping_cart_widget"
              , "shopping_cart_widget"
              , mPopPanel);
        ShoppingCartWidget SCW = shoppingCartWidgetGo.GetComponent<ShoppingCartWidget>();
        SCW.AddShopItem(items);
    }

    void TipBoxConfirmHandle(List<int> itemlist)
    {
        DisplayShoppingCart(itemlist);
    }


    void EvtBuyItemAck(BuyItemAck rsp)
    {
        if (rsp.result == 0)
        {

            // On success the local coin, diamond and ticket values are overwritten with the totals
            // the server returned.
            ConfigTipBoxManager.Instance.DisplayTipBox(10019, 0);

            PlayerInfoManager.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
            PlayerInfoManager.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
            PlayerInfoManager.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;
        }
        else
        {
            // These flags let reason 15 and reason 16 each raise at most one alert per reply, even
            // when several items fail for the same reason. The message's placeholder is filled
            // with the needed amount from GlobalTishikuangBangzu.
            bool zhaunShiAlert = true;
            bool liquanAlert = true;
            foreach (BuyItemAck.FailedItem item in rsp.faileditems)
            {
                string str = ConfigTipBoxManager.Instance.GetTipBox(10019, item.reason).Message;

                if (item.reason == 15)
                {
                    if (zhaunShiAlert)
                    {
                        zhaunShiAlert = false;
                        str = string.Format(str, GlobalTishikuangBangzu.Instance.needZuanshiNum);
                        if (GlobalTishikuangBangzu.Instance.IsNeedToShowAlert())
                        {
                            AlertManager.Instance.ShowAlert(str);
                        }
                    }
                }
                else if (item.reason == 16)
                {
                    if (liquanAlert)
                    {
                        liquanAlert = false;
                        str = string.Format(str, GlobalTishikuangBangzu.Instance.needLiquanNum);
                        if (GlobalTishikuangBangzu.Instance.IsNeedToShowAlert())
                        {
                            AlertManager.Instance.ShowAlert(str);
                        }
                    }
                }
                else
                {
                    // Any other reason shows its own tip box, one per failed item.
                    ConfigTipBoxManager.Instance.DisplayTipBox(10019, item.reason);
                }
            }
            // Called with 0, 0 after every failed purchase, once all failed items have been
            // handled.
            GlobalTishikuangBangzu.Instance.AddZuanshiAndliQuanNeedCount(0, 0);
        }
    }

    /// <summary>
    /// 创建会员列表Item
    /// </summary>
    /// <param name="ItemList"></param>
    void CreateItem(List<ClubUserInfo> ItemList)
    {
        // Appends one row per member without clearing, so callers must clear first. A row whose
        // duty is 1 is chosen as the default, and Reposition lays out the grid once all rows
        // exist.
        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject ItemGo = NGUITools.AddChild(mItemParent, mItemPrefab);
            ClubMemberItem MemberItem = ItemGo.GetComponent<ClubMemberItem>();
            MemberItem.RefreshClubMemberItem(this, ClubManager.ClubMemberItemType.NormalState, ItemList[i]);
            if (ItemList[i].duty == 1)
            {
                MemberItem.ChooseDefalutItem();
            }
        }

        mItemParent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 清除当前列表
    /// </summary>
    void ClearItem()
    {
        // Removes every row, then returns the scroll view to its start and keeps it in bounds, so
        // a shorter new list is not left scrolled out of view.
        UtilUnity.RemoveAllChild(mItemParent.transform);

        mScroll.ResetPosition();
        mScroll.RestrictWithinBounds(true);
    }

    void CreateRoleInfoPanel(PlayerInfo playerinfo)
    {
        // Fills the info popup from the reply and gives it a reference back to this panel through
        // mClubMemberPanel.
        GameObject roleInfoWidget = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Game/" + "game_playerinfo_panel", "game_playerinfo_panel", mPopPanel);
        GamePlayerInfoWidget WidgetBase = roleInfoWidget.transform.GetComponent<GamePlayerInfoWidget>();
        WidgetBase.SetQuerySelfOrOther(playerinfo.displayname);
        WidgetBase.WearItems = playerinfo.imagedata.wearitems;
        WidgetBase.CreateRole(playerinfo.imagedata);
        WidgetBase.SetUIInfo(playerinfo.displayname, playerinfo.ismale, playerinfo.vip, playerinfo.currencydata, playerinfo.gamedata, playerinfo.snggamedata);
        WidgetBase.RefreshClubWidget(playerinfo.clubdata);
        WidgetBase.mClubMemberPanel = this;

        // mRoleTexture is switched on, but ActiveMemberPanel(false) hides its parent, so the
        // member area stays hidden until ActiveMemberPanel(true) is called.
        mRoleTexture.SetActive(true);
        ActiveMemberPanel(false);
    }

    void RefreshRoleInfo(PlayerInfo info)
    {
        ///职位相关
        if (info.clubdata != null)
        {
            // Duty 1 and 2 draw the title in red-orange and every other duty in gold; a member
            // with no club data gets a blank title.
            mDutyLabel.text = Singleton<ClubManager>.Instance.GetClubMemberDuty(info.clubdata.duty);
            if (info.clubdata.duty == 1 || info.clubdata.duty == 2)
            {
                mDutyLabel.color = new Color(1, 0.11372549f, 0);
            }
            else
            {
                mDutyLabel.color = new Color(1, 0.8392157f, 0.26666668f);
            }
        }
        else
        {
            mDutyLabel.text = string.Empty;
        }
        ///VIP相关
        mNameLabel.text = info.displayname;
        mVIPIcon.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(info.vip);
        // VIP 0 moves the name to the center marker and centers it; any other level moves it to
        // the right marker and left-aligns it.
        if (info.vip == 0)
        {
            mNameLabel.transform.position = memberNamePositionCenter.transform.position;
            mNameLabel.alignment = NGUIText.Alignment.Center;
        }
        else
        {
            mNameLabel.transform.position = memberNamePositionRight.transform.position;
            mNameLabel.alignment = NGUIText.Alignment.Left;
        }
        Debug.Log("VIP==========" + info.vip);
        Debug.Log(mVIPIcon.spriteName);
        //实物商品一件购买
        if (info.imagedata.modeltype != PlayerInfoManager.Instance.UserInfo.imagedata.modeltype)
        {
            mBuyAllBtn.gameObject.SetActive(false);
        }
        else
        {
            mBuyAllBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 查询会员列表
    /// </summary>
    public void QueryClubMemberList()
    {
        // Requests count 20 from beginpos 1 for MyClubID; the waiting indicator started here is
        // stopped by the reply handlers.
        if (PlayerInfoManager.Instance.UserInfo.clubdata != null)
        {
            GetClubMemberListReq req = new GetClubMemberListReq();
            req.clubid = MyClubID;
            req.beginpos = 1;
            req.count = 20;
            NetworkAccessFacade.Instance.SendGetClubMemberListReq(req);
            MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting(13021, 10);
        }
    }

    /// <summary>
    /// 隐藏或显示会员面板
    /// </summary>
    /// <param name="isActive"></param>
    public void ActiveMemberPanel(bool isActive)
    {
        // Shows or hides the parent of mRoleTexture. When showing, an existing child named role is
        // set back to its show animation.
        mRoleTexture.transform.parent.gameObject.SetActive(isActive);
        if (isActive)
        {
            Transform role = mRoleObjParent.transform.FindChild("role");
            if (null != role)
            {
                RoleAnimationControler ctrl = role.GetComponent<RoleAnimationControler>();
                ctrl.AnimationType = AnimationType.ANIMAITON_SHOW;
            }
        }
    }

}
