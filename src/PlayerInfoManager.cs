/*
 * Keeps the signed-in player's state: UserInfo with worn items and VIP data, every VIP record, and
 * the daily, weekly and special task maps. Broadcast data reaches it through UpdateUserWearData
 * and UpdateUserTaskMap. A timer's caller passes elapsed seconds to CheckClothesLeftTimeOutInfo
 * and CheckVipTime, which count the remaining time down, drop expired entries and raise
 * EventBindingManager notifications. A leftseconds of -1 marks a worn item with no expiry.
 * UserInfo stays null until it is assigned; some methods check for that and others assume it is
 * set.
 */
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.Scripts.Datas.ConfigDatas;
using common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
public class PlayerInfoManager : Singleton<PlayerInfoManager>
{

    #region fields
    public UserInfo UserInfo { get; set; }
    /// <summary>
    /// Holds every VIP record; the active one is the record with the highest vip level.
    /// </summary>
    public List<UserInfo.VipData> UserAllVipInfo = new List<UserInfo.VipData>();

    public PlayerInfo PlayerInfo { get; set; }
    public CustomTableInfo CustomTableInfo;
    public bool IsInGameScene = false;

    /// <summary>
    /// 所有要检测过期时间的物品Map
    /// </summary>
    Dictionary<int, UserInfo.ImageData.WearItem> NeedCheckWearItemMap = new Dictionary<int, UserInfo.ImageData.WearItem>();

    /// <summary>
    /// 玩家每日任务Map
    /// </summary>
    public Dictionary<int, lobby.QueryTaskInfoAck.Task> EveryDayTaskMap = new Dictionary<int, lobby.QueryTaskInfoAck.Task>();

    /// <summary>
    /// 玩家每周任务Map
    /// </summary>
    public Dictionary<int, lobby.QueryTaskInfoAck.Task> EveryWeekTaskMap = new Dictionary<int, lobby.QueryTaskInfoAck.Task>();

    /// <summary>
    /// 玩家特殊任务Map
    /// </summary>
    public Dictionary<int, lobby.QueryTaskInfoAck.Task> EspeciallyTaskMap = new Dictionary<int, lobby.QueryTaskInfoAck.Task>();

    #endregion

    #region constructor
    /// <summary>
    /// Only PlayerInfo is created here; UserInfo is left null.
    /// </summary>
    public PlayerInfoManager()
    {
        PlayerInfo = new PlayerInfo();

    }
    #endregion

    #region methods

