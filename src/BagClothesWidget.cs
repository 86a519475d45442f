/*
 * Drives the paged clothing tab of the bag, which has six subtype filter buttons. Start registers
 * every item the player currently wears with BagChangeItemManager, builds a PageDataManager with
 * this class's callbacks, binds the sibling paging bar, and requests the first two pages of the
 * Cloth type. A filter click resets paging, highlights its button and requests the chosen subtype.
 * Acks are accepted only when both type and subtype match the current filter. Each row refreshed
 * for display is recorded in bagClothesItemMap and highlighted when it is the selected item for
 * its wear position; a wear-change notification removes that item from the list.
 */
using UnityEngine;
using static common.UserInfo;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Scenes.Main.PopWidget.Bag;
using lobby;
using System.Collections.Generic;

public class BagClothesWidget : MonoBehaviour
{
    public PageScrollView bagPageScrollView;
    private PageDataManager<ItemData> mPageDataManager;
    /// <summary>
    /// False until the first matching ack after a reset, which alone sets the server total for the
    /// current filter.
    /// </summary>
    private bool mIsInitPageScrollView;

    /// <summary>
    /// The six filter buttons. OnDressBtnClick tells them apart by reference and maps each one to a
    /// single ItemTabSubType.
    /// </summary>
    public GameObject allDressBtn;
    public GameObject hairBtn;
    public GameObject upClothesBtn;
    public GameObject underClothesBtn;
    public GameObject taoZhuangBtn;
    public GameObject zhuangBanBtn;

    /// <summary>
    /// Sibling paging bar; this widget assigns its controller and tab filter, and updates the
    /// subtype on every filter click.
    /// </summary>
    private BagPageTabWidget mTabManagerWidget;
    private MainSceneBagPanel mMainSceneBagPanel;

    ItemTabType itemType;
    ItemTabSubType itemSubType;

    /// <summary>
    /// Records only items that have been rendered in a row, keyed by itemid. The wear-change
    /// handler uses it to find the instance to remove.
    /// </summary>
    Dictionary<int, ItemData> bagClothesItemMap = new Dictionary<int, ItemData>();

    /// <summary>
    /// Paired with OnDisable, so package acks and wear changes are handled only while the tab is
    /// active.
    /// </summary>
    void OnEnable()
    {
        AddNetEvents();
    }


    // Use this for initialization
    void Start()
    {
        InitComponet();
        AddBtnEvents();

        mMainSceneBagPanel = NGUITools.FindInParents<MainSceneBagPanel>(this.gameObject);
    }

    void OnDisable()
    {
        RomoveNetEvents();
    }

    void OnDestroy()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitComponet()
    {

        // Each worn item is registered with BagChangeItemManager under its wear position before
        // any page is requested.
        for (int index = 0; index < Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata.wearitems.Count; index++)
        {
            ImageData.WearItem tmpItem = Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata.wearitems[index];
            Framework.Singleton<Assets.Scripts.Scenes.Main.PopWidget.Bag.BagChangeItemManager>.Instance.SelectNewBagItem((EnumWearPosition)tmpItem.pos, tmpItem.itemid);
        }


        // The type stays Cloth throughout; only the subtype changes, starting at Min, the filter
        // used by the all button.
        itemType = ItemTabType.ItemTabType_Cloth;
        itemSubType = ItemTabSubType.ItemTabSubType_Min;

		mTabManagerWidget = transform.parent.Find("down_widget").GetComponent<BagPageTabWidget>();

        // Created once, so later filter clicks reuse the same manager and scroll view binding.
        if (mPageDataManager == null)
        {
            mPageDataManager = new PageDataManager<ItemData>
            (
                bagPageScrollView,
                this.RequestServerData,
                this.OnPageIndexUpdateFromPagaDataManager,
                this.OnRefreshItemFromPageDataManager,
                this.OnBagItemClick
            );


        }


        mTabManagerWidget.PageDataManagerControler = mPageDataManager;
        mTabManagerWidget.ItemTabType = itemType;
        mTabManagerWidget.ItemTabSubType = itemSubType;


        // The reset comes before the first request so the first matching ack sets the total.
        ResetRecordData();
        // Asks for two pages from position 0, 8 items with four per page.
        BagCommonManager.SendGetPackageRequestToServer(
         0,
         BagCommonManager.ClothItemCountPerPage * 2,
         itemType,
         itemSubType,
         PageTurningType.PageTurningType_Normal);


        if (mPageDataManager != null)
        {
            mTabManagerWidget.SetPageIndexData(
                mPageDataManager.GetClientCurrentPageIndex(),
                mPageDataManager.ClientMaxPageIndex);
        }

    }

