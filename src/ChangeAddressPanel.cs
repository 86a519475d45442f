/*
 * Contact-info form shown as a pop-up. On enable it asks the server for the saved contact details
 * and fills five labels from the reply, and Save validates them and sends an edit request. When a
 * caller turns on the exchange button through RefreshExchangeButton with a callback, the same
 * validated fields are packed into an exchange request, handed to that callback, and the panel
 * closes. Instance refers to the most recently awoken panel, so other panels can reach one they
 * have just opened. Awake hides the exchange button, so the form starts in plain edit mode.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using UnityEngine; 

public class ChangeAddressPanel : BasePanelManager {
    public GameObject CloseBut;
    public GameObject SaveBut;
    public GameObject ChangeBut;
    public UILabel   Name;
    public UILabel   Mobile; 
    public UILabel   Account;
    public UILabel   Address;
    public UILabel   Email;
    /// <summary>
    /// Set only through RefreshExchangeButton. Passing a null callback there keeps the previous
    /// one.
    /// </summary>
    public ApplyCallBack  CallBack;

    public static ChangeAddressPanel Instance;
    public delegate void ApplyCallBack(lobby.ApplyForExchangeReq apply);
    protected override void InitPanel()
    {
        SendMsgQueryContactInfo();
    }

    #region 注册事件

    /// <summary>
    /// 注册界面事件
    /// </summary>
    protected override void RegisterEvent()
    {
        // The click handler is assigned rather than added, so enabling the panel repeatedly does
        // not stack duplicate save handlers.
        UIEventListener.Get(SaveBut).onClick = OnClickSaveButton;
        NetworkAccessFacade.Instance.EvtQueryContactInfoAck += QueryContactInfoAck;
        NetworkAccessFacade.Instance.EvtEditContactInfoAck += EditContactInfoAck;
    }

    #endregion



    #region 移除事件

    /// <summary>
    /// 移除注册的界面事件
    /// </summary>
    protected override void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryContactInfoAck -= QueryContactInfoAck;
        NetworkAccessFacade.Instance.EvtEditContactInfoAck -= EditContactInfoAck;
    }

    #endregion
    #region SendMsg和ReceiveMsg

    /// <summary>
    /// 查询联系信息ack接收信息
    /// </summary>
    public void QueryContactInfoAck(lobby.QueryContactInfoAck rsp)
    {
        Name.text = rsp.name;
        Mobile.text = rsp.mobile;
        Account.text = rsp.account;
        Address.text = rsp.address;
        Email.text = rsp.Email;
    }

    private void SendMsgQueryContactInfo()
    {
        lobby.QueryContactInfoReq req = new lobby.QueryContactInfoReq();
        NetworkAccessFacade.Instance.DoQueryContactInfoReq(req);
    }

    private void SendMsgEditContactInfo(lobby.EditContactInfoReq req)
    {
        NetworkAccessFacade.Instance.DoEditContactInfoAckReq(req);
    }

    public void EditContactInfoAck(lobby.EditContactInfoAck rsp)
    {
        // After an edit succeeds a tip box is shown. In plain edit mode (exchange button hidden)
        // the panel closes. In exchange mode it stays open so the user can still apply.
        ConfigTipBoxManager.Instance.DisplayTipBox(10112, (int)TipBoxType.CONFIRM_ONLY_TIP_BOX, null);
        if (!ChangeBut.activeSelf)
        {
            OnClickCloseButton(CloseBut);
        }

    }
    #endregion
    #region 按钮事件
    /// <summary>
    /// 当点击保存按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickSaveButton(GameObject obj)
    {
        // Fields are checked in order and the first empty one stops the save, showing only that
        // field's marker. Markers on later fields are not refreshed until the earlier fields pass.
        if (CheckValueIsNull(Name))
        {
            return;
        }
        if (CheckValueIsNull(Mobile))
        {
            return;
        }
        if (CheckValueIsNull(Account))
        {
            return;
        }
        if (CheckValueIsNull(Address))
        {
            return;
        }
        // The || short-circuits, so the format check runs only on a non-empty email. Both checks
        // return true on failure: "a@b" has no dot, so its format marker appears and nothing is
        // sent.
        if (CheckValueIsNull(Email) || CheckEmailFormat())
        {
            return;
        }
        lobby.EditContactInfoReq req = new lobby.EditContactInfoReq();
        req.name = Name.text;
        req.mobile = Mobile.text;
        req.account = Account.text;
        req.address = Address.text;
        req.Email = Email.text;
        SendMsgEditContactInfo(req);
    }
    private bool CheckEmailFormat()
    {
        // Only the presence of "@" and "." is checked, in any order and position.
        if (!Email.text.Contains("@")||!Email.text.Contains("."))
        {
            Email.transform.parent.FindChild("formate").gameObject.SetActive(true);
            return true;
        }
        else{
            Email.transform.parent.FindChild("formate").gameObject.SetActive(false);
            return false;
        }
    }
    /// <summary>
    /// Expects the label's parent to have a child named "notice". Returns true, meaning invalid,
    /// when the text is null or empty, and toggles that marker to match.
    /// </summary>
    private bool CheckValueIsNull(UILabel lable)
    {
        if (string.IsNullOrEmpty(lable.text))
        {
            lable.transform.parent.FindChild("notice").gameObject.SetActive(true);
            return true;
        }
        else
        {
            lable.transform.parent.FindChild("notice").gameObject.SetActive(false);
            return false;
        }

    }
    public void OnClickApplyExchangeButton(GameObject obj)
    {
        if (CheckValueIsNull(Name))
        {
            return;
        }
        if (CheckValueIsNull(Mobile))
        {
            return;
        }
        if (CheckValueIsNull(Account))
        {
            return;
        }
        if (CheckValueIsNull(Address))
        {
            return;
        }
        if (CheckValueIsNull(Email) || CheckEmailFormat()) 
        {
            return;
        }
        // The request carries only the contact fields. The callback supplied by the caller is
        // expected to add the item details.
        lobby.ApplyForExchangeReq req = new lobby.ApplyForExchangeReq();
        req.name = Name.text;
        req.account = Account.text;
        req.address = Address.text;
        req.Email = Email.text;
        req.mobile = Mobile.text;
        if (CallBack != null)
        {
            CallBack(req);
        }
        // The panel closes after a valid apply even when no callback was set.
        OnClickCloseButton(CloseBut);
    }
    #endregion

    /// <summary>
    /// Shows or hides the exchange button. A click handler is attached only when it is shown, and a
    /// new callback replaces the old one only when it is non-null.
    /// </summary>
    public void RefreshExchangeButton(bool isActive, ApplyCallBack applyCallback=null)
    {
        ChangeBut.SetActive(isActive);
        if (applyCallback!=null)
        {
            CallBack = applyCallback;
        }
        if (isActive)
        {
            UIEventListener.Get(ChangeBut).onClick = OnClickApplyExchangeButton;
        }

    }
    #region unity event
    public void Awake()
    {
        // Awake sets Instance and hides the exchange button, so a panel stays in edit mode unless
        // RefreshExchangeButton(true, ...) is called afterwards.
        Instance = this;
        RefreshExchangeButton(false);
    }
    void Start()
    {
        InitCloseButton(CloseBut);

    }

    #endregion
}
