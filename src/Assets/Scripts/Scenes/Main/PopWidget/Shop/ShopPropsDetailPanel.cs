/*
 * Shows a popup with a prop's icon, name and description, filled by ShowShopDetail from the
 * item-list and shop-list rows a ShopItem passes in. Confirm sends the item's id to the shop
 * panel's shopping cart and hides the popup. Cancel plays a sound, drops the stored rows and hides
 * it.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Framework;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    public class ShopPropsDetailPanel : MonoBehaviour
    {

        public UISprite ItemIcon;

        public UILabel ItemNameLabel;

        public UILabel ItemDesLabel;

        public GameObject CancelButton;

        public GameObject ConfirmButton;


        ItemListData mShopItemData;

        ShopListData mShopData;

        MainSceneShopPanel mMainSceneShopPanel;

        void Awake()
        {
            // Awake runs once, so the button handlers are wired only once. If the popup starts
            // inactive, the SetActive(true) in ShowShopDetail triggers Awake before the fields are
            // filled.
            AddEvent();
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        private void AddEvent()
        {
            UIEventListener.Get(ConfirmButton).onClick = OnConfirmClick;
            UIEventListener.Get(CancelButton).onClick = OnCancelClick;
        }

        private void OnConfirmClick(GameObject sender)
        {
            var ids = new List<int>();
            // Uses the row stored by ShowShopDetail. Confirm leaves the stored rows in place; only
            // cancel clears them.
            ids.Add(mShopItemData.ID);
            mMainSceneShopPanel.SwitchToShoppingCart(ids, false);

            gameObject.SetActive(false);
        }

        private void OnCancelClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

            mShopData = null;
            mShopItemData = null;

            gameObject.SetActive(false);
        }

        public void ShowShopDetail(MainSceneShopPanel mMainSceneShopPanel, ItemListData ShopItemData, ShopListData ShopData)
        {
            // With a null row the popup is left as it is, neither shown nor refilled.
            if (ShopItemData == null || ShopData == null)
            {
                return;
            }

            gameObject.SetActive(true);
            this.mMainSceneShopPanel = mMainSceneShopPanel;
            this.mShopItemData = ShopItemData;
            this.mShopData = ShopData;
            UIAtlas atlas = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(mShopItemData.ID);
            ItemIcon.atlas = atlas;
            ItemIcon.spriteName = mShopItemData.Icon;
            ItemIcon.MakePixelPerfect();
            ItemNameLabel.text = mShopItemData.ItemName;
            ItemDesLabel.text = mShopItemData.Description;
        }
    }
}
