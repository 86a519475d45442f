/*
 * Confirmation popup for removing one club member. RefreshUser must be called after creation to
 * supply the member and the club id and to fill in the VIP icon and name. Confirm sends a kick
 * request for that member and destroys the popup at once; cancel only destroys it.
 */
using UnityEngine;
using club;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;

public class KickOffClubMember : MonoBehaviour
{

    UISprite mVIPIcon;

    UILabel mNameLabel;
    UILabel mTipsLabel;

    GameObject CancelBtn;
    GameObject ConfirmBtn;

    ClubUserInfo mMemberData;
    /// <summary>
    /// Sent with the kick request; like mMemberData, it stays unset until RefreshUser runs.
    /// </summary>
    int mClubId;       //俱乐部Id

    void Awake()
    {
        InitComponent();
        AddEvent();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitComponent()
    {
        //---------- 左侧用户信息内容 ----------//
        Transform clubKickPanel = transform.Find("receive_award_widget/center_widget");
        mVIPIcon = clubKickPanel.Find("vip_sprite").GetComponent<UISprite>();
        mNameLabel = clubKickPanel.Find("name_label").GetComponent<UILabel>();
        mTipsLabel = clubKickPanel.Find("tip_label").GetComponent<UILabel>();
        // The tip text is loaded once in Awake from tip box 128 and never changes afterwards.
        mTipsLabel.text = ConfigTipBoxManager.Instance.GetTipBox(128, 1).Message;
        //按钮
        Transform btnWidget = transform.Find("receive_award_widget/down_widget");
        ConfirmBtn = btnWidget.Find("ok_btn").gameObject;
        CancelBtn = btnWidget.Find("cancel_btn").gameObject;

    }

    void AddEvent()
    {
        UIEventListener.Get(ConfirmBtn).onClick = OnButtonClick;
        UIEventListener.Get(CancelBtn).onClick = OnButtonClick;
    }

    void OnButtonClick(GameObject sender)
    {
        SystemSoundManager.Instance.PlaySoundEffect(503);

        if (sender.Equals(ConfirmBtn))
        {
            KickoutClubMemberReq kickReq = new KickoutClubMemberReq();
            // Reads mMemberData, so RefreshUser must have run before confirm is pressed.
            kickReq.userid = mMemberData.userid;
            kickReq.clubid = mClubId;

            NetworkAccessFacade.Instance.SendKickoutClubMemberReq(kickReq);
            // The popup is removed right after sending, without waiting for the server's reply.
            DestroyImmediate(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// 刷新用户信息
    /// </summary>
    /// <param name="MemberData"></param>
    public void RefreshUser(ClubUserInfo MemberData, int ClubId)
    {
        mMemberData = MemberData;
        mClubId = ClubId;
        mVIPIcon.spriteName = PlayerInfoManager.Instance.GetVIPSpriteName(mMemberData.vip);
        mNameLabel.text = mMemberData.displayname;
    }
}
