/*
 * Runs the shop panel. It keeps a shopping cart keyed by wear position, restores the player's worn
 * outfit on the scene avatar, and opens a shopping-cart pop widget after the server checks the
 * chosen items. Start finds the parent MainScene, fills the wear-position list, and wires the
 * buttons and the CheckUserBuyItemAck handler, which OnDestroy removes. Multi-buy sends the cart's
 * item ids to the server. The reply keeps items in the accepted states, asks for confirmation when
 * some were excluded, then loads a cloth or prop cart prefab into PopPanel. Closing, or switching
 * to the bag, restores the outfit and destroys the panel.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart;
using Framework;
using Framework.UI;
using Framework.Unity;
using lobby;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
	public class MainSceneShopPanel : MonoBehaviour
	{
		public UIButton BagButton;
		public UIButton CloseButton;
		public UIButton RestoreButton;
		public UIButton MultiMayButton;
		public GameObject PopPanel;
		public GameObject AdvGridGo;

		public ShopPropsDetailPanel PropDetailPanel;
		public List<UIToggle> ToggleBtn;

		MainScene mMainScene;
		/// <summary>
		/// Set through OpenChoicePanelDirect. InitComponent reads it in Start, so the call must
		/// come before Start to take effect.
		/// </summary>
		bool mIsOpenChoiceDirect;

		//购物车数据
		private Dictionary<Int16, int> mShoppingCart = new Dictionary<Int16, int>();
		/// <summary>
		/// Filled once in InitComponent. RestoreRoleCloth clears each of these positions except the
		/// face.
		/// </summary>
		private List<EnumWearPosition> AllEnumWearPosition = new List<EnumWearPosition>();

		#region Life Circle

		private void Start()
		{
			InitComponent();
			AddBtnEvents();
			AddNetEvents();
		}

		private void OnDestroy()
		{
			RemoveNetEvents();
		}

		private void InitComponent()
		{
			mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
			InitWearPositionList();
			// Needs at least two toggles. The first is on unless direct choice was requested, in
			// which case the second is on.
			ToggleBtn[0].value = ! mIsOpenChoiceDirect;
			ToggleBtn[1].value = mIsOpenChoiceDirect;
		}

		public MainScene GteManScene()
		{
			return mMainScene;
		}

		public void OpenChoicePanelDirect(bool isChoice = true)
		{
			mIsOpenChoiceDirect = isChoice;
		}
		#endregion

		#region Add Event or Net Event or Init
		private void AddBtnEvents()
		{
			UIEventListener.Get(BagButton.gameObject).onClick = OnBagButtonClick;
			UIEventListener.Get(CloseButton.gameObject).onClick = OnCloseButtonClick;
			UIEventListener.Get(RestoreButton.gameObject).onClick = OnRestoreButtonClick;
			UIEventListener.Get(MultiMayButton.gameObject).onClick = OnMultiMayButtonClick;

			for (int i = 0; i < ToggleBtn.Count; i++)
			{
				UIEventListener.Get(ToggleBtn[i].gameObject).onClick = OnToggleButtonClick;
			}
		}

		private void AddNetEvents()
		{
			var Instance = NetworkAccessFacade.Instance;
			Instance.EvtCheckUserBuyItemAck += Instance_EvtCheckUserBuyItemAck;
		}

		private void RemoveNetEvents()
		{
			var Instance = NetworkAccessFacade.Instance;
			Instance.EvtCheckUserBuyItemAck -= Instance_EvtCheckUserBuyItemAck;

		}

		private void InitWearPositionList()
		{
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_HAIR);
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_CLOTH_UP);
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_CLOTH_DOWN);
			AllEnumWearPosition.Add(EnumWearPosition.WAER_POS_FACE);
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_MASK);
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_FINGER);
			AllEnumWearPosition.Add(EnumWearPosition.WEAR_POS_BACK);
		}
		#endregion

		#region Handle UI
		private void OnToggleButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(503);
		}

		private void OnBagButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(502);
			// Clears the cart and restores the outfit before leaving. The sender argument is
			// ignored.
			OnRestoreButtonClick(gameObject);
			mMainScene.SwitchBagPanel();
			// Destroying the panel also triggers OnDestroy, which unsubscribes the network
			// handler.
			DestroyImmediate(gameObject);
		}

		private void OnCloseButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(506);
			RestoreRoleCloth();
			mMainScene.FromShopSwitchToMainPanel();
			DestroyImmediate(gameObject);
		}

		private void OnRestoreButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(502);
			RemoveAllShop();
			RestoreRoleCloth();
		}

		/// <summary>
		/// First strips every listed position except the face by passing null equipment, then
		/// reapplies each item in UserInfo.imagedata.wearitems at its stored position. This removes
		/// try-on items the player does not actually wear.
		/// </summary>
		private void RestoreRoleCloth()
		{
			EnumRoleSex nextSexType = EnumRoleSex.Girl;
			if (PlayerInfoManager.Instance.UserInfo.ismale)
			{
				nextSexType = EnumRoleSex.Boy;
			}
			else
			{
				nextSexType = EnumRoleSex.Girl;
			}

			foreach (EnumWearPosition ewp in AllEnumWearPosition)
			{
				if (ewp != EnumWearPosition.WAER_POS_FACE)
				{
					ChangeEquipment(nextSexType, ewp, null);
				}
			}
			List<common.UserInfo.ImageData.WearItem> wearItems = PlayerInfoManager.Instance.UserInfo.imagedata.wearitems;
			foreach (common.UserInfo.ImageData.WearItem wearItem in wearItems)
			{
				// The stored position is cast straight to EnumWearPosition, and the config lookup
				// result is passed on as returned.
				ChangeEquipment(nextSexType, (EnumWearPosition)wearItem.pos, ConfigEquipmentManager.Instance.GetById(wearItem.itemid));
			}
		}

		void OnMultiMayButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(502);

			// An empty cart sends no request.
			if (mShoppingCart.Count == 0)
			{
				return;
			}

			CheckUserBuyItemReq req = new CheckUserBuyItemReq();
			foreach (KeyValuePair<Int16, int> item in mShoppingCart)
			{
				// Only item ids are sent; the wear-position keys are not part of the request.
				req.items.Add(item.Value);
			}

			NetworkAccessFacade.Instance.SendCheckUserBuyItemReq(req);
			
		}

		void OnShopTabButtionChangeCallback()
		{
		}

		public void SwitchToShoppingCart(List<int> items, bool isCloth = true)
		{
			// isCloth picks both the prefab name and the placement. The prop cart sits 148 units
			// below the panel origin.
			string fileName = isCloth ? "shopping_cart_widget" : "shopping_cart_daojuwidget";
			GameObject shoppingCardGo = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", fileName), fileName, PopPanel);
			shoppingCardGo.transform.localPosition = isCloth ? Vector3.zero : new Vector3(0, -148, 0);
			ShoppingCartWidget Script = shoppingCardGo.GetComponent<ShoppingCartWidget>();
			Script.AddShopItem(items);
			// The background sprite shown behind the cart is hidden again by SwitchToShopPanel.
			PopPanel.transform.FindChild("panel_backgroud_sprite").gameObject.SetActive(true);
		}

		public void SwitchToShopPanel()
		{
			PopPanel.transform.FindChild("panel_backgroud_sprite").gameObject.SetActive(false);
		}


		/// <summary>
		/// Fills recommend_tex1 to recommend_tex3 from the advertisement configs with ids "1" to
		/// "3". A missing config or asset bundle object leaves that texture unchanged.
		/// </summary>
		private void SetAdvertisementUIInfo()
		{
			for (int i = 1; i <= 3; ++i)
			{
				var TempUITexture = AdvGridGo.transform.FindChild("recommend_tex" + i).GetComponent<UITexture>();
				AdvertisementData mAdvertisementData = ConfigAdvertisementManager.Instance.GetAdvertisementById(i.ToString());
				if (mAdvertisementData != null)
				{
					var mGameObject = AssetBundleManager.Instance.GetGameObjectDataByID(mAdvertisementData.ServerResID);
					if (null != mGameObject)
					{
						var mUITexture = mGameObject.transform.GetComponent<UITexture>();
						TempUITexture.mainTexture = mUITexture.mainTexture;
					}
				}
			}
		}
		#endregion 

		#region Public Method
		public void AddShopToCart(Int16 wearpos, int itemid)
		{
			// Suit and separate pieces exclude each other. For example, a cart holding an upper
			// item 101 and a lower item 102 keeps only the suit once suit 200 is added.
			if (wearpos == (Int16)EnumWearPosition.WEAR_POS_SUIT)
			{
				//如果套装，只能保存一套数据，如果保存了自定义的上衣或裤子，则取消套装,去掉上衣和裤子
				RemoveShopInCart((Int16)EnumWearPosition.WEAR_POS_CLOTH_UP);
				RemoveShopInCart((Int16)EnumWearPosition.WEAR_POS_CLOTH_DOWN);
			}
			else if (wearpos == (Int16)EnumWearPosition.WEAR_POS_CLOTH_UP || wearpos == (Int16)EnumWearPosition.WEAR_POS_CLOTH_DOWN)	//上衣/裤子
			{
				//如果保存了自定义的上衣或裤子，则取消套装
				RemoveShopInCart((Int16)EnumWearPosition.WEAR_POS_SUIT);
			}

			if (mShoppingCart.ContainsKey(wearpos))
			{
				mShoppingCart[wearpos] = itemid;
			}
			else
			{
				mShoppingCart.Add(wearpos, itemid);
			}

		}

		public void RemoveShopInCart(Int16 wearpos)
		{
			mShoppingCart.Remove(wearpos);

		}
		public void RemoveAllShop()
		{
			// Observers are notified before the cart is cleared.
			UnselectMsg msg = new UnselectMsg();
			// Observer Design Pattern Notify other Class remove item sign
			Framework.Singleton<ShopNotifySystem>.Instance.ShopItemNotifySystem.NotifyObserver(msg);
			mShoppingCart.Clear();

		}

		/// <summary>
		/// True only when the position holds exactly this item id.
		/// </summary>
		public bool IsHaveTheShopInCart(Int16 wearpos, int itemid)
		{
			if (!mShoppingCart.ContainsKey(wearpos))
			{
				return false;
			}
			else
			{
				if (mShoppingCart[wearpos] == itemid)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public void ChangeEquipment(EnumRoleSex sextype, EnumWearPosition wearpos, EquipmentData equipmengdata)
		{
			mMainScene.ChangeEquipment(sextype, wearpos, equipmengdata);
		}
		#endregion end

		#region Net Event
		
		/// <summary>
		/// Items in state OPENTIME or OWNER go into the list; any other state sets isHaveOwner. If
		/// several items came back, tip box 35 opens the cart with the remaining items on confirm.
		/// If one item came back, tip box 52 is shown and no cart opens. For example, three items
		/// with one excluded open a two-item cart after confirm. A null items list does nothing.
		/// </summary>
		void Instance_EvtCheckUserBuyItemAck(CheckUserBuyItemAck rsp)
		{
			List<int> itemlist = new List<int>();
			if (rsp.items != null)
			{
				bool isHaveOwner = false;
				foreach(var item in rsp.items)
				{
					if(item.state == CheckUserBuyItemAck.State.OPENTIME ||item.state == CheckUserBuyItemAck.State.OWNER)
					{
						itemlist.Add(item.itemid);
					}
					else
					{
						isHaveOwner = true;
					}
				}

				if (isHaveOwner)
				{
					if (rsp.items.Count > 1)
						ConfigTipBoxManager.Instance.DisplayTipBox(35,1,()=>{TipBoxConfirmHandle(itemlist);});
					else if(rsp.items.Count == 1)
						ConfigTipBoxManager.Instance.DisplayTipBox(52, 1);
				}
				else
				{
					DisplayShoppingCart(itemlist);
				}
			}
		}

		private void TipBoxConfirmHandle(List<int> itemlist)
		{
			DisplayShoppingCart(itemlist);
		}

		private void DisplayShoppingCart(List<int> itemlist)
		{
			// An empty list opens nothing. The cart kind follows only the first item's config
			// Type: 1 opens the cloth cart, anything else the prop cart.
			if (itemlist.Count == 0)
				return;
			ItemListData data = ConfigItemListManager.Instance.GetItem(itemlist[0]);
			SwitchToShoppingCart(itemlist,data.Type == 1);
		}
		#endregion

	}
}
