/*
 * Asks for a password before entering a custom table. SetTableInfo must be called before Confirm,
 * because EnterTable reads the table id from mTableInfo. Confirm refuses empty input; otherwise it
 * sends an enter-table request, and an ack with result 4 shows the wrong-password tip.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Framework;
using UnityEngine;

public class CrPasswordPanel : MonoBehaviour {
    public UILabel PasswordLabel;
    public GameObject CancelButton;
    public GameObject ConfirmButton;
    public GameObject WrongTipLabel;

    /// <summary>
    /// Set through SetTableInfo; it stays null until then, and EnterTable dereferences it.
    /// </summary>
    private common.CustomTableInfo mTableInfo;

    public void SetTableInfo(common.CustomTableInfo info) {
        mTableInfo = info;
    }

    // Use this for initialization
    void OnEnable() {
        AddEvents();
        InitComponets();

    }

    void OnDisable() {
        RemoveEvents();
    }

    void InitComponets() {
        // The tip text is set once and hidden until needed; the same tip covers both empty input
        // and result 4.
        WrongTipLabel.GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(406);
        WrongTipLabel.SetActive(false);
    }

    void AddEvents() {
        UIEventListener.Get(CancelButton).onClick = OnCancelButtonClick;
        UIEventListener.Get(ConfirmButton).onClick = OnConfirmButtonClick;
        NetworkAccessFacade.Instance.EvtEnterTableRsp += OnEnterTableAck;
    }


    void RemoveEvents() {
        NetworkAccessFacade.Instance.EvtEnterTableRsp -= OnEnterTableAck;
    }

    void OnCancelButtonClick(GameObject go) {
        GameObject.DestroyImmediate(this.gameObject);
    }

    void OnConfirmButtonClick(GameObject go) {
        // Empty input shows the tip and sends nothing.
        if (string.IsNullOrEmpty(PasswordLabel.text)) {
            WrongTipLabel.SetActive(true);
            return;
        } else {
            this.EnterTable(PasswordLabel.text);
        }
    }

    void OnEnterTableAck(table.EnterTableAck ack) {
        // Only result 4 is handled; the panel neither closes nor reacts to other results here.
        if (ack.result == 4) {
            WrongTipLabel.SetActive(true);
        }

    }

    void EnterTable(string psw) {
        table.EnterTableReq req = new table.EnterTableReq();
        req.password = psw;
        // The table id comes from the info passed to SetTableInfo.
        req.tableid = mTableInfo.tableid;
        NetworkAccessFacade.Instance.SendEnterTableReq(req);
    }
}
