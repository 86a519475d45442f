/*
 * Handles the form that binds the player to a mobile account. The player first asks for a verify
 * code for the number in the account field, which starts a 15 second cooldown that Update shows on
 * the resend button. Submitting checks the fields locally, builds an encoded cert from the
 * password and sends a BindUserReq. The reply arrives through EvtBindMobileUserAck. A failure
 * shows a message under the matching field, while success saves the returned login name and type
 * with the kept password to the settings file and switches to the login scene.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.Unity;
using lobby;
using UnityEngine;

public class BindPhonePanel : MonoBehaviour
{
    #region 成员field
    public UIInput AccountInput;        //帐号
    public UIInput YanzhengmaInput;     // 验证码
    public UIInput PasswdInput;         // 密码
    public UIInput AgainPasswdInput;    //第二次密码
    public GameObject ExitButton;                //退出登陆
    public GameObject ReSendGetTanzgengmaButton; // 重新获得验证码
    public UILabel ReSendLabel;                 //重新发送按钮计时显示
    public GameObject SureFixButton;             // 确定修改按钮
    public GameObject AcctounWrongLabel;         // 帐号提示
    public GameObject YanzhengmaWrongLabel;      //验证码提示
    public GameObject PasswdNotTheSameLanel;     //密码提示

    /// <summary>
    /// Found in Start by searching this object's parents. The exit button depends on it.
    /// </summary>
    MainScene mMainScene;       

    string accountStr;              
    /// <summary>
    /// Password from the last submitted request, kept so the ack handler can save it once the bind
    /// succeeds.
    /// </summary>
    string passwdStr;                   

    /// <summary>
    /// Seconds left on the verify-code cooldown. It starts at 0 and keeps falling below zero, which
    /// Update treats as ready.
    /// </summary>
    float ReSendTime;                   
    #endregion

    #region Mono回调
    void OnEnable()
    {
        InitComponents();
        AddbuttonEvents();
        AddNetEvents();

        // Removed only in OnDestroy, so the handler stays attached while the panel is disabled.
        Singleton<NetworkAccessFacade>.Instance.EvtBindMobileUserAck += Instance_EvtBindMobileUserAck;
    }

    void OnDestroy()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtBindMobileUserAck -= Instance_EvtBindMobileUserAck;
    }
 
    void Awake()
    {
    }

    void Start()
    {
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
    }

    /// <summary>
    /// Reapplies the button state on every frame rather than only when it changes. While the
    /// cooldown is positive, the label shows its whole seconds (14.7 shows as 14) and the button is
    /// disabled. Once it is negative, the label hides and the button is enabled again.
    /// </summary>
    void Update()
    {
        ReSendTime -= Time.deltaTime;
        if (ReSendTime > 0)
        {
            ReSendLabel.gameObject.SetActive(true);
            ReSendLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(36), (int)ReSendTime);
            UISprite sprite = ReSendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            UIButton button = ReSendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            sprite.spriteName = "zhuce_btn_15miaohou_up";
            button.normalSprite = "zhuce_btn_15miaohou_up";
            button.isEnabled = false;
        }
        else if (ReSendTime < 0)
        {
            ReSendLabel.gameObject.SetActive(false);
            UISprite sprite = ReSendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            UIButton button = ReSendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            sprite.spriteName = "zhuce_btn_fasongyanzheng_up";
            button.normalSprite = "zhuce_btn_fasongyanzheng_up";
            button.isEnabled = true;
        }
    }
    #endregion

    void InitComponents()
    {
        AcctounWrongLabel.SetActive(false);
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }

    void AddbuttonEvents()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(ReSendGetTanzgengmaButton).onClick = OnReSendGetTanzgengmaButtonClick;
        UIEventListener.Get(SureFixButton).onClick = OnSureFixButtonClick;
    }

    void AddNetEvents()
    {

    }

    /// <summary>
    /// Plays sound 506, asks the main scene to return to its main panel, then destroys this panel.
    /// Nothing is sent to the server.
    /// </summary>
    void OnExitButtonClick(GameObject go)
    {
      
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
    
        mMainScene.FromRegisterPanelSwitchToMainPanel();
        DestroyImmediate(this.gameObject);
    }
    
    /// <summary>
    /// Requests a bind-type verify code for whatever is in the account field, without checking it.
    /// It then starts the 15 second cooldown that Update displays.
    /// </summary>
    void OnReSendGetTanzgengmaButtonClick(GameObject go)
    {
        //添加事件
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        GetVerifyCodeReq req = new GetVerifyCodeReq();
        req.mobile = AccountInput.value;
        req.type = (int)GetVerifyCodeReq.ReqType.Bind;

        Singleton<NetworkAccessFacade>.Instance.SendGetVerifyCodeReq(req);

        ReSendTime = 15;
    }
    
    /// <summary>
    /// Checks run in a fixed order and stop at the first failure: account at least 6 characters,
    /// code at least 4, both password fields equal, then password length from 6 to 20. For example,
    /// a 21-character password that matches its repeat fails only the last check. The error labels
    /// are hidden again only after a request is sent.
    /// </summary>
    void OnSureFixButtonClick(GameObject go)
    {
        if (AccountInput.value.Length < 6)
        {
            AcctounWrongLabel.SetActive(true);
            UILabel lab = AcctounWrongLabel.transform.GetComponent<UILabel>();
            lab.text = Singleton<ConfigTxtManager>.Instance.getTxtById(501);
            return;
        }

        if (YanzhengmaInput.value.Length < 4)
        {
            AcctounWrongLabel.SetActive(true);
            UILabel lab = AcctounWrongLabel.transform.GetComponent<UILabel>();
            lab.text = Singleton<ConfigTxtManager>.Instance.getTxtById(501);
            return;
        }

 
        if (PasswdInput.value != AgainPasswdInput.value)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(506);
            return;
        }

       
        if (PasswdInput.value.Length < 6)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(505);
            return;
        }

        if (PasswdInput.value.Length > 20)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(504);
            return;
        }

        passwdStr = PasswdInput.value;

        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        BindUserReq bindUserReq = new BindUserReq()
        {
            loginname = AccountInput.value,
            logintype = "udd.user"
        };

        #region 构建cert
        // The password is passed to EncodeMD5, that result goes with the channel string to
        // RC4EncryptEx, and the output goes to EncodeBase64 to form the cert content.
        string tempStr = Singleton<CommonFuncManager>.Instance.RC4EncryptEx(Singleton<SystemSettingManager>.Instance.ChannelStr,
            Singleton<CommonFuncManager>.Instance.EncodeMD5(PasswdInput.value));
        string enryContent = Singleton<CommonFuncManager>.Instance.EncodeBase64(tempStr);

        bindUserReq.cert = new LoginReq.Cert();
        bindUserReq.cert.type = Singleton<SystemSettingManager>.Instance.LoginCertType;
        bindUserReq.cert.content = enryContent;
        #endregion
        bindUserReq.verifycode = YanzhengmaInput.value;

        bindUserReq.env = Singleton<CommonFuncManager>.Instance.GetLoginEnvironment();

        Singleton<NetworkAccessFacade>.Instance.SendBindMobileUserReq(bindUserReq);

        AcctounWrongLabel.SetActive(false);
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }

    /// <summary>
    /// Result 0 is success. Results 1, 2 and 3 each show a config text under the password, account
    /// or code label. Any other result is ignored.
    /// </summary>
    private void Instance_EvtBindMobileUserAck(BindUserAck rsp)
    {
        if (rsp.result == 0)
        {
            // 绑定成功 帐号会被重置到绑定时填写的帐号和密码
            Assets.Scripts.Datas.ConfigDatas.TipBoxData tipBoxData = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10016, 0);
            if (tipBoxData != null)
            {
                Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox(tipBoxData.Message);
            }

            // The saved login details are the reply's name and type plus the password kept in
            // passwdStr. They are written to SystemSettings.xml before the scene change reloads
            // the login scene.
            Singleton<GameInfoManager>.Instance.LoginOpenChangeUserName = true;
            Singleton<SystemSettingManager>.Instance.LoginName = rsp.loginname;
            Singleton<SystemSettingManager>.Instance.LoginType = rsp.logintype;
            Singleton<SystemSettingManager>.Instance.Passwd = passwdStr;
            Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<SystemSettingManager>("SystemSettings.xml", Singleton<SystemSettingManager>.Instance);
            Singleton<ChangeSceneManager>.Instance.ChangeToScene("LoginScene", "LoadingScene");
        }
        else if (rsp.result == 1)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(501);
        }
        else if (rsp.result == 2)
        {
            AcctounWrongLabel.SetActive(true);
            AcctounWrongLabel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(502);
        }
        else if (rsp.result == 3)
        {
            YanzhengmaWrongLabel.SetActive(true);
            YanzhengmaWrongLabel.transform.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(501);
        }
    }
}
