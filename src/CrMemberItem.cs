/*
 * Shows one club member row (VIP sprite, name, duty title and online text) and sends an invite
 * request for that member when the invite child button is clicked. RefeshMemberInfo fills the
 * widgets and also keeps the member data that the click handler reads later.
 */
using Framework;
using table;
using System;
using club;
using common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using UnityEngine;

public class CrMemberItem : MonoBehaviour
{
    GameObject mInviteButton;

    public UISprite MemberLevelSprite;
    public UILabel NameLabel;
    public UILabel TitleLable;
    public UILabel OnlineState;
    public GameObject PlayerInfoButton;
    public GameObject InvitePlayerButton;

    private ClubUserInfo mClubUserInfo;


    void Start()
    {
    }

    void OnEnable()
    {
        // Looked up again on every enable. The assignment in AddButtonEvent replaces the handler
        // rather than adding one, so re-enabling does not stack clicks.
        mInviteButton = transform.FindChild("invite_btn").gameObject;
        AddButtonEvent();
    }

    public void RefeshMemberInfo(ClubUserInfo userInfo)
    {
        this.mClubUserInfo = userInfo;

        MemberLevelSprite.spriteName = PlayerInfoManager.Instance.GetVIPSpriteName(userInfo.vip);
        NameLabel.text = userInfo.displayname;
        // 身份：VIP 会长，VIP 理事，VIP  副会长
        TitleLable.text = ClubManager.Instance.GetClubMemberDuty(userInfo.duty);
        OnlineState.text = userInfo.online_status != 0 ? ConfigTxtManager.Instance.getTxtById(403) : ConfigTxtManager.Instance.getTxtById(404);
        // Visible only when online_status is nonzero and the display name differs from the local
        // player's, so a member cannot invite themself.
        InvitePlayerButton.SetActive(userInfo.online_status != 0 && !userInfo.displayname.Equals(PlayerInfoManager.Instance.UserInfo.displayname));
    }

    private void AddButtonEvent()
    {
        UIEventListener.Get(mInviteButton).onClick = OnInviteButtonClick;
        
    }

    void Update()
    {
    }

    private void OnInviteButtonClick(GameObject go)
    {
        // Reads mClubUserInfo, so RefeshMemberInfo must have run before the first click.
        InviteUserReq req = new InviteUserReq();
        req.displayname = mClubUserInfo.displayname;
        NetworkAccessFacade.Instance.SendInviteUserReq(req);
    }
}
