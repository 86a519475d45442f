/*
 * Shows a popup that describes one bag item and lets the player use it or dismiss it. SetPanelData
 * fills the title, icon, description and count from the item-list config for the given ItemData,
 * and keeps that ItemData for the use button. The Useable setter picks between a two-button layout
 * and a cancel-only layout. Clicking use sends a UseItemReq with the kept item id, and either
 * button destroys the popup at once.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using static common.UserInfo;
using Framework;
using Framework.OSAbstract;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Bag
{
    public class PropUsePanel : MonoBehaviour
    {
        public GameObject UseBtn;
        public GameObject CancelBtn;

        public UILabel TitleLabel;
        public UILabel smallTitleLabel;
        public UISprite IconSprite;
        public UILabel CountLabel;
        public UILabel RightBigLabel;
        ItemListData bagItemData;
        ItemData mItemData;

        /// <summary>
        /// Set-only. True moves the cancel button to the left anchor beside the visible use button.
        /// False moves it to the middle anchor, swaps its sprites and hides the use button.
        /// </summary>
        public bool Useable { 
            set
            {
                if (value == true)
                {
                    CancelBtn.transform.position = cancelBtnLeftTrans.position;
                    UseBtn.SetActive(true);
                }
                else
                {
                    CancelBtn.transform.position = cancelBtnMidTrans.position;
                    CancelBtn.GetComponent<UIButton>().normalSprite = "public_shop_btn_guanbi_up";
                    CancelBtn.GetComponent<UIButton>().pressedSprite = "public_shop_btn_guanbi_down";
                    UseBtn.SetActive(false);
                }
            }
        }
    

        public Transform cancelBtnLeftTrans;
        public Transform cancelBtnMidTrans;
        /// <summary>
        /// Handlers are bound again on every enable. Assigning onClick replaces any earlier handler
        /// rather than adding to it.
        /// </summary>
        private void OnEnable()
        {
            UIEventListener.Get(UseBtn).onClick = OnUseBtnClick;
            UIEventListener.Get(CancelBtn).onClick = OnCancelBtnClick;
        }

        private void OnDisable()
        {

        }
        void Start()
        {

        }

        /// <summary>
        /// Must run before the use button is clicked, because OnUseBtnClick reads mItemData. If the
        /// id is missing from the item list, only the error is logged, and the title, icon,
        /// description and count keep their previous contents.
        /// </summary>
        public void SetPanelData(ItemData itemData)
        {
            mItemData = itemData;

            bagItemData = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);

            if (bagItemData != null)
            {
                TitleLabel.text = bagItemData.ItemName;
                smallTitleLabel.text = bagItemData.ItemName;
            }

            ItemListData item = Singleton<ConfigItemListManager>.Instance.GetItem(itemData.itemid);
            if (item == null)
            {
                Singleton<CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.ERR, string.Format("在itemlist表中没有找到这样的ID[{0}]", itemData.itemid));
                return;
            }
            UIAtlas bagAtlas = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(item.ID);
            IconSprite.atlas = bagAtlas;
            IconSprite.spriteName = item.Icon;
            RightBigLabel.text = item.Description;
            // The default count text is config text 109 followed by the count. The time-remaining
            // branch below overwrites it for item id 15.
            CountLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById(109) + itemData.count;

            // Remaining time is shown in the largest unit whose whole count exceeds 1, rounding
            // days and hours up but minutes down. For example, 200000 s is 2 whole days plus 27200
            // s, so it shows 3 days. 100000 s is only 1 day, so it falls to 27 hours plus 2800 s
            // and shows 28 hours. 5400 s is 1 hour, so it shows 90 minutes.
            if (itemData.itemid == 15)
            {
                long leftseconds = itemData.leftseconds;

                long leftday = leftseconds / 24 / 3600;
                if (leftday > 1)
                {
                    if (leftseconds % (24 * 3600) != 0)
                        leftday++;
                    CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(113), leftday);
                    return;
                }

                long lefthour = leftseconds / 3600;
                if (lefthour > 1)
                {
                    if (leftseconds % 3600 != 0)
                        lefthour++;
                    CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(112), lefthour);
                    return;
                }

                long leftmins = leftseconds / 60;
                CountLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(111), leftmins);
            }
        }

        /// <summary>
        /// Sends only the item id, with no count, then destroys the popup without waiting for the
        /// server reply.
        /// </summary>
        void OnUseBtnClick(GameObject go)
        {
            lobby.UseItemReq req = new lobby.UseItemReq();
            req.itemid = mItemData.itemid;

            Singleton<NetworkAccessFacade>.Instance.SendUseItemReq(req);

            DestroyImmediate(gameObject);
        }

        void OnCancelBtnClick(GameObject go)
        {
            DestroyImmediate(gameObject);
        }
    }
}
