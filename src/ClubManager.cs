/*
 * Client-side club state: switches the club panel's sub-widgets, picks club logos, names member
 * duties, asks for the apply list, and remembers which clubs the user has applied to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using club;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;

public class ClubManager : Singleton<ClubManager>
{
    public enum ClubPanelType
    {
        ClubListPanel,
        MyClubPanel,
        ClubSearchPanel,
        ClubMemberListPanel,
    }

    /// <summary>
    /// How a member row is shown: plain list, with a kick button, or with accept and refuse buttons.
    /// </summary>
    public enum ClubMemberItemType
    {
        NormalState,
        ManageState,
        ApplyState,
    }

    const int ClubIconCount = 6;

    public event Action<ClubPanelType> EvtClubWidgetSwitch;

    /// <summary>
    /// The club panel's sub-widgets, filled by ClubPanel while it is enabled.
    /// </summary>
    public Dictionary<ClubPanelType, GameObject> clubWidgets = new Dictionary<ClubPanelType, GameObject>();

    /// <summary>
    /// Logo chosen in the create and manage widgets, 1 to ClubIconCount.
    /// </summary>
    public int NowClubIconIndex = 1;

    /// <summary>
    /// Club id -> whether the user has already applied to it.
    /// </summary>
    Dictionary<int, bool> mUserClubStates = new Dictionary<int, bool>();

    private ClubManager()
    {
    }

    public void SwitchClubWidget(ClubPanelType type)
    {
        if (EvtClubWidgetSwitch != null)
        {
            EvtClubWidgetSwitch(type);
        }
    }

    public string GetClubSprite(int index)
    {
        return "club_icon_" + index;
    }

    public void ResetClubIconIndex()
    {
        NowClubIconIndex = 1;
    }

    /// <summary>
    /// Steps the chosen logo forward or back, wrapping round, and shows it on the sprite.
    /// </summary>
    public void SetClubIcon(UISprite sprite, bool next)
    {
        NowClubIconIndex = next ? NowClubIconIndex % ClubIconCount + 1 : (NowClubIconIndex + ClubIconCount - 2) % ClubIconCount + 1;
        sprite.spriteName = GetClubSprite(NowClubIconIndex);
    }

    public string GetClubMemberDuty(Duty duty)
    {
        return GetClubMemberDuty((int)duty);
    }

    public string GetClubMemberDuty(int duty)
    {
        if (duty == (int)Duty.MASTER)
        {
            return ConfigTxtManager.Instance.getTxtById(720);
        }
        if (duty == (int)Duty.VICE_MASTER)
        {
            return ConfigTxtManager.Instance.getTxtById(721);
        }
        return ConfigTxtManager.Instance.getTxtById(722);
    }

    /// <summary>
    /// Asks the server for the club's join applications; the reply comes as EvtGetApplicationListAck.
    /// </summary>
    public void QueryApplyList(int clubid)
    {
        GetApplicationListReq req = new GetApplicationListReq();
        req.clubid = clubid;
        NetworkAccessFacade.Instance.SendGetApplicationListReq(req);
    }

    public void AddUserClubStateList(List<GetClubListAck.UserClub> userClubs)
    {
        foreach (GetClubListAck.UserClub userClub in userClubs)
        {
            mUserClubStates[userClub.clubid] = userClub.apply;
        }
    }

    public bool GetUserClubState(int clubid)
    {
        bool apply;
        return mUserClubStates.TryGetValue(clubid, out apply) && apply;
    }

    /// <summary>
    /// Marks the club as applied to, after the server accepted the application.
    /// </summary>
    public void ChangeUserClubState(int clubid)
    {
        mUserClubStates[clubid] = true;
    }

    public void ClearClubStateList()
    {
        mUserClubStates.Clear();
    }

    /// <summary>
    /// Test data was made only in the editor; a real build shows the club data the server sends.
    /// </summary>
    public void CreateTestClubDataForPlayer()
    {
    }
}
