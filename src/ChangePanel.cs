/*
 * Exchange shop panel. On enable it shows the prize list, reusing a cached server reply if there
 * is one and otherwise requesting it. Each prize gets a cloned list item under the grid, wrapped
 * in a GiftItem that fills the item's image, name and price and handles its clicks. Clicking an
 * affordable prize opens a confirm widget. Confirming opens the address panel in exchange mode
 * with a callback that adds the item id and a count of one, then sends the exchange request. The
 * exchange reply updates the stored ticket count and its label, and closing the panel also asks
 * the server for fresh user info.
 */
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using UnityEngine;
using Framework.UI;
using System;

public class ChangePanel : BasePanelManager {

 
    public GameObject AddressBut;
    public UILabel CertificateNumLab;
    public UIGrid GiftGrid;
    public GameObject CloseBut;
    public GameObject RecordBut;
    public GameObject PopPanel;
    public GameObject ExchangeItem;
    public GameObject ConfirmWidget;
    public UITexture item_img;
    public UILabel Name;
    public UILabel Price;
    public GameObject ConfirmButton;
    public GameObject CancelButton;
    /// <summary>
    /// Keyed by item id, so a repeated id in a reply replaces the earlier wrapper.
    /// </summary>
    private Dictionary<int,GiftItem> GiftData = new Dictionary<int, GiftItem>();
    /// <summary>
    /// GiftItem reaches the shared confirm widget, labels and pop-up parent through this static.
    /// </summary>
    public static ChangePanel Instance;
    /// <summary>
    /// Binds one prize record to one list item. The constructor fills the item right away, and its
    /// methods drive the shared confirm widget for that prize.
    /// </summary>
    public class GiftItem
    {
        lobby.QueryExchangePrizeAck.PrizeData m_data =null;
        Transform m_item = null;
        public GiftItem(lobby.QueryExchangePrizeAck.PrizeData data, Transform item)
        {
            m_data = data;
            m_item = item;
            RefreshGiftItem();
        }

