/*
 * Runs a registration form in one of two modes, chosen by the parent scene that is found:
 * registration under LoginScene and rebinding under MainScene. Exit returns to the scene that
 * matches the mode. The send-code click requests a verification code and starts a 15-second
 * countdown, which Update uses every frame to disable and relabel the send button. The confirm
 * click validates the form and remembers the password in passwdTemp. It then sends a
 * RegisterUserReq whose cert holds the password's MD5, passed through RC4EncryptEx with the
 * channel string and Base64-encoded. The register ack is handled only while the panel is enabled.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
public class RegisterPanel : MonoBehaviour
{
    //---------INPUT
    public UIInput AccountInput;//账号输入
    public UIInput YanzhengmaInput;//验证码的输入
    public UIInput PasswdInput;//密码的输入
    public UIInput AgainPasswdInput;//再次确认密码

    //-----BUTTON
    public GameObject ExitButton;//退出按钮
    public GameObject SendGetTanzgengmaButton;//发送验证按钮
    public UILabel ReSendLabel;//从新发送的倒计时框
    public GameObject SureAndLoginButton;//确认注册，并登陆按钮

    /////-----------提示框PANEL
   public GameObject AccountIsUsingLabel; //账号已经占用的提示label
   public GameObject YanzhengmaWrongLabel;//验证码输入不正确的label
   public GameObject PasswdNotTheSameLanel;//密码输入不一致的label
   public GameObject BackGroudSprite; //背景图片
    /////-----------变量
   private LoginScene mLoginScene; //登陆的场景
   private MainScene mMainScene; //主要的场景
    /// <summary>
    /// Stays at its default when neither scene is found; when both are found, rebinding wins
    /// because MainScene is checked second.
    /// </summary>
    private RegisterPanelType mRegisterPanelType;//注册界面的类型，确认是注册，还是登陆一个账号。

    /// <summary>
    /// Copy of the validated password kept for the ack handler, which stores it for login instead
    /// of rereading the input field.
    /// </summary>
    private string passwdTemp = string.Empty;
   /// <summary>
   /// Seconds left before another code can be requested. For example, 1.5 s after a send it is
   /// 13.5, and the label shows 13.
   /// </summary>
   private float ReSendTime = 0;//重发的倒计时时间

   /// <summary>
   /// This subscription is paired with OnDisable, so a hidden panel does not react to register
   /// acks.
   /// </summary>
   void OnEnable()
   {
       NetworkAccessFacade.Instance.EvtRegisterUserAck += Instance_EvtRegisterUserAck;
   }

   void OnDisable()
   {
       NetworkAccessFacade.Instance.EvtRegisterUserAck -= Instance_EvtRegisterUserAck;
   }

    // Use this for initialization
    void Start()
    {
       // The scene references and the mode stay unset until Start, so the click handlers depend on
       // it having run.
       InitComponents();
        AddbuttonEvents();
    }

    // Update is called once per frame
    void Update()
    {
        //如果验证码发送后，就隐藏按钮，变成文字提生，然后可以点击从新发送。
        ReSendTime -= Time.deltaTime;
        if (ReSendTime >0)
        {
            ReSendLabel.gameObject.SetActive(true);
            // Text 36 is used as a format string, and the cast truncates, so 14.7 seconds shows as
            // 14.
            ReSendLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(36), (int)ReSendTime);
            UISprite SendButtonSprite = SendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            UIButton SendButton = SendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            SendButtonSprite.spriteName = "zhuce_btn_15miaohou_up";
            SendButton.normalSprite     = "zhuce_btn_15miaohou_up";
            SendButton.isEnabled = false;
            
        }
        else if(ReSendTime<0)
        {
            ReSendLabel.gameObject.SetActive(false);
            UISprite SendButtonSprite = SendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            UIButton SendButton = SendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            SendButtonSprite.spriteName = "zhuce_btn_fasongyanzheng_up";
            SendButton.normalSprite     = "zhuce_btn_fasongyanzheng_up";
            SendButton.isEnabled = true;
        }
    }
    private void InitComponents()
    {
        //--------SCENE
        mLoginScene = NGUITools.FindInParents<LoginScene>(gameObject);
        if (mLoginScene != null)        //如果是登陆界面
        {
            mRegisterPanelType = RegisterPanelType.REGISTER_PANEL_REGISTER;
            BackGroudSprite.SetActive(true);        //基础背景显示
        }
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
        if (mMainScene != null)         //如果是游戏界面
        {
            mRegisterPanelType = RegisterPanelType.REGISTER_PANEL_REBINGDING;
            BackGroudSprite.SetActive(true);            //背景
        }

        // All warnings start hidden; validation later shows only one of them and hides none.
        AccountIsUsingLabel.SetActive(false);
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }
    private void AddbuttonEvents()
    {
        UIEventListener.Get(ExitButton).onClick = this.OnExitButtonClick;
        UIEventListener.Get(SendGetTanzgengmaButton).onClick = this.OnSendGetTanzgengmaButtonClick;
        UIEventListener.Get(SureAndLoginButton).onClick = this.OnSureAndLoginButtonClick;
    }

    //退出按钮的点击事件
    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

        // If neither mode was set, exit only destroys the panel.
        if (mRegisterPanelType == RegisterPanelType.REGISTER_PANEL_REGISTER)
        {
            mLoginScene.SwitchLoginPanel();
        }
        else if (mRegisterPanelType == RegisterPanelType.REGISTER_PANEL_REBINGDING)
        {
            mMainScene.FromRegisterPanelSwitchToMainPanel();
        }

        DestroyImmediate(gameObject);
    }
    //验证码发送按钮的事件
    private void OnSendGetTanzgengmaButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        lobby.GetVerifyCodeReq req = new lobby.GetVerifyCodeReq();
        req.mobile = AccountInput.value;
        req.type = 2;
        NetworkAccessFacade.Instance.SendGetVerifyCodeReq(req);

        // Update disables the button from the next frame onward; this click is not blocked
        // otherwise.
        ReSendTime = 15;

    }

    //确认并登陆按钮的事件
    private void OnSureAndLoginButtonClick(GameObject go)
    {
        ///如果账号小于6个字符，
        ///不能少于六位数

        //////-----判断账号输入的合法性

        ////如果账号小于6个字符
        if (AccountInput.value.Length<6)
        {
            AccountIsUsingLabel.SetActive(true);
            UILabel AccountWarinniglabel = AccountIsUsingLabel.transform.GetComponent<UILabel>();
            AccountWarinniglabel.text = ConfigTxtManager.Instance.getTxtById(501);
            return;
        }

        ///验证码不足验证位数
        if (YanzhengmaInput.value.Length < 4)
        {
            AccountIsUsingLabel.SetActive(true);
            UILabel AccountWarinniglabel = AccountIsUsingLabel.transform.GetComponent<UILabel>();
            AccountWarinniglabel.text = ConfigTxtManager.Instance.getTxtById(501);
            return;
        }
      
   
        //////如果再次密码和第一次密码不一致
        if (PasswdInput.value  != AgainPasswdInput.value)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(506);
            return;
        }

        // With the check below, a password is accepted only at 6 to 20 characters inclusive.
        if (PasswdInput.value.Length < 6)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(505);
            return;
        }

        if (PasswdInput.value.Length > 20)
        {
            PasswdNotTheSameLanel.SetActive(true);
            PasswdNotTheSameLanel.transform.GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(504);
            return;
        }

        passwdTemp = PasswdInput.value;

        //////发送注册并登陆数据

        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        lobby.RegisterUserReq req = new lobby.RegisterUserReq();
        req.loginname = AccountInput.value;
        req.logintype = "udd.user";

        // The password is MD5-hashed first, then passed with ChannelStr to RC4EncryptEx, and the
        // result is Base64-encoded into cert.content.
        string MD5Encrption = CommonFuncManager.Instance.RC4EncryptEx(SystemSettingManager.Instance.ChannelStr,
            CommonFuncManager.Instance.EncodeMD5(passwdTemp));

        string MD5Base64 = CommonFuncManager.Instance.EncodeBase64(MD5Encrption);
        req.cert = new lobby.LoginReq.Cert();
        req.cert.type = SystemSettingManager.Instance.LoginCertType;
        req.cert.content = MD5Base64;

        req.verifycode = YanzhengmaInput.value;
        req.env = CommonFuncManager.Instance.GetLoginEnvironment();

        NetworkAccessFacade.Instance.SendRegisterUserReq(req);

        ///关闭提示框
        AccountIsUsingLabel.SetActive(false);
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }

    void Instance_EvtRegisterUserAck(lobby.RegisterUserAck rsp)
    {
        // On success the ack's name and type, plus passwdTemp, go into SystemSettingManager, and
        // an empty LoginReq is sent, the same pattern as LoginPanel's login click.
        if (rsp.result==0)  //注册成功
        {
            SystemSettingManager.Instance.LoginName = rsp.loginname;
            SystemSettingManager.Instance.LoginType = rsp.logintype;
            SystemSettingManager.Instance.Passwd    = passwdTemp;
            lobby.LoginReq req = new lobby.LoginReq();
            NetMsgManager.Instance.SendLoginReq(req);
        }
        else if (rsp.result==1) //帐号名长度不符合要求
        {
            AccountIsUsingLabel.SetActive(true);

            AccountIsUsingLabel.transform.GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(501);
        }
        else if (rsp.result==2) //此账号已注册
        {
            AccountIsUsingLabel.SetActive(true);
            UILabel AccountWarinniglabel = AccountIsUsingLabel.transform.GetComponent<UILabel>();
            AccountWarinniglabel.text = ConfigTxtManager.Instance.getTxtById(502);
        }
        else if (rsp.result==3) //验证码不正确
        {
            // The label is shown with its existing text, not text from the config.
            YanzhengmaWrongLabel.SetActive(true);
        }
        else if (rsp.result==4) //登陆类型超出范围
        {
            AccountIsUsingLabel.SetActive(true);
            UILabel AccountWarinniglabel = AccountIsUsingLabel.transform.GetComponent<UILabel>();
            AccountWarinniglabel.text = ConfigTxtManager.Instance.getTxtById(503);
        }
    }
}