    /// <summary>
    /// 根据广播更改玩家换装信息
    /// </summary>
    public void UpdateUserWearData(int wearpos, int direction, int itemid, long leftSeconds, bool wearActive)
    {
        // UserInfo and its imagedata must be set. The first item in the same wear slot is updated
        // when wearActive is true and itemid is nonzero, and removed otherwise. When no item has
        // that slot, a new entry is added whatever wearActive and itemid are.
        bool IsAddNew = true;
        for (int i = 0; i < UserInfo.imagedata.wearitems.Count; i++)
        {
            if (UserInfo.imagedata.wearitems[i].pos == wearpos)
            {
                if (wearActive && itemid != 0)
                {
                    UserInfo.imagedata.wearitems[i].itemid = itemid;
                    UserInfo.imagedata.wearitems[i].pos = wearpos;
                    UserInfo.imagedata.wearitems[i].direction = direction;
                    UserInfo.imagedata.wearitems[i].leftseconds = leftSeconds;
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, String.Format("玩家替换装备: wearpos={0}, itemId={1}, direction={2}, leftSeconds={3}", wearpos, itemid, direction, leftSeconds));
                }
                else
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, String.Format("玩家脱下装备: wearpos={0},  itemid={1}, direction={2}", UserInfo.imagedata.wearitems[i].pos, UserInfo.imagedata.wearitems[i].itemid, UserInfo.imagedata.wearitems[i].direction));
                    // The removal inside the loop comes right before the break, so no index is
                    // skipped.
                    UserInfo.imagedata.wearitems.Remove(UserInfo.imagedata.wearitems[i]);
                }
                IsAddNew = false;
                break;
            }
        }
        if (IsAddNew)
        {
            UserInfo.ImageData.WearItem tempnewWearItem = new UserInfo.ImageData.WearItem();
            tempnewWearItem.pos = wearpos;
            tempnewWearItem.direction = direction;
            tempnewWearItem.itemid = itemid;
            tempnewWearItem.leftseconds = leftSeconds;
            UserInfo.imagedata.wearitems.Add(tempnewWearItem);
            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, String.Format("玩家穿上新装备: wearpos={0}, itemid={1}, direction={2}, leftSeconds={3}", wearpos, itemid, direction, leftSeconds));
        }
    }

    /// <summary>
    /// 定时检测本地物品腐烂时间
    /// </summary>
    public void CheckClothesLeftTimeOutInfo(long deleteTime)
    {
        if (UserInfo != null)
        {
            for (int i = 0; i < UserInfo.imagedata.wearitems.Count; i++)
            {
                // Only positive counts go down; -1 and counts already at or below 0 are left
                // alone.
                if (UserInfo.imagedata.wearitems[i].leftseconds > 0 && UserInfo.imagedata.wearitems[i].leftseconds != -1)
                {
                    UserInfo.imagedata.wearitems[i].leftseconds -= deleteTime;
                    // A count that lands exactly on -1 is pushed to -2 so it is not read as the
                    // no-expiry marker. For example, 3 seconds left minus 4 elapsed gives -1, then
                    // -2, which DeleteTimeOutClothes treats as expired.
                    if (UserInfo.imagedata.wearitems[i].leftseconds == -1)
                    {
                        UserInfo.imagedata.wearitems[i].leftseconds -= 1;
                    }
                }
            }
            DeleteTimeOutClothes();
        }
    }


    /// <summary>
    /// 到期自动删除装备
    /// </summary>
    private void DeleteTimeOutClothes()
    {
        // Expired items are collected first and removed in a second pass, so removals do not shift
        // indexes while the list is being scanned.
        List<UserInfo.ImageData.WearItem> TempToRemoveList = new List<UserInfo.ImageData.WearItem>();
        lobby.ChangeWearItemReq tempReq = new lobby.ChangeWearItemReq();
        for (int i = 0; i < UserInfo.imagedata.wearitems.Count; i++)
        {
            // Counts below -1 are expired; -1 never is.
            if (UserInfo.imagedata.wearitems[i].leftseconds < -1)//已过期并且非恒过期
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, String.Format("本地定时器检测到玩家穿着过期: pos={0}, itemid={1}", UserInfo.imagedata.wearitems[i].pos, UserInfo.imagedata.wearitems[i].itemid));
                // Listeners are told the expired item came off before any default item goes on.
                EventBindingManager.Instance.DoGlobalNotifyPlayerWearChange(UserInfo.imagedata.wearitems[i].pos, UserInfo.imagedata.wearitems[i].itemid, false);
                // Wear slots 11, 12 and 13 get the default item for the player's sex and slot in
                // place, with a count of -1 so it never expires.
                if (UserInfo.imagedata.wearitems[i].pos == 12 || UserInfo.imagedata.wearitems[i].pos == 13 || UserInfo.imagedata.wearitems[i].pos == 11)
                {
                    int defautID = CommonFuncManager.Instance.GetRoleDefualtWearItemIdBySexAndPos(UserInfo.imagedata.wearitems[i].pos, UserInfo.ismale);
                    UserInfo.imagedata.wearitems[i].itemid = defautID;
                    UserInfo.imagedata.wearitems[i].leftseconds = -1;

                    EventBindingManager.Instance.DoGlobalNotifyPlayerWearChange(UserInfo.imagedata.wearitems[i].pos, UserInfo.imagedata.wearitems[i].itemid, true);
                }
                else if (UserInfo.imagedata.wearitems[i].pos == 30)//如果是鞋子过期了穿默认的一双鞋子
                {
                    // When the item in slot 30 expires, the default items for slots 12 and 13 are
                    // added, with slot and direction taken from the item config.
                    int shoe_l_defautID = CommonFuncManager.Instance.GetRoleDefualtWearItemIdBySexAndPos(12, UserInfo.ismale);
                    ItemListData shoe_l_data = ConfigItemListManager.Instance.GetItem(shoe_l_defautID);
                    UserInfo.ImageData.WearItem tempShoeL = new UserInfo.ImageData.WearItem();
                    tempShoeL.itemid = shoe_l_defautID;
                    tempShoeL.direction = shoe_l_data.WearPosDirection;
                    tempShoeL.pos = shoe_l_data.WearPos;
                    tempShoeL.leftseconds = -1;
                    // Appended entries carry -1, so the scanning loop still passes over them
                    // without collecting them.
                    UserInfo.imagedata.wearitems.Add(tempShoeL);
                    EventBindingManager.Instance.DoGlobalNotifyPlayerWearChange(tempShoeL.pos, tempShoeL.itemid, true);

                    int shoe_r_defautID = CommonFuncManager.Instance.GetRoleDefualtWearItemIdBySexAndPos(13, UserInfo.ismale);
                    ItemListData shoe_r_data = ConfigItemListManager.Instance.GetItem(shoe_r_defautID);
                    UserInfo.ImageData.WearItem tempShoeR = new UserInfo.ImageData.WearItem();
                    tempShoeR.itemid = shoe_r_defautID;
                    tempShoeR.direction = shoe_r_data.WearPosDirection;
                    tempShoeR.pos = shoe_r_data.WearPos;
                    tempShoeR.leftseconds = -1;
                    UserInfo.imagedata.wearitems.Add(tempShoeR);
                    EventBindingManager.Instance.DoGlobalNotifyPlayerWearChange(tempShoeR.pos, tempShoeR.itemid, true);
                }
                TempToRemoveList.Add(UserInfo.imagedata.wearitems[i]);
            }
        }
        for (int i = 0; i < TempToRemoveList.Count; i++)
        {
            for (int j = 0; j < UserInfo.imagedata.wearitems.Count; j++)
            {
                // Removes the first item in the collected item's slot and shows a two-second tip
                // with that item's configured name.
                if (UserInfo.imagedata.wearitems[j].pos == TempToRemoveList[i].pos)
                {
                    ItemListData tempData = ConfigItemListManager.Instance.GetItem(UserInfo.imagedata.wearitems[j].itemid);
                    ShowTipsManager.Instance.ShowContinousMsgBox(string.Format("{0}过期", tempData.ItemName), 2f);
                    UserInfo.imagedata.wearitems.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 检测VIP剩余时间
    /// <param name="deleteTime">秒</param>
    /// </summary>
    public void CheckVipTime(long deleteTime)
    {
        // The countdown runs only when both UserInfo and its vipdata exist.
        if (PlayerInfoManager.Instance.UserInfo != null && PlayerInfoManager.Instance.UserInfo.vipdata != null)
        {
            UserInfo.VipData tempVIPdata = new UserInfo.VipData();
            tempVIPdata = GetVIPdataFromUserAllVipInfo();
            // A vip of 0 comes back when no VIP record is held, so there is nothing to count down.
            if (tempVIPdata.vip == 0)
            {
                return;
            }
            // The elapsed seconds are taken off both the chosen record and UserInfo.vipdata.
            tempVIPdata.leftviptime -= deleteTime;
            PlayerInfoManager.Instance.UserInfo.vipdata.leftviptime -= deleteTime;
            // Once the chosen record runs out it is dropped and the highest remaining record
            // becomes UserInfo.vipdata. When none remain, a new record with vip 0 is used.
            // Listeners are then told that the user info changed.
            if (tempVIPdata.leftviptime < 0)
            {
                PlayerInfoManager.Instance.UserAllVipInfo.Remove(tempVIPdata);
                PlayerInfoManager.Instance.UserInfo.vipdata = GetVIPdataFromUserAllVipInfo();
                EventBindingManager.Instance.DoGlobalUserInfoChanged();
            }
        }
    }

    private UserInfo.VipData GetVIPdataFromUserAllVipInfo()
    {
        UserInfo.VipData tempData = new UserInfo.VipData();
        // With no records, a new record with vip 0 and an empty end time is returned.
        if (PlayerInfoManager.Instance.UserAllVipInfo.Count <= 0)
        {
            tempData.vip = 0;
            tempData.endtime = string.Empty;
        }
        else
        {
            tempData = PlayerInfoManager.Instance.UserAllVipInfo[0];
            foreach (UserInfo.VipData curdata in PlayerInfoManager.Instance.UserAllVipInfo)
            {
                // The test is strictly greater, so on a tie the earlier record wins; for levels 2,
                // 4, 4 the first 4 is chosen.
                if (curdata.vip > tempData.vip)
                {
                    tempData = curdata;
                }
            }
        }
        return tempData;
    }

    /// <summary>
    /// 检测角色是否已经拥有某装备
    /// </summary>
    public bool CheckRoleWearItem(int itemId)
    {
        bool tempBool = false;
        // Returns false when UserInfo or its worn item list is null, and true as soon as any worn
        // item has the id.
        if (UserInfo != null)
        {
            if (UserInfo.imagedata.wearitems != null)
            {
                for (int i = 0; i < UserInfo.imagedata.wearitems.Count; i++)
                {
                    if (UserInfo.imagedata.wearitems[i].itemid == itemId)
                    {
                        tempBool = true;
                        break;
                    }
                }
            }
        }

        return tempBool;
    }

    /// <summary>
    /// 更新玩家的任务数据Map
    /// </summary>
    public void UpdateUserTaskMap(lobby.QueryTaskInfoAck rsp)
    {
        // Only the map for the ack's task type is cleared and refilled; any other type leaves all
        // three maps untouched. A task id that appears twice keeps the later task.
        if (rsp.type == lobby.TaskType.TaskType_EveryDay)
        {
            EveryDayTaskMap.Clear();
        }
        else if (rsp.type == lobby.TaskType.TaskType_EveryWeek)
        {
            EveryWeekTaskMap.Clear();
        }
        else if (rsp.type == lobby.TaskType.TaskType_Special)
        {
            EspeciallyTaskMap.Clear();
        }
        for (int i = 0; i < rsp.tasks.Count; i++)
        {
            if (rsp.type == lobby.TaskType.TaskType_EveryDay)
            {
                if (!EveryDayTaskMap.ContainsKey(rsp.tasks[i].taskid))
                {
                    EveryDayTaskMap.Add(rsp.tasks[i].taskid, rsp.tasks[i]);
                }
                else
                {
                    EveryDayTaskMap[rsp.tasks[i].taskid] = rsp.tasks[i];
                }
            }
            else if (rsp.type == lobby.TaskType.TaskType_EveryWeek)
            {
                if (!EveryWeekTaskMap.ContainsKey(rsp.tasks[i].taskid))
                {
                    EveryWeekTaskMap.Add(rsp.tasks[i].taskid, rsp.tasks[i]);
                }
                else
                {
                    EveryWeekTaskMap[rsp.tasks[i].taskid] = rsp.tasks[i];
                }
            }
            else if (rsp.type == lobby.TaskType.TaskType_Special)
            {
                if (!EspeciallyTaskMap.ContainsKey(rsp.tasks[i].taskid))
                {
                    EspeciallyTaskMap.Add(rsp.tasks[i].taskid, rsp.tasks[i]);
                }
                else
                {
                    EspeciallyTaskMap[rsp.tasks[i].taskid] = rsp.tasks[i];
                }
            }
        }
    }

    /// <summary>
    /// 获得某种类型的已完成未领取任务的数量
    /// </summary>
    public int GetUserCompleteTaskCount(lobby.TaskType taskType)
    {
        int tempNum = 0;
        if (taskType == lobby.TaskType.TaskType_EveryDay)
        {
            foreach (KeyValuePair<int, lobby.QueryTaskInfoAck.Task> tempTaskKVP in EveryDayTaskMap)
            {
                // Counts tasks whose progress has reached the goal and whose award has not been
                // taken. Progress 5 with goal 5 counts, and so does 6 with goal 5.
                if (tempTaskKVP.Value.progress >= tempTaskKVP.Value.goal && !tempTaskKVP.Value.hastakeaward)
                {
                    tempNum++;
                }
            }
        }
        else if (taskType == lobby.TaskType.TaskType_EveryWeek)
        {
            foreach (KeyValuePair<int, lobby.QueryTaskInfoAck.Task> tempTaskKVP in EveryWeekTaskMap)
            {
                if (tempTaskKVP.Value.progress >= tempTaskKVP.Value.goal && !tempTaskKVP.Value.hastakeaward)
                {
                    tempNum++;
                }
            }
        }
        else if (taskType == lobby.TaskType.TaskType_Special)
        {
            foreach (KeyValuePair<int, lobby.QueryTaskInfoAck.Task> tempTaskKVP in EspeciallyTaskMap)
            {
                if (tempTaskKVP.Value.progress >= tempTaskKVP.Value.goal && !tempTaskKVP.Value.hastakeaward)
                {
                    tempNum++;
                }
            }
        }
        // An unknown task type gives 0.
        return tempNum;
    }

    /// <summary>
    /// 根据VIP类型获得对应的卡背景图片
    /// </summary>
    public string GetVIPSpriteName(int VipLevel)
    {
        string tempSpriteName = string.Empty;
        // Levels 1 to 5 map to a sprite name; any other level returns an empty string.
        switch (VipLevel)
        {
            case 1://铜牌会员
                tempSpriteName = "public_roleinfo_backgrund_TP";
                break;
            case 2://银牌会员
                tempSpriteName = "public_roleinfo_backgrund_YP";
                break;
            case 3://金牌会员
                tempSpriteName = "public_roleinfo_backgrund_JP";
                break;
            case 4://钻石会员
                tempSpriteName = "public_roleinfo_backgrund_BJ";
                break;
            case 5://至尊会员
                tempSpriteName = "public_roleinfo_backgrund_VIP";
                break;
        }
        return tempSpriteName;
    }
    #endregion
}
