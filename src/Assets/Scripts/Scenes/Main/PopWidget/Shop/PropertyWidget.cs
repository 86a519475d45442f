/*
 * Shows paged prop items (item type, Min sub-type), four per page, through a PageDataManager built
 * on the first enable and handed to the parent TabManagerWidget. It subscribes to
 * GetShopItemListAck in OnEnable and unsubscribes in OnDisable, so it only hears replies while
 * visible. Each enable shows the page controls and requests the first eight items. The first
 * matching reply after a reset records the server total, then items are appended or a first/last
 * jump is applied.
 */
using System.Collections.Generic;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using UnityEngine;
using lobby;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
	public class PropertyWidget : ShopWidgetBase
	{
		public PageScrollView PropPageScrollView;
		private PageDataManager<GetShopItemListAck.Item> mPageDataManager;
		/// <summary>
		/// Cleared in OnDisable so the next enable records the server total again.
		/// </summary>
		private bool mIsInitPageScrollView;
		private TabManagerWidget mTabManagerWidget;

		void Awake()
		{
			mTabManagerWidget = NGUITools.FindInParents<TabManagerWidget>(transform);
		}

		void OnDestroy()
		{
		}

		void OnEnable()
		{
			var Instance = NetworkAccessFacade.Instance;
			Instance.EvtGetShopItemListAck += Instance_EvtGetShopItemListAck;

			if (mPageDataManager == null)
			{
				mPageDataManager = new PageDataManager<GetShopItemListAck.Item>(PropPageScrollView,
				RequestServerData,
				OnPageIndexUpdateFromPagaDataManager,
				OnRefreshItemFromPageDataManager,
				OnProductItemClick);
			}
			mTabManagerWidget.PageDataManagerControler = mPageDataManager;

			mTabManagerWidget.ItemTabType = ItemTabType.ItemTabType_Min;
			mTabManagerWidget.ItemTabSubType = ItemTabSubType.ItemTabSubType_Min;
			// Four per page matches the 4 passed to SetSeverDataCountInfo and the offset
			// multiplier in RequestServerData.
			mTabManagerWidget.ItemCountPerPage = 4;

			// Offset 0 and count 8 request the first two pages of four.
			ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Item, ItemTabSubType.ItemTabSubType_Min, PageTurningType.PageTurningType_Normal, 0, 8);


			if (mPageDataManager != null)
			{
				mTabManagerWidget.PageIndexData.transform.parent.gameObject.SetActive(true);
				mTabManagerWidget.SetPageIndexData(mPageDataManager.GetClientCurrentPageIndex(), mPageDataManager.ClientMaxPageIndex);
			}
		}

		void OnDisable()
		{
			mPageDataManager.ResetToBeginning();
			mIsInitPageScrollView = false;
			var Instance = NetworkAccessFacade.Instance;
			// Pairs with the subscription in OnEnable, which is why OnDestroy has nothing to undo.
			Instance.EvtGetShopItemListAck -= Instance_EvtGetShopItemListAck;
		}

		public void AddRecommendProduct(List<GetShopItemListAck.Item> productlist)
		{
			mPageDataManager.AddData(productlist);
		}


		void RequestServerData(int pageIndex)
		{

			// For example, page 2 gives offset 8 and asks for 8 items, which covers items 8 to 15.
			ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Item, ItemTabSubType.ItemTabSubType_Min, PageTurningType.PageTurningType_Normal, pageIndex * 4, 8);
		}

		void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
		{
			mTabManagerWidget.SetPageIndexData(NowPageIndex, MaxPageIndex);
		}

		void OnRefreshItemFromPageDataManager(GameObject item, GetShopItemListAck.Item data)
		{
			var Script = item.GetComponent<ShopItem>();
			Script.SetShopItem(data, ShopWidgetType.RECOMMEND);
			// The cell is activated after it is filled.
			item.SetActive(true);
		}

		void OnProductItemClick(GameObject sender)
		{
		}


		void Instance_EvtGetShopItemListAck(GetShopItemListAck rsp)
		{
			// Only replies for the item type and Min sub-type are handled; all others are ignored.
			if (rsp.type == (int)ItemTabType.ItemTabType_Item && rsp.subtype == (int)ItemTabSubType.ItemTabSubType_Min)
			{
				if (!mIsInitPageScrollView)
				{
					mPageDataManager.SetSeverDataCountInfo(rsp.total, 4);
					mIsInitPageScrollView = true;
				}

				if ((int)rsp.turningtype == (int)PageTurningType.PageTurningType_Normal)
				{
					AddRecommendProduct(rsp.items);
				}
				else
				{
					SpecialOperate(rsp.turningtype, rsp.items);
				}
			}
		}

		#region 私有方法
		/// <summary>
		/// First jumps with true and Last with false. Any other turning type is ignored.
		/// </summary>
		private void SpecialOperate(PageTurningType pageTurningType, List<lobby.GetShopItemListAck.Item> items)
		{
			if (pageTurningType == PageTurningType.PageTurningType_First)
				mPageDataManager.JumpingPage(items, true);
			else if (pageTurningType == PageTurningType.PageTurningType_Last)
				mPageDataManager.JumpingPage(items, false);
		}
		#endregion
	}
}
