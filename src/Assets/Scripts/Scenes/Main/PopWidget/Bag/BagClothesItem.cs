/*
 * Drives one clothing entry in the bag. SetItemData fills its name, icon and remaining-time text
 * from the item list config. Clicking toggles its selection: selecting dresses the model in the
 * bag panel, records the item in BagChangeItemManager and broadcasts the choice. Every enabled
 * entry receives that broadcast and deselects itself if it conflicts, for example another item at
 * the same wear position, or a suit against upper and lower clothing. The buy button sends a
 * purchase check, and each entry updates its time text only for an acknowledgement that names its
 * own item.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.ConfigDatas;
using lobby;
using static common.UserInfo;

namespace Assets.Scripts.Scenes.Main.PopWidget.Bag
{
    public class BagClothesItem : MonoBehaviour
    {
        /// <summary>
        /// 背景框
        /// </summary>
        public UISprite BackGroundSprite;

        /// <summary>
        /// 物品图标icon
        /// </summary>
        public UISprite ItemIconSprite;

        /// <summary>
        /// 物品名
        /// </summary>
        public UILabel NameLabel;

        /// <summary>
        /// 剩余时间文字
        /// </summary>
        public UILabel CountLabel;

        /// <summary>
        /// 永久图片
        /// </summary>
        public GameObject YongjiuSprite;

        /// <summary>
        /// 购买按钮
        /// </summary>
        public GameObject BuyButton;

        // bag 面板
        private MainSceneBagPanel mMainSceneBagPanel;

        /// <summary>
        /// 服饰所属性别
        /// </summary>
        private EnumRoleSex RoleSexType;

        /// <summary>
        /// The item list record for itemData.itemid, set in SetItemData. The click and broadcast
        /// handlers read its WearPos.
        /// </summary>
        private ItemListData bagItemData;

        public ItemData itemData;

        /// <summary>
        /// Selection state toggled by clicks. It is also reset through setSelectBackgroudActive
        /// when another entry's broadcast deselects this one.
        /// </summary>
        private bool isSelect = false;

        # region MonoScripts Exention Methods

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable limits broadcasts and buy
        /// acknowledgements to entries that are currently enabled.
        /// </summary>
        void OnEnable()
        {
            Singleton<EventBindingManager>.Instance.EvtChangeBagWearItemSelectState += Instance_EvtChangeBagWearItemSelectState;
            Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck += Instance_EvtBuyItemAck;
        }

        void OnDisable()
        {
            Singleton<EventBindingManager>.Instance.EvtChangeBagWearItemSelectState -= Instance_EvtChangeBagWearItemSelectState;
            Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck -= Instance_EvtBuyItemAck;
        }

        void Start()
        {
            InitComponent();
            AddNetEvent();
            AddButtonEvent();
            // The bag panel is looked up in Start, so SetItemData and a click must come after
            // Start for ChangeEquipment to reach it.
            mMainSceneBagPanel = NGUITools.FindInParents<MainSceneBagPanel>(this.gameObject);
        }

        private void InitComponent()
        {
         
        }

        private void AddButtonEvent()
        {
            UIEventListener.Get(BackGroundSprite.gameObject).onClick = this.OnSelectItemClick;
            UIEventListener.Get(BuyButton).onClick = this.OnBuyButtonClick;
        }

        private void AddNetEvent()
        {

        }

        void Update()
        {

        }


        /// <summary>
        /// 点击之后 选中
        /// </summary>
        public void OnSelectItemClick(GameObject go)
        {
            isSelect = !isSelect;
            setSelectBackgroudActive(isSelect);

            // Deselecting passes null to ChangeEquipment and lets TakeOffSelectBagItem restore the
            // default clothes where that position has one.
            if (!isSelect)
            {
                // 脱下 
                mMainSceneBagPanel.ChangeEquipment(RoleSexType, 
                (EnumWearPosition)bagItemData.WearPos, null);

                Singleton<BagChangeItemManager>.Instance.TakeOffSelectBagItem
                    ((EnumWearPosition)bagItemData.WearPos);
            }
            else
            {
                // 穿上
                mMainSceneBagPanel.ChangeEquipment(RoleSexType, 
                (EnumWearPosition)bagItemData.WearPos,
                ConfigEquipmentManager.Instance.GetById(itemData.itemid));

                // The map is updated before the broadcast. For an upper item, the broadcast then
                // takes off the suit, which fills the lower slot with the default, and the upper
                // item just chosen stays. This entry also receives its own broadcast but keeps its
                // selection, because its wear position and item id both match.
                Singleton<BagChangeItemManager>.Instance.SelectNewBagItem
                    ((EnumWearPosition)bagItemData.WearPos, itemData.itemid);

                // wearpos id
                Singleton<EventBindingManager>.Instance.DoChangeBagWearItemSelectState
                    (bagItemData.WearPos, itemData.itemid);

            }

          
        }

        /// <summary>
        /// 设置背景框的选中状态
        /// </summary>
        public void setSelectBackgroudActive(bool active)
        {
            // Keeps isSelect in step with the background. After an outside deselection, the next
            // click therefore selects the entry again.
            isSelect = active;

            if (!active)
            {
                BackGroundSprite.spriteName = "public_shop_gouwuche_background_diban_two";
            }
            else
            {
                BackGroundSprite.spriteName = "shop_background_wupindise_xuanzhong";
            }
        }


        /// <summary>
        /// 购买按钮
        /// </summary>
        private void OnBuyButtonClick(GameObject go)
        {
            // The request carries only this entry's item id. The result comes back through
            // EvtBuyItemAck to every enabled entry.
            CheckUserBuyItemReq req = new CheckUserBuyItemReq();
            req.items.Add(itemData.itemid);
            Singleton<NetworkAccessFacade>.Instance.SendCheckUserBuyItemReq(req);
        }


        /// <summary>
        /// Must be called before any click, because the click handlers use itemData and
        /// bagItemData.
        /// </summary>
        public void SetItemData(ItemData data)
        {
            itemData = data;
            RoleSexType = Singleton<ConfigEquipmentManager>.Instance.GetClothSexType(itemData.itemid);
            bagItemData = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);

            if (bagItemData != null)
            {
                NameLabel.text = bagItemData.ItemName;
            }

            ItemListData data2 = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);
            if (data2 == null)
            {
                // With no item list record, the error is logged and the icon and time display are
                // left unset.
                Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", itemData.itemid));
                return;
            }

            UIAtlas arl = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(data2.ID);
            ItemIconSprite.atlas = arl;
            ItemIconSprite.spriteName = data2.Icon;
            ItemIconSprite.MakePixelPerfect();

            SetUIInfoByTime(itemData.leftseconds);
        }

        /// <summary>
        /// 根据剩余时间设置显示
        /// </summary>
        private void SetUIInfoByTime(long leftseconds)
        {
            // A value of -1 shows YongjiuSprite and hides BuyButton. Other values set only
            // CountLabel and leave both objects as they were.
            if (leftseconds == -1)
            {
                YongjiuSprite.SetActive(true);
                BuyButton.SetActive(false);
            }
            else
            {
                // Whole days are rounded up only when there are more than one. For example, 200000
                // s gives 2 days with 27200 s left over, so 3 days are shown. 90000 s gives 1 day
                // and falls through to hours.
                long days = leftseconds / 60 / 60 / 24;
                if (days > 1)
                {
                    if (leftseconds % (60 * 60 * 24) != 0)
                    {
                        days++;
                    }
                    CountLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(113), days);
                }
                else
                {
                    // Hours are also rounded up only when there are more than one. For example,
                    // 90000 s is exactly 25 hours and shows 25. 5000 s gives 1 hour and falls
                    // through to minutes.
                    long hours = leftseconds / 60 / 60;
                    if (hours > 1)
                    {
                        if (leftseconds % (60 * 60) != 0)
                        {
                            hours++;
                        }
            
                        CountLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(112), hours);
                    }
                    else
                    {
                        // Minutes are truncated, not rounded. For example, 5000 s shows 83 and 59
                        // s shows 0.
                        long left = leftseconds / 60;
                        CountLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(111), left);
                    }
                }
            }
        }


        /// <summary>
        /// 处理换装选中状态变化的广播
        /// </summary>
        public void Instance_EvtChangeBagWearItemSelectState(int wearpos, int itemId)
        {
            //不相等反选
            if (bagItemData != null && wearpos == bagItemData.WearPos)
            {
                // Another item chosen at this entry's wear position deselects this entry.
                if (itemId != itemData.itemid)
                {
                    setSelectBackgroudActive(false);
                }
            }

            // 发送换套装清除所有正在挂上 的服饰
            if (wearpos == (int)EnumWearPosition.WEAR_POS_SUIT)
            {

                // 是套装里面的 则清除
                if (bagItemData != null && (bagItemData.WearPos == (int)EnumWearPosition.WEAR_POS_CLOTH_UP ||
                    bagItemData.WearPos == (int)EnumWearPosition.WEAR_POS_CLOTH_DOWN))
                {
                    // A suit being chosen deselects entries for upper and lower clothing.
                    setSelectBackgroudActive(false);
                }

                // These take-offs run once for every enabled entry that receives the broadcast.
                // After the first pair they find nothing left to remove.
                Singleton<BagChangeItemManager>.Instance.TakeOffSelectBagItem(
                    EnumWearPosition.WEAR_POS_CLOTH_UP);
                Singleton<BagChangeItemManager>.Instance.TakeOffSelectBagItem(
                    EnumWearPosition.WEAR_POS_CLOTH_DOWN);
            }

            // 发送换衣服
            if (wearpos == (int)EnumWearPosition.WEAR_POS_CLOTH_UP ||
                wearpos == (int)EnumWearPosition.WEAR_POS_CLOTH_DOWN)
            {
                // 是套装的  需要清除套装的
                if (bagItemData != null && bagItemData.WearPos == (int)EnumWearPosition.WEAR_POS_SUIT)
                {
                    // Upper or lower clothing being chosen deselects a suit entry.
                    setSelectBackgroudActive(false);
                }

                // Removing the suit from the map also puts the default into whichever clothing
                // slot is empty.
                Singleton<BagChangeItemManager>.Instance.TakeOffSelectBagItem(
                    EnumWearPosition.WEAR_POS_SUIT);
            }

            // 发送卸装备
            if (wearpos == (int)EnumWearPosition.WEAR_POS_ALL && itemId == 0)
            {
                // 此时被选中的需要切换为正常装备
                setSelectBackgroudActive(false);
            }

        }


        /// <summary>
        /// 处理购买响应
        /// </summary>
        private void Instance_EvtBuyItemAck(BuyItemAck rsp)
        {
            // Only a SUCCESS result with successdata present is read. Each okitems entry whose id
            // matches this item refreshes the time display.
            if (rsp.result == (int)lobby.CheckBuySendClothesEnum.SUCCESS && rsp.successdata != null)
            {
                for (int i = 0; i < rsp.successdata.okitems.Count; i++)
                {
                    if (rsp.successdata.okitems[i].itemid == itemData.itemid)
                    {
                        SetUIInfoByTime(rsp.successdata.okitems[i].leftseconds);
                    }
                }
            }
        }

        #endregion

    }
}
