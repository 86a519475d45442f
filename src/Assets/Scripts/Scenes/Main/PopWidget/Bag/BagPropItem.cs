/*
 * Renders one prop entry in the bag list and opens the use-item popup for it. The owning list
 * widget calls SetItemData with a server ItemData. That method looks up the item's config entry
 * for the name, atlas and icon, then writes either a count or, for item id 15, a remaining-time
 * string into CountLabel. While enabled, the row listens for use-item acks and refreshes its own
 * count when one matches its item. The use button depends on Start having run, because the popup
 * is parented to the bag panel found there.
 */
using UnityEngine;
using static common.UserInfo;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.UI;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using lobby;

namespace Assets.Scripts.Scenes.Main.PopWidget.Bag
{
    public class BagPropItem : MonoBehaviour
    {
        public UILabel NameLabel;
        public UILabel CountLabel;
        public UISprite ItemIconSprite;
        public GameObject UseProBtn;
        /// <summary>
        /// Found in Start by walking up the hierarchy; OnUseProBtnClick uses its PopPanel as the
        /// parent of the use popup.
        /// </summary>
        private MainSceneBagPanel mMainSceneBagPanel;

        /// <summary>
        /// Config entry for the current itemData.itemid, or null when the item list has no such id.
        /// </summary>
        Datas.ConfigDatas.ItemListData bagItemData;

        /// <summary>
        /// Last value passed to SetItemData; the ack handler compares incoming ids against its
        /// itemid.
        /// </summary>
        public ItemData itemData;

        void OnEnable()
        {
            // Subscribed on enable and removed on disable, so a hidden row ignores acks and a
            // destroyed row leaves no handler on the singleton.
            Singleton<NetworkAccessFacade>.Instance.EvtUseItemAck += Instace_EvtUseItemAck;
        }

        void OnDisable()
        {
            Singleton<NetworkAccessFacade>.Instance.EvtUseItemAck -= Instace_EvtUseItemAck;
        }

        // Use this for initialization
        void Start()
        {
            InitComponent();
            AddNetEvent();
            AddButtonEvent();

            mMainSceneBagPanel = NGUITools.FindInParents<MainSceneBagPanel>(this.gameObject);
        }

        private void InitComponent()
        {

        }


        private void AddButtonEvent()
        {
            UIEventListener.Get(UseProBtn).onClick = OnUseProBtnClick;
        }


        private void AddNetEvent()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }


        private void OnUseProBtnClick(GameObject go)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

            //点击道具弹跳出使用道具界面
            string widgetPathName = string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "prop_use_panel");
            GameObject widgetGameObject = PopPanelManager.AddPopWidgetToPopPanel(widgetPathName, "prop_use_panel", mMainSceneBagPanel.PopPanel);
            PropUsePanel propUsePanel = widgetGameObject.transform.GetComponent<PropUsePanel>();
            Datas.ConfigDatas.ItemListData tmpItemData = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);
            // An id missing from the item list, or one whose SubType is 10, opens the popup with
            // Useable false; every other item opens it as usable.
            if (tmpItemData == null || tmpItemData.SubType == 10)
            {
                propUsePanel.Useable = false;
            }
            else
            {
                propUsePanel.Useable = true;
            }
            propUsePanel.SetPanelData(itemData);
        }



        public void SetItemData(ItemData data)
        {
            itemData = data;

            bagItemData = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);
            if (bagItemData != null) NameLabel.text = bagItemData.ItemName;


            Datas.ConfigDatas.ItemListData itemCfg = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);
            // Without a config entry the method logs an error and stops, so the icon and count
            // keep whatever this row showed before.
            if (itemCfg == null)
            {
                Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", itemData.itemid));
                return;
            }
            UIAtlas uiatlas = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(itemCfg.ID);
            ItemIconSprite.atlas = uiatlas;
            ItemIconSprite.spriteName = itemCfg.Icon;
            // The default text is config text 109 followed by the raw count; the branch below
            // overwrites it for item 15.
            CountLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById(109) + data.count;

            // Shows remaining time in the largest unit whose whole count exceeds one, rounding
            // days and hours up. For example, 200000 s is 2 whole days plus a remainder, so it
            // shows 3. 100000 s is only 1 day, so it falls to hours: 27 plus a remainder gives 28.
            // 3000 s is 0 hours, so it shows 50 minutes, with minutes truncated.
            if (itemData.itemid == 15)//月卡显示
            {
                long leftseconds = itemData.leftseconds;
                long day = leftseconds / (24 * 60 * 60);
                if (day>1)
                {
                    if (leftseconds%(24 * 60 * 60) != 0)
                    {
                        day+=1;
                    }
                    CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(113), day);
                }
                else
                {
                    long hour = leftseconds / (60 * 60);
                    if(hour>1)
                    {
                        if (leftseconds % (60 * 60) != 0)
                        {
                            hour += 1;
                        }
                        CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(112), hour);
                    }
                    else
                    {
                        long minute = leftseconds / 60;
                        CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(111), minute);
                    }
                }
            }

        }


        void Instace_EvtUseItemAck(UseItemAck rsp)
        {
            // Only a successful ack for this row's item changes it, and only while the count stays
            // positive. A zero count leaves the label alone because the list widget removes the
            // entry in that case.
            if (rsp.result == 0)
            {
                if (rsp.itemid == itemData.itemid)
                {
                    if (rsp.itemcount>0)
                    {
                        CountLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById(109) + rsp.itemcount;
                    }
                }
            }
        }
    }
}
