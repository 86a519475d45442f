/*
 * Builds the task panel. It fills three grids (daily, weekly and special) with pooled rows for
 * each task whose award has not been taken yet. Each tab button gets a completion badge, each
 * empty list gets an idle label, and the static WhickPanel picks which scroll view is visible.
 * Start rebuilds the lists and then wires the buttons, while OnEnable and OnDisable add and remove
 * handlers for the award reply and the global user-info change. A successful award reply opens the
 * receive-award popup, adds the rewards to the cached user info and raises the change event, which
 * loops back into UpdateUserTaskItem to rebuild every list.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.UI;
using lobby;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务面板
/// </summary>
public class ManSceneTaskPanel : MonoBehaviour
{
    public GameObject ExitButton;
    public GameObject SignButton;
    public GameObject EveryDayTaskButton;
    public GameObject EveryWeekTaskButton;
    public GameObject EspeciallyTaskButton;
    public GameObject EverydayTaskScrollview;    //每日任务
    public GameObject Everydaytask_label;        //每日任务空闲状态
    public GameObject EveryWeekTaskScrollview;   //每周任务
    public GameObject Everyweektask_label;      //每周任务空闲状态
    public GameObject EspeciallyTaskScrollview;   //特殊任务
    public GameObject Everyespeciallytask_label;      //特殊任务空闲状态


    /// <summary>
    /// Found among the parents in InitComponent and used to switch back to the main panel or on to
    /// the sign panel.
    /// </summary>
    private MainScene mMainScene = null;
    /// <summary>
    /// Set only through SetGameUIControl; when non-null, exiting also turns off the pop-panel
    /// collider widget.
    /// </summary>
    private GameUIControl mGameUIControl = null;

    /// <summary>
    /// Prefab for one task row; rows are spawned from UtilObjectPool into the grids and recycled as
    /// a group rather than destroyed one by one.
    /// </summary>
    public GameObject AwardItem = null;
    /// <summary>
    /// Only recycled in this class; none of it is spawned here.
    /// </summary>
    public GameObject SmallAwardItem = null;


    /// <summary>
    /// Static, so the chosen tab outlives destroying and recreating the panel; 0 shows daily, 1
    /// weekly, 2 special, and any other value leaves all three scroll views as they were.
    /// </summary>
    public static int WhickPanel=0;

	// Use this for initialization
	void Start () 
    {
        // InitComponent builds all three task lists on the first frame, before the button
        // listeners are attached.
        InitComponent();
        AddBtnEvents();

	}

    void OnEnable()
    {
        // Removed again in OnDisable, so a disabled or destroyed panel stops reacting; delegate
        // removal matches by target and method, so the new delegate there removes this one.
        global::Framework.Singleton<NetworkAccessFacade>.Instance.EvtTakeTaskAwardAck
            += new NetworkAccessFacade.TakeTaskAwardAck(Instance_EvtTakeTaskAwardAck);
        global::Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged
             += new EventBindingManager.GlobalUserInfoChanged(Instance_EvtGlobalUserInfoChanged);
    }

    void Awake()
    {

    }

	// Update is called once per frame
	void Update () 
    {
		
	}

    void OnDisable()
    {
        global::Framework.Singleton<NetworkAccessFacade>.Instance.EvtTakeTaskAwardAck
            -= new NetworkAccessFacade.TakeTaskAwardAck(Instance_EvtTakeTaskAwardAck);

        global::Framework.Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged
            -= new EventBindingManager.GlobalUserInfoChanged(Instance_EvtGlobalUserInfoChanged);
    }

    #region 初始化组件和添加按钮控件事件

    void InitComponent()
    {
        // May be null when the panel is not under a MainScene.
        mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
        UpdateUserTaskItem();
    }

    void AddBtnEvents()
    {
        // Assigning onClick replaces any earlier handler; the three tab buttons share
        // OnTaskButtonClick, which tells them apart by sender.
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(SignButton).onClick = OnSignButtonClick;
        UIEventListener.Get(EveryDayTaskButton).onClick = OnTaskButtonClick;
        UIEventListener.Get(EveryWeekTaskButton).onClick = OnTaskButtonClick;
        UIEventListener.Get(EspeciallyTaskButton).onClick = OnTaskButtonClick;
    }

    /// <summary>
    /// 增加任务项到UIGird容器
    /// </summary>
    /// <param name="gridParent"></param>
    /// <param name="task"></param>
    /// <param name="type">0:表示日常任务，1：表示周常任务，2：表示特殊任务</param>
    void AddTaskItemToGrid(GameObject gridParent, QueryTaskInfoAck.Task task,int type)
    {
        // Tasks with no config entry add no row.
        TaskListData taskData= Framework.Singleton<ConfigTaskManager>.Instance.GetTaskListDataById(task.taskid);
        if (taskData != null)
        {
            // Rows come from the pool and may be reused, so their transform is reset after being
            // parented to the grid.
            GameObject taskItem = Framework.UtilObjectPool.Spawn(AwardItem, gridParent.transform);
            taskItem.transform.localPosition = Vector3.zero;
            taskItem.transform.localScale = Vector3.one;
            taskItem.transform.localEulerAngles = Vector3.zero;
            taskItem.SetActive(true);
            TaskAwardItem awardItem = taskItem.GetComponent<TaskAwardItem>();
            // The row is given this panel's parent object, not the panel itself.
            awardItem.InitItemData(this.transform.parent.gameObject, task, type);
        }
    }

    #endregion

    #region 外部设置初始值

    public void SetGameUIControl(GameUIControl uicontrol)
    {
        mGameUIControl = uicontrol;
        // Hides the sign shortcut whenever the panel is driven by a GameUIControl.
        SignButton.SetActive(false);
    }

    #endregion

    #region 按钮控件事件方法群

    void OnExitButtonClick(GameObject sender)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        if (null != mMainScene)
        {
            mMainScene.FromTaskPanelSwitchToMainPanel();
        }
        if (null != mGameUIControl)
        {
            mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        }
        // Pooled rows are returned before the panel destroys itself; DestroyImmediate also runs
        // OnDestroy at once, which recycles a second time.
        RecycleObjectPool();
        DestroyImmediate(this.gameObject);
    }

    void RecycleObjectPool()
    {
        // SmallAwardItem instances are recycled first, and ClearUIGrid runs while AwardItem rows
        // are still listed as spawned, because it reads that list before they are recycled.
        Framework.UtilObjectPool.RecycleAll(SmallAwardItem);
        ClearUIGrid();
        Framework.UtilObjectPool.RecycleAll(AwardItem);
    }

    void ClearUIGrid()
    {
        List<GameObject> items = Framework.ObjectPoolExtensions.GetSpawned(AwardItem);
        foreach (GameObject item in items)
        {
            // Each row keeps its own inner grid at this path; its children are removed so a reused
            // row starts empty.
            Transform trans= item.transform.Find("scrollview/frist_grid");
            Framework.UtilUnity.RemoveAllChild(trans);
        }
    }

    void OnSignButtonClick(GameObject sender)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Switches to the sign panel first, then the task panel recycles its rows and removes
        // itself.
        mMainScene.SwitchSignPanel();
        RecycleObjectPool();
        DestroyImmediate(this.gameObject);
    }

    void OnTaskButtonClick(GameObject sender)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(502);
        GameObject GridP = null;
        // Sender identity picks which tab's grid to lay out, by comparing against the serialized
        // button fields.
        if (sender.Equals(EveryDayTaskButton))
        {
            GridP = EverydayTaskScrollview.transform.Find("grid").gameObject;
        }
        else if (sender.Equals(EveryWeekTaskButton))
        {
            GridP = EveryWeekTaskScrollview.transform.Find("grid").gameObject;
        }
        else if (sender.Equals(EspeciallyTaskButton))
        {
            GridP = EspeciallyTaskScrollview.transform.Find("grid").gameObject;
        }
        // Only lays out the grid; which scroll view is visible is not changed here.
        GridP.GetComponent<UIGrid>().Reposition();
    }

    void OnDestroy()
    {
        // Covers every way the panel is destroyed, so pooled rows are always handed back.
        RecycleObjectPool();
    }

    #endregion


    #region task action
    /// <summary>
    /// 更新用户的任务列表
    /// </summary>
    public void UpdateUserTaskItem()
    {
        // Each scroll view needs a child named grid; Find returns null otherwise and reading
        // gameObject from it throws.
        GameObject EveryDayGridParent = EverydayTaskScrollview.transform.Find("grid").gameObject;
        GameObject EveryWeekTaskGridParent = EveryWeekTaskScrollview.transform.Find("grid").gameObject;
        GameObject EspeciallyTaskGridParent = EspeciallyTaskScrollview.transform.Find("grid").gameObject;
        // Idle labels start visible and are hidden further down only for lists that counted at
        // least one unclaimed task.
        Everydaytask_label.SetActive(true);
        Everyweektask_label.SetActive(true);
        Everyespeciallytask_label.SetActive(true);

        // Old rows are recycled and the grids emptied before refilling, so a rebuild from the
        // user-info event does not duplicate rows.
        RecycleObjectPool();
        Framework.UtilUnity.RemoveAllChild(EveryDayGridParent.transform);
        Framework.UtilUnity.RemoveAllChild(EveryWeekTaskGridParent.transform);
        Framework.UtilUnity.RemoveAllChild(EspeciallyTaskGridParent.transform);

        // Unclaimed-task counts per type: index 0 daily, 1 weekly, 2 special.
        int[] islabel = new int[3];
        // Only tasks whose award has not been taken are listed; a daily map of three tasks with
        // one claimed gives islabel[0] = 2 and two rows.
        foreach (var item in Framework.Singleton<PlayerInfoManager>.Instance.EveryDayTaskMap)
        {
            if (!item.Value.hastakeaward)
            {
                islabel[0]++;
                AddTaskItemToGrid(EveryDayGridParent, item.Value, 0);
            }
        }
        foreach (var item in Framework.Singleton<PlayerInfoManager>.Instance.EveryWeekTaskMap)
        {
            if (!item.Value.hastakeaward)
            {
                islabel[1]++;
                AddTaskItemToGrid(EveryWeekTaskGridParent, item.Value, 1);
            }
        }
        foreach (var item in Framework.Singleton<PlayerInfoManager>.Instance.EspeciallyTaskMap)
        {
            if (!item.Value.hastakeaward)
            {
                islabel[2]++;
                AddTaskItemToGrid(EspeciallyTaskGridParent, item.Value, 2);
            }
        }
        #region 更新任务显示数字界面
        UpdateTaskCompleteUI();
        #endregion
        if (islabel[0] != 0)
        {
            Everydaytask_label.SetActive(false);
        }
        if (islabel[1] != 0)
        {
            Everyweektask_label.SetActive(false);
        }
        if (islabel[2] != 0)
        {
            Everyespeciallytask_label.SetActive(false);
        }


        // Only the visible list's grid is repositioned here; the others are laid out when their
        // tab is clicked.
        if (WhickPanel == 0)
        {
            EverydayTaskScrollview.SetActive(true);
            EveryWeekTaskScrollview.SetActive(false);
            EspeciallyTaskScrollview.SetActive(false);
            EveryDayGridParent.GetComponent<UIGrid>().Reposition();
        }
        else if (WhickPanel == 1)
        {
            EverydayTaskScrollview.SetActive(false);
            EveryWeekTaskScrollview.SetActive(true);
            EspeciallyTaskScrollview.SetActive(false);
            EveryWeekTaskGridParent.GetComponent<UIGrid>().Reposition();
        }
        else if (WhickPanel == 2)
        {
            EverydayTaskScrollview.SetActive(false);
            EveryWeekTaskScrollview.SetActive(false);
            EspeciallyTaskScrollview.SetActive(true);
            EspeciallyTaskGridParent.GetComponent<UIGrid>().Reposition();
        }
    }

    void UpdateTaskCompleteUI()
    {
        // Each tab badge shows its type's completed-task count from PlayerInfoManager; the badge
        // sprite, the label's parent, is hidden at 0 and shown otherwise, so a count of 3 shows
        // "3".
        int dayCount= Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_EveryDay);
        GameObject dayNumP =EveryDayTaskButton.transform.Find("award_success_num_sprite/label").gameObject;
        UILabel dayLabel=dayNumP.transform.GetComponent<UILabel>();
        dayLabel.text = string.Format("{0}", dayCount);
        if (dayCount == 0)
        {
            dayNumP.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            dayNumP.transform.parent.gameObject.SetActive(true);
        }

        
        int weekCount = Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_EveryWeek);
        GameObject weekNumP = EveryWeekTaskButton.transform.Find("award_success_num_sprite/label").gameObject;
        UILabel weekLabel = weekNumP.transform.GetComponent<UILabel>();
        weekLabel.text = string.Format("{0}", weekCount);
        if (weekCount == 0)
        {
            weekNumP.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            weekNumP.transform.parent.gameObject.SetActive(true);
        }

        int espeCount = Framework.Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_Special);
        GameObject espeNumP = EspeciallyTaskButton.transform.Find("award_success_num_sprite/label").gameObject;
        UILabel espeLabel = espeNumP.transform.GetComponent<UILabel>();
        espeLabel.text = string.Format("{0}", espeCount);
        if (espeCount == 0)
        {
            espeNumP.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            espeNumP.transform.parent.gameObject.SetActive(true);
        }
    }

    void Instance_EvtGlobalUserInfoChanged()
    {
        // Any user-info change, including the one raised after an award is applied, rebuilds every
        // list, so a claimed task drops out.
        UpdateUserTaskItem();
    }


    void Instance_EvtTakeTaskAwardAck(TakeTaskAwardAck rsp)
    {
        // Result 0 is the success path; any other value is passed to the tip box along with the
        // configured tip id.
        if (rsp.result == 0)
        {
            //领取奖励成功，弹出奖励的详细信息
            GameObject panel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "receive_award_panel"), "receive_award_panel", base.gameObject); ;
            // Each award in the reply becomes an AwardData holding only its type and count.
            List<Assets.Scripts.Datas.GameDatas.AwardData> awardDataList = new List<Assets.Scripts.Datas.GameDatas.AwardData>();
            for (int i = 0; i < rsp.awards.Count;i++ )
            {
                Assets.Scripts.Datas.GameDatas.AwardData data = new Assets.Scripts.Datas.GameDatas.AwardData();
                data.AwardType = rsp.awards[i].type;
                data.AwardCount = rsp.awards[i].count;
                awardDataList.Add(data);
            }
            // The popup prefab must carry ReceiveAwardPanel, which builds one icon entry per
            // AwardData.
            ReceiveAwardPanel panelCom= panel.transform.GetComponent<ReceiveAwardPanel>();
            panelCom.InitAwardItemListData(awardDataList);
            // Rewards are added to the cached user info so the display updates without a new
            // query; EXP and TICKET counts are cast to int, while COIN and DIAMOND are added as
            // they are.
            foreach (var item in awardDataList)
            {
                if (item.AwardType == TaskAward.TaskAwardObjType.COIN)
                {
                    Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin += item.AwardCount;

                    // The coin effect starts once for each coin entry in the reply.
                    Framework.MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();
                }
                else if (item.AwardType == TaskAward.TaskAwardObjType.EXP)
                {
                    Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp += (int)item.AwardCount;
                }
                else if (item.AwardType == TaskAward.TaskAwardObjType.ITEM)
                {

                }
                else if (item.AwardType == TaskAward.TaskAwardObjType.TICKET)
                {
                    Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket += (int)item.AwardCount;
                    
                }
                else if (item.AwardType == TaskAward.TaskAwardObjType.DIAMOND)
                {
                    Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond += item.AwardCount;
                }
                else
                {
                    continue;
                }
            }

            // Raising the change event also reaches this panel's own handler, which rebuilds the
            // task lists.
            Framework.Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }
        else
        {           
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10046, rsp.result, null, null, null);
        }
    }
    #endregion
}
