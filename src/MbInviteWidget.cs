/*
 * Lists pending invitations in a scrolling grid, with one InviteItem clone per invitation.
 * Whenever an invite notification arrives, the whole list is rebuilt from the message manager
 * rather than appended to, so the grid mirrors that manager's list. The subscription is added on
 * enable and removed on disable.
 */
using Framework;
using System;
using System.Collections.Generic;
using UnityEngine;
using Framework.UI;
using Framework.Unity;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.GameDatas;

public class MbInviteWidget : MonoBehaviour
{
    public GameObject GridParentGo;

    public GameObject InviteItem;

    public MainScene MainScene;

    private GameObject PopPanel;

    private UIScrollView mScrollView;

    void OnEnable()
    {
        // OnEnable runs before Start, so the scroll view is cached here before Start's first
        // rebuild calls ClearItems.
        mScrollView = GridParentGo.transform.parent.GetComponent<UIScrollView>();
        AddEvents();
    }

    void Start()
    {
        // The pop panel is taken from three levels up the hierarchy and passed to each item for
        // its password popup, so this widget must stay at that depth.
        PopPanel = transform.parent.parent.parent.gameObject;
        RefreshMessageBox();
    }

    void OnDisable()
    {
        RemoveEvents();
    }

    private void AddEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf += EvtInviteUserNtf;
    }

    private void RemoveEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf -= EvtInviteUserNtf;
    }

    private void RefreshMessageBox()
    {
        ClearItems();
        List<InvitationData> invitations = Singleton<MBMessageManager>.Instance.GetInvitations();
        for (int i = 0; i < invitations.Count; i++)
        {
            AddInvitationItem(invitations[i]);
        }
    }

    private void EvtInviteUserNtf(table.InviteUserNtf ntf)
    {
        RefreshMessageBox();
    }

    private void ClearItems()
    {
        // Old items are removed and the scroll view is reset so the rebuilt list is shown from the
        // top.
        Framework.UtilUnity.RemoveAllChild(GridParentGo.transform);
        mScrollView.ResetPosition();
        mScrollView.RestrictWithinBounds(true);
    }

    private void AddInvitationItem(InvitationData data)
    {
        // The template is cloned, parented to the grid with a zeroed local transform, activated
        // and filled. The grid is laid out again after every add.
        GameObject tableItem = UnityEngine.Object.Instantiate(InviteItem);
        tableItem.transform.parent = GridParentGo.transform;
        tableItem.transform.localPosition = Vector3.zero;
        tableItem.transform.localScale = Vector3.one;
        tableItem.transform.localEulerAngles = Vector3.zero;
        tableItem.SetActive(true);
        InviteItem item = tableItem.GetComponent<InviteItem>();
        item.RefreshItem(data, PopPanel);
        GridParentGo.GetComponent<UIGrid>().Reposition();
    }
}
