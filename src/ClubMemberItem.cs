/*
 * One row of a club member list. A plain row, when clicked, is selected and asks for the member's
 * info so the member panel shows the role; a manage row opens the member's info popup and can
 * kick the member; an apply row opens the applicant's info and can accept or refuse them.
 */
using UnityEngine;
using club;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;

/// <summary>
/// RefreshClubMemberItem must run before any click reaches this row, because every click handler
/// reads the mItemType, mUserInfo and mMemberPanel that it sets.
/// </summary>
public class ClubMemberItem : MonoBehaviour
{
    UILabel mNameLabel;
    UILabel mDutyLabel;
    UILabel mLevelLabel;
    UILabel mJoinTimeLabel;
    UISprite mVIPIcon;
    GameObject mSelectSprite;
    GameObject mKickBtn;
    GameObject mAcceptBtn;
    GameObject mRefuseBtn;

    ClubMemberPanel mMemberPanel;
    ClubManager.ClubMemberItemType mItemType;
    ClubUserInfo mUserInfo;

    void Awake()
    {
        // Each named child must exist under the row's transform, because Find's result is used
        // straight away.
        mNameLabel = transform.Find("name_label").GetComponent<UILabel>();
        mDutyLabel = transform.Find("duty_label").GetComponent<UILabel>();
        mLevelLabel = transform.Find("level_label").GetComponent<UILabel>();
        mJoinTimeLabel = transform.Find("join_time_label").GetComponent<UILabel>();
        mVIPIcon = transform.Find("vip_sprite").GetComponent<UISprite>();
        mSelectSprite = transform.Find("select_sprite").gameObject;
        mKickBtn = transform.Find("kick_btn").gameObject;
        mAcceptBtn = transform.Find("accept_btn").gameObject;
        mRefuseBtn = transform.Find("refuse_btn").gameObject;

        // The row itself takes clicks; the kick, accept and refuse buttons get their own
        // listeners.
        UIEventListener.Get(gameObject).onClick = OnItemClick;
        UIEventListener.Get(mKickBtn).onClick = OnKickBtnClick;
        UIEventListener.Get(mAcceptBtn).onClick = OnAcceptBtnClick;
        UIEventListener.Get(mRefuseBtn).onClick = OnRefuseBtnClick;
    }

    public void RefreshClubMemberItem(ClubMemberPanel memberPanel, ClubManager.ClubMemberItemType itemType, ClubUserInfo userInfo)
    {
        mMemberPanel = memberPanel;
        mItemType = itemType;
        mUserInfo = userInfo;

        mNameLabel.text = userInfo.displayname;
        mDutyLabel.text = ClubManager.Instance.GetClubMemberDuty(userInfo.duty);
        mLevelLabel.text = userInfo.level.ToString();
        mJoinTimeLabel.text = userInfo.jointime;
        mVIPIcon.spriteName = PlayerInfoManager.Instance.GetVIPSpriteName(userInfo.vip);
        // A refreshed row always starts unselected; only a click on a normal-state row lights the
        // highlight.
        mSelectSprite.SetActive(false);
        // The master is never kicked, and nobody kicks themselves.
        mKickBtn.SetActive(itemType == ClubManager.ClubMemberItemType.ManageState && userInfo.duty != (int)Duty.MASTER
            && userInfo.userid != PlayerInfoManager.Instance.UserInfo.userid);
        // Accept and refuse appear only on apply rows and kick only on manage rows, so a row never
        // offers both kinds of action.
        mAcceptBtn.SetActive(itemType == ClubManager.ClubMemberItemType.ApplyState);
        mRefuseBtn.SetActive(itemType == ClubManager.ClubMemberItemType.ApplyState);
    }

    /// <summary>
    /// Selects this row as if clicked, so the member panel opens on it.
    /// </summary>
    public void ChooseDefalutItem()
    {
        // The row passes its own object, but OnItemClick never reads its argument.
        OnItemClick(gameObject);
    }

    void OnItemClick(GameObject go)
    {
        // Apply rows send a different request and return early, so they never touch the selection,
        // IsShowInfoPanel or the member-info request below.
        if (mItemType == ClubManager.ClubMemberItemType.ApplyState)
        {
            GetApplicationUserInfoReq applyReq = new GetApplicationUserInfoReq();
            applyReq.userid = mUserInfo.userid;
            NetworkAccessFacade.Instance.SendGetApplicationUserInfoReq(applyReq);
            MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)MsgID.MsgID_GetApplicationUserInfoReq, 10);
            return;
        }
        if (mItemType == ClubManager.ClubMemberItemType.NormalState)
        {
            // CurrentClickMember is static on ClubMemberPanel, so at most one row keeps its
            // highlight: the previously clicked row is cleared before this one is lit.
            if (ClubMemberPanel.CurrentClickMember != null)
            {
                ClubMemberPanel.CurrentClickMember.mSelectSprite.SetActive(false);
            }
            ClubMemberPanel.CurrentClickMember = this;
            mSelectSprite.SetActive(true);
        }
        else
        {
            // Manage rows leave the selection alone and only set the panel's IsShowInfoPanel flag
            // before the same request is sent.
            mMemberPanel.IsShowInfoPanel = true;
        }
        // Normal and manage rows both end here with the same member-info request and waiting
        // indicator.
        GetClubMemberInfoReq req = new GetClubMemberInfoReq();
        req.userid = mUserInfo.userid;
        NetworkAccessFacade.Instance.SendGetClubMemberInfoReq(req);
        MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting((int)MsgID.MsgID_GetClubMemberInfoReq, 10);
    }

    void OnKickBtnClick(GameObject go)
    {
        // No request is sent from the row; the member and the decision go to the panel's
        // SwitchKickOffPanel.
        mMemberPanel.SwitchKickOffPanel(mUserInfo);
    }

    void OnAcceptBtnClick(GameObject go)
    {
        // Unlike the info requests, accept and refuse start no waiting indicator; the manage
        // panel's reply handlers reload the lists afterwards.
        AcceptClubMemberReq req = new AcceptClubMemberReq();
        req.userid = mUserInfo.userid;
        NetworkAccessFacade.Instance.SendAcceptClubMemberReq(req);
    }

    void OnRefuseBtnClick(GameObject go)
    {
        RefuseClubMemberReq req = new RefuseClubMemberReq();
        req.userid = mUserInfo.userid;
        NetworkAccessFacade.Instance.SendRefuseClubMemberReq(req);
    }
}
