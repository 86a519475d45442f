/*
 * One row of the custom-room list. RefreshItemData stores the table info and the owning list panel
 * and fills the labels. The join button then either sends an enter-table request and starts a
 * network wait for a table without a password, or opens a password pop-up under the list panel and
 * hands it the table info.
 */
using common;
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Framework;
using Framework.Unity;
using Framework.UI;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

public class CrRoomListItem : MonoBehaviour
{
    public GameObject SuoSprite;
    public UILabel RoomNumberLabel;
    public UILabel RoomNameLabel;
    public UILabel BlindsLabel;
    public UILabel MinChipsLabel;
    public UILabel PlayerCountLabel;
    public GameObject JoinButton;

    private CrRoomListPanel mRoomListPanel;
    private CustomTableInfo info;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(JoinButton).onClick = OnJoinButtonClick;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RefreshItemData(CustomTableInfo info,CrRoomListPanel roomListPanel)
    {
        this.info = info;
        this.mRoomListPanel = roomListPanel;

        // D3 pads to at least three digits: table 7 shows as "007", while 1234 stays "1234".
        RoomNumberLabel.text = string.Format("{0:D3}", info.tableno);
        RoomNameLabel.text = info.tablename;
        BlindsLabel.text = info.sbchips + "/" + info.bbchips;
        MinChipsLabel.text = info.minhold.ToString();
        PlayerCountLabel.text = info.curuser + "/" + info.maxuser;
        SuoSprite.SetActive(info.haspassword);
    }

    void OnJoinButtonClick(GameObject go)
    {
        // RefreshItemData must have run before a click, since both branches read the stored info.
        if (info.haspassword == false)
        {
            table.EnterTableReq _EnterTableReq = new table.EnterTableReq();
            _EnterTableReq.tableid = info.tableid;
            //发送请求
            NetworkAccessFacade.Instance.SendEnterTableReq(_EnterTableReq);
            //开启网络等待层
            MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting(11001, 10f);
        }
        else
        {
            //输入密码进入
            GameObject obj = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "cr_password_panel", "cr_password_panel", mRoomListPanel.PopPanel);
            CrPasswordPanel _CrPasswordPanel = obj.GetComponent<CrPasswordPanel>();
            _CrPasswordPanel.SetTableInfo(info);
        }
        
    }
}
