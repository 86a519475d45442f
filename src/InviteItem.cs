/*
 * Shows one room invitation and lets the player join it. RefreshItem stores the invitation and the
 * pop panel handed down by the list that builds this item, then fills the labels from the
 * invitation's table info. The join button, wired in Start, either sends an enter-table request
 * or, for password tables, opens a password panel under that pop panel. When the player is already
 * in a room or custom table, a confirmation alert comes first.
 */
using UnityEngine;

using table;
using Framework;
using Framework.Unity;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;

public class InviteItem : MonoBehaviour
{
    public UISprite MemberIconSprite;
    public UILabel PlayerNameLabel;
    public UILabel RoomNameLabel;
    public UILabel BlindsLabel;
    public UILabel MinChipsLabel;
    public GameObject JoinButton;
    public UILabel TimeLabel;

    private GameObject PopPanel;

    private InvitationData mInvitationData;

    void Start()
    {
        UIEventListener.Get(JoinButton).onClick = OnJoinButtonClick;
    }

    public void RefreshItem(InvitationData data, GameObject popPanel)
    {
        PopPanel = popPanel;

        mInvitationData = data;

        // The icon always uses level 0, whatever the inviter.
        MemberIconSprite.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(0);
        // Blinds are shown as small/big, each formatted by the shared coin-string helper.
        BlindsLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mInvitationData.TableInfo.sbchips) + "/" + Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mInvitationData.TableInfo.bbchips);
        MinChipsLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mInvitationData.TableInfo.minhold);
        RoomNameLabel.text = mInvitationData.TableInfo.tablename;
        PlayerNameLabel.text = mInvitationData.TableInfo.master;
        TimeLabel.text = mInvitationData.Time;
    }

    private void OnJoinButtonClick(GameObject go)
    {
        // The player joins without being asked only when both the room info and the custom table
        // info are null.
        if (Singleton<GameInfoManager>.Instance.RoomInfo == null && Singleton<PlayerInfoManager>.Instance.CustomTableInfo == null)
        {
            JoinTableRequest();
        }
        else
        {
            // Confirming the alert runs the same join path, and cancelling does nothing.
            Singleton<AlertManager>.Instance.ShowAlert(
                Singleton<ConfigTipBoxManager>.Instance.GetTipBox(1, 1).Message,
                          JoinTableRequest,
                          DoNothing);
        }
    }

    private void JoinTableRequest()
    {
        // Password tables never send the request here; instead the password panel receives the
        // table info for that step.
        if (!mInvitationData.TableInfo.haspassword)
        {
            Debug.Log("Join table:" + mInvitationData.TableInfo.tableid);
            EnterTableReq rq = new EnterTableReq();
            rq.tableid = mInvitationData.TableInfo.tableid;
            NetworkAccessFacade.Instance.SendEnterTableReq(rq);
        }
        else
        {
            GameObject panel = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_password_panel"), "cr_password_panel", PopPanel);
            panel.GetComponent<CrPasswordPanel>().SetTableInfo(mInvitationData.TableInfo);
        }
    }

    private void DoNothing()
    {
    }
}
