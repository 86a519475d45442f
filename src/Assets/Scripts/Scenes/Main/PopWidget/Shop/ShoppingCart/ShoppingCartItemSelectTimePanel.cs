/*
 * Pops up a list of validity choices for a shopping-cart item and reports the chosen one back.
 * SetPanelData builds one clone of DayItem per dictionary key under ParentGrid, highlights the key
 * equal to the current choice and sizes the clip region to fit. Clicking a clone writes its name
 * into the item's ValidityPopupList and calls its change callback, while clicking the background
 * closes without a change. Either way the panel destroys itself, so each instance serves one
 * opening.
 */
#region using directives


using Assets.Scripts.Manager.Common;
using Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart
{
    public class ShoppingCartItemSelectTimePanel : MonoBehaviour
    {
        #region Fields
        public GameObject CloseBgButton;
        public UIPanel ScrollPanel;
        public GameObject ParentGrid;
        public GameObject DayItem;
        public GameObject DaySpriteExt;

        ShoppingCartItemUI mShoppingCartItemUI;
        String SelectItem;
        Dictionary<string, Int16> mDataInfo = new Dictionary<string, Int16>();
        List<GameObject> ItemList = new List<GameObject>();
        #endregion
        #region Properites
        #endregion
        #region mono methods
        // Use this for initialization
        void Start()
        {
            UIEventListener.Get(CloseBgButton).onClick = OnCloseButtonClick;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Only the keys are shown; the Int16 values are stored but not read here. Each clone is
        /// named after its key, and OnDayItemClick reads that name back as the choice.
        /// </summary>
        public void SetPanelData(ShoppingCartItemUI shoppingCartItemUI, Dictionary<string, Int16> dataInfo, String selectItem)
        {
            mShoppingCartItemUI = shoppingCartItemUI;
            mDataInfo = dataInfo;
            SelectItem = selectItem;
            foreach (KeyValuePair<string, Int16> info in dataInfo)
            {
                String name = info.Key;
                GameObject obj = GameObject.Instantiate(DayItem) as GameObject;
                obj.name = name;
                obj.transform.parent = ParentGrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;
                GameObject labelObj = obj.transform.FindChild("label").gameObject;
                UILabel label = labelObj.transform.GetComponent<UILabel>();
                label.text = name;

                GameObject bg = obj.transform.FindChild("select_bg").gameObject;
                if (name == selectItem)
                    bg.SetActive(true);
                else
                    bg.SetActive(false);
                obj.SetActive(true);
                ItemList.Add(obj);
                UIEventListener.Get(obj).onClick = OnDayItemClick;
            }
            Vector4 vec = ScrollPanel.baseClipRegion;
            // The clip height is 240 per choice, e.g. three choices give 720; the other components
            // of the region are kept.
            vec.w = 240 * dataInfo.Count;
            ScrollPanel.baseClipRegion = vec;
        }
        #endregion
        #region Private Methods
        private void OnDayItemClick(GameObject go)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            // Clears every highlight before marking the clicked clone, so only one highlight
            // shows.
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject bgObj = ItemList[i].transform.FindChild("select_bg").gameObject;
                bgObj.SetActive(false);
            }
            SelectItem = go.name;
            GameObject bgObj2 = go.transform.FindChild("select_bg").gameObject;
            bgObj2.SetActive(true);
            // The value is set before the callback, so the callback reads the new choice.
            mShoppingCartItemUI.ValidityPopupList.value = SelectItem;
            mShoppingCartItemUI.ValidityPopupListValueChangeCallback();

            GameObject.DestroyImmediate(gameObject);
        }

        private void OnCloseButtonClick(GameObject go)
        {
            GameObject.DestroyImmediate(gameObject);
        }
        #endregion
    }
}
