/*
 * Drives one row of the shopping cart. It shows an item's icon, name, currency and price, and
 * keeps the parent ShoppingCartWidget's running totals in step with the row's checkbox, validity
 * choice and quantity. The widget instantiates the row prefab and calls SetItemUI before Start
 * runs, so ItemData and the validity map are ready when InitComponent reads them. Items of type 2
 * are counted props with plus and minus buttons, while type 1 items are clothing priced by a
 * chosen validity period. While the row is checked, each price change first removes the row's old
 * amount from the widget and then adds the new one, so the totals follow the row's current price.
 */
using System;
using System.Timers;
using System.Security;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Framework;
using Framework.OSAbstract;
using Framework.UI;

using UnityEngine;

using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Assets.Scripts.Scenes.Common;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart
{
    public class ShoppingCartItemUI : MonoBehaviour
    {
        #region 属性
        #region 防止购买道具数量小于0
        /// <summary>
        /// Lowest quantity a prop row can go down to; OnPropCountButtonClick refuses to decrement
        /// when mPropCount is at or below it.
        /// </summary>
        private const int mPropLimit = 1;
        #endregion

        #region UI属性
        /// <summary>
        /// Currency the row is priced in. SetItemUI overwrites it from the shop table's CoinType,
        /// and it is passed to every IncrementMoney/DecrementMoney call so the widget updates the
        /// matching total.
        /// </summary>
        private MoneyTypeEnum mMoneyType = MoneyTypeEnum.TICKET;
        public UISprite GoodsSprite;
        public UIButton PopupListButton;
        public UIPopupList PopupList;

        public UIToggle IsMayCheckBox;
        public UILabel ItemName;
        public UISprite MoneyTypeSprite;

        public UILabel MoneyLabel;
        /// <summary>
        /// Current price of the whole row in mMoneyType, before any member discount; this is what
        /// the widget adds or removes when the checkbox flips.
        /// </summary>
        private int mMoneyValue;

        public UILabel PresentMoneyLabel;
        /// <summary>
        /// Gold granted by the row's current selection, kept alongside mMoneyValue for the widget's
        /// gold total.
        /// </summary>
        private int mPresentMoney;

        public UIPopupList ValidityPopupList;

        public GameObject IncPropCountButton;
        public GameObject DecPropCountButton;
        public UILabel PropCountLabel;
        #endregion

        #region 其他属性
        /// <summary>
        /// Set by ShoppingCartWidget.AddShopItem after SetItemUI, and only on the final row when
        /// the cart holds more than one; it makes the drop-down open at a different position.
        /// </summary>
        public bool IsLastItem { get; set; }
        private ShoppingCartWidget mShoppingCartWidget;
        /// <summary>
        /// Maps each validity string shown in ValidityPopupList back to the validity value that
        /// keys ShopPrices and is sent in the purchase request. Dictionary.Add throws if two
        /// validities format to the same string.
        /// </summary>
        private Dictionary<string, short> DayToHours = new System.Collections.Generic.Dictionary<string, short>();
        /// <summary>
        /// Quantity for prop rows; it starts at 1 in InitPropOnStart and is sent as the purchase
        /// count for non-clothing items.
        /// </summary>
        public int mPropCount { get; private set; }
        public int ItemId { get; private set; }

        public ItemListData ItemData { get; private set; }
        #endregion
        #endregion

        #region MonoBehaviour方法
        private void Awake()
        {
            // Awake runs when the prefab is instantiated, before the widget can set the flag, so
            // this default does not overwrite it.
            IsLastItem = false;
        }

        private void Start()
        {
            // InitComponent reads ItemData, so SetItemUI must already have run. AddEvent comes
            // after it so the handlers find mShoppingCartWidget set.
            InitComponent();
            AddEvent();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Fills the row from the itemlist and shoplist tables for one id. ItemData is stored
        /// before the null check, so it stays null when the itemlist entry is missing. Only
        /// clothing (type 1) gets validity choices, and they are appended. Calling this again on
        /// the same row appends the same strings again, and DayToHours.Add throws on the repeated
        /// keys.
        /// </summary>
        public void SetItemUI(int itemid)
        {
            ItemId = itemid;

            // The ItemListData.
            ItemListData itemListData = ConfigItemListManager.Instance.GetItem(itemid);
            ItemData = itemListData;
            if (null == itemListData)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", itemid));                
                return;
            }

            // The ShopListData.
            ShopListData shopListData = ConfigShopListManager.Instance.GetItem(itemid);
            if (null == shopListData)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在shoplist表中没有找到这样的ID[{0}]", itemid));                
                return;
            }

            // 改变“道具”或“服饰”的UI显示。
            bool isProp = (itemListData.Type == 2);
            // Type 2 shows the quantity controls and hides the validity list; any other type does
            // the reverse.
            ChangePropOrClothUI(isProp);
            
            UIAtlas atlas = ConfigItemListManager.Instance.GetUIAtlasById(itemListData.ID);
            GoodsSprite.atlas = atlas;
            GoodsSprite.spriteName = itemListData.Icon;
            ItemName.text = itemListData.ItemName;
            // 货币类型。
            if (1 == shopListData.CoinType) {
                MoneyTypeSprite.spriteName = "public_icon_zuanshi";
                mMoneyType = MoneyTypeEnum.DIAMOND;
            } else if (2 == shopListData.CoinType) {
                MoneyTypeSprite.spriteName = "public_icon_quan";
                mMoneyType = MoneyTypeEnum.TICKET;
            } else if (0 == shopListData.CoinType) {
                MoneyTypeSprite.spriteName = "public_icon_jinbib";
                mMoneyType = MoneyTypeEnum.GOLDEN;
            }

            // 可供选择的有效期类型。
            if (1 == itemListData.Type)
            {
                for (int i = 0; i < shopListData.Validitys.Count; i++)
                {
                    string dayitems = ShopCommon.GetShopValidityString(shopListData.Validitys[i]);
                    ValidityPopupList.AddItem(dayitems);
                    // The key is the displayed text, so DayToHour and the change callback can go
                    // from the popup's selected string back to the validity value.
                    DayToHours.Add(dayitems, shopListData.Validitys[i]);
                }
            }
        }

        /// <summary>
        /// Returns the validity value for the popup's current selection. It throws
        /// KeyNotFoundException if the selection is not one of the strings added in SetItemUI. The
        /// widget calls it only for type 1 rows when building the purchase request.
        /// </summary>
        public short DayToHour()
        {
            return DayToHours[ValidityPopupList.value];
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitComponent()
        {
            // The row finds its owning cart by walking up the hierarchy, and every total update
            // goes through this reference.
            mShoppingCartWidget = NGUITools.FindInParents<ShoppingCartWidget>(gameObject);

            // Props start with quantity 1 and the default price; clothing prices are set by the
            // validity callback instead.
            if (2 == ItemData.Type)
            {
                this.ValidityPopupList.gameObject.SetActive(true);
                InitPropOnStart();
            }

            // Attaching UIDragScrollView lets drags that start on the row scroll the parent
            // UIScrollView.
            UIDragScrollView uiDragScrollView = gameObject.AddComponent<UIDragScrollView>();
            uiDragScrollView.scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void AddEvent()
        {
            if (this.PopupListButton != null)
            {
                UIEventListener.Get(this.PopupListButton.gameObject).onClick = OnPopupListButtonClick;
            }

            // Both buttons share one handler, which tells increase from decrease by comparing the
            // sender.
            if (this.IncPropCountButton != null && this.DecPropCountButton != null)
            {
                UIEventListener.Get(this.IncPropCountButton).onClick = OnPropCountButtonClick;
                UIEventListener.Get(this.DecPropCountButton).onClick = OnPropCountButtonClick;
            }


            EventDelegate ed = null;
            ed = new EventDelegate(IsMayToggleValueChangeCallback);
            // The value-change callback moves this row's price into or out of the widget totals;
            // the click handler below only plays a sound.
            IsMayCheckBox.onChange.Add(ed);

            UIEventListener.Get(this.IsMayCheckBox.gameObject).onClick = OnMayCheckBoxClick;

            if (this.ValidityPopupList != null)
            {
                ed = new EventDelegate(ValidityPopupListValueChangeCallback);
                this.ValidityPopupList.onChange.Add(ed);
            }
        }

        /// <summary>
        /// 复选框的点击音效
        /// </summary>
        /// <param name="sender"></param>
        private void OnMayCheckBoxClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(502);
        }

        /// <summary>
        /// 弹出又有效期选择面板
        /// </summary>
        /// <param name="sender"></param>
        private void OnPopupListButtonClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            // The time-select panel is parented next to the cart widget, not inside the row. It
            // receives this row, the validity map and the current selection so it can write a
            // choice back.
            Transform parent = mShoppingCartWidget.transform.parent;
            GameObject obj = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/LobbyItem/shop_cart_day_select_panel", "shop_cart_day_select_panel", parent.gameObject);
            ShoppingCartItemSelectTimePanel selectTimePanel = obj.transform.GetComponent<ShoppingCartItemSelectTimePanel>();
            selectTimePanel.SetPanelData(this,this.DayToHours,this.ValidityPopupList.value);
            PopupList.Show();

            // The last row's drop-down list is moved to a fixed local position instead of opening
            // at its default place.
            if (this.IsLastItem)
            {
                Transform child = this.transform.Find("info_widget/day_sprite/poplist_down_parent/Drop-down List");

                if (child != null)
                {
                    child.localPosition = new Vector3(-437, 109, 0);
                }
            }
        }

        /// <summary>
        /// "复选框"函数
        /// </summary>
        private void IsMayToggleValueChangeCallback()
        {
            // Checked adds the row's current price and gold to the totals, and unchecked removes
            // them. Both branches use the cached mMoneyValue and mPresentMoney, so those must
            // equal what was last added.
            if (IsMayCheckBox.value)
            {
                mShoppingCartWidget.IncrementMoney(mMoneyType, mMoneyValue, mPresentMoney);
            }
            else
            {
                mShoppingCartWidget.DecrementMoney(mMoneyType, mMoneyValue, mPresentMoney);
            }
        }

        /// <summary>
        /// Reprices a clothing row for the selected validity. When the row is checked, the old
        /// price is removed before the fields change and the new price is added after, so the
        /// widget totals move by the difference. Example: switching from 100 to 180 diamonds while
        /// checked subtracts 100 and then adds 180.
        /// </summary>
        public void ValidityPopupListValueChangeCallback()
        {
            short dayhour = this.DayToHours[ValidityPopupList.value];
            ShopListData shopListData = ConfigShopListManager.Instance.GetItem(this.ItemId);
            if (null == shopListData)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在shoplist表中没有找到这样的ID[{0}]", ItemId));
                return;
            }
            if (this.IsMayCheckBox.value) {
                mShoppingCartWidget.DecrementMoney(mMoneyType, mMoneyValue, mPresentMoney);
            }
            
            mMoneyValue = shopListData.ShopPrices[dayhour].CoinCount;
            mPresentMoney = shopListData.ShopPrices[dayhour].GetGold;
            
            // 显示
            MoneyLabel.text = mMoneyValue.ToString();
            PresentMoneyLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mPresentMoney);

            if (this.IsMayCheckBox.value) {
                mShoppingCartWidget.IncrementMoney(mMoneyType, mMoneyValue, mPresentMoney);
            }
        }

        /// <summary>
        /// 购物车道具数量按钮
        /// </summary>
        /// <param name="sender"></param>
        private void OnPropCountButtonClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

            ShopListData shopListData = ConfigShopListManager.Instance.GetItem(ItemId);
            if (null == shopListData)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在shoplist表中没有找到这样的ID[{0}]", ItemId));
                return;
            }
            // Props are priced per unit from DefaultCoinCount, which is parsed from text, and the
            // gold comes from the ShopPrices entry keyed 0.
            int defaultCoinCount = int.Parse(shopListData.DefaultCoinCount);
            int defaultGetGold = shopListData.ShopPrices[(short)0].GetGold;

            // While the row is checked, each click changes the widget totals by one unit, and then
            // the row totals are recomputed from the count. Example: with a unit price of 50 and
            // gold of 1000, going from count 2 to 3 gives the widget +50 and +1000, and the row
            // shows 150 and 3000.
            bool isIncreaseProp = (sender == IncPropCountButton);
            // 增加道具数量。
            if (isIncreaseProp)
            {
                mPropCount += 1;

                if (this.IsMayCheckBox.value) {
                    mShoppingCartWidget.IncrementMoney(mMoneyType, defaultCoinCount, defaultGetGold);
                }
            }
            // 减少道具数量。
            else
            {
                // At the limit the click does nothing, not even a label refresh.
                if (mPropCount <= mPropLimit)
                    return;

                mPropCount -= 1;

                if (this.IsMayCheckBox.value) {
                    mShoppingCartWidget.DecrementMoney(mMoneyType, defaultCoinCount, defaultGetGold);
                }
            }

            // 更改显示。
            PropCountLabel.text = mPropCount.ToString();
            // Recomputing from the count, rather than adding, keeps the cached price equal to
            // count times unit, which is what the checkbox callback later adds or removes.
            mMoneyValue = defaultCoinCount * mPropCount;
            MoneyLabel.text = mMoneyValue.ToString();

            mPresentMoney = defaultGetGold * mPropCount;
            PresentMoneyLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mPresentMoney);
        }

        /// <summary>
        /// Resets a prop row to one unit, so the displayed price and gold equal the unit values.
        /// </summary>
        private void InitPropOnStart()
        {
            ShopListData shopListData = ConfigShopListManager.Instance.GetItem(ItemId);
            if (null == shopListData)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在shoplist表中没有找到这样的ID[{0}]", ItemId));
                return;
            }

            mPropCount = 1;
            PropCountLabel.text = mPropCount.ToString();
            mMoneyValue = int.Parse(shopListData.DefaultCoinCount);
            MoneyLabel.text = mMoneyValue.ToString();

            mPresentMoney = shopListData.ShopPrices[(short)0].GetGold;
            PresentMoneyLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mPresentMoney);
        }

        /// <summary>
        /// Null checks cover row prefabs that lack the quantity controls. ValidityPopupList is
        /// toggled without a check, so every row prefab must assign it.
        /// </summary>
        private void ChangePropOrClothUI(bool isProp)
        {
            if((null != IncPropCountButton) && (null != DecPropCountButton) && (null != PropCountLabel)) {
                IncPropCountButton.SetActive(isProp);
                DecPropCountButton.SetActive(isProp);                
                this.PropCountLabel.transform.parent.gameObject.SetActive(isProp);
            }
            this.ValidityPopupList.gameObject.SetActive(!isProp);
        }
        #endregion
    }
}
