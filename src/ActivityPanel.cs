/*
 * Shows the activity list. On Start it builds one clickable entry per configured activity under
 * FirstParentRoot. Clicking an entry hides SmallWidget, shows BigWidget and creates that
 * activity's large item under SecondParentRoot. Clicking the large item reads the activity's Jump
 * value, asks the parent MainScene to open the matching panel, and then destroys this panel.
 * SelectId carries the chosen id from OpenBigActivity to that click, and BigItem holds the large
 * item so the second exit button can remove it and return to the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;

using Framework.Unity;
/// <summary>
/// 活动界面
/// </summary>
public class ActivityPanel : MonoBehaviour {

    /// <summary>
    /// 已报名成功的id列表
    /// </summary>
    public static List<string> OpenActivityIdList = new List<string>();
    /// <summary>
    /// 小部件根
    /// </summary>
    public GameObject SmallWidget;
    /// <summary>
    /// 第一页退出按钮
    /// </summary>
    public GameObject FirstExitButton;
    /// <summary>
    /// 第二页退出按钮
    /// </summary>
    public GameObject SecondExitButton;
    /// <summary>
    /// 大厅滚动图片根UI
    /// </summary>
    public GameObject FirstParentRoot;
    /// <summary>
    /// 活动列表根UI
    /// </summary>
    public GameObject SecondParentRoot;
    /// <summary>
    /// 大部件根
    /// </summary>
    public GameObject BigWidget;
    /// <summary>
    /// 公告栏按钮
    /// </summary>
    public GameObject NoticeButton;

    // 主界面
    private MainScene mMainScene;
    // 大图活动
    private GameObject BigItem;

    /// <summary>
    /// Id of the activity whose large item is open. It changes only when OnBigActivity actually
    /// creates the item, and OnSelectActiveTextureClick matches it against the config list.
    /// </summary>
    private string SelectId = "0";

    /// <summary>
    /// 广告进入
    /// </summary>
    public static bool GuangGaoEnter = false;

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
        // The MainScene must be found here, before any button handler runs, because the notice and
        // jump handlers call into it.
        mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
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
        AddDgeEvents();
    }

    /// <summary>
    /// 此方法作为被禁用后被引擎调用的方法
    /// </summary>
    void OnDisable()
    {
        RemoveDgeEvents();
        // The flag is set by AnnouncementPanel just before it opens this panel, and it is cleared
        // here so it only applies to that one opening.
        GuangGaoEnter = false;
    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// 初始化部件
    /// </summary>
    private void InitComponent()
    {
        // Creates one entry per element of ActivityDataList, in list order.
        for (int i = 0; i < ConfigActivityManager.Instance.ActivityDataList.Count; i++)
        {
            GameObject tempGo = ConfigActivityManager.Instance.GetActivityGoById(ConfigActivityManager.Instance.ActivityDataList[i].ID);
            GameObject go = GameObject.Instantiate(tempGo) as GameObject;
            // The entry is named after its activity ID because OnCheckButtonClick passes go.name
            // to OpenBigActivity as the id.
            go.name = ConfigActivityManager.Instance.ActivityDataList[i].ID;
            go.transform.parent = FirstParentRoot.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            UIEventListener.Get(go).onClick = this.OnCheckButtonClick;
        }
        // UIGrid.Reposition lays out the entries that were just parented under FirstParentRoot.
        UIGrid grid = FirstParentRoot.transform.GetComponent<UIGrid>();
        grid.Reposition();
    }
    /// <summary>
    /// 添加按钮事件
    /// </summary>
    private void AddBtnEvents()
    {
        UIEventListener.Get(FirstExitButton).onClick = this.OnFirstExitButtonClick;
        UIEventListener.Get(NoticeButton).onClick = this.OnNoticeButtonClick;

        UIEventListener.Get(SecondExitButton).onClick = this.OnSecondExitButtonClick;
    }

    /// <summary>
    /// 添加Dge类型事件
    /// </summary>
    private void AddDgeEvents()
    {
        
    }

    /// <summary>
    /// 释放Dge类型事件
    /// </summary>
    private void RemoveDgeEvents()
    {
    }

    /// <summary>
    /// 退出面板
    /// </summary>
    /// <param name="go"></param>
    private void OnFirstExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        // Closing the list removes the whole panel object, including any large item under it.
        DestroyImmediate(this.gameObject);
    }
    /// <summary>
    /// 退出小面板
    /// </summary>
    /// <param name="go"></param>
    private void OnSecondExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        SmallWidget.SetActive(true);
        BigWidget.SetActive(false);
        // Destroys only the large item and clears the reference, so the next OpenBigActivity
        // starts from an empty SecondParentRoot.
        DestroyImmediate(BigItem);
        BigItem = null;
    }
    /// <summary>
    /// 公告栏按钮事件
    /// </summary>
    /// <param name="go"></param>
    private void OnNoticeButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // The announcement panel is requested first and this panel is destroyed afterwards.
        mMainScene.SwitchAnnouncementPanel();
        DestroyImmediate(this.gameObject);
    }
    /// <summary>
    /// 查看面板
    /// </summary>
    /// <param name="go"></param>
    private void OnCheckButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        OpenBigActivity(go.name);
    }
    /// <summary>
    /// 打开大活动
    /// </summary>
    /// <param name="id"></param>
    public void OpenBigActivity(string id)
    {
        // The widgets are swapped before the lookup. If the data or its resource is missing,
        // BigWidget stays shown with no item in it.
        SmallWidget.SetActive(false);
        BigWidget.SetActive(true);

        Assets.Scripts.Datas.ConfigDatas.ActivityData data = ConfigActivityManager.Instance.GetActivityDataByID(id);
        if (null != data)
        {
            GameObject temp = AssetBundleManager.Instance.GetGameObjectDataByID(data.BigItemServerResID);
            if (null != temp)
            {
                SelectId = id;
                BigItem = GameObject.Instantiate(temp) as GameObject;
                // Every large item gets the same name, and only BigItem tracks the current one.
                BigItem.name = "bigfile";
                BigItem.transform.parent = SecondParentRoot.transform;
                BigItem.transform.localPosition = Vector3.zero;
                BigItem.transform.localScale = Vector3.one;
                BigItem.transform.localEulerAngles = Vector3.zero;
                UIEventListener.Get(BigItem).onClick = this.OnSelectActiveTextureClick;

                // Only the activity named "awardplayer" gets the award widget, which is placed as
                // a child of the large item at a fixed local offset. Its AwardWidget fills the
                // list from ConfigAwardManager.
                if (data.ActivityName == "awardplayer")
                {
                    GameObject awardWidget = Resources.Load("Prefab/PopWidget/LobbyItem/award_widget") as GameObject;
                    GameObject awardGo = GameObject.Instantiate(awardWidget) as GameObject;
                    awardGo.name = "award";
                    awardGo.transform.parent = BigItem.transform;
                    awardGo.transform.localPosition = new Vector3(258, -47, 0);
                    awardGo.transform.localScale = Vector3.one;
                    awardGo.transform.localEulerAngles = Vector3.zero;
                }
            }
        } 
    }
    /// <summary>
    /// 选择活动图点击
    /// </summary>
    /// <param name="go"></param>
    public void OnSelectActiveTextureClick(GameObject go)
    {
        // Finds the config entry for SelectId. int.Parse throws if its Jump text is not an
        // integer; if no entry matches, nothing happens.
        for (int i = 0; i < ConfigActivityManager.Instance.ActivityDataList.Count; i++)
        {
            if (ConfigActivityManager.Instance.ActivityDataList[i].ID == SelectId)
            {
                JumpToPage(int.Parse(ConfigActivityManager.Instance.ActivityDataList[i].Jump));
                break;
            }
        }
    }
    /// <summary>
    /// 跳转页面
    /// </summary>
    /// <param name="id"></param>
    private void JumpToPage(int id)
    {
        // Maps the Jump number to a MainScene panel. The bankruptcy-funds case and any unmatched
        // number open nothing, but the code after the switch still runs.
        switch (id)
        {
            case (int)EnumActivePageJumpType.充值界面:
                mMainScene.SwitchRechargePanel();
                break;
            case (int)EnumActivePageJumpType.商城界面:
                mMainScene.SwitchShopPanel();
                break;
            case (int)EnumActivePageJumpType.邮件界面:
                mMainScene.SwitchMailPanel();
                break;
            case (int)EnumActivePageJumpType.会员界面:
                mMainScene.SwitchMemberPanel();
                break;
            case (int)EnumActivePageJumpType.任务界面:
                mMainScene.SwitchTaskPanel();
                break;
            case (int)EnumActivePageJumpType.普通大厅界面:
                mMainScene.SwitchLobbyPanel();                
                break;
            case (int)EnumActivePageJumpType.SNG报名界面:
                mMainScene.SwitchSNGPanel();
                break;
            case (int)EnumActivePageJumpType.领取破产金界面:
                break;
            case (int)EnumActivePageJumpType.验证登陆界面:
                mMainScene.SwitchCertificationPanel();
                break;
        }
        // Entering a page from here clears the new-entry-to-lobby flag, which AnnouncementPanel
        // checks before calling CheckSignToday.
        if (GameInfoManager.Instance.NewEnterLobby)
        {
            GameInfoManager.Instance.NewEnterLobby = false;
        }
        // The panel is destroyed on every jump, whether or not a page was opened.
        DestroyImmediate(this.gameObject);
    }
    #endregion
}