    private void AddBtnEvents()
    {
        UIEventListener.Get(allDressBtn).onClick = this.OnDressBtnClick;
        UIEventListener.Get(hairBtn).onClick = this.OnDressBtnClick;
        UIEventListener.Get(upClothesBtn).onClick = this.OnDressBtnClick;
        UIEventListener.Get(underClothesBtn).onClick = this.OnDressBtnClick;
        UIEventListener.Get(taoZhuangBtn).onClick = this.OnDressBtnClick;
        UIEventListener.Get(zhuangBanBtn).onClick = this.OnDressBtnClick;
    }

    private void AddNetEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtGetPackageItemListAck += Instance_GetPackageItemListRsp;
        Singleton<EventBindingManager>.Instance.EvtGlobalNotifyPlayerWearChange += Instance_EvtGlobalNotifyPlayerWearChange;
    }

    private void RomoveNetEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtGetPackageItemListAck -= Instance_GetPackageItemListRsp;
        Singleton<EventBindingManager>.Instance.EvtGlobalNotifyPlayerWearChange -= Instance_EvtGlobalNotifyPlayerWearChange;
    }

    /// <summary>
    /// Rewinds the page manager, shows 0/0 and lets the next matching ack re-read the total. Both
    /// the manager and the bar must already be assigned.
    /// </summary>
    private void ResetRecordData()
    {

        mIsInitPageScrollView = false;

        mPageDataManager.ResetToBeginning();

        mTabManagerWidget.SetPageIndexData(
            0, 0);
    }

    private void OnRefreshItemFromPageDataManager(GameObject item, ItemData data)
    {
        BagClothesItem mBagClothesWidget = item.GetComponent<BagClothesItem>();


        // A row with no config entry gets no data, no map entry and no highlight.
        if (Singleton<ConfigItemListManager>.Instance.GetItem(data.itemid) == null)
        {
            return;
        }


        mBagClothesWidget.SetItemData(data);

        // Insert on first render; otherwise overwrite with the newer data.
        if (!bagClothesItemMap.ContainsKey(data.itemid))
            bagClothesItemMap.Add(data.itemid, data);
        else
            bagClothesItemMap[data.itemid] = data;

        Assets.Scripts.Datas.ConfigDatas.ItemListData itemData = Singleton<ConfigItemListManager>.Instance.GetItem(data.itemid);

        // The row is highlighted and re-selected only when the manager's selection for the item's
        // WearPos equals this item. A row whose position has no selection, or holds a different
        // item, is left untouched.
        if (Framework.Singleton<Assets.Scripts.Scenes.Main.PopWidget.Bag.BagChangeItemManager>.Instance.RoleSelectItemMap.ContainsKey((EnumWearPosition)((int)itemData.WearPos)))
        {
            int itemID = Framework.Singleton<Assets.Scripts.Scenes.Main.PopWidget.Bag.BagChangeItemManager>.Instance.RoleSelectItemMap[(EnumWearPosition)((int)itemData.WearPos)];
            if (itemID == data.itemid)
            {
                mBagClothesWidget.setSelectBackgroudActive(true);
                Framework.Singleton<Assets.Scripts.Scenes.Main.PopWidget.Bag.BagChangeItemManager>.Instance.SelectNewBagItem((EnumWearPosition)itemData.WearPos, data.itemid);
            }
        }


    }

    private void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
    {
        mTabManagerWidget.SetPageIndexData(
            NowPageIndex,
            MaxPageIndex);
    }

    


    private void OnBagItemClick(GameObject sender)
    {

    }



    /// <summary>
    /// Fetches eight items from position pageIndex × 4; for example, page 2 begins at item 8.
    /// </summary>
    private void RequestServerData(int pageIndex)
    {
        BagCommonManager.SendGetPackageRequestToServer(
        pageIndex * BagCommonManager.ClothItemCountPerPage,
        BagCommonManager.ClothItemCountPerPage * 2,
        itemType,
        itemSubType,
        PageTurningType.PageTurningType_Normal);
    }



    /// <summary>
    /// Plays a fixed sound effect, then sets the visual state and the subtype filter for the
    /// clicked button.
    /// </summary>
    private void OnDressBtnClick(GameObject sender)
    {


        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(502);
        UISprite allDDressSprite = allDressBtn.transform.GetComponent<UISprite>();
        UISprite hairSprite = hairBtn.transform.GetComponent<UISprite>();
        UISprite upClothesSprite = upClothesBtn.transform.GetComponent<UISprite>();
        UISprite underClothesSprite = underClothesBtn.transform.GetComponent<UISprite>();
        UISprite taoZhuangSprite = taoZhuangBtn.transform.GetComponent<UISprite>();
        UISprite zhuangBanSprite = zhuangBanBtn.transform.GetComponent<UISprite>();


        // All six sprites are reset to their unselected names before the clicked one switches to
        // its selected variant, so only that button looks selected.
        allDDressSprite.spriteName = "shop_background_fenlei_all";
        hairSprite.spriteName = "shop_background_fenlei_hair";
        upClothesSprite.spriteName = "shop_background_fenlei_shangyi";
        underClothesSprite.spriteName = "shop_background_fenlei_xiayi";
        taoZhuangSprite.spriteName = "shop_background_fenlei_taozhuang";
        zhuangBanSprite.spriteName = "shop_background_fenlei_zhuangban";

        // Paging is reset before the subtype changes, so the next matching ack re-reads the total
        // for the new filter.
        ResetRecordData();
        if (sender.Equals(allDressBtn))
        {
            allDDressSprite.spriteName = "shop_background_fenlei_xuanzhong_all";
            itemSubType = ItemTabSubType.ItemTabSubType_Min;

        }
        else if (sender.Equals(hairBtn))
        {
            hairSprite.spriteName = "shop_background_fenlei_xuanzhong_hair";
            itemSubType = ItemTabSubType.ItemTabSubType_Hair;

        }
        else if (sender.Equals(upClothesBtn))
        {
            upClothesSprite.spriteName = "shop_background_fenlei_xuanzhong_shangyi";
            itemSubType = ItemTabSubType.ItemTabSubType_UpperGarment;

        }
        else if (sender.Equals(underClothesBtn))
        {
            underClothesSprite.spriteName = "shop_background_fenlei_xuanzhong_xiayi";
            itemSubType = ItemTabSubType.ItemTabSubType_LowerGarment;

        }
        else if (sender.Equals(taoZhuangBtn))
        {
            taoZhuangSprite.spriteName = "shop_background_fenlei_xuanzhong_taozhuang";
            itemSubType = ItemTabSubType.ItemTabSubType_Suit;

        }
        else if (sender.Equals(zhuangBanBtn))
        {
            zhuangBanSprite.spriteName = "shop_background_fenlei_xuanzhong_zhuangban";
            itemSubType = ItemTabSubType.ItemTabSubType_Dress;

        }

        // The bar receives the new subtype so its First and Last requests use the same filter.
        mTabManagerWidget.ItemTabType = itemType;
        mTabManagerWidget.ItemTabSubType = itemSubType;
        // Requests the first two pages of the newly chosen subtype.
        BagCommonManager.SendGetPackageRequestToServer(
        0,
        BagCommonManager.ClothItemCountPerPage * 2,
        itemType,
        itemSubType,
        PageTurningType.PageTurningType_Normal);

    }






    private void Instance_GetPackageItemListRsp(GetPackageItemListAck rsp)
    {
        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG,
            "Instance_GetPackageItemListRsp==" + rsp.type);
        // The subtype check drops stale acks. For example, after switching from Hair to Suit, a
        // late Hair ack is ignored.
        if (rsp.result == 0 && rsp.type == (int)itemType && rsp.subtype == (int)itemSubType)
        {
            if (!mIsInitPageScrollView)
            {
                mPageDataManager.SetSeverDataCountInfo(rsp.total, BagCommonManager.ClothItemCountPerPage);
                mIsInitPageScrollView = true;
            }

            if (rsp.turningtype == PageTurningType.PageTurningType_Normal)
            {
                mPageDataManager.AddData(rsp.items);
            }
            else
            {
                SpecialOperate(rsp.turningtype, rsp.items);
            }


        }


    }

    /// <summary>
    /// First maps to JumpingPage(items, true) and Last to JumpingPage(items, false); other turning
    /// types are ignored.
    /// </summary>
    private void SpecialOperate(PageTurningType pageTurningType, List<ItemData> items)
    {
        if (pageTurningType == PageTurningType.PageTurningType_First)
        {
            mPageDataManager.JumpingPage(items, true);
        }
        else if (pageTurningType == PageTurningType.PageTurningType_Last)
        {
            mPageDataManager.JumpingPage(items, false);
        }
    }

    /// <summary>
    /// Only itemId is used; wearpos and wearActive are ignored. An item never rendered is absent
    /// from the map and stays in the list. A rendered item is removed from DataCollection, the view
    /// is refreshed, and then its map entry is dropped.
    /// </summary>
    void Instance_EvtGlobalNotifyPlayerWearChange(int wearpos, int itemId, bool wearActive)
    {
        if (bagClothesItemMap.ContainsKey(itemId))
        {
            Framework.Singleton<Assets.Scripts.Manager.Common.EventBindingManager>.Instance.DoChangeBagWearItemSelectState(0, 0);
            mPageDataManager.DataCollection.Remove(bagClothesItemMap[itemId]);
            mPageDataManager.RefreshPageScrollView();
            bagClothesItemMap.Remove(itemId);
        }
    }
}
