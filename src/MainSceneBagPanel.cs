/*
 * Runs the bag screen: two tabs that switch between a clothes widget and a props widget, close and
 * shop buttons, and a pop panel that hosts item-description and shopping-cart widgets. Leaving
 * through close or shop first calls CheckSendChangeWearClothes. It compares what the player
 * currently wears with the slots picked in BagChangeItemManager.RoleSelectItemMap, sends one
 * ChangeWearItemReq for the differences and clears the map. The panel also listens for
 * CheckUserBuyItemAck, filters the returned items and opens the cart with those it can buy. The
 * static OpenBag flag is true from Start until the panel is destroyed.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Main.PopWidget.Bag;
using Framework;
using Framework.OSAbstract;
using Framework.UI;
using lobby;
using System.Collections.Generic;
using UnityEngine;

public class MainSceneBagPanel : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject shopBtn;
    /// <summary>
    /// Parent into which SwitchToBagItemDes and SwitchToShopCart load their pop widgets.
    /// pop_panel_bg is the backdrop shown with them.
    /// </summary>
    public GameObject PopPanel;
    public GameObject dressBtn;
    public GameObject propsBtn;

    public GameObject pop_panel_bg;

    public GameObject ClotWidget;
    public GameObject PropWidget;

    MainScene mMainScene;

    /// <summary>
    /// Static, so it is shared by every instance of this panel.
    /// </summary>
    public static bool OpenBag;

    // Use this for initialization
    private void Start()
    {
        OpenBag = true;
        InitComponet();
        AddBtnEvents();
        AddNetEvents();
    }

    /// <summary>
    /// Removes the buy-check listener that Start added.
    /// </summary>
    private void OnDisable()
    {
        RomoveNetEvents();
    }

    private void OnDestroy()
    {
        OpenBag = false;
    }

    private void InitComponet()
    {
        mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
    }

    private void AddNetEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtCheckUserBuyItemAck += EvtCheckUserBuyItemAck;
    }

    private void RomoveNetEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtCheckUserBuyItemAck -= EvtCheckUserBuyItemAck;
    }

    /// <summary>
    /// 添加按钮事件
    /// </summary>
    private void AddBtnEvents()
    {
        UIEventListener.Get(shopBtn).onClick = OnShopBtnClick;

        UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;

        UIEventListener.Get(dressBtn).onClick = OnChangeItemTypeClick;
        UIEventListener.Get(propsBtn).onClick = OnChangeItemTypeClick;
    }

    /// <summary>
    /// 商店按钮事件
    /// </summary>
    /// <param name="sender"></param>
    private void OnShopBtnClick(GameObject sender)
    {
        //添加该场景的按钮声音
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // Outfit choices are sent before the switch to the shop, because the panel is destroyed
        // immediately afterwards.
        CheckSendChangeWearClothes();

        mMainScene.SwitchShopPanel();

        DestroyImmediate(this.gameObject);
    }


    private void OnCloseBtnClick(GameObject sender)
    {
        //添加事件
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

        CheckSendChangeWearClothes();
        mMainScene.FromBagSwitchToMainPanel();
        DestroyImmediate(this.gameObject);

    }

    //发送修改后的数据到服务器
    private void CheckSendChangeWearClothes()
    {
        // Changes to send, keyed by each item's config WearPos. The first entry for a position
        // wins, and later ones for the same position are dropped.
        Dictionary<int, ChangeWearItemReq.WearItem> hashTable = new Dictionary<int, ChangeWearItemReq.WearItem>();
        // Current worn items keyed by their pos. If two share a pos, the first one in the list is
        // kept.
        Dictionary<int, common.UserInfo.ImageData.WearItem> wearItems = new Dictionary<int, common.UserInfo.ImageData.WearItem>();
        for (int i = 0; i < Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata.wearitems.Count; i++)
        {
            common.UserInfo.ImageData.WearItem wearItem = Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata.wearitems[i];
            if (!wearItems.ContainsKey(wearItem.pos))
            {
                wearItems.Add(wearItem.pos, wearItem);
            }

        }
        // Handles each worn slot whose item has an item-list entry. If the selection map holds a
        // different id for that position, the new id is queued. If the map has no entry for it, id
        // 0 is queued. A matching id queues nothing, and worn items missing from the item list are
        // skipped.
        foreach (KeyValuePair<int, common.UserInfo.ImageData.WearItem> keyValuePair in wearItems)
        {
            common.UserInfo.ImageData.WearItem wearItem = (common.UserInfo.ImageData.WearItem)keyValuePair.Value;
            ItemListData itemInfo = Singleton<ConfigItemListManager>.Instance.GetItem(wearItem.itemid);
            ChangeWearItemReq.WearItem modifiedItem = new ChangeWearItemReq.WearItem();
            if (itemInfo != null)
            {
                modifiedItem.wearpos = itemInfo.WearPos;
                modifiedItem.weardirection = itemInfo.WearPosDirection;
                if (Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap.ContainsKey((EnumWearPosition)keyValuePair.Key)
                    && wearItem.itemid != Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap[(EnumWearPosition)keyValuePair.Key])
                {
                    modifiedItem.itemid = Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap[(EnumWearPosition)keyValuePair.Key];
                    if (!hashTable.ContainsKey(modifiedItem.wearpos))
                    {
                        hashTable.Add(modifiedItem.wearpos, modifiedItem);
                    }
                }
                else if (!Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap.ContainsKey((EnumWearPosition)keyValuePair.Key))
                {
                    modifiedItem.itemid = 0;
                    if (!hashTable.ContainsKey(modifiedItem.wearpos))
                    {
                        hashTable.Add(modifiedItem.wearpos, modifiedItem);
                    }
                }
            }
        }

        // Selections for positions where nothing is worn are queued with their own id and config
        // position, as long as the item list has them.
        foreach (KeyValuePair<EnumWearPosition, int> keyValuePair in Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap)
        {
            if (!wearItems.ContainsKey((int)keyValuePair.Key))
            {
                ItemListData itemInfo = Singleton<ConfigItemListManager>.Instance.GetItem(keyValuePair.Value);
                ChangeWearItemReq.WearItem modifiedItem = new ChangeWearItemReq.WearItem();
                if (itemInfo != null)
                {
                    modifiedItem.itemid = keyValuePair.Value;
                    modifiedItem.wearpos = itemInfo.WearPos;
                    modifiedItem.weardirection = itemInfo.WearPosDirection;
                    if (!hashTable.ContainsKey(modifiedItem.wearpos))
                    {
                        hashTable.Add(modifiedItem.wearpos, modifiedItem);
                    }
                }
            }
        }

        //处理特殊数据 - 帽子和全身服处理 ： 就是当全身服有数据时帽子的数据将被设为0
        if (hashTable.ContainsKey(30))
        {
            // Example: worn {12: A} with selections {12: D, 30: C} queues 12 as D and 30 as C.
            // Because 30 is non-zero, 12 is then sent as 0. Only entries already queued are
            // zeroed, so a position 12 or 13 that was never queued is not sent.
            if (hashTable[30].itemid != 0)
            {
                if (hashTable.ContainsKey(12))
                {
                    hashTable[12].itemid = 0;
                }
                if (hashTable.ContainsKey(13))
                {
                    hashTable[13].itemid = 0;
                }
            }
        }

        // Nothing is sent when there are no differences, but the selection map below is cleared
        // either way.
        if (hashTable.Count > 0)
        {
            ChangeWearItemReq changeWearItemReq = new ChangeWearItemReq();
            foreach (KeyValuePair<int, ChangeWearItemReq.WearItem> keyValuePair in hashTable)
            {
                changeWearItemReq.modifyitems.Add((ChangeWearItemReq.WearItem)keyValuePair.Value);
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("发生改变的穿戴物品: wearpose={0}, itemId={1}", keyValuePair.Key, keyValuePair.Value.itemid));
            }

            Singleton<NetworkAccessFacade>.Instance.SendChangeWearItemReq(changeWearItemReq);
        }

        //清空切换物品数据
        Singleton<BagChangeItemManager>.Instance.RoleSelectItemMap.Clear();
    }

    /// <summary>
    /// Returns the default item id from GlobalVariableManager for positions 11, 12 and 13, using
    /// the male value when UserInfo.ismale is true. Any other position returns 0.
    /// </summary>
    private int GetChangeWearNewItemid(int wearpos)
    {
        int resultWearId = 0;
        if (wearpos == 11)
        {
            resultWearId = Singleton<GlobalVariableManager>.Instance.FeMaleDefaultHariItemId;
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                resultWearId = Singleton<GlobalVariableManager>.Instance.MaleDefaultHariItemId;
            }
        }
        else if (wearpos == 12)
        {
            resultWearId = Singleton<GlobalVariableManager>.Instance.FeMaleDefaultUpClothesItemId;
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                resultWearId = Singleton<GlobalVariableManager>.Instance.MaleDefaultUpClothesItemId;
            }
        }
        else if (wearpos == 13)
        {
            resultWearId = Singleton<GlobalVariableManager>.Instance.FeMaleDefaultDownClothesItemId;
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                resultWearId = Singleton<GlobalVariableManager>.Instance.MaleDefaultDownClothesItemId;
            }
        }

        return resultWearId;
    }

    /// <summary>
    ///改变物品类型 
    /// </summary>
    private void OnChangeItemTypeClick(GameObject sender)
    {
        //添加事件
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // Both tab buttons share this handler and are told apart by sender. Each must have
        // children named up_sprite and down_sprite.
        GameObject dressUpFeel = dressBtn.transform.FindChild("up_sprite").gameObject;
        GameObject dressDownFeel = dressBtn.transform.FindChild("down_sprite").gameObject;
        GameObject propsUpFeel = propsBtn.transform.FindChild("up_sprite").gameObject;
        GameObject propsDownFeel = propsBtn.transform.FindChild("down_sprite").gameObject;

        UISprite dressSprite = dressBtn.transform.GetComponent<UISprite>();
        UISprite propsSprite = propsBtn.transform.GetComponent<UISprite>();

        // Both tabs are reset to their unselected sprite first, so only the clicked one ends up
        // highlighted. A sender that is neither tab leaves both unselected and the widgets
        // unchanged.
        dressSprite.spriteName = "bag_background_fenlei_wodeshizhuang";
        propsSprite.spriteName = "bag_background_fenlei_wodedaoju";

        if (sender == dressBtn)
        {
            ClotWidget.SetActive(true);
            PropWidget.SetActive(false);

            dressSprite.spriteName = "bag_background_fenlei_xuanzhong_wodeshizhuang";

            dressUpFeel.SetActive(false);
            dressDownFeel.SetActive(true);
            propsUpFeel.SetActive(true);
            propsDownFeel.SetActive(false);
        }
        else if (sender == propsBtn)
        {
            ClotWidget.SetActive(false);
            PropWidget.SetActive(true);

            propsSprite.spriteName = "bag_background_fenlei_xuanzhong_wodedaoju";

            dressUpFeel.SetActive(true);
            dressDownFeel.SetActive(false);
            propsUpFeel.SetActive(false);
            propsDownFeel.SetActive(true);
        }
    }


    /// <summary>
    /// Unlike the close button, this plays the sound and destroys the panel without sending outfit
    /// changes or notifying the main scene.
    /// </summary>
    public void CloseBagPanel()
    {
        //添加事件
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

        DestroyImmediate(gameObject);
    }

    public void SwitchToBagItemDes()
    {
        // Loads the item_des prefab into PopPanel under that name and shows the backdrop.
        PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "item_des"), "item_des", PopPanel);
        pop_panel_bg.SetActive(true);
    }

    public void SwitchToShopCart(List<int> itemId)
    {
        // Adds the cart widget to PopPanel, hands it the ids to list, and shows the backdrop.
        GameObject widget = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "shopping_cart_widget"), "shopping_cart_widget", PopPanel);
        Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart.ShoppingCartWidget shoppingCartWidget = widget.GetComponent<Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart.ShoppingCartWidget>();
        shoppingCartWidget.AddShopItem(itemId);
        pop_panel_bg.SetActive(true);
    }

    public void ChangeEquipment(EnumRoleSex sextype, EnumWearPosition wearpos, EquipmentData equipmengdata)
    {
        // Passes the change straight to the owning MainScene.
        mMainScene.ChangeEquipment(sextype, wearpos, equipmengdata);
    }


    public void SwitchToBagPanel()
    {
        // Only hides the backdrop. Widgets already added to PopPanel are not touched here.
        pop_panel_bg.SetActive(false);
    }

    void EvtCheckUserBuyItemAck(CheckUserBuyItemAck rsp)
    {
        // A null item list does nothing. Items in SUCCESS or OWNER state that are not default
        // clothes are collected, and any other item marks the reply as forbidden. If the reply is
        // marked and had more than one item, tip box 35 is shown, and confirming opens the cart
        // with the collected ids. With exactly one item, tip box 52 is shown and no cart opens.
        // For example, three items with one default cloth give a list of two and tip box 35.
        List<int> itemlist = new List<int>();

        if (rsp.items != null)
        {
            bool haveForbiddenItem = false;

            foreach (var item in rsp.items)
            {
                if (item.state == CheckUserBuyItemAck.State.SUCCESS || item.state == CheckUserBuyItemAck.State.OWNER)
                {
                    if (Singleton<ConfigEquipmentManager>.Instance.IsDefaultCloth(item.itemid))
                    {
                        haveForbiddenItem = true;
                    }
                    else
                    {
                        itemlist.Add(item.itemid);
                    }
                }
                else
                {
                    haveForbiddenItem = true;
                }
            }

            if (haveForbiddenItem == true)
            {
                if (rsp.items.Count > 1)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(35, 1, () =>
                    {
                        TipBoxConfirmHandle(itemlist); // 转入购物清单界面
                    }, null, null);
                }
                else if (rsp.items.Count == 1)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(52, 1);
                }
                return;
            }

            DisplayShoppingCart(itemlist);      // 转入购物清单界面
        }
    }

    void TipBoxConfirmHandle(List<int> itemlist)
    {
        DisplayShoppingCart(itemlist);
    }

    void DisplayShoppingCart(List<int> itemlist)
    {
        // An empty list opens nothing, so confirming tip box 35 has no effect when every item was
        // filtered out.
        if (itemlist.Count > 0)
        {
            SwitchToShopCart(itemlist);
        }
    }
}
