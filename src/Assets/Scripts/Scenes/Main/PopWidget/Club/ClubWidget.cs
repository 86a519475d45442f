/*
 * Drives the club browsing panel. Each time the object is enabled it looks up its child widgets,
 * binds button clicks and network events, builds a PageDataManager over the scroll view and asks
 * the server for the first page of clubs. Pages arrive through OnClubListAct or OnSearchClubAck
 * and go to the PageDataManager, which calls back into OnRefreshItemFromPageDataManager for each
 * shown item and into OnProductItemClick on taps. The selected ClubData fills the left-hand info
 * labels and decides whether the apply button is enabled. Membership is read from
 * PlayerInfoManager's UserInfo.clubdata, and accept, kick-out and dismiss notices rewrite that
 * field before the create and my-club buttons are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Assets.Scripts.Datas.ConfigDatas;
using common;
using DG.Tweening;
using club;
using UnityEngine;
using Framework;
using Framework.UI;
using LitJson;
using Assets.Scripts.Manager.Common;

namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
public class ClubWidget : MonoBehaviour {
   #region  组件
    UILabel mClubUpponNameLabel;
    UILabel mClubBelowNamelabel;
    UILabel mFounderLabel;
    UILabel mFoundTimeLabel;
    UILabel mMemberNumLabel;
    UISprite MClubLogoSprite;
    GameObject mBackBtn;
    GameObject mApplyBtn;
    GameObject mSearchBtn;
    GameObject mSearchCancelBtn;
    GameObject mCreatClubBtn;
    GameObject mMyClubBtn;
    UILabel mSearchContentLabel;
    UILabel mClubNotFoundLabel;
    GameObject popPanel;
   #endregion

   #region 页面数据
    private bool hasJoinedClub = false;//玩家是否已joined某公会
    private bool inSearching = false;//玩家是否进入搜索界面
    /// <summary>
    /// Club whose details are shown and which an apply request targets. It is null until the first
    /// page item is refreshed, and it is cleared on disable so the next enable selects the first
    /// item again.
    /// </summary>
    private ClubData mLastSeletedClubItem;
    private MainScene mMainScene;
    private PageDataManager<ClubData> mPageDataManager;
    private PageScrollView mPageScrollView;
    /// <summary>
    /// Number of clubs asked for per request; it also turns a page index into the server's begin
    /// position.
    /// </summary>
    private int pageItemCount = 4;
    private int currentPos=0;
    private UIWidget mclubSearch;
    private GameObject mClubSearchFrame;
    /// <summary>
    /// Anchors the search frame moves between: the original anchor when no search is active, and
    /// the searched point while a search is shown.
    /// </summary>
    private Transform mSearchOriginalTrans;
    private Transform mSearchedPointTrans;
    #endregion
    /// <summary>
    /// Sibling search input widget found under the parent in InitComponents. Its search and empty
    /// events drive OnSearchClub and OnSearchClubEmpty.
    /// </summary>
    public  ClubSearchWidget mClubSearchWidget { get; set; }


    #region 初始化操作
    void Awake() {

    }

    /// <summary>
    /// Order matters here. Components must be found before events are bound to them and before the
    /// page manager is built on mPageScrollView. The ack handlers must also be subscribed before
    /// GetClubList sends its request.
    /// </summary>
    void OnEnable() {
        InitComponents();
        AddEvents();
        InitPageDataManager();
        JudgePlayerjoinedClub();
        GetClubList();
    }
    /// <summary>
    /// Clearing the selection and rewinding the pager means a re-enabled panel starts on the first
    /// page and auto-selects its first item. Only network and search events are unsubscribed; click
    /// handlers are reassigned on the next enable.
    /// </summary>
    void OnDisable() {
        mLastSeletedClubItem = null;
        mPageDataManager.ResetToBeginning();
        RemoveEvents();

    }

    void OnDestroy() {
        // Drops the per-club apply states that ClubManager collected from list replies.
        ClubManager.Instance.ClearClubStateList();
    }


    //向服务器发送搜索指令
    private void OnSearchClub(string searchContent) {
        // Narrows the search bar and moves the frame to the searched anchor. OnSearchClubEmpty
        // restores width 1500 and the original anchor.
        mclubSearch.width = 1200;
        mClubSearchFrame.transform.position = mSearchedPointTrans.position;
        mSearchCancelBtn.SetActive(true);
        mSearchContentLabel.text = searchContent;
        SearchClubReq search = new SearchClubReq();
        search.name = searchContent;
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)club.MsgID.MsgID_SearchClubReq, 10);
        NetworkAccessFacade.Instance.SendSearchClubListReq(search);
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)club.MsgID.MsgID_SearchClubReq, 10);
        // Rewinds the pager before the reply arrives, so the results in OnSearchClubAck are added
        // from the start.
        mPageDataManager.ResetToBeginning();

    }

    //清空搜索值时回调
    private void OnSearchClubEmpty() {
        // Clears the search widget's stored text and leaves search mode, then reloads the normal
        // list from page 0.
        mClubSearchWidget.searchString = string.Empty;
        mclubSearch.width = 1500;

        mSearchCancelBtn.SetActive(false);
        inSearching = false;
        mClubNotFoundLabel.gameObject.SetActive(false);
        mClubSearchFrame.transform.position = mSearchOriginalTrans.position;
        // Restores the placeholder text by language; any language other than English falls back to
        // the Chinese text.
        if (Localization.language == "Chinese")
        {
            mSearchContentLabel.text = "搜索";
        }
        else if (Localization.language == "English")
        {
            mSearchContentLabel.text = "Search";
        }
        else
        {
            mSearchContentLabel.text = "搜索";
        }
        GetClubListRequstWithPageIndex(0);

    }

    public void GetClubList() {
        // Skipped while inSearching is set. OnSearchBtnClick turns it on and only
        // OnSearchClubEmpty turns it off, so an active search is not overwritten by the plain
        // listing.
        if (!inSearching) {
            GetClubListRequstWithPageIndex(0);
        }
    }

    //从服务器获取数据 请求
    private void GetClubListRequstWithPageIndex(int pageIndex) {
        GetClubListReq req = new GetClubListReq();
        req.count = pageItemCount;
        // The begin position is 1-based. Page 0 gives 1, and page 2 with 4 items per page gives
        // 2*4+1 = 9.
        req.beginpos = pageIndex * pageItemCount + 1;//0 1 骗服务器用
        NetworkAccessFacade.Instance.SendQueryClubListReq(req);
        // Starts the network wait keyed to the list request id; OnClubListAct stops it.
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)club.MsgID.MsgID_GetClubListReq, 10);
        currentPos = currentPos + 4;
    }

    private void ApplyJoinClubRequest() {
        ApplyJoinClubReq req = new ApplyJoinClubReq();
        // Needs a selected club. The apply button starts disabled in InitComponents and is only
        // enabled once an item has been selected.
        req.clubid = mLastSeletedClubItem.id;
        NetworkAccessFacade.Instance.SendApplyJoinClubReq(req);
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)club.MsgID.MsgID_ApplyJoinClubReq, 10);
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)club.MsgID.MsgID_ApplyJoinClubReq, 10);
    }

    //向pagedataManager传送获取数据的函数指针
    private void RequestServerData(int pageIndex) {
        // Passed to PageDataManager as its loader, so page turns in the scroll view call back here
        // with the page index to fetch.
        GetClubListRequstWithPageIndex(pageIndex);
    }

    //手动翻页时  当前页面和刷新item数据的回调
    private void OnPageIndexUpdateFromPagaDataManager(int index, int fromIndex) {

    }

    //刷新页面回调
    private void OnRefreshItemFromPageDataManager(GameObject item, ClubData data) {
        // The first item refreshed after enable becomes the selected club. It is drawn
        // highlighted, and OnProductItemClick fills the info panel and sets the apply button.
        if (mLastSeletedClubItem == null) {
            mLastSeletedClubItem = data;
            mApplyBtn.GetComponent<UIButton>().isEnabled = true;
            ClubItem c = item.GetComponent<ClubItem>();
            c.gameObject.SetActive(true);
            c.RefreshClubItem(this, data, true);
            OnProductItemClick(item);

        }
        else {
            // Later items are highlighted only when their id matches the stored selection, so the
            // highlight survives paging away and back.
            bool IsSelected = data.id == mLastSeletedClubItem.id;
            ClubItem c = item.GetComponent<ClubItem>();
            c.gameObject.SetActive(true);
            c.RefreshClubItem(this, data, IsSelected);
        }
    }
    //items点击回调
    private void OnProductItemClick(GameObject sender) {
        var data = sender.GetComponent<ClubItem>().data;
        mLastSeletedClubItem = data;
        RefreshClubInfo(mLastSeletedClubItem);
        // Apply is disabled when ClubManager's stored state for this club id is true or the player
        // already has a club; otherwise it is enabled.
        if (ClubManager.Instance.GetUserClubState(mLastSeletedClubItem.id) || PlayerInfoManager.Instance.UserInfo.clubdata != null) {
            mApplyBtn.GetComponent<UIButton>().isEnabled = false;
        }
        else {
            mApplyBtn.GetComponent<UIButton>().isEnabled = true;
        }
    }

    #endregion
    #region 小区  重要就得写注释
    void InitPageDataManager() {
        // Wires the scroll view to this widget's loader, page-index, item-refresh and item-click
        // callbacks; it is rebuilt on every enable.
        mPageDataManager = new PageDataManager<ClubData>(mPageScrollView, RequestServerData, OnPageIndexUpdateFromPagaDataManager, OnRefreshItemFromPageDataManager, OnProductItemClick);
    }
    void Start() {
        // MainScene is looked up once here, and OnBackBtnClick relies on it to return to the main
        // panel.
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);

    }

    void Update() {

    }

    #region 测试假数据

    /// <summary>
    /// Builds 20 local clubs with ids 0 to 19 and a not-applied state for each, feeding both the
    /// pager and ClubManager the way a list reply would.
    /// </summary>
    private void TestData() {
        mPageDataManager.ResetToBeginning();
        mPageDataManager.SetSeverDataCountInfo(20, pageItemCount);
        List<ClubData> alldata = new List<ClubData>();//界面显示
        List<GetClubListAck.UserClub> allstateList = new List<GetClubListAck.UserClub>();//定义状态页
        for (int i = 0; i < 20; ++i) {
            int id = i;
            ClubData data = new ClubData();
            data.id = i;
            alldata.Add(data);
            GetClubListAck.UserClub state = new GetClubListAck.UserClub();
            state.clubid = id;
            state.apply = false;
            allstateList.Add(state);

        }
        mPageDataManager.AddData(alldata);
        ClubManager.Instance.AddUserClubStateList(allstateList);
    }

    #endregion
    #endregion

    #region 刷新面板相关
    /// <summary>
    /// Shows either the create button or the my-club button based on UserInfo.clubdata. It caches
    /// the answer in hasJoinedClub for OnCreatOrMyClubBtnClick, and when a club exists it also
    /// disables apply.
    /// </summary>
    public void JudgePlayerjoinedClub() {
        if (PlayerInfoManager.Instance.UserInfo.clubdata == null) {
            mCreatClubBtn.SetActive(true);
            mMyClubBtn.SetActive(false);
            hasJoinedClub = false;
        }
        else {
            mCreatClubBtn.SetActive(false);
            mMyClubBtn.SetActive(true);
            hasJoinedClub = true;
            mApplyBtn.GetComponent<UIButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// Public entry for refreshing the buttons after a club is created; it re-reads
    /// UserInfo.clubdata.
    /// </summary>
    public void ClubCreatedSuccess() {
        JudgePlayerjoinedClub();
    }

    private void RefreshClubInfo(ClubData clubData) {
        mClubUpponNameLabel.text = clubData.name;
        mClubBelowNamelabel.text = clubData.name;
        mFounderLabel.text = clubData.mastername;
        mFoundTimeLabel.text = clubData.createtime;
        // Shows occupancy as count/max, so 12 members of a 50-member limit gives "12/50".
        mMemberNumLabel.text = clubData.membercount.ToString() + "/" + clubData.maxmember.ToString();
        // The club's image value is mapped to a sprite name by ClubManager.
        MClubLogoSprite.spriteName = ClubManager.Instance.GetClubSprite(clubData.image);
    }
    #endregion


    #region 组件相关函数

    void InitComponents() {
        mBackBtn = transform.FindChild("top/club_back_btn").gameObject;
        mApplyBtn = transform.FindChild("bottom/left/club_apply_btn").gameObject;
        ((UIButton)mApplyBtn.GetComponent<UIButton>()).isEnabled = false;
        mSearchBtn = transform.FindChild("bottom/right/club_search").gameObject;
        mCreatClubBtn = transform.FindChild("bottom/center/club_creat_btn").gameObject;
        mMyClubBtn = transform.FindChild("bottom/center/club_mine_btn").gameObject;
        // Looked up under the parent, so the search widget must be a sibling of this panel.
        mClubSearchWidget = transform.parent.FindChild("club_search_widget").GetComponent<ClubSearchWidget>();
        mPageScrollView = transform.FindChild("center/center/Scroll View").GetComponent<PageScrollView>();
        mClubUpponNameLabel = transform.FindChild("left/top/club_logo/club_title_label").GetComponent<UILabel>();
        mClubBelowNamelabel = transform.FindChild("left/bottom/right/name_label").GetComponent<UILabel>();
        mFounderLabel = transform.FindChild("left/bottom/right/founder_label").GetComponent<UILabel>();
        mFoundTimeLabel = transform.FindChild("left/bottom/right/club_found_time_label").GetComponent<UILabel>();
        mMemberNumLabel = transform.FindChild("left/bottom/right/member_num_label").GetComponent<UILabel>();
        mSearchContentLabel = transform.FindChild("bottom/right/club_search/club_search_frame/club_search_label").GetComponent<UILabel>();
        mClubNotFoundLabel = transform.FindChild("center/center/club_not_found_label").GetComponent<UILabel>();
        mSearchedPointTrans = transform.FindChild("bottom/right/club_search/club_searched_point");
        mSearchOriginalTrans = transform.FindChild("bottom/right/club_search/club_searched_original");
        mSearchCancelBtn = transform.FindChild("bottom/right/club_search/club_search_cancel_btn").gameObject;
        mClubSearchFrame = transform.FindChild("bottom/right/club_search/club_search_frame").gameObject;
        mclubSearch = transform.FindChild("bottom/right/club_search").GetComponent<UIWidget>();
        MClubLogoSprite = transform.FindChild("left/top/club_logo/club_logo_sprite").GetComponent<UISprite>();
        // Container into which the create-club popup is instantiated.
        popPanel = transform.FindChild("pop_panel").gameObject;
    }

    void AddEvents() {
        // Click handlers are assigned with = rather than +=, so repeated enables replace them
        // instead of stacking. Network and search events use += and must be balanced by
        // RemoveEvents.
        UIEventListener.Get(mBackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(mApplyBtn).onClick = OnApplyBtnClick;
        UIEventListener.Get(mSearchBtn).onClick = OnSearchBtnClick;
        UIEventListener.Get(mCreatClubBtn).onClick = OnCreatOrMyClubBtnClick;
        UIEventListener.Get(mMyClubBtn).onClick = OnCreatOrMyClubBtnClick;
        UIEventListener.Get(mSearchCancelBtn).onClick = OnClubSearchCancelBtnClick;
        NetworkAccessFacade.Instance.EvtQueryClubListAck += OnClubListAct;
        NetworkAccessFacade.Instance.EvtApplyJoinClubAck += OnApplyJoinClubAck;
        NetworkAccessFacade.Instance.EvtSearchClubListAck += OnSearchClubAck;
        NetworkAccessFacade.Instance.EvtAcceptClubMemberNtf += OnGetClubAcceptNtf;
        NetworkAccessFacade.Instance.EvtKickoutClubMemberNtf += OnGetKickoutNtf;
        NetworkAccessFacade.Instance.EvtDismissClubNtf += OnDismissClubNtf;
        mClubSearchWidget.EvtClubSearch += OnSearchClub;
        mClubSearchWidget.EvtClubSearchEmpty += OnSearchClubEmpty;
    }


    /// <summary>
    /// Mirrors the += subscriptions in AddEvents. It runs from OnDisable, so a hidden panel stops
    /// reacting to replies and notices.
    /// </summary>
    void RemoveEvents() {
        NetworkAccessFacade.Instance.EvtQueryClubListAck -= OnClubListAct;
        NetworkAccessFacade.Instance.EvtApplyJoinClubAck -= OnApplyJoinClubAck;
        NetworkAccessFacade.Instance.EvtSearchClubListAck -= OnSearchClubAck;
        NetworkAccessFacade.Instance.EvtAcceptClubMemberNtf -= OnGetClubAcceptNtf;
        NetworkAccessFacade.Instance.EvtKickoutClubMemberNtf -= OnGetKickoutNtf;
        NetworkAccessFacade.Instance.EvtDismissClubNtf -= OnDismissClubNtf;
        mClubSearchWidget.EvtClubSearch -= OnSearchClub;
        mClubSearchWidget.EvtClubSearchEmpty -= OnSearchClubEmpty;
    }


    private void OnSearchBtnClick(GameObject sender) {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Sets search mode before switching panels, so GetClubList on the next enable does not
        // reload the plain list.
        inSearching = true;
        ClubManager.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubSearchPanel);
    }


    private void OnCreatOrMyClubBtnClick(GameObject sender) {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if (hasJoinedClub) {
            ClubManager.Instance.SwitchClubWidget(ClubManager.ClubPanelType.MyClubPanel);
        }
        else {
            // Without a club, the create popup is spawned from the lobby prefab path under
            // popPanel and given a back-reference to this widget.
            GameObject go = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", ShopCommon.LobbyUIPrefabPath, "club_creat_widget"), "club_create_widget", popPanel);
            ClubCreatWidget clubCreatWidget = go.GetComponent<ClubCreatWidget>();
            clubCreatWidget.clubWidget = this;
        }
    }

    private void OnBackBtnClick(GameObject sender) {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.FromLobbySwitchToMainPanel();
        // Destroys the parent object, which holds both this panel and the search widget.
        Destroy(transform.parent.gameObject);
    }


    //向服务器请求加入俱乐部
    private void OnApplyBtnClick(GameObject sender) {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        ApplyJoinClubRequest();
    }


    #endregion




    #region 俱乐部搜索相关函数

    private void OnClubSearchCancelBtnClick(GameObject sender) {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        OnSearchClubEmpty();
    }





    #endregion
    #region 消息监听
    //请求俱乐部数据回调
    private void OnClubListAct(GetClubListAck ack) {
        // Stores per-club apply states before feeding the pager, so OnProductItemClick can read
        // them when items are selected.
        ClubManager.Instance.AddUserClubStateList(ack.userclubs);//保存状态
        for (int i = 0; i < ack.clubs.Count; ++i) {
            Debug.Log(ack.clubs[i].name + ack.totalclub + ack.clubs.Count);
        }
        // Tells the pager the server total and this page's size (for example, totalclub 10 with 4
        // clubs returned) before the items are added.
        mPageDataManager.SetSeverDataCountInfo(ack.totalclub, ack.clubs.Count);
        mPageDataManager.AddData(ack.clubs);

        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        // Shows the tip box keyed by message id and result code; the formatter inserts a line
        // break into the configured message's placeholder.
        ConfigTipBoxManager.Instance.DisplayTipBox((int)club.MsgID.MsgID_GetClubListAck, ack.result, null, null, msg => {
            TipBoxData tipData = ConfigTipBoxManager.Instance.GetTipBox((int)club.MsgID.MsgID_GetClubListAck, ack.result);
            return string.Format(tipData.Message, "\r\n");
        });
    }


    private void OnSearchClubAck(SearchClubAck ack) {
        // Result codes other than OK and FAILED only stop the waiting indicator.
        SearchClubAck.Result result = (SearchClubAck.Result)ack.result;
        switch (result) {
            case SearchClubAck.Result.FAILED:
                mClubNotFoundLabel.gameObject.SetActive(true);
                mClubNotFoundLabel.text = ConfigTxtManager.Instance.getTxtById(702);
                break;
            case SearchClubAck.Result.OK:
                if (ack.clubs.Count > 0) {
                    mClubNotFoundLabel.gameObject.SetActive(false);
                    // Search results arrive as one page, so the total and the page size both equal
                    // the result count.
                    mPageDataManager.SetSeverDataCountInfo(ack.clubs.Count, ack.clubs.Count);
                    mPageDataManager.AddData(ack.clubs);
                }
                else {
                    mClubNotFoundLabel.gameObject.SetActive(true);
                    mClubNotFoundLabel.text = ConfigTxtManager.Instance.getTxtById(702);
                }
                break;
        }
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
    }

    private void OnApplyJoinClubAck(ApplyJoinClubAck ack) {
        // Marks the club as applied and disables apply only on result 0 with a selection present;
        // the tip box is shown for every result.
        if (ack.result == 0 && mLastSeletedClubItem != null) {
            ClubManager.Instance.ChangeUserClubState(mLastSeletedClubItem.id);
            mApplyBtn.GetComponent<UIButton>().isEnabled = false;
        }
        MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        ConfigTipBoxManager.Instance.DisplayTipBox((int)club.MsgID.MsgID_ApplyJoinClubAck, ack.result, null, null, msg => {
            TipBoxData tipData = ConfigTipBoxManager.Instance.GetTipBox((int)club.MsgID.MsgID_ApplyJoinClubAck, ack.result);
            return string.Format(tipData.Message, "\r\n");
        });
    }


    //获得同意加入俱乐部通知
    private void OnGetClubAcceptNtf(AcceptClubMemberNtf ntf) {
        // Builds a minimal club record from the notice so JudgePlayerjoinedClub sees the player as
        // a member; duty is set to 100.
        UserInfo.ClubData creatclubdata = new UserInfo.ClubData();
        creatclubdata.id = ntf.clubid;
        creatclubdata.name = ntf.clubname;
        creatclubdata.duty = 100;
        PlayerInfoManager.Instance.UserInfo.clubdata = creatclubdata;
        JudgePlayerjoinedClub();
    }

    //被提出俱乐部通知
    private void OnGetKickoutNtf(KickoutClubMemberNtf ntf) {
        // Kick notices for other users are ignored.
        if (ntf.userid != PlayerInfoManager.Instance.UserInfo.userid) return;
        PlayerInfoManager.Instance.UserInfo.clubdata = null;
        JudgePlayerjoinedClub();


    }


    #endregion
    private void OnDismissClubNtf(DismissClubNtf ntf) {
        // Dismissal clears the player's club without comparing the notice with the stored club.
        PlayerInfoManager.Instance.UserInfo.clubdata = null;
        JudgePlayerjoinedClub();
    }


    public void ResetPageScrollView() {
        // Public hook to rewind the pager from outside this class.
        mPageDataManager.ResetToBeginning();
    }
}
}
