/*
 * Runs the password-recovery dialog for the account shown in AccountLabel. Start requests a type 3
 * verification code, and Update counts down a 15-second window during which the resend button is
 * disabled and a countdown label is shown. The confirm button checks the two password fields
 * locally, then sends a ModifyPasswordReq with an encrypted certificate and the typed code.
 * Instance_EvtModifyPasswordAck maps the server's result code onto the two error labels or a
 * success tip. The acknowledgement handler is added in OnEnable and removed in OnDestroy, and
 * SetAccountLabel has to run before Start for the first request to carry the account.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.Unity;
using lobby;
using UnityEngine;

public class FindPasswdPanel : MonoBehaviour
{

    public UILabel AccountLabel;
    public UIInput YanzhengmaInput;
    public UIInput PasswdInput;
    public UIInput AgainPasswdInput;
    public GameObject ExitButton;

    public GameObject ReSendGetTanzgengmaButton;
    public UILabel ReSendLabel;

    public GameObject SureFixButton;
    public GameObject YanzhengmaWrongLabel;
    public GameObject PasswdNotTheSameLanel;

    //验证码可以多次重新发送 15秒的限制
    float ReSendTime = 15;

    private LoginScene LoginScene;



    void OnEnable()
    {
        InitComponents();
        AddbuttonEvents();
        AddNetEvents();
        Singleton<NetworkAccessFacade>.Instance.EvtModifyPasswordAck += Instance_EvtModifyPasswordAck;
    }

    void OnDestroy()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtModifyPasswordAck -= Instance_EvtModifyPasswordAck;
    }

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        LoginScene = NGUITools.FindInParents<LoginScene>(gameObject);

        var req = new GetVerifyCodeReq();
        req.mobile = AccountLabel.text;
        req.type = 3;//找回password是3，绑定、解除绑定、登录是1

        Singleton<NetworkAccessFacade>.Instance.SendGetVerifyCodeReq(req);
        ReSendTime = 15;
    }

    void Update()
    {
        // Counts down each frame. At 14.3 the label shows 14 because the cast truncates. At
        // exactly 0 neither branch runs and the previous state stays, and once negative the
        // enabled state is applied again every frame.
        ReSendTime -= Time.deltaTime;
        if (ReSendTime > 0)
        {
            ReSendLabel.gameObject.SetActive(true);
            // Text 36 is used as a format string with the whole seconds left as its only argument.
            ReSendLabel.text = System.String.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(36), (int)ReSendTime);
            var sprite = ReSendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            var button = ReSendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            sprite.spriteName = "zhuce_btn_15miaohou_up";
            button.normalSprite = "zhuce_btn_15miaohou_up";
            button.isEnabled = false;
        }
        else if (ReSendTime < 0)
        {
            ReSendLabel.gameObject.SetActive(false);
            var sprite = ReSendGetTanzgengmaButton.transform.GetComponent<UISprite>();
            var button = ReSendGetTanzgengmaButton.transform.GetComponent<UIButton>();
            sprite.spriteName = "zhuce_btn_fasongyanzheng_up";
            button.normalSprite = "zhuce_btn_fasongyanzheng_up";
            button.isEnabled = true;
        }
    }
    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InitComponents()
    {
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }

    private void AddbuttonEvents()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(ReSendGetTanzgengmaButton).onClick = OnReSendGetTanzgengmaButtonClick;
        UIEventListener.Get(SureFixButton).onClick = OnSureFixButtonClick;
    }

    private void AddNetEvents()
    {

    }

    public void SetAccountLabel(string account)
    {
        AccountLabel.text = account;
    }


    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Returns to the login panel and destroys this dialog at once, which runs OnDestroy and
        // unsubscribes the acknowledgement.
        LoginScene.SwitchLoginPanel();
        DestroyImmediate(gameObject);
    }

    private void OnReSendGetTanzgengmaButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        var req = new GetVerifyCodeReq();
        req.mobile = AccountLabel.text;
        req.type = 3;//找回password是3，绑定、解除绑定、登录是1

        Singleton<NetworkAccessFacade>.Instance.SendGetVerifyCodeReq(req);
        // Restarts the countdown, so Update disables the button again on the next frame.
        ReSendTime = 15;
    }



    private void OnSureFixButtonClick(GameObject go)
    {
        // Checks run in this order: mismatch (text 506), under 6 characters (505), over 20 (504),
        // all shown on the same label. For example "abc" typed twice fails with 505. The
        // verification code is not checked locally.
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
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        var req = new ModifyPasswordReq();
        req.loginname = AccountLabel.text;
        // The certificate is the MD5 of the new password encrypted with RC4Ex under ChannelStr and
        // then Base64 encoded. For type 2 it is replaced by the stored password instead.
        string str = CommonFuncManager.Instance.RC4EncryptEx(Singleton<SystemSettingManager>.Instance.ChannelStr, CommonFuncManager.Instance.EncodeMD5(PasswdInput.value));
        string cert_content = CommonFuncManager.Instance.EncodeBase64(str);
        req.cert = new LoginReq.Cert();
        req.cert.type = Singleton<SystemSettingManager>.Instance.LoginCertType;
        req.cert.content = cert_content;
        if (req.cert.type == 2)
        {
            req.cert.content = Singleton<SystemSettingManager>.Instance.Passwd;
        }
        req.verifycode = YanzhengmaInput.value;
        req.env = req.env = Singleton<CommonFuncManager>.Instance.GetLoginEnvironment(); ;

        Singleton<NetworkAccessFacade>.Instance.SendModifyPasswordReq(req);
        // Hides both error labels once the request is sent, so only the acknowledgement can bring
        // them back.
        YanzhengmaWrongLabel.SetActive(false);
        PasswdNotTheSameLanel.SetActive(false);
    }

  

    private void Instance_EvtModifyPasswordAck(ModifyPasswordAck rsp)
    {
        var YanzhengmaWrongText = YanzhengmaWrongLabel.transform.GetComponent<UILabel>();
        var PwdNotSameText = PasswdNotTheSameLanel.transform.GetComponent<UILabel>();
        // Result 0 shows a success tip, 2 goes to the code label, and 4, 5 and every other value
        // go to the password label with their own text.
        if (rsp.result == 0)
        {
            Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox("修改密码成功!");
        }
        else if (rsp.result == 2)//手机验证码错误
        {
            YanzhengmaWrongLabel.SetActive(true);
            YanzhengmaWrongText.text = "手机验证码错误";
        }
        else if (rsp.result == 4)//手机号不合法
        {
            PasswdNotTheSameLanel.SetActive(true);
            PwdNotSameText.text = "手机号不合法";
        }
        else if (rsp.result == 5)//没有这个账号
        {
            PasswdNotTheSameLanel.SetActive(true);
            PwdNotSameText.text = "没有这个账号";
        }
        else
        {
            PasswdNotTheSameLanel.SetActive(true);
            PwdNotSameText.text = "找回密码失败";
        }
    }


}
