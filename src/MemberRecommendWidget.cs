/*
 * Runs the membership purchase screen inside a MemberPanel. Start labels the five tier buttons
 * with values from VIP config, adds description rows, then listens for the buy reply. Picking a
 * tier records its level, 1 to 5, and shows a confirmation widget with that tier's sprite;
 * confirming sends a buy request for that level. A successful reply updates the player's
 * currencies, exp and VIP data, refreshes the parent panel when the level did not drop, raises the
 * global user-info change and pops an award dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.GameDatas;
using DG.Tweening;

using lobby;
using Framework;
using Framework.UI;
using Framework.Unity;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

/// <summary>
/// The Script For MemberRecommend Widget
/// </summary>
public class MemberRecommendWidget : MonoBehaviour
{
    #region Property
    public GameObject zuan_button_1;
    public GameObject zuan_button_2;
    public GameObject zuan_button_3;
    public GameObject zuan_button_4;
    public GameObject zuan_button_5;
    public GameObject grid;
    public GameObject ConfirmBtn;
    public GameObject CancelBtn;
    public GameObject vip_tishi_widget;
    public UISprite vip_sprite;

    private MemberPanel mMemberPanel;
    /// <summary>
    /// Holds the last tier chosen. It stays 0 until a tier button is clicked, and the confirmation
    /// only appears after one is.
    /// </summary>
    private int mMemberLevel
    {
        get; set;
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // The parent MemberPanel is found once here and used by every later handler, so this
        // widget must sit under one.
        mMemberPanel = NGUITools.FindInParents<MemberPanel>(gameObject);
        AddBtnEvent();
        // The confirmation stays hidden until a tier is picked.
        vip_tishi_widget.SetActive(false);
        ShowMemberDes();
        AddNetEvent();
    }

    private void AddNetEvent()
    {
        NetworkAccessFacade.Instance.EvtBuyVipAck += EvtBuyVipAnswer;
    }

    private void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtBuyVipAck -= EvtBuyVipAnswer;
    }

    private void AddBtnEvent()
    {
        UIEventListener.Get(zuan_button_1).onClick = OnZuanShiBtnClick;
        UIEventListener.Get(zuan_button_2).onClick = OnZuanShiBtnClick;
        UIEventListener.Get(zuan_button_3).onClick = OnZuanShiBtnClick;
        UIEventListener.Get(zuan_button_4).onClick = OnZuanShiBtnClick;
        UIEventListener.Get(zuan_button_5).onClick = OnZuanShiBtnClick;
        UIEventListener.Get(CancelBtn).onClick = CancelHandle;
        UIEventListener.Get(ConfirmBtn).onClick = ConfirmHandle;

    }

    #region OnButtonClick
    private void OnZuanShiBtnClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Each sender is matched to its button. A sender that matches none keeps the previous
        // level.
        if (sender.Equals(zuan_button_1))
        {
            mMemberLevel = 1;
        }
        else if (sender.Equals(zuan_button_2))
        {
            mMemberLevel = 2;
        }
        else if (sender.Equals(zuan_button_3))
        {
            mMemberLevel = 3;
        }
        else if (sender.Equals(zuan_button_4))
        {
            mMemberLevel = 4;
        }
        else if (sender.Equals(zuan_button_5))
        {
            mMemberLevel = 5;
        }
        vip_sprite.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(mMemberLevel);
        vip_tishi_widget.SetActive(true);
    }
    #endregion

    #region BuyVip
    private void EvtBuyVipAnswer(BuyVipAck buyVipAck)
    {
        // Result 0 is the success case; any other value goes to the failure tip.
        if (buyVipAck.result == 0)
        {
            MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();
            // The award dialog lists only coin and exp, built from the gains the server reports.
            var awarddatalist = new List<AwardData>();
            var goldData = new AwardData();
            goldData.AwardType = TaskAward.TaskAwardObjType.COIN;
            goldData.AwardCount = buyVipAck.successdata.awardcoin;
            awarddatalist.Add(goldData);

            var expData = new AwardData();
            expData.AwardType = TaskAward.TaskAwardObjType.EXP;
            expData.AwardCount = buyVipAck.successdata.awardexp;
            awarddatalist.Add(expData);

            // Totals from the reply replace the local values rather than being added to them.
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = buyVipAck.successdata.leftdiamond;
            Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = buyVipAck.successdata.totalcoin;
            Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp = buyVipAck.successdata.totalexp;
            Singleton<PlayerInfoManager>.Instance.UserAllVipInfo = buyVipAck.vipinfo.allvip;

            // The panel is updated when the new level is equal or higher. For example, with
            // current level 2, a reply of 2 only refreshes the info, while a reply of 3 also
            // resets the daily award button and queries VIP info again.
            if (buyVipAck.vip >= mMemberPanel.GetMemberLevel())
            {
                int oldMemberLevel = mMemberPanel.GetMemberLevel();
                mMemberPanel.SetMemberLevel(buyVipAck.vip);
                Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata = buyVipAck.vipinfo.vipdata;
                mMemberPanel.SetMemberInfo();
                if (buyVipAck.vip > oldMemberLevel)
                {
                    mMemberPanel.ResetReceiveTodayAwardBtn();
                    mMemberPanel.QueryVipInfo();
                }
            }

            Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();

            PopAwardItemDialog(awarddatalist);
            // The success tip builds its text through GetTipMsg.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10033, buyVipAck.result, null, null, GetTipMsg);
        }
        else
        {
            // On failure the parameterless ConfirmHandle overload is passed, so acting on the tip
            // opens the recharge panel.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10033, buyVipAck.result, ConfirmHandle, null, null);
        }
    }

    private void ConfirmHandle()
    {
        mMemberPanel.SwitchRechargePanel();
    }

    /// <summary>
    /// Ignores the passed text and formats the configured success message with a line break as its
    /// first argument, so a {0} in that message becomes a new line.
    /// </summary>
    private string GetTipMsg(string msg)
    {
        TipBoxData data = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10033, 0);
        string ret = string.Format(data.Message, "\r\n");
        return ret;
    }

    private void PopAwardItemDialog(List<AwardData> awardDataList)
    {
        // The award dialog is placed on the parent panel's pop panel.
        GameObject panel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "receive_award_panel"), "receive_award_panel", mMemberPanel.Pop_panel);
        panel.GetComponent<ReceiveAwardPanel>().InitAwardItemListData(awardDataList);
    }
    #endregion

    #region ChooseZuanShiToBuyVip
    /// <summary>
    /// This is the button overload. It hides the confirmation and sends the chosen level; the
    /// result comes back through EvtBuyVipAnswer.
    /// </summary>
    private void ConfirmHandle(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        var BuyVipReq = new BuyVipReq();
        BuyVipReq.vip = mMemberLevel;

        vip_tishi_widget.SetActive(false);
        NetworkAccessFacade.Instance.SendBuyVipReq(BuyVipReq);
    }

    private void CancelHandle(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        vip_tishi_widget.SetActive(false);
    }
    #endregion

    #region MemberDescription
    private void SetZuanShiLabel(VIPPowersData des)
    {
        zuan_button_1.GetComponentInChildren<UILabel>().text = des.Bronze;
        // Each button shows its configured text, and the same text parsed as an int goes into the
        // parent's dictionary keyed by level. For example, a Bronze value of "100" labels button 1
        // and stores 1 -> 100. int.Parse throws on non-numeric text, and Dictionary.Add throws on
        // an existing key, so this must run at most once per parent panel.
        mMemberPanel.zuanShiToLevelDic.Add(1, int.Parse(des.Bronze));

        zuan_button_2.GetComponentInChildren<UILabel>().text = des.Silver;
        mMemberPanel.zuanShiToLevelDic.Add(2, int.Parse(des.Silver));

        zuan_button_3.GetComponentInChildren<UILabel>().text = des.Gold;
        mMemberPanel.zuanShiToLevelDic.Add(3, int.Parse(des.Gold));

        zuan_button_4.GetComponentInChildren<UILabel>().text = des.Platinum;
        mMemberPanel.zuanShiToLevelDic.Add(4, int.Parse(des.Platinum));

        zuan_button_5.GetComponentInChildren<UILabel>().text = des.VIP;
        mMemberPanel.zuanShiToLevelDic.Add(5, int.Parse(des.VIP));
    }

    private void ShowMemberDes()
    {
        List<VIPPowersData> mVIPPowersData = new List<VIPPowersData>();
        mVIPPowersData = Singleton<ConfigVIPPowersManager>.Instance.GetVIPPowersData();

        Debug.Log("mVIPPowersData.Count" + mVIPPowersData.Count);
        // Entries whose PowerDescript is "0" carry the tier button values, and every other entry
        // becomes a description row in the grid. An empty config list leaves the buttons
        // unlabelled.
        if (mVIPPowersData.Count != 0)
        {
            foreach (VIPPowersData data in mVIPPowersData)
            {
                if (data.PowerDescript.Equals("0"))
                {
                    SetZuanShiLabel(data);

                }
                else
                {
                    GameObject item = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "member_info_item"), "member_info_item", grid);
                    item.GetComponent<MemberInfoItem>().SetMemberItemLabel(data);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Removes the buy-reply subscription added in Start.
    /// </summary>
    void OnDestroy()
    {
        RemoveEvent();
    }
}
