/*
 * Shows the player's VIP membership and its daily reward. Awake draws the member or non-member
 * tips from the cached player info, wires the buttons and network events, and sends a VIP info
 * query. The query response refreshes the cached VIP data and chooses which award button appears.
 * Taking the daily award sends a request whose response credits the coins, opens a reward panel
 * and signals a global user-info change, to which this panel subscribes SetMemberInfo. Start
 * locates the enclosing MainScene, which the recharge button needs.
 */
using UnityEngine;
using Framework;
using System.Collections.Generic;
using lobby;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.UI;
using Assets.Scripts.Scenes.Common;

public class MemberPanel:MonoBehaviour {
    public GameObject ExitButton;
    public GameObject RechargeDiamondButton;
    public GameObject ReceiveTodayAwardButton;
    public GameObject ReceiveOverTodayAwardButton;
    public UISprite MemberLevelsprite;
    public UILabel MemberTimeOutLabel;
    public GameObject Pop_panel;
    private MainScene mMainScene;
    /// <summary>
    /// Stays 0 until a query response reports a level above 0, and is set back to 0 when a response
    /// reports none.
    /// </summary>
    private int mVIPLevel{get;set;}
    //会员的提示面板,非会员的提示面板,默认是非会员.
    public GameObject MemberTipParent, UnMemberTipParent;
    //会员等级-送钻量对应表.
    public Dictionary<int, int> zuanShiToLevelDic = new Dictionary<int, int>();
    /// <summary>
    /// Subscriptions made here are released only in OnDestroy, so a disabled panel still receives
    /// VIP responses.
    /// </summary>
    void Awake(){        
        InitMemberDisplay();
        AddButtonEvents();       
        AddNetEvents();
        QueryVipInfo();
    }
    // Use this for initialization
    void Start () {
        InitComponents();
    }
    void InitComponents(){
        mMainScene=NGUITools.FindInParents<MainScene>(gameObject);
    }
    void AddNetEvents() {
        NetworkAccessFacade.Instance.EvtTakeVipEveryDayAwardAck += ReceiveTodayAwardEvent;
        NetworkAccessFacade.Instance.EvtQueryVipInfoAck += ReceiveVipInfoEvent;
        EventBindingManager.Instance.EvtGlobalUserInfoChanged += SetMemberInfo;
    }
    void RemoveNetEvents() {
        NetworkAccessFacade.Instance.EvtTakeVipEveryDayAwardAck -= ReceiveTodayAwardEvent;
        NetworkAccessFacade.Instance.EvtQueryVipInfoAck -= ReceiveVipInfoEvent;
        EventBindingManager.Instance.EvtGlobalUserInfoChanged -= SetMemberInfo;
    }
    private void AddButtonEvents(){
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(RechargeDiamondButton).onClick = OnRechargeDiamondButtonClick;
        UIEventListener.Get(ReceiveTodayAwardButton).onClick = OnReceiveTodayAwardButtonClick;
    }
    private void InitMemberDisplay(){
        //根据Vip等级的值.判断是否需要显示会员功能.
        bool isTipMember = Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.vip > 0?true:false;
        MemberTipParent.SetActive(isTipMember);
        UnMemberTipParent.SetActive(!isTipMember);
        //默认隐藏领取今日奖励的按钮
        ReceiveTodayAwardButton.SetActive(false);
        ReceiveOverTodayAwardButton.SetActive(false);
        // Members see neither award button until the query response picks one. Non-members get the
        // take button back, but disabled and with its collider off, so it receives no clicks.
        if (isTipMember){
            SetMemberInfo();
        }else{
            SetReceivOvereAwardStatue(false);
            //设置按钮不可交互.
            ReceiveTodayAwardButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
            ReceiveTodayAwardButton.GetComponent<BoxCollider>().enabled=false;
        }
    }
    public int GetZuanshiByLevel(int level)
    {
        // Returns the mapped value for a known level and -1 for any level missing from the table.
        if (zuanShiToLevelDic.ContainsKey(level))
        {
            return zuanShiToLevelDic[level];
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Also subscribed to EvtGlobalUserInfoChanged, so the end-time label and level sprite follow
    /// the cached VIP data; the end time is shown as the raw string.
    /// </summary>
    public void SetMemberInfo(){  
        MemberTimeOutLabel.text=Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.endtime;
        MemberLevelsprite.spriteName=PlayerInfoManager.Instance.GetVIPSpriteName(PlayerInfoManager.Instance.UserInfo.vipdata.vip);       
    }
    
    void OnExitButtonClick(GameObject go){
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        DestroyImmediate(gameObject);
    }
    /// <summary>
    /// Uses mMainScene, which is assigned in Start rather than Awake.
    /// </summary>
    void OnRechargeDiamondButtonClick(GameObject go){
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        //调用mMainScene里的方法.
        mMainScene.SwitchRechargePanel();
    }
    public void SwitchRechargePanel() {
        mMainScene.SwitchRechargePanel();
    }
    /// <summary>
    /// The cached VIP data is overwritten only when the level is above 0. In that case
    /// hastaketodayaward decides whether the take or the taken button shows, and the take button is
    /// made clickable again.
    /// </summary>
    void ReceiveVipInfoEvent(QueryVipInfoAck rsp) {
        if (rsp.vipdata.vip> 0)
        {
            mVIPLevel = rsp.vipdata.vip;
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata = rsp.vipdata;
            Framework.Singleton<PlayerInfoManager>.Instance.UserAllVipInfo = rsp.allvip;
            //更新界面颁布的数据.
            SetMemberInfo();
            SetReceivOvereAwardStatue(rsp.hastaketodayaward);
            MemberTipParent.SetActive(true);
            UnMemberTipParent.SetActive(false);
            //可用领取按钮的交互
            ReceiveTodayAwardButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
            ReceiveTodayAwardButton.GetComponent<BoxCollider>().enabled = true;
        }else{
            SetReceivOvereAwardStatue(false);
            mVIPLevel = 0;
            MemberTipParent.SetActive(false);
            UnMemberTipParent.SetActive(true);
            //禁用领取按钮的交互
            ReceiveTodayAwardButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
            ReceiveTodayAwardButton.GetComponent<BoxCollider>().enabled = false;
        }
        //传过来的参数.需要存储到本地.
        Framework.Singleton<PlayerInfoManager>.Instance.UserAllVipInfo = rsp.allvip;
    }
    public int GetMemberLevel(){
        return mVIPLevel;
    }
    public void SetMemberLevel(int level) {
        mVIPLevel = level;
    }
    void ReceiveTodayAwardEvent(TakeVipEveryDayAwardAck rsp) {
        // On success a single coin award entry is built from awardcoin, while the balance is set
        // to the server's totalcoin rather than added to. For awardcoin 100 and totalcoin 600, the
        // panel lists 100 and the cached balance becomes 600.
        if (rsp.result == (int)TakeVipEveryDayAwardAck.Result.OK){
            List<AwardData> tempAwardList = new List<AwardData>();
            AwardData itemAward = new AwardData();
            itemAward.AwardType = TaskAward.TaskAwardObjType.COIN;
            itemAward.AwardCount = rsp.awardcoin;
            tempAwardList.Add(itemAward);
            MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.totalcoin;
            GameObject  receiveAwardPanel=PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}",PopWidgetPrefabPath.LobbyUIPrefabPath,"receive_award_panel"),"receive_award_panel",Pop_panel);
            receiveAwardPanel.GetComponent<ReceiveAwardPanel>().InitAwardItemListData(tempAwardList);
            // The global change is signalled after the coin balance is written, so listeners see
            // the new total.
            EventBindingManager.Instance.DoGlobalUserInfoChanged();
            SetReceivOvereAwardStatue(true);
        }else{
            // Any other result shows a tip with that result code and leaves both buttons
            // unchanged.
            ConfigTipBoxManager.Instance.DisplayTipBox(10035, rsp.result, null, null, null);
        }
    }
    /// <summary>
    /// 切换VIP推荐界面.
    /// </summary>
    public void SwitchMemberPanelToVipRecommend() {
        GameObject vip_Recommend_Widget = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", PopWidgetPrefabPath.LobbyUIItemPrefabPath, "member_recommend_widget"), "member_recommend_widget", Pop_panel);
    }
    /// <summary>
    /// Leaves exactly one of the two award buttons active: true shows the taken button and false
    /// shows the take button.
    /// </summary>
    void SetReceivOvereAwardStatue(bool isReceive){
        ReceiveTodayAwardButton.SetActive(!isReceive);
        ReceiveOverTodayAwardButton.SetActive(isReceive);
    }
    void OnReceiveTodayAwardButtonClick(GameObject go){
        TakeVipEveryDayAwardReq req = new TakeVipEveryDayAwardReq();
        NetworkAccessFacade.Instance.SendTakeVipEveryDayAwardReq(req);
    }
    public void QueryVipInfo() {
        QueryVipInfoReq rsp=new QueryVipInfoReq();
        NetworkAccessFacade.Instance.SendQueryVipInfoReq(rsp);
    }

    /// <summary>
    /// Plays the click sound and shows the take button again; it does not touch the button's
    /// disabled state or collider.
    /// </summary>
    public void ResetReceiveTodayAwardBtn(){
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        SetReceivOvereAwardStatue(false);
    }


    void OnDestroy() {
        RemoveNetEvents();
    }

}
