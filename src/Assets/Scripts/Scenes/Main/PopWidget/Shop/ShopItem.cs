/*
 * Drives one entry in the shop list, plus the shared helpers it uses. SetShopItem fills the entry
 * from a server item and the item-list and shop-list config tables, then restores its highlight
 * from the panel's cart. Clicking a clothes entry toggles it, updates the cart and the role
 * preview on MainSceneShopPanel, and broadcasts a ChangeSelectStatusMsg through the
 * ShopNotifySystem singleton. Every enabled entry hears that message and deselects itself when its
 * wear position clashes. Clicking a props entry opens the detail popup, and MayButton either sends
 * the item to the cart or asks the server to check a purchase.
 */
#region using directives

using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    /// <summary>
    /// Expects a UISprite on its own GameObject, and a MainSceneShopPanel and a UIScrollView among
    /// its parents. Clicks do nothing until SetShopItem has filled ShopItemData.
    /// </summary>
    public class ShopItem : MonoBehaviour
    {
        #region Fields
        // 背景
        private const string cNormalBackGroud = "public_shop_gouwuche_background_diban_two";
        private const string cSelectedBackGroud = "shop_background_wupindise_xuanzhong";
        // 物品的图片
        public UISprite GoodsSprite;
        /// <summary>
        /// A second button on the entry. Its click goes to OnMayButtonClick, apart from the click
        /// on the whole entry.
        /// </summary>
        public UIButton MayButton;
        public UISprite ShopRecommendTypeSprite;
        public UILabel ShopName;
        public UISprite MoneyType;
        // 金额
        public UILabel MoneyValue;
        // 包月赠送的价格
        public UILabel SendValueLabel;

        /// <summary>
        /// Background sprite on this same GameObject, fetched in Awake. Its sprite name, normal or
        /// selected, is the visible sign of selection.
        /// </summary>
        private UISprite mBackGroudSprite;
        /// <summary>
        /// Owning shop panel, assigned in Start and null before then. Cart, preview and detail
        /// calls all go through it.
        /// </summary>
        MainSceneShopPanel mMainSceneShopPanel;
        /// <summary>
        /// Flipped by OnClothClick; SelectShop and UnSelectShop set it directly so it matches the
        /// background.
        /// </summary>
        private bool IsSelectShopItem;
        #endregion
        #region Properites
        /// <summary>
        /// Server item id set in SetUI. It is also the id compared against incoming
        /// ChangeSelectStatusMsg ids.
        /// </summary>
        public int ItemId { get; private set; }

        /// <summary>
        /// 角色的性别
        /// </summary>
        public EnumRoleSex RoleSexType { get; private set; }
        public ShopWidgetType ShopType { get; private set; }
        /// <summary>
        /// Both config rows are assigned together, and only after both lookups in SetUI succeed.
        /// The click handlers return early while ShopItemData is null.
        /// </summary>
        public ItemListData ShopItemData { get; private set; }
        public ShopListData ShopData { get; private set; }
        #endregion

        #region mono methods
        void Awake()
        {
            mBackGroudSprite = gameObject.GetComponent<UISprite>();
        }

        void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps only enabled entries on the
            // shared notification center. It also stops the center from calling disabled or
            // destroyed entries.
            Singleton<ShopNotifySystem>.Instance.ShopItemNotifySystem.EvtNotify += ShopItemNotifySystem_EvtNotify;
        }

        void OnDisable()
        {
            Singleton<ShopNotifySystem>.Instance.ShopItemNotifySystem.EvtNotify -= ShopItemNotifySystem_EvtNotify;
        }
        #endregion

        #region methods
        //接受到通知消息的处理
        private void ShopItemNotifySystem_EvtNotify(CMsgBase msg)
        {
            //设置商品状态
            if (msg.MainType == (int)CMsgMainType.USER)
            {
                // Only USER messages with the SET_SELECT_STATUS or UNSELECT_ALL sub type are acted
                // on; any other message is logged at NOTICE and ignored.
                if (msg.SubType == (int)ClothesMsgSubType.SET_SELECT_STATUS)
                {
                    // The cast relies on SET_SELECT_STATUS messages being ChangeSelectStatusMsg
                    // instances, since that class's constructor sets exactly these types.
                    ChangeSelectStatusMsg changeSelectStatusMsg = (ChangeSelectStatusMsg)msg;

                    ProcessChangeItemSelectStatus(changeSelectStatusMsg.ItemId, changeSelectStatusMsg.WearPos);
                }
                else if (msg.SubType == (int)ClothesMsgSubType.UNSELECT_ALL)
                {
                    // Resets only the highlight and flag; the cart is not touched.
                    UnSelectShop();
                }
                else
                {
                    CSysLog.Instance.Write(SysLogLevel.NOTICE, string.Format("无法处理的SubType[{0}]", msg.SubType));
                }
            }
            else
            {
                CSysLog.Instance.Write(SysLogLevel.NOTICE, string.Format("无法处理的线程消息, maintype[{0}], subtype[{1}]",  msg.MainType, msg.SubType));
            }
        }

        /// <summary>
        /// Reacts to another entry becoming selected. TOP or BOTTOM clashes with BOTHANDPANTS in
        /// both directions, and in that case this entry also removes its own position from the
        /// cart. For example, picking a BOTHANDPANTS item while this entry is a TOP deselects this
        /// entry and calls RemoveShopInCart(TOP).
        /// </summary>
        void ProcessChangeItemSelectStatus(int itemid, short wearpos)
        {
            // 这是本对象变化的，所以本身不用处理
            if (this.ItemId == itemid || this.ShopItemData == null)
            {
                // The sender receives its own broadcast, so any entry with the broadcast ItemId,
                // the sender included, ignores it. Entries whose SetUI lookup failed have no wear
                // position to compare.
                return;
            }

            // 这是不同对象变化的，但是可能是互斥的，可能是别的对象消息刚带来的
            // 要先取消掉自身的选中状态
            short mywearpos = this.ShopItemData.WearPos;
            if (wearpos == (short)EnumWearPosition.BOTHANDPANTS)
            {
                if (mywearpos == (short)EnumWearPosition.TOP || mywearpos == (short)EnumWearPosition.BOTTOM)
                {
                    UnSelectShop();
                    mMainSceneShopPanel.RemoveShopInCart(this.ShopItemData.WearPos);
                    return;
                }
            }
            else if (wearpos == (short)EnumWearPosition.TOP || wearpos == (short)EnumWearPosition.BOTTOM)
            {
                if (mywearpos == (short)EnumWearPosition.BOTHANDPANTS)
                {
                    UnSelectShop();
                    mMainSceneShopPanel.RemoveShopInCart(this.ShopItemData.WearPos);
                    return;
                }
            }

            // 普通情况
            if (mywearpos == wearpos)
            {
                // Same position, e.g. two TOP items: only the highlight and flag are reset here,
                // with no cart call.
                UnSelectShop();
            }
        }
        // Use this for initialization
        void Start()
        {
            // InitComponent runs first because the handlers AddEvent wires use
            // mMainSceneShopPanel.
            InitComponent();
            AddEvent();
        }

        private void InitComponent()
        {
            mMainSceneShopPanel = NGUITools.FindInParents<MainSceneShopPanel>(gameObject);
            // Adding UIDragScrollView lets a drag that starts on the entry scroll the parent
            // UIScrollView.
            var scrollView = gameObject.AddComponent<UIDragScrollView>();
            scrollView.scrollView = NGUITools.FindInParents<UIScrollView>(transform);
        }

        private void AddEvent()
        {
            // 事件
            UIEventListener.Get(gameObject).onClick = OnButtonClick;
            // Assigning onClick replaces any earlier handler on these listeners instead of adding
            // one.
            UIEventListener.Get(MayButton.gameObject).onClick = OnMayButtonClick;
        }

        private void OnButtonClick(GameObject sender)
        {
            if (ShopItemData == null)
            {
                return;
            }
            // Only Clothes and Props react to a click; any other item type does nothing.
            var type = (EnumItemType)ShopItemData.Type;
            switch (type)
            {
                case EnumItemType.Clothes:
                    OnClothClick();
                    break;
                case EnumItemType.Props:
                    OnPropClick();
                    break;
                default:
                    break;
            }
        }

        private void OnClothClick()
        {
            // Clothes for the other sex are refused with a two-second tip, and the selection is
            // left unchanged.
            if (!CheckRoleSex())
            {
                ShowTipsManager.Instance.ShowContinousMsgBox("性别不符", 2f);
                return;
            }
            // 反转状态
            IsSelectShopItem = !IsSelectShopItem;
            if (IsSelectShopItem)
            {
                mBackGroudSprite.spriteName = cSelectedBackGroud;
                // Records the cart entry by wear position and item id, then makes the role preview
                // wear the equipment config for ItemId.
                mMainSceneShopPanel.AddShopToCart(ShopItemData.WearPos, ItemId);

                mMainSceneShopPanel.ChangeEquipment(RoleSexType, (EnumWearPosition)ShopItemData.WearPos, Singleton<ConfigEquipmentManager>.Instance.GetById(ItemId));
                ChangeSelectStatusMsg msg = new ChangeSelectStatusMsg();
                msg.ItemId = ItemId;
                msg.WearPos = ShopItemData.WearPos;

                // Broadcasting after the cart add lets clashing entries deselect and clear their
                // own positions from the cart, as handled in ProcessChangeItemSelectStatus.
                Singleton<ShopNotifySystem>.Instance.ShopItemNotifySystem.NotifyObserver(msg);

                // The animation depends on wear position and the player's sex. TOP or FACE, and
                // BOTTOM, each map to one action id per sex; any other position leaves actionNmae
                // as string.Empty.
                string actionNmae = string.Empty;
                if (msg.WearPos == (short)EnumWearPosition.TOP || msg.WearPos == (short)EnumWearPosition.FACE)
                {
                    if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
                    {
                        actionNmae = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(525); // 上衣buy_nano
                    }
                    else
                    {
                        actionNmae = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(28); // 上衣
                    }
                }
                else if (msg.WearPos == (short)EnumWearPosition.BOTTOM)
                {
                    if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
                    {
                        actionNmae = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(526); // 裤子
                    }
                    else
                    {
                        actionNmae = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(29); // 裤子
                    }
                }
                mMainSceneShopPanel.GteManScene().RolePlayAnimation(actionNmae);
            }
            else
            {
                mBackGroudSprite.spriteName = cNormalBackGroud;
                // Deselecting removes the position from the cart and passes null to
                // ChangeEquipment, which takes the item off the preview.
                mMainSceneShopPanel.RemoveShopInCart(ShopItemData.WearPos);

                // 去掉衣服的穿戴
                mMainSceneShopPanel.ChangeEquipment(RoleSexType, (EnumWearPosition)ShopItemData.WearPos, null);
            }
        }

        private void OnPropClick()
        {
            // Props open the shared detail popup with this panel and both config rows;
            // ShowShopDetail ignores the call when either row is null.
            mMainSceneShopPanel.PropDetailPanel.ShowShopDetail(mMainSceneShopPanel, ShopItemData, ShopData);
        }

        /// <summary>
        /// 检查角色性别
        /// </summary>
        /// <returns></returns>
        private bool CheckRoleSex()
        {
            // Maps the player's ismale flag to Boy or Girl and compares it with the item's sex
            // from ConfigEquipmentManager. Returns true only when they match.
            EnumRoleSex roleSex = EnumRoleSex.Girl;
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                roleSex = EnumRoleSex.Boy;
            }
            else
            {
                roleSex = EnumRoleSex.Girl;
            }

            if (roleSex != RoleSexType)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Visual only: neither this nor SelectShop touches the cart or the preview.
        /// </summary>
        public void UnSelectShop()
        {
            // 去掉已选择的外观
            mBackGroudSprite.spriteName = cNormalBackGroud;
            IsSelectShopItem = false;
        }

        public void SelectShop()
        {
            mBackGroudSprite.spriteName = cSelectedBackGroud;
            IsSelectShopItem = true;
        }

        private void OnMayButtonClick(GameObject sender)
        {
            if (ShopItemData == null)
            {
                return;
            }
            // Type 2 items go straight to the shopping cart as a one-element id list. Every other
            // type plays a sound and sends a CheckUserBuyItemReq for ItemId.
            if (ShopItemData.Type == 2)
            {
                List<int> ids = new List<int>();                       
                ids.Add(ShopItemData.ID);
                mMainSceneShopPanel.SwitchToShoppingCart(ids, false);
            }
            else
            {
                SystemSoundManager.Instance.PlaySoundEffect(503);
                var request = new lobby.CheckUserBuyItemReq();
                request.items.Add(ItemId);
                NetworkAccessFacade.Instance.SendCheckUserBuyItemReq(request);
            }

        }

        public void SetShopItem(lobby.GetShopItemListAck.Item info, ShopWidgetType type)
        {
            // SetUI must run first, because SetSelectStatus reads the ShopItemData it fills in.
            SetUI(info);
            ShopType = type;

            SetSelectStatus();
        }

        private void SetUI(lobby.GetShopItemListAck.Item info)
        {
            ItemId = info.itemid;
            RoleSexType = Singleton<ConfigEquipmentManager>.Instance.GetClothSexType(ItemId);
            // 设置信息（推荐页的图片只设置一次）
            // 推荐信息
            lobby.GetShopItemListAck.ItemStatus status = (lobby.GetShopItemListAck.ItemStatus)info.status;
            // Status 0 hides the recommend badge, while NEW and HOT set its sprite. Any other
            // value leaves the badge as it was.
            if ((int)status == 0)
            {
                ShopRecommendTypeSprite.gameObject.SetActive(false);
            }
            else if (status == lobby.GetShopItemListAck.ItemStatus.NEW)
            {
                ShopRecommendTypeSprite.spriteName = "public_shop_icon_new";
            }
            else if (status == lobby.GetShopItemListAck.ItemStatus.HOT)
            {
                ShopRecommendTypeSprite.spriteName = "public_shop_icon_hot";
            }
            ShopRecommendTypeSprite.MakePixelPerfect();

            // Both config rows must exist. If either lookup fails, the error is logged and the
            // method returns before ShopItemData, ShopData, the icon, the name or the price are
            // set.
            ItemListData item = Singleton<ConfigItemListManager>.Instance.GetItem(info.itemid);
            if (item == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", info.itemid));
                return;
            }

            ShopListData shopem = Singleton<ConfigShopListManager>.Instance.GetItem(info.itemid);
            if (shopem == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("在shoplist表中没有找到这样的ID[{0}]", info.itemid));
                return;
            }
            ShopItemData = item;
            ShopData = shopem;
            // 物品图片
            UIAtlas atlas = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(item.ID);
            GoodsSprite.atlas = atlas;
            GoodsSprite.spriteName = item.Icon;

            GoodsSprite.MakePixelPerfect();

            // 物品名称
            ShopName.text = item.ItemName;


            // CoinType 0, 1 and 2 each pick a currency icon; any other value leaves the icon
            // unchanged.
            if (shopem.CoinType == 1)
            {
                MoneyType.spriteName = "public_icon_zuanshi";
            }
            else if (shopem.CoinType == 2) {
                MoneyType.spriteName = "public_icon_quan";
            }
            else if (shopem.CoinType == 0) {
                MoneyType.spriteName = "public_icon_jinbib";
            }
            MoneyValue.text = shopem.DefaultCoinCount;
            // The first Validitys entry is the key into ShopPrices. The monthly label is shown
            // only when that price's GetGold is above zero.
            if (shopem.Validitys.Count > 0)
            {
                Int16 temp = shopem.Validitys[0];
                //default_validity 中的一个有效值
                SendValueLabel.transform.parent.gameObject.SetActive(true);
                SendValueLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(shopem.ShopPrices[temp].GetGold);

                if (shopem.ShopPrices[temp].GetGold <= 0)
                {
                    SendValueLabel.transform.parent.gameObject.SetActive(false);
                }
            }
            else
            {
                //没有数据就隐藏
                SendValueLabel.transform.parent.gameObject.SetActive(false);
                SendValueLabel.text = "0";
            }
            // This last call hides the label's parent whatever the branches above chose, so only
            // the label text differs between them.
            SendValueLabel.transform.parent.gameObject.SetActive(false); //包月暂时不用需求说先隐藏掉。。配置空。
        }

        private void SetSelectStatus()
        {
            if (ShopItemData == null)
            {
                return;
            }
            // Looks the panel up directly because mMainSceneShopPanel is only assigned in Start,
            // which may not have run yet when SetShopItem is called.
            MainSceneShopPanel mainShopWidget = NGUITools.FindInParents<MainSceneShopPanel>(gameObject);
            // A cart entry matching this wear position and item id restores the selected look;
            // otherwise the entry is shown unselected.
            if (mainShopWidget.IsHaveTheShopInCart(ShopItemData.WearPos, ItemId))
            {
                SelectShop();
            }
            else {
                UnSelectShop();
            }
        }
        #endregion
    }

    /// <summary>
    /// 商店管理
    /// </summary>
    public class ShopManager : Framework.Singleton<ShopManager>
    {
        /// <summary>
        /// Three registries keyed by item id: recommend-page entries, clothes-page entries and
        /// saved selection flags. Add and Save overwrite an existing key instead of throwing. Find
        /// returns null, and GetShopSelectStatus returns false, for a missing key. ClearData
        /// empties all three.
        /// </summary>
        private ShopManager()
        {
            mRecommendShops = new Dictionary<int, ShopItem>();
            mClothShops = new Dictionary<int, ShopItem>();
            mShopSelectStatus = new Dictionary<int, bool>();
        }

        Dictionary<int, ShopItem> mRecommendShops;
        Dictionary<int, ShopItem> mClothShops;
        Dictionary<int, bool> mShopSelectStatus;

        #region public methods
        public void ClearData()
        {
            ClearRecommendShop();
            ClearClothShops();
            ClearShopSelectStatus();
        }

        #region recommend shop
        public void AddRecommendShop(int itemid, ShopItem item)
        {
            if (mRecommendShops.ContainsKey(itemid))
            {
                mRecommendShops[itemid] = item;
            }
            else
            {
                mRecommendShops.Add(itemid, item);
            }
        }

        public void ClearRecommendShop()
        {
            mRecommendShops.Clear();
        }

        public ShopItem FindRecommendShop(int itemid)
        {
            if (!mRecommendShops.ContainsKey(itemid))
            {
                return null;
            }

            return mRecommendShops[itemid];
        }
        #endregion

        #region cloth shop
        public void AddClothShop(int itemid, ShopItem item)
        {
            if (mClothShops.ContainsKey(itemid))
            {
                mClothShops[itemid] = item;
            }
            else
            {
                mClothShops.Add(itemid, item);
            }
        }

        public void ClearClothShops()
        {
            mClothShops.Clear();
        }

        public ShopItem FindClothShops(int itemid)
        {
            if (!mClothShops.ContainsKey(itemid))
            {
                return null;
            }

            return mClothShops[itemid];
        }
        #endregion

        #region shop select status
        /// <summary>
        /// 保存商品的选中状态
        /// </summary>
        /// <param name="itemid"></param>
        /// <param name="status"></param>
        public void SaveShopSelectStatus(int itemid, bool status)
        {
            if (mShopSelectStatus.ContainsKey(itemid))
            {
                mShopSelectStatus[itemid] = status;
            }
            else
            {
                mShopSelectStatus.Add(itemid, status);
            }
        }

        /// <summary>
        /// 获取商品的选中状态
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public bool GetShopSelectStatus(int itemid)
        {
            if (!mShopSelectStatus.ContainsKey(itemid))
            {
                return false;
            }

            return mShopSelectStatus[itemid];
        }

        public void ClearShopSelectStatus()
        {
            mShopSelectStatus.Clear();
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 改变被选择标志的消息类
    /// </summary>
    public class ChangeSelectStatusMsg : CMsgBase
    {
        /// <summary>
        /// These main and sub types are what ShopItemNotifySystem_EvtNotify checks before it casts
        /// to this class.
        /// </summary>
        public ChangeSelectStatusMsg()
            : base((int)CMsgMainType.USER, (int)ClothesMsgSubType.SET_SELECT_STATUS)
        {
        }

        public int ItemId { get; set; }
        public short WearPos { get; set; }
    }

    /// <summary>
    /// 取消选择的消息类
    /// </summary>
    public class UnselectMsg : CMsgBase
    {
        /// <summary>
        /// An UNSELECT_ALL message makes every listening ShopItem reset its highlight and flag,
        /// without touching the cart.
        /// </summary>
        public UnselectMsg()
            : base((int)CMsgMainType.USER, (int)ClothesMsgSubType.UNSELECT_ALL)
        { 
        }
    }

    public class ShopNotifySystem : Singleton<ShopNotifySystem>
    {
        #region 衣服通知系统
        private ShopNotifySystem()
        {
            // A single notification center shared by all ShopItems; each one is subscribed while
            // it is enabled.
            ShopItemNotifySystem = new UtilNotificationCenter();
        }

        /// <summary>
        /// 衣服通知系统，用来与商品进行交互的通知中心
        /// </summary>
        public UtilNotificationCenter ShopItemNotifySystem { get; private set; }
        #endregion
    }
}
