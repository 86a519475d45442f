/*
 * A settings popup that binds a vibration toggle, a three-step graphics quality slider and two
 * volume sliders to SystemSettingManager, and offers contact, logout and quit actions. Start first
 * loads the stored settings into the controls and only then attaches the change callbacks, which
 * write each change straight into the settings singleton. A quality change is only recorded while
 * the panel is open. It is applied on exit by tearing down and reloading the main scene's role,
 * panels and cached item objects. Settings are written to SystemSettings.xml when the panel is
 * destroyed.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Common;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using lobby;
using System;
using System.Collections.Generic;
using UnityEngine;


public class SettingPanel : MonoBehaviour
{
    public GameObject ExitButton;
    public GameObject PingjiaGameButton;
    public GameObject BugFankuiButton;
    public GameObject ZhuxiaoButton;
    public GameObject ExitGameButton;

    public UIToggle ZhendongToggle;
    public UISlider HuazhiSlider;
    public UISlider YinxiaoSlider;
    public UISlider YinLiangSlider;
    public UILabel VersionLabel;

    private MainScene mMainScene;
    private GameObject mLianxikefuWidget;
    private GameObject mDownWidget;
    private string EnterQulityLevel;
    private UILabel mQQLabel;
    private UILabel mWeiChatLabel;

    void Awake()
    {
        mDownWidget = transform.Find("setting_widget/down_widget").gameObject;
        mLianxikefuWidget = transform.Find("setting_widget/lianxikehu_widget").gameObject;
        mQQLabel = transform.Find("setting_widget/lianxikehu_widget/center_sprite/kehuqq_label").GetComponent<UILabel>();
        mWeiChatLabel = transform.Find("setting_widget/lianxikehu_widget/center_sprite/weixingongzonghao_label").GetComponent<UILabel>();
        // The contact widget starts hidden; the feedback and rating buttons show it in place of
        // the lower button row.
        mLianxikefuWidget.SetActive(false);
    }
    void OnEnable()
    {
        // Snapshot of the quality level on entry. On exit it is compared with the current level to
        // decide whether the costly reload in SetQualityLevel is needed.
        EnterQulityLevel = SystemSettingManager.Instance.CurrentQualityLevel;

        mQQLabel.text = ConfigTxtManager.Instance.getTxtById(601);
        mWeiChatLabel.text = ConfigTxtManager.Instance.getTxtById(602);
    }
    void OnDisable()
    {

    }
    void OnDestroy()
    {
        // Saving the settings singleton on destroy is how the exit button's DestroyImmediate
        // persists every change made in this panel.
        Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<SystemSettingManager>("SystemSettings.xml", SystemSettingManager.Instance);
    }
    // Use this for initialization
    void Start()
    {
        // Order matters: the controls receive their stored values before AddBtnEvents attaches the
        // change callbacks, so loading them does not run the handlers.
        InitComponent();
        AddBtnEvents();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void InitComponent()
    {
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);

        ZhendongToggle.value = Singleton<SystemSettingManager>.Instance.VibrateInGameTip;

        // A level name other than these three leaves the slider at the value the prefab gave it.
        if (Singleton<SystemSettingManager>.Instance.CurrentQualityLevel == "Fantastic")
        {
            HuazhiSlider.value = 1.0f;
        }
        else if (Singleton<SystemSettingManager>.Instance.CurrentQualityLevel == "Good")
        {
            HuazhiSlider.value = 0.5f;
        }
        else if (Singleton<SystemSettingManager>.Instance.CurrentQualityLevel == "Fastest")
        {
            HuazhiSlider.value = 0.0f;
        }
        YinxiaoSlider.value = Singleton<SystemSettingManager>.Instance.YinXiaoVolum;
        YinLiangSlider.value = Singleton<SystemSettingManager>.Instance.BackGroundMusicVolum;
        VersionLabel.text = Singleton<ConfigVersionControlManager>.Instance.VersionName;
    }

    private void AddBtnEvents()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(PingjiaGameButton).onClick = OnPingjiaGameButtonClick;
        UIEventListener.Get(BugFankuiButton).onClick = OnBugFankuiButtonClick;
        UIEventListener.Get(ZhuxiaoButton).onClick = OnZhuxiaoButtonClick;
        UIEventListener.Get(ExitGameButton).onClick = OnExitGameButtonClick;

        EventDelegate onChanging;

        onChanging = new EventDelegate(OnZhendongToggleValueChangeCallback);
        ZhendongToggle.onChange.Add(onChanging);

        onChanging = new EventDelegate(OnHuazhiSliderValueChangeCallback);
        HuazhiSlider.onChange.Add(onChanging);

        onChanging = new EventDelegate(OnYinxiaoSliderValueChangeCallback);
        YinxiaoSlider.onChange.Add(onChanging);

        onChanging = new EventDelegate(OnYinLiangSliderValueChangeCallback);
        YinLiangSlider.onChange.Add(onChanging);
    }

    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        // The quality reload only runs when the level differs from the one recorded in OnEnable.
        if (EnterQulityLevel != Singleton<SystemSettingManager>.Instance.CurrentQualityLevel)
        {
            SetQualityLevel();
        }
        // Destroying the panel triggers OnDestroy, which writes the settings file.
        DestroyImmediate(this.gameObject);
    }

    private void OnPingjiaGameButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // The rating button reuses the feedback handler, so both buttons open the same contact
        // widget; the handler does not read its sender argument.
        OnBugFankuiButtonClick(null);
    }

    private void OnBugFankuiButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mLianxikefuWidget.SetActive(true);
        mDownWidget.SetActive(false);
    }

    private void OnZhuxiaoButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // The tip-box message is used as a format string whose {0} placeholder, if present,
        // becomes a line break.
        string message = string.Format(ConfigTipBoxManager.Instance.GetTipBox(38, 1).Message, '\n');
        Singleton<AlertManager>.Instance.ShowAlert("提示", message, "确认", "取消", LogoutConfirm, LogoutCancel);
    }
    private void LogoutConfirm()
    {
        Singleton<SystemSocket>.Instance.DisConnect();
        Singleton<GlobalMsgBoxManager>.Instance.IsDisplayDisconnectToServer = false;
        Singleton<ChangeSceneManager>.Instance.ChangeToScene("LoginScene", "LoadingScene");
    }
    private void LogoutCancel()
    {
    }

    private void OnExitGameButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        string message = ConfigTipBoxManager.Instance.GetTipBox(37, 1).Message;
        Singleton<AlertManager>.Instance.ShowAlert("提示", message, "确认", "取消", ExitGameConfirm, ExitGameCancel);
    }
    private void ExitGameConfirm()
    {
        Application.Quit();
    }

    private void ExitGameCancel()
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
    }

    private void OnZhendongToggleValueChangeCallback()
    {
        Singleton<SystemSettingManager>.Instance.VibrateInGameTip = ZhendongToggle.value;
    }

    private void OnHuazhiSliderValueChangeCallback()
    {
        // The map is rebuilt on every change from QualitySettings.names, so a level is only chosen
        // if the project defines a quality level of that name.
        Dictionary<string, int> QualityDictionary = new Dictionary<string, int>();
        string[] names = QualitySettings.names;
        for (int i = 0; i < names.Length; i++)
        {
            QualityDictionary.Add(names[i], i);
        }

        // Snaps the slider to one of three stops. Values from 0.66 up become 1.0 and Fantastic,
        // values from 0.33 up to below 0.66 become 0.5 and Good, and values below 0.33 become 0
        // and Fastest. For example, a drag to 0.4 ends at 0.5 and selects Good. The level is only
        // stored here; SetQualityLevel applies it on exit.
        if (HuazhiSlider.value >= 0.66f)
        {
            HuazhiSlider.value = 1.0f;

            if (QualityDictionary.ContainsKey("Fantastic"))
            {
                Singleton<SystemSettingManager>.Instance.CurrentQualityLevel = "Fantastic";
            }
        }
        else if (HuazhiSlider.value >= 0.33f && HuazhiSlider.value < 0.66f)
        {
            HuazhiSlider.value = 0.5f;
            if (QualityDictionary.ContainsKey("Good"))
            {
                Singleton<SystemSettingManager>.Instance.CurrentQualityLevel = "Good";
            }
        }
        else if (HuazhiSlider.value < 0.33f)
        {
            HuazhiSlider.value = 0f;
            if (QualityDictionary.ContainsKey("Fastest"))
            {
                Singleton<SystemSettingManager>.Instance.CurrentQualityLevel = "Fastest";
            }
        }
    }

    /// <summary>
    /// swtich quality without reload and destroy resource reference
    /// </summary>
    private void SetQualityLevel()
    {
        // The role and the shop and bag panels are removed first, and the open state of each panel
        // is remembered so it can be reopened after the reload.
        mMainScene.DelRole();
        bool isShopPanelOpen = mMainScene.DelShopPanel();
        bool isBagPanelOpen = mMainScene.DelBagPanel();

        // Cached item, atlas and activity objects are dropped before UnloadUnusedAssets, so those
        // assets are no longer referenced from these maps when the unload runs.
        ConfigItemListManager.Instance.ItemGoMap.Clear();
        ConfigItemListManager.Instance.GlobalShopUIAtals.Clear();
        ConfigActivityManager.Instance.ActivityGoMap.Clear();

        Resources.UnloadUnusedAssets();
        GC.Collect();

        Dictionary<string, int> QualityDictionary = new Dictionary<string, int>();
        string[] names = QualitySettings.names;
        for (int i = 0; i < names.Length; i++)
        {
            QualityDictionary.Add(names[i], i);
        }

        // The level is applied by its index with applyExpensiveChanges set to false. An unknown
        // name skips both the switch and the detail reset, but the reload below still runs.
        if (QualityDictionary.ContainsKey(Singleton<SystemSettingManager>.Instance.CurrentQualityLevel))
        {
            QualitySettings.SetQualityLevel(QualityDictionary[Singleton<SystemSettingManager>.Instance.CurrentQualityLevel], false);
            Singleton<SystemSettingManager>.Instance.ResetPictureQualityDetail();
        }

        // Item objects and atlases are rebuilt for every configured item, then every activity
        // object is rebuilt, under the new quality level.
        for (int i = 0; i < ConfigItemListManager.Instance.mItemDataList.Count; i++)
        {
            ConfigItemListManager.Instance.LoadItemGoToMap(ConfigItemListManager.Instance.mItemDataList[i]);
            ConfigItemListManager.Instance.GetUIAtlasById(ConfigItemListManager.Instance.mItemDataList[i].ID);
        }

        for (int i = 0; i < ConfigActivityManager.Instance.ActivityDataList.Count; i++)
        {
            ConfigActivityManager.Instance.LoadItemGoToMap(ConfigActivityManager.Instance.ActivityDataList[i].ID);
        }
        // The role is recreated and the previously open panels are reopened only after all caches
        // are refilled.
        mMainScene.CreateSceneRole();

        if (isShopPanelOpen)
        {
            mMainScene.SwitchShopPanel();
        }

        if (isBagPanelOpen)
        {
            mMainScene.SwitchBagPanel();
        }

        CSysLog.Instance.Write(SysLogLevel.DEBUG, "设置的最新显示级别 : " + Singleton<SystemSettingManager>.Instance.CurrentQualityLevel);
    }

    private void OnYinxiaoSliderValueChangeCallback()
    {
        // Unlike quality, volume changes are stored in the settings and applied to the sound
        // manager immediately.
        Singleton<SystemSettingManager>.Instance.YinXiaoVolum = YinxiaoSlider.value;
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.SoundEffectVolume(YinxiaoSlider.value);
    }

    private void OnYinLiangSliderValueChangeCallback()
    {
        Singleton<SystemSettingManager>.Instance.BackGroundMusicVolum = YinLiangSlider.value;
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.BackGroundMusicVolume(YinLiangSlider.value);
    }

}
