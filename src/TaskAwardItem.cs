/*
 * Shows one task row with its description, progress and reward icons, and sends the claim request.
 * InitItemData fills the row from a server task record plus the config entry for its id, and
 * switches between the progress bar and the claim button. It also spawns one icon per award into
 * FristGridParent and sets isRefresh. Update picks that flag up on a later frame and restarts
 * RefreshItemGrid, which lays the grid out again. The claim handler wired in Start sends the task
 * id in a take-award request.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using lobby;
using System;
using Assets.Scripts.Manager.Common;

public class TaskAwardItem : MonoBehaviour
{

    public GameObject ReceiveAwardButton;
    public GameObject TaskProgress;
    public UILabel InfoLabel;
    public GameObject AwardStateSprite;
    public GameObject SmallAwardItem;
    public UIGrid FristGridParent;
    public GameObject PopPanel;

    private List<UIGrid> SecondGridList;

    private QueryTaskInfoAck.Task mTaskData;

    private ManSceneTaskPanel mManSceneTaskPanel;
    public bool IsCompleteTask = false;

    private bool isRefresh;

    /// <summary>
    /// 1是新手任务、2是日常任务、3是成就任务、
    /// </summary>
    public int Type { get; set; }


    void OnEnable()
    {

    }
    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        SecondGridList = new List<UIGrid>();
        InitComponent();
        AddBtnEvents();
    }

    // Update is called once per frame
    void Update()
    {
        // The grid is refreshed from Update rather than inside InitItemData. StopAllCoroutines
        // ensures only one refresh runs if the flag is set again before the previous one finishes.
        if (isRefresh)
        {
            isRefresh = false;
            StopAllCoroutines();
            StartCoroutine(RefreshItemGrid());
        }
        
    }
    void OnDisable()
    {

    }

    #region 初始化组件

    private void InitComponent()
    {
        // The search starts from the grandparent, so the item must sit at least two levels deep in
        // the hierarchy.
        mManSceneTaskPanel = NGUITools.FindInParents<ManSceneTaskPanel>(transform.parent.parent.gameObject);
    }
    #endregion
    
    #region 添加事件

    private void AddBtnEvents()
    {
        UIEventListener.Get(ReceiveAwardButton).onClick = OnReceiveAwardButtonClick;
    }
    #endregion

    #region 按钮事件处理
    private void OnReceiveAwardButtonClick(GameObject reder)
    {
        //请求领取任务奖励。
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        TakeTaskAwardReq req = new TakeTaskAwardReq();
        // Stores this item's task type in a static field on ManSceneTaskPanel before the request
        // is sent.
        ManSceneTaskPanel.WhickPanel = Type;
        req.taskid = mTaskData.taskid;
        Framework.Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.SendTakeTaskAwardReq(req);
        
    }
    #endregion

    /// <summary>
    /// 初始化item 数据
    /// </summary>
    public void InitItemData(GameObject popPanel, lobby.QueryTaskInfoAck.Task task, int type)
    {
        // Clears any pending refresh; it is set again only when the task carries an award list.
        isRefresh = false;
        PopPanel = popPanel;
        Type = type;
        mTaskData = task;
        //任务数据
        Assets.Scripts.Datas.ConfigDatas.TaskListData taskFromConfig = Framework.Singleton<Assets.Scripts.Manager.Config.ConfigTaskManager>.Instance.GetTaskListDataById(task.taskid);
        //设置任务描述
        InfoLabel.text = taskFromConfig.TaskDetail;
        //任务进度设置
        GameObject label = TaskProgress.transform.FindChild("progress_label").gameObject;
        UILabel progressLabel = label.transform.GetComponent<UILabel>();
        progressLabel.text = string.Format("{0}/{1}", task.progress, task.goal);
        UISlider progress = TaskProgress.transform.GetComponent<UISlider>();
        // Fraction shown on the slider: progress 3 of goal 5 gives 0.6. Because this is float
        // division, a goal of 0 yields infinity or NaN rather than an exception.
        progress.value = (float)task.progress / (float)task.goal;
        //判断是否完成任务， 根据结果，隐藏领取任务奖励按钮
        if (task.progress >= task.goal)
        {
            // A completed task hides the progress bar and shows the claim button and state sprite;
            // IsCompleteTask records which case applied.
            TaskProgress.SetActive(false);
            ReceiveAwardButton.SetActive(true);
            AwardStateSprite.SetActive(true);
            IsCompleteTask = true;
        }
        else
        {
            TaskProgress.SetActive(true);
            ReceiveAwardButton.SetActive(false);
            AwardStateSprite.SetActive(false);
            IsCompleteTask = false;

        }
        //初始化任务奖励。
        if (task.awards != null)
        {
            GameObject newItemParentGrid = GetNewItemParentGrid();
            UIGrid itemParentGrid = newItemParentGrid.transform.GetComponent<UIGrid>();
            for (int i = 0; i < task.awards.Count; i++)
            {
                GameObject newItem = Framework.UtilObjectPool.Spawn(SmallAwardItem, newItemParentGrid.transform);
                // GetComponentsInChildren includes the item itself, so the item and all of its
                // descendants are moved to layer 5.
                Transform[] mrTarget = newItem.GetComponentsInChildren<Transform>();
                foreach (Transform target in mrTarget)
                {
                    target.gameObject.layer = 5;
                }


                newItem.name = "award_item";
                //初始化item位置，缩放尺寸，旋转
                newItem.transform.localPosition = Vector3.zero;
                newItem.transform.localScale = Vector3.one;
                newItem.transform.localEulerAngles = Vector3.zero;
                newItem.SetActive(true);
                GameObject award = newItem.transform.FindChild("award").gameObject;
                GameObject labelObject = newItem.transform.FindChild("label").gameObject;
                UISprite awardSprite = award.transform.GetComponent<UISprite>();
                UILabel awardLabel = labelObject.transform.GetComponent<UILabel>();

                // Icons default to 125 by 125, and ticket icons are shrunk to 100 by 100 right
                // after. Any award type not listed falls back to public_icon_jinbib.
                awardSprite.SetDimensions(125, 125);
                if (task.awards[i].type == TaskAward.TaskAwardObjType.COIN)
                {
                    awardSprite.spriteName = "public_icon_jinbia";
                }
                else if (task.awards[i].type == TaskAward.TaskAwardObjType.TICKET)
                {
                    awardSprite.spriteName = "public_icon_quan";
                    awardSprite.SetDimensions(100, 100);
                }
                else if (task.awards[i].type == TaskAward.TaskAwardObjType.EXP)
                {
                    awardSprite.spriteName = "public_icon_exp";
                }
                else if (task.awards[i].type == TaskAward.TaskAwardObjType.DIAMOND)
                {
                    awardSprite.spriteName = "public_icon_zuanshi";
                }
                else
                {
                    awardSprite.spriteName = "public_icon_jinbib";
                }
                awardLabel.text = string.Format("x{0}", task.awards[i].count);


            }
            isRefresh = true;
        }
    }

    IEnumerator RefreshItemGrid()
    {
        GameObject parentGo = GetNewItemParentGrid();
        // WaitForSeconds always resumes on a later frame, so the grid stays inactive for at least
        // one frame. Reposition runs only after the grid is active again.
        parentGo.SetActive(false);
        yield return new WaitForSeconds(0.0001f);
        UIGrid itemParentGrid = parentGo.transform.GetComponent<UIGrid>();
        parentGo.SetActive(true);
        itemParentGrid.Reposition();
    }

    private GameObject GetNewItemParentGrid()
    {
        return FristGridParent.gameObject;
    }
}
