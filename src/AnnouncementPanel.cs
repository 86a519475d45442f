/*
 * Shows the current announcement text, or a default label when ConfigAnnouncementManager has none.
 * Its exit button closes it, and its activity button opens the activity panel. Both buttons
 * destroy this panel after acting.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

public class AnnouncementPanel : MonoBehaviour {
    /// <summary>
    /// 退出按钮
    /// </summary>
    public GameObject ExitButton;
    /// <summary>
    /// 活动按钮
    /// </summary>
    public GameObject ActiveButton;
    /// <summary>
    /// 默认标识
    /// </summary>
    public UILabel DefaultLabel;
    public GameObject NewWidget;
    public UILabel NewLabel;
    // 主界面
    private MainScene mMainScene;
    # region MonoScripts Exention Methods

    /// <summary>
    /// 进行类成员的初始化操作
    /// 此方法作为创建对象后就可用的构造函数
    /// </summary>
    void Awake()
    {

    }
    /// <summary>
    /// 进行类成员的注册委托操作
    /// 此方法作为被启用时的一次性调用的方法
    /// </summary>
    void Start()
    {
        InitComponent();
        AddBtnEvents();
    }

    /// <summary>
    /// 进行每帧的逻辑运算
    /// 此方法作为Component生命周期中被引擎自动调用的方法
    /// </summary>
    void Update()
    {

    }

    /// <summary>
    /// 此方法作为被启用时被引擎调用的方法
    /// </summary>
    void OnEnable()
    {

    }

    /// <summary>
    /// 此方法作为被禁用后被引擎调用的方法
    /// </summary>
    void OnDisable()
    {

    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// 初始化部件
    /// </summary>
    private void InitComponent()
    {
        mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
        // A null or empty announcement shows DefaultLabel and hides NewWidget. Any other text is
        // written into NewLabel.
        if (string.IsNullOrEmpty(ConfigAnnouncementManager.Instance.AnnouncementInfo))
        {
            DefaultLabel.gameObject.SetActive(true);
            NewWidget.SetActive(false);
        }
        else
        {
            DefaultLabel.gameObject.SetActive(false);
            NewWidget.SetActive(true);
            NewLabel.text = ConfigAnnouncementManager.Instance.AnnouncementInfo;
        }
    }
    /// <summary>
    /// 添加按钮事件
    /// </summary>
    private void AddBtnEvents()
    {
        UIEventListener.Get(ExitButton).onClick = this.OnExitButtonClick;
        UIEventListener.Get(ActiveButton).onClick = this.OnActiveButtonClick;
    }
    /// <summary>
    /// 退出面板
    /// </summary>
    /// <param name="go"></param>
    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        // CheckSignToday is called only while NewEnterLobby is still set; ActivityPanel clears
        // that flag when it jumps to a page.
        if (GameInfoManager.Instance.NewEnterLobby)
        {
            mMainScene.CheckSignToday();
        }
        DestroyImmediate(this.gameObject);
    }
    /// <summary>
    /// 活动按钮事件
    /// </summary>
    /// <param name="go"></param>
    private void OnActiveButtonClick(GameObject go)
    {
        // The flag must be set before SwitchActivityPanel so the new ActivityPanel sees it; that
        // panel clears it again on disable.
        ActivityPanel.GuangGaoEnter = true;
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.SwitchActivityPanel();
        DestroyImmediate(this.gameObject);
    }
    #endregion
}
