/*
 * Popup that invites a player by display name. Confirm reads Namelabel, refuses the player's own
 * name locally, and otherwise sends an invite request with a waiting indicator. The ack maps known
 * failure codes to error text, closes the panel on success, and shows a tip box when one is
 * configured for the result.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Framework;
using UnityEngine;

public class CrInvitePlayerPanel : MonoBehaviour {
    public GameObject CancelButton;
    public GameObject ConfirmButton;
    public UILabel Namelabel;
    public UILabel WrongTipLabel;


    // Use this for initialization
    void OnEnable() {
        AddEvents();
    }

    void OnDisable() {
        RemoveEvents();
    }

    void AddEvents() {
        // Button handlers are set together with the network subscription, but only the network
        // handler is removed on disable.
        UIEventListener.Get(CancelButton).onClick = OnCancelButtonClick;
        UIEventListener.Get(ConfirmButton).onClick = OnConfirmButtonClick;

        NetworkAccessFacade.Instance.EvtInviteUserAck += EvtInviteUserAck;

    }

    void RemoveEvents() {
        NetworkAccessFacade.Instance.EvtInviteUserAck -= EvtInviteUserAck;
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Lets the caller prefill the name that Confirm will send.
    /// </summary>
    public void setUserName(string userName) {
        this.Namelabel.text = userName;
    }

    void InviteUser(string userName) {
        // Inviting yourself is caught before any request: text 411 is shown and nothing is sent.
        if(userName == PlayerInfoManager.Instance.UserInfo.displayname) {
            WrongTipLabel.text = ConfigTxtManager.Instance.getTxtById(411);
            return;
        }
        table.InviteUserReq req = new table.InviteUserReq();
        req.displayname = userName;
        NetworkAccessFacade.Instance.SendInviteUserReq(req);
        // Waiting indicator 11022 with a 10 second timeout, stopped by EvtInviteUserAck.
        GlobalWaitingNetwork.Instance.StartWaiting(11022, 10f);
    }

    void OnCancelButtonClick(GameObject go) {
        GameObject.DestroyImmediate(this.gameObject);
    }

    void OnConfirmButtonClick(GameObject go) {
        this.InviteUser(this.Namelabel.text);
    }

    void EvtInviteUserAck(table.InviteUserAck ack) {
        GlobalWaitingNetwork.Instance.StopWaiting();
        // Results 3, 2 and 4 show texts 408, 407 and 409; other nonzero results leave the label as
        // it was.
        switch (ack.result) {
            case 3:
                {
                    WrongTipLabel.text = ConfigTxtManager.Instance.getTxtById(408);
                }
                break;
            case 2:
                {
                    WrongTipLabel.text = ConfigTxtManager.Instance.getTxtById(407);

                }
                break;
            case 4:
                {
                    WrongTipLabel.text = ConfigTxtManager.Instance.getTxtById(409);
                }
                break;
            case 0:
                {
                    WrongTipLabel.text = string.Empty;
                    // Destroying here runs OnDisable and unsubscribes, but the tip-box code after
                    // the switch still runs.
                    GameObject.DestroyImmediate(this.gameObject);
                }
                break;
            default:
                break;
        }

        // The tip box is shown only if config has an entry for 11023 and this result.
        TipBoxData data = ConfigTipBoxManager.Instance.GetTipBox(11023, ack.result);
        if(data != null) {
            ConfigTipBoxManager.Instance.DisplayTipBox(11023, ack.result, null, null, (string msg) => {
                return data.Message;
            });

        }

    }


}
