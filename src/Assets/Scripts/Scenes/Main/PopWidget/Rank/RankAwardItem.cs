/*
 * Fills one reward slot in a rank award list. Awake caches the icon sprite and its count label
 * from fixed child paths, and SetItemUI then draws one reward. Equipment rewards take their atlas
 * and icon from config lookups by id, tint the label by the equipment's sex and show a duration.
 * Coin, diamond, exp and ticket rewards use the shared PublicAtlas and show an "x"-prefixed count.
 * Awake must run before SetItemUI, since both fields that method uses are set there.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using lobby;
using UnityEngine;
using Framework;

namespace Assets.Scripts.Scenes.Main.PopWidget.Rank
{
    public class RankAwardItem : MonoBehaviour
    {
        public UIAtlas PublicAtlas;
        UISprite mItemSprite;
        UILabel mItemLabel;
        EquipmentData mItemListData;

        /// <summary>
        /// The child paths are fixed and the label sits under the icon object. If either path is
        /// renamed in the prefab, Find returns null and GetComponent then throws.
        /// </summary>
        void Awake()
        {
            mItemLabel = transform.Find("item_icon/item_count_label").GetComponent<UILabel>();
            mItemSprite = transform.Find("item_icon").GetComponent<UISprite>();
        }
        public void SetItemUI(TaskAward.TaskAwardObjType type, int item_counts, int item_id)
        {
            if (type == TaskAward.TaskAwardObjType.ITEM)
            {
                mItemListData = Singleton<ConfigEquipmentManager>.Instance.GetById(item_id);
                mItemSprite.atlas = Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(item_id);
                mItemSprite.spriteName = mItemListData.Icon;
                // Only Boy and Girl change the colors. Any other sex value keeps whatever colors
                // the label already had, including colors from an earlier call.
                if (mItemListData.EquipSex == EnumRoleSex.Boy)
                {
                    mItemLabel.effectColor = new Color(43.0f / 255f, 94.0f / 255f, 181.0f / 255f);
                    mItemLabel.color = new Color(164.0f / 255f, 183.0f / 255f, 222.0f / 255f);
                 
                }
                else if (mItemListData.EquipSex == EnumRoleSex.Girl)
                {
                    mItemLabel.effectColor = new Color(185.0f / 255f, 60.0f / 255f, 150.0f / 255f);
                    mItemLabel.color = new Color(222.0f / 255f, 165.0f / 255f, 211.0f / 255f);
                }
                // For equipment the count is treated as hours: 0 gets a fixed text, and 1 to 23
                // are shown with one unit suffix. Counts of 24 or more are divided into whole days
                // with another suffix, so 50 shows 2 and the 2 leftover hours are dropped.
                if (item_counts < 24)
                {
                    if (item_counts == 0)
                    {
                        mItemLabel.text = "永久";
                    }
                    else
                    {
                        mItemLabel.text = item_counts.ToString() + "小时";
                    }
                }
                else
                {
                    int days = item_counts / 24;
                    mItemLabel.text = days.ToString() + "天";


                }

            }
            else
            {
                mItemSprite.atlas = PublicAtlas;
                if (type == TaskAward.TaskAwardObjType.COIN)
                {
                    mItemSprite.spriteName = "public_icon_jinbib";
                }
                else if (type == TaskAward.TaskAwardObjType.DIAMOND)
                {
                    mItemSprite.spriteName = "public_icon_zuanshi";
                }
                else if (type == TaskAward.TaskAwardObjType.EXP)
                {
                    mItemSprite.spriteName = "public_icon_exp";
                }
                else if (type == TaskAward.TaskAwardObjType.TICKET)
                {
                    mItemSprite.spriteName = "public_icon_quan";
                }
                // Non-equipment rewards show the raw count after an x, so 500 becomes x500. A type
                // not matched above keeps the sprite name the item already had.
                mItemLabel.text = string.Format("{0}{1}", "x", item_counts);
            }
        }
    }

}
