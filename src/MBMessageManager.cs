/*
 * Singleton store of table invitations keyed by table number. InitManager must run first, because
 * it creates the dictionary that AddInvitation and GetInvitations use without a null check.
 * AddInvitation drops invitations while the refuse setting is on, and otherwise raises the
 * new-message flag and keeps only the latest invitation per table. GetInvitations returns a new
 * list in reverse enumeration order.
 */
using System.Collections.Generic;
using common;
using UnityEngine;
using Framework;
using Framework.Unity;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.GameDatas;

public class MBMessageManager : Singleton<MBMessageManager>
{

    private Dictionary<int, InvitationData> mInvitationData;

    /// <summary>
    /// Set by AddInvitation and not cleared anywhere in this class.
    /// </summary>
    public bool hasNewMessage = false;

    /// <summary>
    /// 添加邀请数据
    /// </summary>
    /// <param name="tableInfo"></param>
    /// <param name="time"></param>
    public void AddInvitation(CustomTableInfo tableInfo, string time)
    {
        InvitationData invitationData = new InvitationData();
        invitationData.TableInfo = tableInfo;
        invitationData.Time = time;

       

        // A refused invitation is not stored and leaves the flag unchanged.
        if(Singleton<SystemSettingManager>.Instance.RefuseInvitation)
            return;

        hasNewMessage = true;

        // A second invitation for the same table replaces the first, so each table has at most one
        // entry.
        if (mInvitationData.ContainsKey(tableInfo.tableno))
        {
            mInvitationData[tableInfo.tableno] = invitationData;
        }
        else
        {
            mInvitationData.Add(tableInfo.tableno, invitationData);
        }
    }

    /// <summary>
    /// 删除邀请数据
    /// </summary>
    /// <param name="tableno">被移除的桌子号</param>
    public void RemoveInvitaion(int tableno)
    {
        // Removing before InitManager has run is simply ignored.
        if (mInvitationData == null)
            return;

        if (mInvitationData.ContainsKey(tableno))
        {
            mInvitationData.Remove(tableno);
        }
    }

    /// <summary>
    /// 得到数据
    /// </summary>
    /// <returns></returns>
    public List<InvitationData> GetInvitations()
    {
        List<InvitationData> returnList = new List<InvitationData>();
        if (mInvitationData.Count > 0)
        {
            Dictionary<int,InvitationData>.ValueCollection values = mInvitationData.Values;
            foreach (InvitationData value in values)
            {
                // Inserting at index 0 reverses the enumeration order: values A, B, C come out as
                // C, B, A.
                returnList.Insert(0,value);
            }
        }
        return returnList;
    }
    /// <summary>
    /// 初始化manager
    /// </summary>
    public void InitManager()
    {
        mInvitationData = new Dictionary<int, InvitationData>();
    }
}
