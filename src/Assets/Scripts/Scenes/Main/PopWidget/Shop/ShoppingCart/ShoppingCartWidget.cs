/*
 * Hosts the shopping cart popup. It builds one ShoppingCartItemUI row per item id, keeps the
 * diamond, ticket and gold totals that rows push in through IncrementMoney and DecrementMoney, and
 * sends a purchase request for the checked rows. The diamond and ticket totals live in the label
 * text and are parsed back with int.Parse on each change, so Awake resets them to "0" first. The
 * VIP member discount scales every diamond and ticket amount added or removed, and it is refreshed
 * whenever the global user info changes. Closing returns to whichever shop, bag or player info
 * panel contains the cart, then destroys it together with its rows.
 */
using System;
using System.Timers;
using System.Security;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Framework;
using Assets.Scripts.Datas.ConfigDatas;
using Framework.OSAbstract;
using Framework.UI;

using UnityEngine;

using Assets.Scripts.Scenes.Common;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget;
using Assets.Scripts.Scenes.Game.PopWidget;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart
{
    public class ShoppingCartWidget : MonoBehaviour
    {
        #region UI属性
        public UIButton CloseButton;
        public UIButton SettleAccountsButton;
        public UIGrid ShoppingCartGrid;

        public UILabel TotalDiamond;
        public UILabel TotalTicket;
        public UILabel RemainDiamond;
        public UILabel RemainTicket;
        public UILabel TotalGetGold; // 交易完成软妹币总计。
        public UILabel VIPLabel; // VIP。
        #endregion

        #region 其他属性
        /// <summary>
        /// Row objects in creation order; settlement reads their components and OnDestroy destroys
        /// them.
        /// </summary>
        private List<GameObject> mShoppingCartItems = new List<GameObject>();
        private MainSceneShopPanel mShopPanel;
        private MainSceneBagPanel mBagPanel;
        private GamePlayerInfoWidget mGamePlayerInfoPanel;        
        /// <summary>
        /// The gold total is kept as an int because its label holds GetSimpleCoinString's formatted
        /// text rather than a plain number.
        /// </summary>
        private int mTotalGetGold;
        /// <summary>
        /// Multiplier applied to diamond and ticket amounts. A value of 1 means no discount, and
        /// InitVIPLabelShow sets it from the VIP discount percentage.
        /// </summary>
        private float mMemberDiscount = 1;
        #endregion

        #region MonoBehaviour方法
        private void Awake()
        {
            // Runs before any rows are added, so the total labels already hold a parseable "0"
            // when the first IncrementMoney arrives.
            ResetCountLabel();
        }
        private void Start()
        {
            InitComponent();
            AddEvent();
        }

        private void OnDestroy()
        {
            // DestroyImmediate removes each row at once rather than at the end of the frame.
            foreach (GameObject item in mShoppingCartItems)
            {
                UnityEngine.Object.DestroyImmediate(item);
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Creates a row for each id in order: type 1 items use the clothing prefab and all others
        /// use the prop prefab. Ids missing from itemlist are logged and skipped, but they still
        /// use up their index in the object name. SetItemUI runs straight after Instantiate, before
        /// the row's Start, which relies on it.
        /// </summary>
        public void AddShopItem(List<int> items)
        {
            string prefabName = string.Empty;
            for (int i = 0; i < items.Count; i++)
            {
                ItemListData itemListData = ConfigItemListManager.Instance.GetItem(items[i]);
                if (null == itemListData)
                {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", items[i]));                    
                    continue;
                }

                prefabName = (1 == itemListData.Type ? "shopping_cart_item" : "shopping_cart_item_daoju");
                GameObject prefabObj = Resources.Load("Prefab/PopWidget/LobbyItem/" + prefabName) as GameObject;
                GameObject obj = Instantiate(prefabObj) as GameObject;

                obj.transform.parent = this.ShoppingCartGrid.transform;
                obj.name = string.Format("{0}_{1}", prefabName, i);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;

                this.mShoppingCartItems.Add(obj);

                ShoppingCartItemUI shoppingCartItemUI = obj.GetComponent<ShoppingCartItemUI>();
                shoppingCartItemUI.SetItemUI(items[i]);
                // Only the final id of a list with two or more entries is flagged; a single-item
                // cart leaves IsLastItem false.
                if (((i == (items.Count - 1)) && items.Count > 1))
                {
                    shoppingCartItemUI.IsLastItem = true;
                }
            }

            // Lays out the new children once all rows are parented to the grid.
            this.ShoppingCartGrid.Reposition();
        }

        /// <summary>
        /// Adds a row's price to the total for its currency after the member discount, truncated to
        /// an int, and adds the undiscounted gold. Example: with a discount of 0.8 and money of 99
        /// the result is 79.2, so 79 is added. Each call also refreshes that currency's
        /// remaining-balance label from the player's current funds. GOLDEN amounts change neither
        /// currency total, only the gold total.
        /// </summary>
        public void IncrementMoney(MoneyTypeEnum moenytype,int money,int getgold)
        {
            float newMoney = money * mMemberDiscount;

            if (moenytype == MoneyTypeEnum.DIAMOND)
            {
                int totalDiamondValue = int.Parse(TotalDiamond.text);
                totalDiamondValue = totalDiamondValue + (int)newMoney;
                TotalDiamond.text = totalDiamondValue.ToString();
            }
            else if (moenytype == MoneyTypeEnum.TICKET)
            {
                float totalTikcetValue = int.Parse(TotalTicket.text);
                totalTikcetValue = totalTikcetValue + (int)newMoney;
                TotalTicket.text = totalTikcetValue.ToString();
            }


            if (moenytype == MoneyTypeEnum.DIAMOND)
            {
                RemainDiamond.text = PlayerInfoManager.Instance.UserInfo.currencydata.diamond.ToString();
            }
            else if (moenytype == MoneyTypeEnum.TICKET)
            {
                RemainTicket.text = PlayerInfoManager.Instance.UserInfo.currencydata.ticket.ToString();
            }

            
            this.mTotalGetGold += getgold;
            this.TotalGetGold.text = CommonFuncManager.Instance.GetSimpleCoinString(this.mTotalGetGold);
        }

        /// <summary>
        /// Mirror of IncrementMoney with the same discount and truncation, so a matching add and
        /// remove cancel out while the discount is unchanged. The currency totals and the gold
        /// total are clamped at zero instead of going negative.
        /// </summary>
        public void DecrementMoney(MoneyTypeEnum moenytype, int money, int getgold)
        {
            float newMoney = money * mMemberDiscount;    

            if (moenytype == MoneyTypeEnum.DIAMOND)
            {
                float totalDiamondValue = int.Parse(TotalDiamond.text);
                totalDiamondValue = totalDiamondValue - (int)newMoney;
                if (totalDiamondValue < 0)
                {
                    totalDiamondValue = 0;
                }
                TotalDiamond.text = totalDiamondValue.ToString();
            }
            else if (moenytype == MoneyTypeEnum.TICKET)
            {
                float totalTikcetValue = int.Parse(TotalTicket.text);
                totalTikcetValue = totalTikcetValue - (int)newMoney;

                if (totalTikcetValue < 0)
                {
                    totalTikcetValue = 0;
                }
                TotalTicket.text = totalTikcetValue.ToString();
            }


            if (moenytype == MoneyTypeEnum.DIAMOND)
            {
                RemainDiamond.text = PlayerInfoManager.Instance.UserInfo.currencydata.diamond.ToString();
            }
            else if (moenytype == MoneyTypeEnum.TICKET)
            {
                RemainTicket.text = PlayerInfoManager.Instance.UserInfo.currencydata.ticket.ToString();
            }

            
            this.mTotalGetGold -= getgold;
            if (this.mTotalGetGold < 0) { this.mTotalGetGold = 0; }
            this.TotalGetGold.text = CommonFuncManager.Instance.GetSimpleCoinString(this.mTotalGetGold);
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitComponent()
        {
            mShopPanel = NGUITools.FindInParents<MainSceneShopPanel>(gameObject);
            mBagPanel = NGUITools.FindInParents<MainSceneBagPanel>(gameObject);
            mGamePlayerInfoPanel = NGUITools.FindInParents<GamePlayerInfoWidget>(gameObject);
            InitVIPLabelShow();
            // The VIP label and discount are recomputed on every global user info change until
            // OnDisable removes the handler.
            EventBindingManager.Instance.EvtGlobalUserInfoChanged += InitVIPLabelShow;
        }
        void OnDisable()
        {
            EventBindingManager.Instance.EvtGlobalUserInfoChanged -= InitVIPLabelShow;
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void AddEvent()
        {
            UIEventListener.Get(this.CloseButton.gameObject).onClick = OnCloseButtonClick;
            UIEventListener.Get(this.SettleAccountsButton.gameObject).onClick = OnSettleAccountsButtonClick;
        }

        /// <summary>
        /// 重置数量标签
        /// </summary>
        private void ResetCountLabel()
        {
            RemainDiamond.text = "0";
            RemainTicket.text = "0";
            TotalDiamond.text = "0";
            TotalTicket.text = "0";
        }

        private void OnCloseButtonClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
            Close();
        }

        /// <summary>
        /// Builds one purchase entry per checked row. Clothing sends its chosen validity and a
        /// count of 1, and other items send validity 0 and the row's quantity. No request is sent
        /// when nothing is checked.
        /// </summary>
        private void OnSettleAccountsButtonClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

            lobby.BuyItemReq buyItemReq = new lobby.BuyItemReq();
            foreach (GameObject obj in mShoppingCartItems)
            {
                ShoppingCartItemUI shoppingCartUI = obj.GetComponent<ShoppingCartItemUI>();
                ItemListData item = shoppingCartUI.ItemData;

                // 首先判断该物品是否被打钩。
                if (!shoppingCartUI.IsMayCheckBox.value)
                {
                    continue;
                }

                lobby.BuyItemReq.BuyItem buyItData = new lobby.BuyItemReq.BuyItem()
                {
                    itemid = item.ID,
                    validity = (item.Type == 1 ? shoppingCartUI.DayToHour() : 0),
                    renewal = false,
                    count = (item.Type == 1 ? 1 : shoppingCartUI.mPropCount),
                };

                // 物品满足所有条件。允许购买。
                buyItemReq.items.Add(buyItData);
            }

            // 如果购买的商品为就为空，表示没有选择购置的物品。
            if (buyItemReq.items.Count > 0)
                NetworkAccessFacade.Instance.SendBuyItemReq(buyItemReq);

            // The current totals are handed over whether or not a request was sent.
            GlobalTishikuangBangzu.Instance.AddZuanshiAndliQuanNeedCount(int.Parse(TotalDiamond.text), int.Parse(TotalTicket.text));

            // The cart closes only when both remaining balances cover both totals; otherwise it
            // stays open with its selections.
            if (int.Parse(RemainDiamond.text) >= int.Parse(TotalDiamond.text) && int.Parse(RemainTicket.text) >= int.Parse(TotalTicket.text))
            {
                // 清空购物车。
                Close();
            }
        }

        /// <summary>
        /// Returns to the first containing panel found, checking shop, then bag, then player info,
        /// and then destroys the cart; OnDestroy removes the rows with it.
        /// </summary>
        private void Close()
        {
            if (mShopPanel != null)
            {
                mShopPanel.SwitchToShopPanel();
            }
            else if (mBagPanel != null)
            {
                mBagPanel.SwitchToBagPanel();
            }
            else if (mGamePlayerInfoPanel != null)
            {
                mGamePlayerInfoPanel.ShoppingCartToGamePlayerInfoPanel();
            }

            UnityEngine.Object.DestroyImmediate(gameObject);
        }
     

        /// <summary>
        /// For VIP levels above 0, shows the VIP label and sets the discount. The stored discount
        /// is the percentage paid, so 80 becomes a multiplier of 0.8 and the label shows 100 - 80 =
        /// 20%. A discount of 0 or less leaves mMemberDiscount at its previous value. Levels 1 to 4
        /// take their name from config text, level 5 uses a literal, and any other level formats as
        /// an empty name.
        /// </summary>
        private void InitVIPLabelShow()
        {
            int nVip = PlayerInfoManager.Instance.UserInfo.vipdata.vip;

            if (nVip > 0)
            {
                VIPLabel.gameObject.SetActive(true);

                if ((PlayerInfoManager.Instance.UserInfo.vipdata.discount) > 0)
                {
                    //显示后面除以100
                    this.mMemberDiscount = (float)PlayerInfoManager.Instance.UserInfo.vipdata.discount / 100;
                }

                string vip = null;
                if (nVip == 1)
                {
                    vip = ConfigTxtManager.Instance.getTxtById(101);
                }

                if (nVip == 2)
                {
                    vip = ConfigTxtManager.Instance.getTxtById(102);
                }

                if (nVip == 3)
                {
                    vip = ConfigTxtManager.Instance.getTxtById(103);
                }

                if (nVip == 4)
                {
                    vip = ConfigTxtManager.Instance.getTxtById(104);
                }

                if (nVip == 5)
                {
                    vip = "VIP";
                }
                string goVip = ConfigTxtManager.Instance.getTxtById(105);
                string noDiscount = ConfigTxtManager.Instance.getTxtById(106);
                string discount = ConfigTxtManager.Instance.getTxtById(107);

                // The bracketed hex codes are NGUI color tags, and [-] ends the color.
                vip = string.Format("{0}{1}{2}", "[FF8C00]", vip, "[-]");

                string totalDiscount = string.Format("{0}{1}{2}", "[FFD700]", (100 - PlayerInfoManager.Instance.UserInfo.vipdata.discount), "%[-]");

                vip = string.Format("{0}{1}{2}{3}{4}", goVip, vip, noDiscount, totalDiscount, discount);
                VIPLabel.text = vip;

            }
            else
            {
                // Non-VIP players pay full price.
                this.mMemberDiscount = 1;
                VIPLabel.gameObject.SetActive(false);
            }
        }

        #endregion
    }
}
