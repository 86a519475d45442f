/*
 * Keeps a shared map of the clothing item tried on at each wear position. Selecting replaces the
 * entry for a position. Taking an item off removes the entry and, for the suit and the upper and
 * lower clothing slots, puts the default clothes for the player's sex back so the figure is never
 * left bare. The suit and the two clothing slots are kept apart by the callers: BagClothesItem
 * removes the suit when clothing is chosen, and removes the clothing when a suit is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;

namespace Assets.Scripts.Scenes.Main.PopWidget.Bag
{
    public class BagChangeItemManager : Singleton<BagChangeItemManager>
    {
        public Dictionary<EnumWearPosition, int> RoleSelectItemMap = new Dictionary<EnumWearPosition, int>();

        /// <summary>
        /// Removing before Add means a second selection for the same position replaces the first
        /// instead of throwing on a duplicate key.
        /// </summary>
        public void SelectNewBagItem(EnumWearPosition wearpos, int itemId)
        {
            if (RoleSelectItemMap.ContainsKey(wearpos))
            {
                RoleSelectItemMap.Remove(wearpos);
            }
            RoleSelectItemMap.Add(wearpos, itemId);
        }

        public void TakeOffSelectBagItem(EnumWearPosition wearpos)
        {
            if (RoleSelectItemMap.ContainsKey(wearpos))
            {
                RoleSelectItemMap.Remove(wearpos);
            }

            // The default clothes are the female ones unless UserInfo.ismale is set.
            int fedefultup = GlobalVariableManager.Instance.FeMaleDefaultUpClothesItemId;
            int fedefultd = GlobalVariableManager.Instance.FeMaleDefaultDownClothesItemId;
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                fedefultup = GlobalVariableManager.Instance.MaleDefaultUpClothesItemId;
                fedefultd = GlobalVariableManager.Instance.MaleDefaultDownClothesItemId;
            }

            // Taking off the suit fills whichever of the upper and lower slots is empty with the
            // default. For example, if an upper item is already in the map, only the lower slot
            // gets the default.
            if (wearpos == EnumWearPosition.WEAR_POS_SUIT)
            {
                if (!RoleSelectItemMap.ContainsKey(EnumWearPosition.WEAR_POS_CLOTH_UP))
                {
                    RoleSelectItemMap.Add(EnumWearPosition.WEAR_POS_CLOTH_UP, fedefultup);
                }
                if (!RoleSelectItemMap.ContainsKey(EnumWearPosition.WEAR_POS_CLOTH_DOWN))
                {
                    RoleSelectItemMap.Add(EnumWearPosition.WEAR_POS_CLOTH_DOWN, fedefultd);
                }
            }

            // With no suit in the map, taking off an upper or lower item does not leave that slot
            // empty; it writes the default back into it.
            if (!RoleSelectItemMap.ContainsKey(EnumWearPosition.WEAR_POS_SUIT))
            {
                if (wearpos == EnumWearPosition.WEAR_POS_CLOTH_UP)
                {
                    RoleSelectItemMap[EnumWearPosition.WEAR_POS_CLOTH_UP] = fedefultup;
                }
                else if (wearpos == EnumWearPosition.WEAR_POS_CLOTH_DOWN)
                {
                    RoleSelectItemMap[EnumWearPosition.WEAR_POS_CLOTH_DOWN] = fedefultd;
                }
            }
        }

        private void LogSelectItemInfo()
        {
            if (RoleSelectItemMap.Count == 0)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, String.Format("当前没有试穿衣服了!"));
                return;
            }

            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG,
                String.Format("临时换装map共保存了{0}条数据", RoleSelectItemMap.Count));

            int index = 0;

            foreach (KeyValuePair<EnumWearPosition, int> kp in RoleSelectItemMap)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG,
                    String.Format("第{0}件穿着为: wearpose={1}, itemId={2}", index, kp.Key, kp.Value));

                index++;
            }
        }
    }
}
