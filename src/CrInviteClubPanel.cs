/*
 * Shows the current player's club members in a scrolling grid. Start caches the scroll view, wires
 * the exit button and requests the member list if the player has club data. The list ack clears
 * the grid and rebuilds one row per member from a template object. Network subscriptions are added
 * in OnEnable and removed in OnDisable.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Manager.Config;

public class CrInviteClubPanel : MonoBehaviour {
    public GameObject ExitButton;

    public UIGrid ItemGridParent;
    public GameObject ClubMemberItem;

    private UIScrollView mScrollView;

    // Use this for initialization
    void OnEnable() {
        AddEvents();
    }

    void OnDisable() {
        RemoveEvents();
    }

    void InitComponents() {
        // The scroll view sits on the grid's parent; ClearItem needs it to reset the scroll
        // position.
        mScrollView = ItemGridParent.transform.parent.GetComponent<UIScrollView>();
    }

    void Start() {
        InitComponents();
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        // Start runs after OnEnable, so the ack handler is already subscribed when the request
        // goes out.
        GetClubMemberListRequst();
    }

    void AddEvents() {
        NetworkAccessFacade.Instance.EvtGetClubMemberListAck += this.GetClubMemberListAckCallback;
        NetworkAccessFacade.Instance.EvtInviteUserAck += EvtInviteUserAck;
    }


    void RemoveEvents() {
        NetworkAccessFacade.Instance.EvtGetClubMemberListAck -= this.GetClubMemberListAckCallback;
        NetworkAccessFacade.Instance.EvtInviteUserAck -= EvtInviteUserAck;
    }

    void OnExitButtonClick(GameObject go) {
        GameObject.DestroyImmediate(this.gameObject);
    }

    void GetClubMemberListRequst() {
        // Without club data no request is sent and no waiting indicator starts.
        if (PlayerInfoManager.Instance.UserInfo.clubdata != null) {
            club.GetClubMemberListReq req = new club.GetClubMemberListReq();
            req.clubid = PlayerInfoManager.Instance.UserInfo.clubdata.id;
            // Only the first 20 members from position 1 are requested; there is no paging here.
            req.beginpos = 1;
            req.count = 20;
            NetworkAccessFacade.Instance.SendGetClubMemberListReq(req);
            GlobalWaitingNetwork.Instance.StartWaiting(13021, 10f);
        }
    }

    void GetClubMemberListAckCallback(club.GetClubMemberListAck ack) {
        if (ack.result == 0) {

            this.ClearItem();
            this.CreateItem(ack.users);
        }
        // The indicator stops and tip box 13022 is shown for every result, while the grid is
        // rebuilt only on success.
        GlobalWaitingNetwork.Instance.StopWaiting();
        ConfigTipBoxManager.Instance.DisplayTipBox(13022, ack.result, null, null, (string msg) => {
            TipBoxData TipBoxData = ConfigTipBoxManager.Instance.GetTipBox(13022, ack.result);
            return string.Format(TipBoxData.Message, "\r\n");
        });
    }

    void ClearItem() {
        Framework.UtilUnity.RemoveAllChild(this.ItemGridParent.transform);
        // After removing rows the scroll view is reset and clamped so it doesn't stay scrolled
        // past the new content.
        mScrollView.ResetPosition();
        mScrollView.RestrictWithinBounds(true);
    }

    void CreateItem(List<club.ClubUserInfo> ItemList) {
        for (int i = 0; i < ItemList.Count; i++) {
            GameObject member = NGUITools.AddChild(this.ItemGridParent.gameObject, this.ClubMemberItem);
            // Each clone is activated explicitly before its member data is filled in.
            member.SetActive(true);
            CrMemberItem t = member.GetComponent<CrMemberItem>();
            t.RefeshMemberInfo(ItemList[i]);
        }

        // Lays out the newly added rows; without it they would overlap at the grid origin.
        ItemGridParent.Reposition();

    }

    /// <summary>
    /// Only stops the waiting indicator; no result handling is done in this panel.
    /// </summary>
    void EvtInviteUserAck(table.InviteUserAck ack) {
        GlobalWaitingNetwork.Instance.StopWaiting();
    }
}
