/*
 * Table settings popup for the local player. It shows the other seated players in the
 * FiveOtherPlayerList slots, lets the player kick one after a confirm box, invite others and
 * change the table password. RefreshUserSitInfo redraws the slots from seatInfo and is rerun on
 * sit-down, leave and successful kick events. Password-change and kick requests start the global
 * waiting indicator; the matching ack stops it and shows a tip box chosen by tip id and result
 * code. Network handlers are added in OnEnable and removed in OnDisable, and kick buttons are
 * wired by plain assignment, so repeated enables do not stack them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using table;
using common;
using lobby;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Framework.UI;

public class CrRoomSettingPanel : MonoBehaviour
{
    //页面组件定义
    public GameObject ExitButton;
    public UIInput PasswdInput;
    public UILabel PasswdLabel;
    public GameObject PasswdSubmitButton;
    public GameObject InviteButton;
    public UILabel PasswordLimitTipsLabel;
    public List<GameObject> FiveOtherPlayerList;


    /// <summary>
    /// Set from the slot's name label when a kick button is clicked and read by the confirm
    /// callback and the tip text. It is cleared after the kick request is sent.
    /// </summary>
    private string tempKickUserName;
    
    /// <summary>
    /// Holds the last submitted password until the change ack arrives, so only a successful result
    /// copies it into CustomTableInfo.
    /// </summary>
    private string tPassword;

    private string kKickOutButtonSpriteName = "room_btn_yichu";
    private string kInviteButtonSpriteName = "room_btn_yaoqing";

    private string kRoleSexMaleSpriteName = "roleinfo_icon_male";
    private string kRoleSexFemaleSpriteName = "roleinfo_icon_female";
    #region Unity lifecircle
    public GameUIControl GameControl
    {
        get;
        set;
    }
    void OnEnable()
    {
        AddEvents();
    }
    void OnDisable()
    {
        RemoveEvents();
    }
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(PasswdSubmitButton).onClick = OnPasswordSubmitButtonClick;
        UIEventListener.Get(InviteButton).onClick = OnInviteButtonClick;
        PasswordLimitTipsLabel.text = ConfigTxtManager.Instance.getTxtById(410);
        // The input starts with the password already stored on the player's custom table info.
        PasswdInput.value = PlayerInfoManager.Instance.CustomTableInfo.password;
        RefreshUserSitInfo();
    }

    /// <summary>
    /// The initializer reads GamePlayersInTable once, when the component is created; every later
    /// refresh reads this field, not the manager.
    /// </summary>
    private table.SitDownNtf seatInfo = GameInfoManager.Instance.GamePlayersInTable;
    private void GenerateTestTableSeats()
    {
        table.SitDownNtf NtfTestInfo = new table.SitDownNtf();
        for (int i = 0; i < 4; i++)
        {
            common.PlayerInfo playerInfo = new common.PlayerInfo();
            // Chips grow by seat (1000, 2000, 3000, 4000), and even seats are male.
            playerInfo.chips = 1000*(i+1);
            playerInfo.displayname = "FantacyPlayer" + i;
            playerInfo.seat = i;
            playerInfo.vip = 5;
            playerInfo.ismale = (i % 2 == 0);
            NtfTestInfo.playerlist.Add(playerInfo);
        }

        this.seatInfo = NtfTestInfo;
    }



    private void AddEvents()
    {
        NetworkAccessFacade.Instance.EvtKickOutUserAck += EvtKickOutUserAck;
        NetworkAccessFacade.Instance.EvtInviteUserAck += EvtInviteUserAck;
        NetworkAccessFacade.Instance.EvtLeaveTableNtf += EvtUserLeaveTableNtf;
        NetworkAccessFacade.Instance.EvtChangeTablePasswordAck += EvtChangeTablePasswordAck;
        NetworkAccessFacade.Instance.EvtEnterTableRsp += EvtEnterTableAck;
        NetworkAccessFacade.Instance.EvtSitDownNtf += Instance_EvtSitDownNtf;

        // 全部按鈕
        for(int nCount =0;nCount<this.FiveOtherPlayerList.Count;nCount++)
            UIEventListener.Get(GetHandleButton(FiveOtherPlayerList[nCount])).onClick = OnKickOutBtnClick;
    

        

    }

    private void RemoveEvents()
    {
        NetworkAccessFacade.Instance.EvtKickOutUserAck -= EvtKickOutUserAck;
        NetworkAccessFacade.Instance.EvtInviteUserAck -= EvtInviteUserAck;
        NetworkAccessFacade.Instance.EvtChangeTablePasswordAck -= EvtChangeTablePasswordAck;
        NetworkAccessFacade.Instance.EvtLeaveTableNtf -= EvtUserLeaveTableNtf;
        NetworkAccessFacade.Instance.EvtEnterTableRsp -= EvtEnterTableAck;

        NetworkAccessFacade.Instance.EvtSitDownNtf -= Instance_EvtSitDownNtf;
    }
    #endregion

    #region private methods

    /// <summary>
    /// 刷新其他五个座位的显示信息
    /// </summary>
    private void RefreshUserSitInfo()
    {
        // Counts the slots used so far; each non-self entry, including a null one, takes the next
        // slot in order.
        int setHandleBtnCount = 0;
        if (seatInfo != null)
        {
            List<common.PlayerInfo> userList = seatInfo.playerlist;

            if (userList == null)
            {
                return;
            }

            // With zero or one entries, every slot is blanked, including its name text.
            if (userList.Count > 1)
            {
                for (int i = 0; i < userList.Count; i++)
                {
                    if (userList != null && userList[i] != null)
                    {

                        //跳过自己的设置
                        if (userList[i].displayname.Equals(PlayerInfoManager.Instance.UserInfo.displayname))
                        {
                            continue;
                        }
                           

                        GetHandleButton(FiveOtherPlayerList[setHandleBtnCount]).SetActive(true);
                        GetSexSprite(FiveOtherPlayerList[setHandleBtnCount]).gameObject.SetActive(true);
                        GetSexSprite(FiveOtherPlayerList[setHandleBtnCount]).spriteName = (
                            userList[i].ismale ? kRoleSexMaleSpriteName : kRoleSexFemaleSpriteName);
                        GetNameLabel(FiveOtherPlayerList[setHandleBtnCount]).text = userList[i].displayname;
                    }
                    else
                    {
                        // A null entry still uses up a slot, which is left with its button hidden.
                        GetHandleButton(FiveOtherPlayerList[setHandleBtnCount]).SetActive(false);
                    }
                    setHandleBtnCount++;
                }
            }
            else
            {
                for (int i = 0; i < FiveOtherPlayerList.Count; i++)
                {
                    GetHandleButton(FiveOtherPlayerList[i]).SetActive(false);
                    GetSexSprite(FiveOtherPlayerList[i]).gameObject.SetActive(false);
                    GetNameLabel(FiveOtherPlayerList[i]).text = string.Empty; 
                }
            }


            
        }


        // Hides the buttons and sex icons of unused slots but keeps their old name text. Example:
        // with the list [self, A, B] and five slots, slots 0 and 1 are filled, setHandleBtnCount
        // is 2, and slots 2 to 4 are hidden. With a null seatInfo, all slots are hidden.
        for (int leftCount = setHandleBtnCount; leftCount < this.FiveOtherPlayerList.Count; leftCount++)
        {
            GetHandleButton(FiveOtherPlayerList[leftCount]).SetActive(false);
            GetSexSprite(FiveOtherPlayerList[leftCount]).gameObject.SetActive(false);
        }

    }

    private void OnPasswordSubmitButtonClick(GameObject go)
    {
        ChangeTablePasswordReq req = new ChangeTablePasswordReq();
        // The password is read from PasswdLabel, not PasswdInput, and kept in tPassword for the
        // ack.
        req.password = this.PasswdLabel.text;
        this.tPassword = this.PasswdLabel.text;
        NetworkAccessFacade.Instance.SendChangeTablePasswordReq(req);
        GlobalWaitingNetwork.Instance.StartWaiting(11027, 10f);
    }

    private void OnExitButtonClick(GameObject go)
    {
        // Turns off the pop panel's collider widget first; the destroy that follows triggers
        // OnDisable and so RemoveEvents.
        GameControl.SetPopPanelBoxColliderWidgetActive(false);
        GameObject.DestroyImmediate(this.gameObject);
    }




    private void OnKickOutBtnClick(GameObject go)
    {
        for (int i = 0; i < FiveOtherPlayerList.Count; i++)
        {
            if (go.Equals(GetHandleButton(FiveOtherPlayerList[i])))
            {
                // The name label's text identifies the player; KickOutUser sends it as
                // kickout_displayname.
                tempKickUserName = GetNameLabel(FiveOtherPlayerList[i]).text;

                 // Tip box 170 with result 1: confirming calls ConfimHandle, cancelling calls
                 // DoNothing, and the message is formatted with the chosen name.
                 ConfigTipBoxManager.Instance.DisplayTipBox(170, 1, new Action(this.ConfimHandle), new Action(this.DoNothing), (string msg) =>
                {
                    TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(170, 1);
                    return string.Format(tipBoxData.Message, tempKickUserName);
                });

                break;
            }
        }
        
    }

    private void OnInviteButtonClick(GameObject go)
    {
        GameObject invitePanel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_invite_select_panel"), "cr_invite_select_panel", GameControl.PopPanel);
        invitePanel.GetComponent<CrInviteSelectPanel>().GameControl = this.GameControl;
    }
    private void DoNothing() 
    {
        
    }
    private void ConfimHandle() 
    {
        this.KickOutUser(tempKickUserName);
    }


    private UISprite GetSexSprite(GameObject go)
    {
        return go.transform.FindChild("sex_sprite").GetComponent<UISprite>();
        
    }
    private UILabel GetNameLabel(GameObject go)
    {
        return go.transform.FindChild("name_label").GetComponent<UILabel>();
    }
    private GameObject GetHandleButton(GameObject go)
    {
        return go.transform.FindChild("handle_btn").gameObject;
    }

    private bool IsKickOutState(GameObject btn)
    {
        // True when the button sprite is the kick-out sprite rather than, for example, the invite
        // one.
        return btn.GetComponent<UISprite>().spriteName.Equals(kKickOutButtonSpriteName);
    }

    private void SetSex(GameObject go, bool isMale)
    {
        GetSexSprite(go).spriteName = !isMale ? kRoleSexFemaleSpriteName : kRoleSexMaleSpriteName;
    }

    private void ChangePassword(string psw)
    {
        ChangeTablePasswordReq req = new ChangeTablePasswordReq();
        req.password = psw;
        NetworkAccessFacade.Instance.SendChangeTablePasswordReq(req);
        GlobalWaitingNetwork.Instance.StartWaiting(11027, 10f);
    }

    private void KickOutUser(string userName)
    {
        // A null name sends no request.
        if (userName == null)
        {
            return;
        }
        
        KickOutUserReq req = new KickOutUserReq();
        req.kickout_displayname = userName;
        NetworkAccessFacade.Instance.SendKickOutUserReq(req);
        GlobalWaitingNetwork.Instance.StartWaiting(11025, 10f);
        // Cleared after sending, so a second confirm from the same box reaches the null check and
        // sends nothing.
        tempKickUserName = null;
    }

    #endregion
    #region protocol methods

    private void EvtChangeTablePasswordAck(ChangeTablePasswordAck ack)
    {
        if (ack.result == 0)
        {
            // Only a result of 0 stores the submitted password locally; the indicator is stopped
            // and a tip box shown either way.
            PlayerInfoManager.Instance.CustomTableInfo.password = tPassword;
        }
        GlobalWaitingNetwork.Instance.StopWaiting();
        ConfigTipBoxManager.Instance.DisplayTipBox(11028, ack.result, null, null, (string msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(11028, ack.result);
            return tipBoxData.Message;
        });
    }

	private void EvtInviteUserAck(InviteUserAck ack){

        // Invite acks only show a tip box; no waiting indicator is stopped here.
        ConfigTipBoxManager.Instance.DisplayTipBox(11023, ack.result, null, null, (string msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(11023, ack.result);
            return string.Format(tipBoxData.Message);
        });
	}
    private void EvtUserLeaveTableNtf(LeaveTableNtf ntf)
    {
        RefreshUserSitInfo();
    }

    private void EvtKickOutUserAck(KickOutUserAck ack)
    {   
        if (ack.result == 0)
        {
            // Edits the manager's list directly and removes only the first player whose display
            // name matches, then redraws.
            List<common.PlayerInfo> nowPlayers = GameInfoManager.Instance.GamePlayersInTable.playerlist;
            for (int i = 0; i < nowPlayers.Count; i++)
            {
                if (nowPlayers[i].displayname.Equals(ack.kickout_displayname))
                {
                    nowPlayers.RemoveAt(i);
                    break;
                }
            }

            RefreshUserSitInfo();
        }

        // Stopped for every result; tip text 11026 is formatted with the kicked player's name.
        GlobalWaitingNetwork.Instance.StopWaiting();

        ConfigTipBoxManager.Instance.DisplayTipBox(11026, ack.result, null, null, (string msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(11026, ack.result);
            return string.Format(tipBoxData.Message, ack.kickout_displayname);
        });
    }


	private void EvtEnterTableAck(EnterTableAck ack){
	}
    private void Instance_EvtSitDownNtf(SitDownNtf ntf)
    {

        // Each sit-down notification redraws every slot from seatInfo.
        RefreshUserSitInfo();

    }
    #endregion

}
