/*
 * Drives the login panel: NGUI UIEventListener routes button clicks to handlers, and callbacks
 * subscribed on NetworkAccessFacade handle its find-password and login acks. The login click
 * stores the typed name, a fixed login type and the password in SystemSettingManager, then sends a
 * LoginReq through NetMsgManager. A successful find-password ack opens the find-password panel
 * through the parent LoginScene and destroys this panel. Failed acks show the warning label with
 * configured text.
 */
using UnityEngine;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;

public class LoginPanel : MonoBehaviour
{
    //组件
    public GameObject AccountInput;         //用户名输入
    public GameObject PasswdInput;          //密码输入
    public GameObject GetPasswdButton;      //找回密码
    public GameObject RegisterButton;       //注册
    public GameObject LoginButton;          //登录
    public GameObject LeftReturnButton;     //左上角返回按钮
    public GameObject SureValideAcountOrPasswd;//当用户名或者密码输入不正确的时候的显示

    //场景
    private LoginScene LoginScene;          //登录场景

    /// <summary>
    /// Runs on every enable; the two facade subscriptions made here are removed in OnDestroy, not
    /// in OnDisable.
    /// </summary>
    void OnEnable()
    {
        InitComponents();

        AddbuttonEvents();
        AddNetEvents();

        NetworkAccessFacade.Instance.EvtFindPasswordAck += Instance_EvtFindPasswordAck;

        NetworkAccessFacade.Instance.EvtLoginRsp += Instance_EvtLoginRsp;

    }

    /// <summary>
    /// The facade is reached through a shared Instance, so its events would otherwise keep
    /// delegates pointing at this destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        NetworkAccessFacade.Instance.EvtFindPasswordAck -= Instance_EvtFindPasswordAck;

        NetworkAccessFacade.Instance.EvtLoginRsp -= Instance_EvtLoginRsp;
    }

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // LoginScene is found here rather than in OnEnable, so the handlers that switch panels
        // rely on Start having already run.
        LoginScene = NGUITools.FindInParents<LoginScene>(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
    //初始化游戏中使用的变量
    private void InitComponents()
    {

    }
    //增加按钮的监听事件
    private void AddbuttonEvents()
    {
        // Assigning onClick with = replaces any earlier handler on the listener instead of adding
        // one, so repeated calls do not stack clicks.
        UIEventListener.Get(GetPasswdButton).onClick = this.OnGetPasswdButtonClick;
        UIEventListener.Get(RegisterButton).onClick = this.OnRegisterButtonClick;
        UIEventListener.Get(LoginButton).onClick = this.OnLoginButtonClick;
        UIEventListener.Get(LeftReturnButton).onClick = this.OnLeftReturnButtonClick;
    }
    //给网络端发来消息的时候添加监听事件相应消息
    private void AddNetEvents()
    {

    }

    //将网络事件注销
    private void RemoveNetEvents()
    {
        
    }
    //return按钮的点击时间
    private void OnLeftReturnButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        
        // The panel is removed in the same frame, and no other panel is opened here.
        DestroyImmediate(gameObject);
    }
    private void OnGetPasswdButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        
        UIInput input = AccountInput.transform.GetComponent<UIInput>();

        lobby.FindPasswordReq req = new lobby.FindPasswordReq();

        // The account field's text is sent as the mobile number.
        req.mobile = input.value;

        NetworkAccessFacade.Instance.SendFindPasswordReq(req);
    }

    private void Instance_EvtFindPasswordAck(lobby.FindPasswordAck rsp)
    {
        UIInput input = AccountInput.transform.GetComponent<UIInput>();

        // A result of 0 is success; any other value shows the warning label.
        if (rsp.result==0)
        {
            // The account text is read before this object is destroyed and passed to the new
            // panel's FindPasswdPanel.
            GameObject go = LoginScene.SwitchFindPasswdPanel();

            FindPasswdPanel FindPassPanelObj = go.transform.GetComponent<FindPasswdPanel>();

            FindPassPanelObj.SetAccountLabel(input.value);

            DestroyImmediate(gameObject);
        }
        else
        {
            SureValideAcountOrPasswd.SetActive(true);

            UILabel InfoLabel = SureValideAcountOrPasswd.transform.GetComponent<UILabel>();

            InfoLabel.text = ConfigTxtManager.Instance.getTxtById(507);
        }
    }

    void Instance_EvtLoginRsp(lobby.LoginAck rsp)
    {
        // Only failures are handled; a successful login ack does nothing in this panel.
        if (rsp.result!=0)
        {
            ///查看是否有这条记录
            TipBoxData TipBoxObj = ConfigTipBoxManager.Instance.GetTipBox(10002, rsp.result);

            if (TipBoxObj==null)
            {
                //////-----如果没有提示框 那么显示下边2句
                SureValideAcountOrPasswd.SetActive(true);

                UILabel InfoLabel = SureValideAcountOrPasswd.transform.GetComponent<UILabel>();

                InfoLabel.text = ConfigTxtManager.Instance.getTxtById(507);
            }
        }
    }

    //注册按钮的点击事件
    private void OnRegisterButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
       
        LoginScene.SwitchRegisterPanel();


        DestroyImmediate(gameObject);
    }
    //登录按钮的点击事件
    private void OnLoginButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        UIInput AccountInputObj = AccountInput.transform.GetComponent<UIInput>();
        string loginname = AccountInputObj.value;

        // An empty account aborts silently; the password is not checked before sending.
        if (string.IsNullOrEmpty(loginname)) return;

        lobby.LoginReq req = new lobby.LoginReq();

        // The credentials go into SystemSettingManager, and the LoginReq is sent with none of its
        // fields set here.
        SystemSettingManager.Instance.LoginName = loginname;
        SystemSettingManager.Instance.LoginType = "udd.user";
        SystemSettingManager.Instance.Passwd = PasswdInput.transform.GetComponent<UIInput>().value;

        NetMsgManager.Instance.SendLoginReq(req);

        // Hides any earlier warning once the request has been sent.
        SureValideAcountOrPasswd.SetActive(false);
    }
}
