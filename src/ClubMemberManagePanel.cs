/*
 * Popup over the club member panel that lists either the members, with kick buttons, or the
 * pending join applications, with accept and refuse buttons. After an accept or refuse reply the
 * apply list is asked for again, and an accept also refreshes the member panel's list.
 */
using System.Collections.Generic;
using UnityEngine;
using club;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;

public class ClubMemberManagePanel : MonoBehaviour
{
    GameObject mCloseBtn;
    GameObject mItemParent;
    GameObject mItemPrefab;
    ClubMemberPanel mMemberPanel;
    bool mShowApplyList;

    void Awake()
    {
        mCloseBtn = transform.Find("close_btn").gameObject;
        mItemParent = transform.Find("scrollview_widget/grid").gameObject;
        mItemPrefab = Resources.Load("Prefab/PopWidget/LobbyItem/ClubItem/member_list_item") as GameObject;
        UIEventListener.Get(mCloseBtn).onClick = OnCloseBtnClick;
    }

    void OnEnable()
    {
        NetworkAccessFacade.Instance.EvtGetApplicationListAck += GetApplicationListCallback;
        NetworkAccessFacade.Instance.EvtAcceptClubMemberAck += AcceptClubMemberCallback;
        NetworkAccessFacade.Instance.EvtRefuseClubMemberAck += RefuseClubMemberCallback;
    }

    void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtGetApplicationListAck -= GetApplicationListCallback;
        NetworkAccessFacade.Instance.EvtAcceptClubMemberAck -= AcceptClubMemberCallback;
        NetworkAccessFacade.Instance.EvtRefuseClubMemberAck -= RefuseClubMemberCallback;
    }

    /// <summary>
    /// Shows the pending applications of the member panel's club, once the server has sent them.
    /// </summary>
    public void SwitchMemberApplyPanel(ClubMemberPanel memberPanel)
    {
        mMemberPanel = memberPanel;
        mShowApplyList = true;
        ClubManager.Instance.QueryApplyList(memberPanel.MyClubID);
    }

    public void SwitchMemberManagePanel(ClubMemberPanel memberPanel, List<ClubUserInfo> users)
    {
        mMemberPanel = memberPanel;
        mShowApplyList = false;
        CreateItems(users, ClubManager.ClubMemberItemType.ManageState);
    }

    void CreateItems(List<ClubUserInfo> users, ClubManager.ClubMemberItemType itemType)
    {
        UtilUnity.RemoveAllChild(mItemParent.transform);
        foreach (ClubUserInfo user in users)
        {
            GameObject itemGo = NGUITools.AddChild(mItemParent, mItemPrefab);
            itemGo.GetComponent<ClubMemberItem>().RefreshClubMemberItem(mMemberPanel, itemType, user);
        }
        mItemParent.GetComponent<UIGrid>().Reposition();
    }

    void GetApplicationListCallback(GetApplicationListAck ack)
    {
        if (!mShowApplyList || ack.result != 0)
        {
            return;
        }
        // Status 0 is an application nobody has answered yet.
        CreateItems(ack.users.FindAll(user => user.applystatus == 0), ClubManager.ClubMemberItemType.ApplyState);
    }

    void AcceptClubMemberCallback(AcceptClubMemberAck ack)
    {
        mMemberPanel.QueryClubMemberList();
        ClubManager.Instance.QueryApplyList(mMemberPanel.MyClubID);
    }

    void RefuseClubMemberCallback(RefuseClubMemberAck ack)
    {
        ClubManager.Instance.QueryApplyList(mMemberPanel.MyClubID);
    }

    void OnCloseBtnClick(GameObject go)
    {
        Destroy(gameObject);
    }
}
