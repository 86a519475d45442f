/*
 * Runs the login screen. On enable it either opens the create-role popup or fills the labels and
 * starts the asset download check, then wires up the button clicks and the login network events.
 * Buttons lead to an external login call through AndroidManager, to popups loaded under PopPanel,
 * or to a guest login that sends a default LoginReq once a tip box is confirmed. When
 * CheckDownLoadResSuccess is set, the main panel appears and the socket starts. Until then, the
 * download popup reopens after a second. LoginAck result 0 loads MainScene, and results 2 or 9
 * lead to the create-role popup.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Android;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Common;
using Framework;
using Framework.UI;
using UnityEngine;
using Framework.Unity;

public class LoginScene : MonoBehaviour
{
    /// <summary>
    /// 账号面板文本
    /// </summary>
    public UILabel AccountLabel;

    public GameObject StartGameButton;

    /// <summary>
    /// 切换账号按钮
    /// </summary>
    public GameObject AccountManagerButton;

    /// <summary>
    /// 快速进入游戏按钮
    /// </summary>
    public GameObject QucikEnterGameButton;

    /// <summary>
    /// 登录注册按钮
    /// </summary>
    public GameObject LoginRegisterButton;

    /// <summary>
    /// Facebook登录按钮
    /// </summary>
    public GameObject FacebookButton;

    /// <summary>
    /// 中间第一分区
    /// </summary>
    public GameObject CenterFristWidget;

    /// <summary>
    /// 中间第二分区
    /// </summary>
    public GameObject CenterSecondWidget;

    /// <summary>
    /// 下部分区
    /// </summary>
    public GameObject DownWidget;

    public UILabel VersionNumber;

    /// <summary>
    /// 弹窗容器
    /// </summary>
    public GameObject PopPanel;

    /// <summary>
    /// These are the two background role objects. InitLoadingRole shows one and hides the other
    /// based on the watermark type, and leaves both untouched for any other type.
    /// </summary>
    private GameObject mAngelababyObj;
    private GameObject mCartoonObj;

    /// <summary>
    /// 初始资源加载是否成功
    /// </summary>
    public bool CheckDownLoadResSuccess;

    /// <summary>
    /// 预加载界面脸眨眼动画
    /// </summary>
    public GameObject EyeGo;

    /// <summary>
    /// OnEnable shows this label only when the configured version integer is higher than the
    /// current one. No code here hides it again.
    /// </summary>
    public UILabel mVersionLabel;
    private UISprite mLogo;
    void OnEnable()
    {
        // When LoginOpenChangeUserName is set, the create-role popup opens directly and
        // InitComponents is skipped. In that case the labels stay unfilled and no download check
        // starts.
        if (Singleton<GameInfoManager>.Instance.LoginOpenChangeUserName)
        {
            SwitchCreateRolePanel();
        }
        else
        {
            InitComponents();
        }
        AddbuttonEvents();
        AddNetEvents();

        // For example, VersinInt 12 against mCurrentVersionInt 11 shows mVersionLabel, while 11
        // against 11 leaves it as it is.
        if (ConfigVersionControlManager.Instance.VersinInt <= SystemSettingManager.Instance.mCurrentVersionInt)
        {
        }
        else
        {
            mVersionLabel.gameObject.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        // This removes the two handlers that AddNetEvents added with +=, so a destroyed scene
        // stops reacting to login events.
        NetworkAccessFacade.Instance.EvtLoginRsp -= Instance_EvtLoginRsp;
        EventBindingManager.Instance.EvtLoginSceneReLogin -= Instance_EvtLoginSceneReLogin;
    }

    void Awake()
    {
        // The paths are relative to this object. Transform.Find returns null for a missing child,
        // so renaming these nodes makes the following calls throw.
        mLogo = transform.Find("camera/panel/top_widget/icon_sprite").GetComponent<UISprite>();
        mAngelababyObj = transform.Find("camera/panel/backgrund_widget/background_role").gameObject;

        mCartoonObj = transform.Find("camera/panel/backgrund_widget/2D_Ani").gameObject;
        // InitLoadingRole needs both background objects found above, so it must run after them.
        InitLoadingRole();
        InitSceneLogoName();
        StartCoroutine(ZhaYan());
    }

    /// <summary>
    /// ZhaYan
    /// </summary>
    /// <returns></returns>
    private IEnumerator ZhaYan()
    {
        // This is the blink loop. A hidden EyeGo waits 1.5 seconds and is then shown, and a shown
        // EyeGo waits 0.2 seconds and is then hidden, so one full blink takes 1.7 seconds.
        if (!EyeGo.activeSelf)
        {
            yield return new WaitForSeconds(1.5f);
            EyeGo.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            EyeGo.SetActive(false);
        }
        // Each pass starts a new coroutine for the next toggle instead of looping in place. The
        // chain ends when this object is deactivated or destroyed.
        StartCoroutine(ZhaYan());
    }
    /// <summary>
    /// 根据水印类型切换加载界面角色
    /// </summary>
    private void InitLoadingRole()
    {
        switch (GameSceneAddNodeManager.WaterMarkType)
        {
            case GameSceneTableWaterMarkType.TEXASWORLD:
                mAngelababyObj.SetActive(true);
                mCartoonObj.SetActive(false);
                break;
            case GameSceneTableWaterMarkType.UDDTEXASPOKER:
                mAngelababyObj.SetActive(false);
                mCartoonObj.SetActive(true);
                break;
        }
    }

    private void InitSceneLogoName()
    {

    }

    void Start()
    {
        // This runs once, after Awake and the first OnEnable.
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlayMainBackgroundMusic();
    }

    void Update()
    {
    }

    private void InitComponents()
    {
        AccountLabel.text = SystemSettingManager.Instance.LoginName;
        VersionNumber.text = Singleton<ConfigVersionControlManager>.Instance.VersionName;
        // VersionNumber gets its text here but is kept hidden.
        VersionNumber.gameObject.SetActive(false);
        // HasCheckUpdate lives on SystemSettingManager, so once it is true, later entries to this
        // screen skip the download popup and go straight to CheckDownLoadResOver.
        if (SystemSettingManager.Instance.HasCheckUpdate == false)
        {
            SwitchDownLoadAseetBundlePanel();
            SystemSettingManager.Instance.HasCheckUpdate = true;
        }
        else
        {
            CheckDownLoadResOver();
        }
    }

    /// <summary>
    /// 添加按钮事件监听
    /// </summary>
    private void AddbuttonEvents()
    {
        // Assigning onClick with = replaces any earlier handler, so each button keeps a single
        // handler even when OnEnable runs again.
        UIEventListener.Get(StartGameButton).onClick = OnStartGameButtonClick;

        UIEventListener.Get(AccountManagerButton).onClick = OnAccountManagerButtonClick;

        UIEventListener.Get(QucikEnterGameButton).onClick = OnQucikEnterGameButtonClick;

        UIEventListener.Get(LoginRegisterButton).onClick = OnLoginRegisterButtonClick;

        UIEventListener.Get(FacebookButton).onClick = OnFacebookButtonClick;
    }


    /// <summary>
    /// 添加网络事件监听
    /// </summary>
    private void AddNetEvents()
    {
        NetworkAccessFacade.Instance.EvtLoginRsp += Instance_EvtLoginRsp;
        EventBindingManager.Instance.EvtLoginSceneReLogin += Instance_EvtLoginSceneReLogin;
    }

    #region 登录信息UI监听
    /// <summary>
    /// 开始游戏按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnStartGameButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // This makes the same external login call as the Facebook button, but it does not clear
        // IsDisplayDisconnectToServer first.
        MonoSingleton<AndroidManager>.Instance.StartTorrorelLogin();
    }
    /// <summary>
    /// 切换账号按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnAccountManagerButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        CenterFristWidget.SetActive(false);
        CenterSecondWidget.SetActive(true);
        SetDownWidgetActive(false);
    }
    /// <summary>
    /// 快速进入游戏按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnQucikEnterGameButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        string macAddress = UtilGetSystemInfo.GetMacAddress();
        // LoginName and LoginType are overwritten before the tip box appears. They stay changed
        // even if the user picks the DoNothing choice.
        SystemSettingManager.Instance.LoginName = macAddress;
        SystemSettingManager.Instance.LoginType = "udd.tempuser";
        // QucikEnter runs on confirm and DoNothing on the other choice. The last callback builds
        // the text by filling the message's {0} placeholder with a line break.
        ConfigTipBoxManager.Instance.DisplayTipBox(142, 1, QucikEnter, DoNothing, (msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(142, 1);
            return string.Format(tipBoxData.Message, "\r\n");
        });
    }
    /// <summary>
    /// 登录注册按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnLoginRegisterButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        SwitchLoginPanel();
        SetDownWidgetActive(false);
    }

    /// <summary>
    /// Facebook登录按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnFacebookButtonClick(GameObject go)
    {
        // The flag is cleared before the external login starts, which the start button does not
        // do.
        GlobalMsgBoxManager.Instance.IsDisplayDisconnectToServer = false;
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        MonoSingleton<AndroidManager>.Instance.StartTorrorelLogin();
    }
    #endregion

    public void SetDownWidgetActive(bool active)
    {
        DownWidget.SetActive(active);
    }

    public void SwitchLoginPanel()
    {
        // Each Switch method loads a prefab from Prefab/PopWidget/Login/ plus a name and passes
        // that same name string, which Instance_EvtLoginRsp later looks up with FindChild under
        // PopPanel.
        PopPanelManager.AddPopWidgetToPopPanel(
                string.Format("{0}{1}", "Prefab/PopWidget/Login/", "login_panel"),
                "login_panel", PopPanel);
    }

    public void SwitchRegisterPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel(
                string.Format("{0}{1}", "Prefab/PopWidget/Login/", "register_panel_normal"),
                "register_panel_normal", PopPanel);
    }

    public GameObject SwitchFindPasswdPanel()
    {
        // Only this variant returns the object from AddPopWidgetToPopPanel, for callers that need
        // to work with the popup.
        GameObject go = PopPanelManager.AddPopWidgetToPopPanel(
                                            string.Format("{0}{1}", "Prefab/PopWidget/Login/", "find_passwd_panel"),
                                            "find_passwd_panel", PopPanel);
        return go;
    }

    public void SwitchCreateRolePanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel(
                string.Format("{0}{1}", "Prefab/PopWidget/Login/", "create_role_panel"),
                "create_role_panel", PopPanel);
    }

    public void SwitchDownLoadAseetBundlePanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel(
                    string.Format("{0}{1}", "Prefab/PopWidget/Login/", "download_assetbundles_panel"),
                    "download_assetbundles_panel", PopPanel);
    }

    private void QucikEnter()
    {
        // The request is sent with its fields at their defaults. The answer comes back through
        // Instance_EvtLoginRsp.
        lobby.LoginReq req = new lobby.LoginReq();
        NetMsgManager.Instance.SendLoginReq(req);
    }

    private void DoNothing()
    {

    }

    public void CheckDownLoadResOver()
    {
        // Nothing in this class sets this public flag. While it is false, every call schedules the
        // download popup to reopen one second later.
        if (CheckDownLoadResSuccess)
        {
            CenterFristWidget.SetActive(true);
            // Only these four login types show the account panel, which is AccountLabel's parent.
            // The guest type udd.tempuser is not in the list, so it does not show it.
            if (SystemSettingManager.Instance.LoginType == "facebook.user"
                || SystemSettingManager.Instance.LoginType == "lanralia.mobileuser"
                || SystemSettingManager.Instance.LoginType == "lanralia.user"
                || SystemSettingManager.Instance.LoginType == "twitter.user")
            {
                AccountLabel.transform.parent.gameObject.SetActive(true);
            }

            GlobalMsgBoxManager.Instance.ReSendLoginReq = false;

            // When Start returns false, tip box 10002 is shown.
            if (!SystemSocket.Instance.Start())
            {
                ConfigTipBoxManager.Instance.DisplayTipBox(10002, 1);
            }
        }
        else
        {
            StartCoroutine(ReCheckServerRes());
        }
    }

    IEnumerator ReCheckServerRes()
    {
        // The one-second wait delays the reopening of the download popup instead of opening it at
        // once.
        yield return new WaitForSeconds(1.0f);
        SwitchDownLoadAseetBundlePanel();
    }

    private void Instance_EvtLoginSceneReLogin()
    {
        // The relogin sequence suppresses the disconnect message and drops the socket. After 0.5
        // seconds Relogin restarts the socket, and after another 1.0 second it sends a default
        // LoginReq, so the request goes out 1.5 seconds after the event.
        GlobalMsgBoxManager.Instance.IsDisplayDisconnectToServer = false;
        SystemSocket.Instance.DisConnect();
        StartCoroutine(Relogin());
    }

    private IEnumerator Relogin()
    {
        yield return new WaitForSeconds(0.5f);
        SystemSocket.Instance.Start();

        yield return new WaitForSeconds(1.0f);
        lobby.LoginReq req = new lobby.LoginReq();
        NetMsgManager.Instance.SendLoginReq(req);
    }

    private void Instance_EvtLoginRsp(lobby.LoginAck rsp)
    {
        // Result 0 moves to MainScene via LoadingScene. Results 2 and 9 swap any login or register
        // popup for the create-role popup. Other results are not handled here.
        if (rsp.result == 0)
        {
            ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
        }
        else if (rsp.result == 2 || rsp.result == 9)
        {
            if (null != PopPanel.transform.FindChild("login_panel"))
            {
                // DestroyImmediate removes the child at once, so the FindChild lookups that follow
                // already see the updated hierarchy.
                DestroyImmediate(PopPanel.transform.FindChild("login_panel").gameObject);
            }

            if (null != PopPanel.transform.FindChild("register_panel_normal"))
            {
                DestroyImmediate(PopPanel.transform.FindChild("register_panel_normal").gameObject);
            }

            // This guard stops a repeated ack from stacking a second create-role popup.
            if (null == PopPanel.transform.FindChild("create_role_panel"))
            {
                SwitchCreateRolePanel();
            }
        }
    }
}
