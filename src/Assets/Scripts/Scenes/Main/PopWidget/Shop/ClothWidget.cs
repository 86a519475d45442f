/*
 * Shows paged clothing items in the shop for one sub-category, chosen by six tab buttons. A
 * PageDataManager is built on the first enable and owns the scroll view. It calls back into this
 * widget to request server pages, report page indices and fill item cells. Requests go out through
 * ShopCommon.SendNetMsg. The GetShopItemListAck handler drops replies whose type or sub-type does
 * not match, records the server total once per reset, then either appends items or jumps to the
 * first or last page. mItemTabSubType and mIsInitPageScrollView tie each reply to the request that
 * matters.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using UnityEngine;
using Assets.Scripts.Manager.Common;
using Framework;
using lobby;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
	public class ClothWidget : ShopWidgetBase
	{
		public PageScrollView ProductPageScrollView;
		/// <summary>
		/// Built lazily in OnEnable and handed to the parent TabManagerWidget, so its page controls
		/// drive this same pager.
		/// </summary>
		private PageDataManager<GetShopItemListAck.Item> mPageDataManager;
		/// <summary>
		/// Set by the first matching reply after a reset. Cleared on disable and on tab switch, so
		/// the next reply records the total again.
		/// </summary>
		private bool mIsInitPageScrollView;

		public GameObject FullButton;
		public GameObject HairButton;
		public GameObject JacketButton;
		public GameObject PantsButton;
		public GameObject SuitButton;
		public GameObject DressButton;

		private TabManagerWidget mTabManagerWidget;
		/// <summary>
		/// Holds the enum's default value until a tab is clicked. OnDisable does not reset it, so
		/// re-enabling requests the last chosen tab.
		/// </summary>
		private ItemTabSubType mItemTabSubType;

		void Awake()
		{
			mTabManagerWidget = NGUITools.FindInParents<TabManagerWidget>(transform);
			// Subscribed here and removed only in OnDestroy, so the handler still receives replies
			// while the widget is disabled.
			AddNetEvent();
		}

		void OnEnable()
		{
			if (mPageDataManager == null)
			{
				mPageDataManager = new PageDataManager<GetShopItemListAck.Item>(ProductPageScrollView,
				RequestServerData,
				OnPageIndexUpdateFromPagaDataManager,
				OnRefreshItemFromPageDataManager,
				OnProductItemClick
				);
			}
			// Reassigned on every enable because the other shop widgets assign their own pager to
			// the same TabManagerWidget.
			mTabManagerWidget.PageDataManagerControler = mPageDataManager;

			mTabManagerWidget.ItemTabType = ItemTabType.ItemTabType_Cloth;
			mTabManagerWidget.ItemTabSubType = mItemTabSubType;
			// Eight per page matches the 8 passed to SetSeverDataCountInfo and the offset
			// multiplier in RequestServerData.
			mTabManagerWidget.ItemCountPerPage = 8;

			// Offset 0 and count 16 request the first two pages of eight.
			ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Cloth, mItemTabSubType, PageTurningType.PageTurningType_Normal, 0, 16);

			if (mPageDataManager != null)
			{
				mTabManagerWidget.PageIndexData.transform.parent.gameObject.SetActive(true);
				mTabManagerWidget.SetPageIndexData(mPageDataManager.GetClientCurrentPageIndex(), mPageDataManager.ClientMaxPageIndex);
			}
		}


		void OnDisable()
		{
			// Resetting here and clearing the flag makes the next enable start from page one and
			// re-read the server total.
			mPageDataManager.ResetToBeginning();
			mIsInitPageScrollView = false;
		}

		void OnDestroy()
		{
			var Instance = NetworkAccessFacade.Instance;
			Instance.EvtGetShopItemListAck -= Instance_EvtGetShopItemListAck;
		}

		void Start()
		{
			InitComponent();
			AddEvent();
		}

		private void InitComponent()
		{
		}

		private void AddEvent()
		{
			UIEventListener.Get(FullButton).onClick = OnTabButtonClick;
			UIEventListener.Get(HairButton).onClick = OnTabButtonClick;
			UIEventListener.Get(JacketButton).onClick = OnTabButtonClick;
			UIEventListener.Get(PantsButton).onClick = OnTabButtonClick;
			UIEventListener.Get(SuitButton).onClick = OnTabButtonClick;
			UIEventListener.Get(DressButton).onClick = OnTabButtonClick;
		}

		private void AddNetEvent()
		{
			var Instance = NetworkAccessFacade.Instance;
			Instance.EvtGetShopItemListAck += Instance_EvtGetShopItemListAck;
		}

		private void OnTabButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(503);

			// Clears the pager and page display before the sub-type changes, so the new sub-type's
			// first reply starts a fresh count.
			mPageDataManager.ResetToBeginning();
			mTabManagerWidget.SetPageIndexData(0, 0);
			mIsInitPageScrollView = false;

			//全身
			if (sender.Equals(FullButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_Min;
			}
			//头发
			else if (sender.Equals(HairButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_Hair;
			}
			//上装
			else if (sender.Equals(JacketButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_UpperGarment;
			}
			//下装
			else if (sender.Equals(PantsButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_LowerGarment;
			}
			//成套
			else if (sender.Equals(SuitButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_Suit;
			}
			//连衣裙
			else if (sender.Equals(DressButton))
			{
				mItemTabSubType = ItemTabSubType.ItemTabSubType_Dress;
			}

			mTabManagerWidget.ItemTabSubType = mItemTabSubType;
			// A sender that matches no button leaves the sub-type unchanged, but the pager is
			// still reset and the request still sent.
			ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Cloth, mItemTabSubType, PageTurningType.PageTurningType_Normal, 0, 16);
			
		}
		public void AddRecommendProduct(List<GetShopItemListAck.Item> productlist)
		{
			mPageDataManager.AddData(productlist);
		}


		/// <summary>
		/// Called by the pager. For example, page 3 gives offset 24 and asks for 16 items, which
		/// covers items 24 to 39.
		/// </summary>
		void RequestServerData(int pageIndex)
		{

			ShopCommon.SendNetMsg(ItemTabType.ItemTabType_Cloth, mItemTabSubType, PageTurningType.PageTurningType_Normal, pageIndex * 8, 16);
		}

		void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
		{
			mTabManagerWidget.SetPageIndexData(NowPageIndex, MaxPageIndex);
		}

		void OnRefreshItemFromPageDataManager(GameObject item, GetShopItemListAck.Item data)
		{
			var Script = item.GetComponent<ShopItem>();
			Script.SetShopItem(data, ShopWidgetType.CLOTH);
		}

		void OnProductItemClick(GameObject sender)
		{
		}


		void Instance_EvtGetShopItemListAck(GetShopItemListAck rsp)
		{
			// Replies for every shop tab arrive here, so other types are ignored.
			if (rsp.type == (int)ItemTabType.ItemTabType_Cloth)
			{
				// Only the first reply after a reset, and only for the current sub-type, sets the
				// total and the page size of 8.
				if (!mIsInitPageScrollView && rsp.subtype == (int)mItemTabSubType)
				{
					mPageDataManager.SetSeverDataCountInfo(rsp.total, 8);
					mIsInitPageScrollView = true;
				}
				// Drops replies for a sub-type left behind by a tab switch that happened after the
				// request was sent.
				if (rsp.subtype == (int)mItemTabSubType)
				{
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
				mPageDataManager.JumpingPage(items,  false);
		}
		#endregion

	}
}
