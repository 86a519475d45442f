/*
 * Shows the recommended shop products as a paged scroll list, fetched from the server four per
 * page. OnEnable builds a PageDataManager once, hands it to the parent TabManagerWidget,
 * subscribes to shop-list acks and requests the first eight items. The manager then calls back to
 * load more pages, to update the page index and to fill each item view. Acks are filtered to type
 * and subtype 0. The first ack fixes the total count, and the page turning type decides whether
 * items are appended or the list jumps to its first or last page.
 */
using Assets.Scripts.Manager;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Assets.Scripts.Scenes.Main.PopWidget.Shop;
using lobby;
using System.Collections.Generic;
using UnityEngine;
using Framework;

public class ChoicenessWidget : MonoBehaviour
{
    public PageScrollView ProductPageScrollView;

    private PageDataManager<GetShopItemListAck.Item> mPageDataManager;
    private bool mIsInitPageScrollView = false;
    private TabManagerWidget mTabManagerWidget;

    void Awake()
    {
        // A TabManagerWidget must exist among the ancestors, because OnEnable uses it without a
        // null check.
        mTabManagerWidget = NGUITools.FindInParents<TabManagerWidget>(transform);
    }

    void OnDestroy()
    {
        
    }
    void OnEnable()
    {
        // The manager is created only on the first enable and is kept across disable and enable,
        // so later enables reuse it and its callbacks.
        if (mPageDataManager == null)
        {
            mPageDataManager = new PageDataManager<GetShopItemListAck.Item>(ProductPageScrollView, RequestServerData, OnPageIndexUpdateFromPagaDataManager, OnRefreshItemFromPageDataManager, OnProductItemClick);
        }

        Singleton<NetworkAccessFacade>.Instance.EvtGetShopItemListAck += Instance_EvtGetShopItemListAck;

        mTabManagerWidget.PageDataManagerControler = mPageDataManager;
        mTabManagerWidget.ItemTabType = ItemTabType.ItemTabType_Min;
        mTabManagerWidget.ItemTabSubType = ItemTabSubType.ItemTabSubType_Min;
        mTabManagerWidget.ItemCountPerPage = 4;

        // The initial request starts at offset 0 and asks for 8 items, which is two pages of four.
        ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Min, ItemTabSubType.ItemTabSubType_Min, PageTurningType.PageTurningType_Normal, 0, 8);

        if (mPageDataManager != null)
        {
            mTabManagerWidget.PageIndexData.transform.parent.gameObject.SetActive(true);
            mTabManagerWidget.SetPageIndexData(mPageDataManager.GetClientCurrentPageIndex(), mPageDataManager.ClientMaxPageIndex);
        }
    }
    void OnDisable()
    {
        // Resetting the list here means every enable starts again from the first page.
        mPageDataManager.ResetToBeginning();

        Singleton<NetworkAccessFacade>.Instance.EvtGetShopItemListAck -= Instance_EvtGetShopItemListAck;

        mIsInitPageScrollView = false;
    }

    public void AddRecommendProduct(List<GetShopItemListAck.Item> productlist)
    {
        mPageDataManager.AddData(productlist);
    }

	private void RequestServerData(int pageIndex)
    {
        // The offset is the page index times the page size of 4, and the count covers two pages;
        // for page index 3 this asks for items 12 to 19.
        ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Min, ItemTabSubType.ItemTabSubType_Min, PageTurningType.PageTurningType_Normal, pageIndex * 4, 8);
    }
    private void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
    {
        mTabManagerWidget.SetPageIndexData(NowPageIndex, MaxPageIndex);
    }
    private void OnRefreshItemFromPageDataManager(GameObject item, GetShopItemListAck.Item data)
    {
        ShopItem tempShopItem = item.GetComponent<ShopItem>();
        tempShopItem.SetShopItem(data, ShopWidgetType.RECOMMEND);
        item.SetActive(true);
    }
    private void OnProductItemClick(GameObject sender)
    {
    }

    void Instance_EvtGetShopItemListAck(GetShopItemListAck rsp)
    {
        if (rsp.type == 0 && rsp.subtype == 0)
        {
            // Only the first matching ack after an enable sets the server total. OnDisable clears
            // the flag, so the next enable records the total again.
            if (!mIsInitPageScrollView)
            {
                mPageDataManager.SetSeverDataCountInfo(rsp.total, 4);
                mIsInitPageScrollView = true;
            }
            // A zero turning type appends the items. The First and Last turning types jump the
            // list, and any other value is ignored in SpecialOperate.
            if (rsp.turningtype == 0)
            {
                AddRecommendProduct(rsp.items);
            }
            else
            {
                SpecialOperate(rsp.turningtype, rsp.items);
            }
        }
    }

    //首页 和 尾页
    private void SpecialOperate(PageTurningType pageTurningType, List<GetShopItemListAck.Item> items)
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
}