        /// <summary>
        /// 当点击物品时，刷新确认界面
        /// </summary>
        /// <param name="obj"></param>
        public void OnClickGiftItem(GameObject obj)
        {
            // Equal amounts are allowed. A price of 100 with 100 tickets opens the confirm widget,
            // while 101 shows float tip 10114 instead.
            if (m_data.ticket <= Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket)
            {
                refrehConfirmWidget();
            }
            else
            {
                Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10114, (int)TipBoxType.FLOAT_TIP_BOX, null);
            }
        }
        /// <summary>
        /// 刷新确认界面
        /// </summary>
        public void refrehConfirmWidget()
        {
            Instance.ConfirmWidget.SetActive(true);
            // The shared confirm and cancel buttons are reassigned on each click, so they always
            // act for the prize clicked last.
            UIEventListener.Get(Instance.CancelButton).onClick = OnClickConfirmCancel;
            UIEventListener.Get(Instance.ConfirmButton).onClick = OnclickConfirmConfirm;
            // Reuses the image already loaded on the list item instead of downloading it again.
            Instance.item_img.mainTexture = m_item.FindChild("wupin_background_sprite/wupin_sprite").GetComponent<UITexture>().mainTexture;
            Instance.Name.text = m_data.name;
            Instance.Price.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(m_data.ticket);
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="obj"></param>
        public void OnClickConfirmCancel(GameObject obj)
        {
            Instance.ConfirmWidget.SetActive(false);
        }
        /// <summary>
        /// 点击确认按钮
        /// </summary>
        /// <param name="obj"></param>
        public void OnclickConfirmConfirm(GameObject obj)
        {
            Instance.ConfirmWidget.SetActive(false);
            // Relies on ChangeAddressPanel.Instance being the address panel just added here, so
            // exchange mode and the callback are set on that panel.
            PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "change_address_panel", "change_address_panel", Instance.PopPanel);
            ChangeAddressPanel.Instance.RefreshExchangeButton(true, OnCompleteEditAddressCallback);
        }
        /// <summary>
        /// 完成修改地址的回调
        /// </summary>
        public void OnCompleteEditAddressCallback(lobby.ApplyForExchangeReq req)
        {
            // The request from the address form gets this prize's id and a fixed count of one
            // before it is sent.
            req.itemid = m_data.itemid;
            req.count = 1;
            Singleton<NetworkAccessFacade>.Instance.DoApplyForExchangeReq(req);
        }
        /// <summary>
        /// 刷新item物品信息
        /// </summary>
        private void RefreshGiftItem()
        {

            // The image is fetched asynchronously through a shared manager instance, so it appears
            // after the download ends. The child paths must match the item prefab.
            UITexture texture = m_item.FindChild("wupin_background_sprite/wupin_sprite").GetComponent<UITexture>();
            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.SetTextureUrl(texture, m_data.photo_url);

            UILabel nameLabel = m_item.FindChild("name_background_sprite/name_label").GetComponent<UILabel>();
            nameLabel.text = m_data.name;
            UILabel priceLabel = m_item.FindChild("certificate_button/price").GetComponent<UILabel>();
            priceLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(m_data.ticket);
            GameObject changeButton = m_item.FindChild("certificate_button").gameObject;

            // The whole certificate button, which holds the price label, acts as the buy trigger.
            UIEventListener.Get(changeButton).onClick = OnClickGiftItem;
        }



    }
    protected override void OnClickCloseButton(GameObject obj)
    {
        // The base destroys the panel first. The user-info request then refreshes player data for
        // whatever is shown next.
        base.OnClickCloseButton(obj);

        lobby.QueryUserInfoReq req = new lobby.QueryUserInfoReq();
        NetworkAccessFacade.Instance.SendQueryUserInfoReq(req);
    }
    protected override void InitPanel()
    {
        SendMsgQueryExchangeItem();
    }
    #region 注册事件

    /// <summary>
    /// 注册界面事件
    /// </summary>
    protected override void RegisterEvent()
    {
        UIEventListener.Get(AddressBut).onClick = OnClickAddressBut;       
        UIEventListener.Get(RecordBut).onClick = OnClickRecordBut;
        NetworkAccessFacade.Instance.EvtQueryExchangeAck += QueryExchangeAck;
        NetworkAccessFacade.Instance.EvtApplyForExchangeAck += ApplyForExchangeAck;

    }

    #endregion



    #region 移除事件

    /// <summary>
    /// 移除注册的界面事件
    /// </summary>
    protected override void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryExchangeAck -= QueryExchangeAck;
        NetworkAccessFacade.Instance.EvtApplyForExchangeAck -= ApplyForExchangeAck;
    }

    #endregion
    #region SendMsg和ReceiveMsg

    /// <summary>
    /// 查询兑换信息ack接收信息
    /// </summary>
    public void QueryExchangeAck(lobby.QueryExchangePrizeAck rsp)
    {
        // Caches the reply so later openings reuse it without a server round trip.
        MonoSingletonAsGameObject<GameDateCatchManager>.Instance.ExchangeShopData = rsp;
        CreateItem(rsp.prize.Count);
        int i = 0;
        foreach (lobby.QueryExchangePrizeAck.PrizeData data in rsp.prize)
        {
            // Pairs the i-th prize with the i-th child of the grid, in reply order.
            GiftData[data.itemid] = new GiftItem(data, GiftGrid.transform.GetChild(i++));

        }
    }

    private void SendMsgQueryExchangeItem()
    {
        // A cached reply goes straight through the same handler as a live one.
        if(MonoSingletonAsGameObject<GameDateCatchManager>.Instance.ExchangeShopData!=null)
            QueryExchangeAck(MonoSingletonAsGameObject<GameDateCatchManager>.Instance.ExchangeShopData);
        else
        {
            lobby.QueryExchangePrizeReq req = new lobby.QueryExchangePrizeReq();
            NetworkAccessFacade.Instance.DoQueryChangeReq(req);
        }
       
    }

    public void ApplyForExchangeAck(lobby.ApplyForExchangeAck rsp)
    {
        // The server's remaining ticket count is written into the local user info and the label.
        Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.userticket;
        RefreshCertificationNum(rsp.userticket);
        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10114, (int)TipBoxType.CONFIRM_ONLY_TIP_BOX, null);
    }
    #endregion
    #region 按钮事件

    public void OnClickAddressBut(GameObject obj)
    {
        SwictAddressPanel();
    }
    public void OnClickRecordBut(GameObject obj)
    {
        SwichCertificationRecordPanel();
    }

    private void SwichCertificationRecordPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "change_record_panel", "change_record_panel", PopPanel);
    }

    private void SwictAddressPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "change_address_panel", "change_address_panel",PopPanel);
    }
    #endregion

    /// <summary>
    /// Clones the template count times under the grid, resetting rotation and scale and activating
    /// each clone. The grid is laid out once after all clones are added.
    /// </summary>
    private void CreateItem(int count)
    {
        for (int i = 0; i < count; i++ )
        {
            GameObject item = (GameObject)GameObject.Instantiate(ExchangeItem);
            item.transform.SetParent(GiftGrid.transform);
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.SetActive(true);
        }
        GiftGrid.Reposition();
    }

    private void RefreshCertificationNum(int num)
    {

        CertificateNumLab.text = CommonFuncManager.Instance.GetSimpleCoinString(num);
    }
    #region unity event
    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        InitCloseButton(CloseBut);
        // Shows the ticket count held locally until an exchange reply updates it.
        RefreshCertificationNum(Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket);
    }


    #endregion
}
