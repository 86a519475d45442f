/*
 * Builds and maintains the mailbox list. Start requests the header list, and the list response
 * turns each header into a MailDetailData and spawns one mail item per entry under the grid. A
 * new-mail notification adds a single item. The clear button, throttled by a timer, removes all
 * items and asks the server to drop old mail, and that response rebuilds the list from the
 * returned headers. Items report selection through IsChooseItem, which rebroadcasts it to every
 * item via OnMailItemChangeState, and destroying the panel sends a new-mail count query.
 */
using UnityEngine;
using Framework;
using System.Collections.Generic;
using lobby;
using System;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.UI;
using Assets.Scripts.Scenes.Common;

public class MailPanel:MonoBehaviour {
	public UIGrid MailGrid;//邮箱Grid
    public GameObject ExitButton;
    public GameObject ClearButton;
    public GameObject Pop_panel;
    private MainPanel mMainPanel;
    public UILabel MailInitLabel;
    private  UIScrollView mScrollView;
    /// <summary>
    /// Counts seconds since Start and is reset on each accepted clear; Update adds to it only after
    /// isBegin is set.
    /// </summary>
    private float timer=0f;
    private bool isBegin=false;

    public delegate void SetSelectItem(MailItem mainItem);
    public event SetSelectItem OnMailItemChangeState;
    /// <summary>
    /// The network handlers are tied to the enabled state, so a disabled panel ignores mail list,
    /// clear and new-mail messages.
    /// </summary>
    void OnEnable(){
        NetworkAccessFacade.Instance.EvtMaillistAck += Instance_EvtMaillistAck;
        NetworkAccessFacade.Instance.EvtClearOldMailAck += Instance_EvtClearOldMailAck;
        NetworkAccessFacade.Instance.EvtNewMailNtf += Instance_EvtNewMailNtf;
    }
    void OnDisable(){
        NetworkAccessFacade.Instance.EvtMaillistAck -= Instance_EvtMaillistAck;
        NetworkAccessFacade.Instance.EvtClearOldMailAck -= Instance_EvtClearOldMailAck;
        NetworkAccessFacade.Instance.EvtNewMailNtf -= Instance_EvtNewMailNtf;
    }
    void OnDestroy(){
        lobby.NewmailNumReq req=new lobby.NewmailNumReq();
        NetworkAccessFacade.Instance.SendQueryNewMailNum(req);      
    }


    // Use this for initialization
    void Start () {
        isBegin=true;
        // InitComponent hides the empty label and installs the sort comparer before the list
        // request goes out, so this setup cannot overwrite what the response shows.
        InitComponent();
		AddEvent ();
		GetMailFromServer ();
	}
    void InitComponent(){
        // Requires the grandparent to have a child named main_widget that carries a MainPanel;
        // otherwise this line throws.
        mMainPanel=transform.parent.parent.FindChild("main_widget").GetComponent<MainPanel>();
        MailInitLabel.gameObject.SetActive(false);
        MailGrid.onCustomSort=GridCustomCompare;
    }

	void AddEvent(){
		UIEventListener.Get (ExitButton).onClick = OnButtonClick;
		UIEventListener.Get (ClearButton).onClick = OnButtonClick;
	}
	/// <summary>
	/// 从服务器获取数据初始化
	/// </summary>
	void GetMailFromServer(){
        lobby.MaillistReq req = new lobby.MaillistReq();
        NetworkAccessFacade.Instance.SendMaillistReq(req);
	}
    void OnButtonClick(GameObject sender){
        if(sender.Equals(ExitButton)){
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
            DestroyImmediate(gameObject);
        }else if(sender.Equals(ClearButton)){
           MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
           // A clear is accepted only when more than 0.5 seconds have passed since Start or since
           // the last accepted clear. A click at 0.3 seconds is ignored, while one at 0.7 seconds
           // resets the timer and clears.
           if (timer>0.5f){
               timer = 0;
               ClearOldMailItem();
           }
        }
    }

    void Update(){
        if (isBegin)
        {
            timer += Time.deltaTime;
        }
    }

    public void MailInitLabelIsShow(bool IsShow){
        MailInitLabel.gameObject.SetActive(IsShow);
    }
    /// <summary>
    /// 清空旧有数据 向服务器请求数据 然后创建.
    /// </summary>
    void ClearOldMailItem(){
        // DestroyImmediate detaches the child at once, so the count drops on every pass and index
        // 0 is always the next remaining item.
        while (MailGrid.transform.childCount != 0)
        {
            DestroyImmediate(MailGrid.transform.GetChild(0).gameObject);
        }
        lobby.ClearOldMailReq req = new lobby.ClearOldMailReq();
        NetworkAccessFacade.Instance.SendClearOldMailReq(req);

    }
    void CreateMailItem(List<MailDetailData> dataList){
        for (int i = 0; i < dataList.Count; i++) {
            GameObject mailItem = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", PopWidgetPrefabPath.LobbyUIItemPrefabPath, "mail_item"), "mail_item", MailGrid.gameObject);
            mailItem.GetComponent<MailItem>(). SetMailItemInfo(dataList[i]);
        }
        // The scroll view is expected on the grid's parent. Its position is reset and restricted
        // only after all items exist, and then Reposition lays them out.
        mScrollView = MailGrid.transform.parent.GetComponent<UIScrollView>();
        mScrollView.ResetPosition();
        mScrollView.RestrictWithinBounds(true);
        MailGrid.Reposition();        
    }
   
    public void IsChooseItem(MailItem maildata){
        if(OnMailItemChangeState!=null){
            OnMailItemChangeState(maildata);
        }
    }

    /// <summary>
    /// Comparer for the grid that orders items by send time ascending, so older mail sorts before
    /// newer mail and equal times compare as 0.
    /// </summary>
    int GridCustomCompare(Transform a, Transform b){
        long aTime = a.GetComponent<MailItem>().MailData.SendTime.Ticks;
        long bTime = b.GetComponent<MailItem>().MailData.SendTime.Ticks;
        if (aTime > bTime){
            return 1;
        }else if(aTime==bTime){
            return 0;
        }else{
            return -1;
        }
    }
    void Instance_EvtNewMailNtf(lobby.NewmailNtf ntf){
        MailDetailData mail = new MailDetailData();
        lobby.MailAck.Mailhead newmail_tmp = ntf.newmail;
        mail.Id = newmail_tmp.ID;
        // ParseExact needs the exact yyyy-MM-dd HH:mm layout; any other time string throws a
        // FormatException before the item is spawned.
        mail.SendTime = DateTime.ParseExact(newmail_tmp.time, "yyyy-MM-dd HH:mm", null);
        mail.UserName = newmail_tmp.from;
        mail.Title = newmail_tmp.title;
        mail.IsNew = (newmail_tmp.isRead == true) ? false: true;
        GameObject mailItem = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", PopWidgetPrefabPath.LobbyUIItemPrefabPath, "mail_item"), "mail_item", MailGrid.gameObject);
        mailItem.GetComponent<MailItem>().SetMailItemInfo(mail);
        MailGrid.Reposition();
    }

    void Instance_EvtMaillistAck(lobby.MaillistAck rsp) {
        // Only result 1 is treated as an error here; any other result goes on to build the list.
        if (rsp.result == 1) {
            ConfigTipBoxManager.Instance.DisplayTipBox(10039, rsp.result, null, null, null);
            return;
        }
        List<MailDetailData> mailList = new List<MailDetailData>();
        foreach (lobby.MailAck.Mailhead item in rsp.mailhead){
            //userId暂时先不管.
            MailDetailData data=new MailDetailData();
            data.Id = item.ID;
            data.SendTime = DateTime.ParseExact(item.time, "yyyy-MM-dd HH:mm", null);
            data.UserName = item.from;
            data.Title = item.title;
            data.IsNew = (item.isRead == true) ? false : true;
            mailList.Add(data);
        }
        if (mailList.Count==0){
            //提示邮件空空如也.
            MailInitLabelIsShow(true);
            return;
        }else{
            CreateMailItem(mailList);
        } 
    }
    void Instance_EvtClearOldMailAck(lobby.ClearOldMailAck rsp){
        if (rsp.result != 0){
            ConfigTipBoxManager.Instance.DisplayTipBox(10051, rsp.result, null, null, null);
            return;
        }
        // Iterating from the last child keeps the remaining indices valid while each child is
        // removed immediately.
        for (int i = MailGrid.transform.childCount - 1; i >= 0; i-- )
        {
            DestroyImmediate(MailGrid.transform.GetChild(i).gameObject);
        }
        List<MailDetailData> mailList = new List<MailDetailData>();
        foreach (lobby.MailAck.Mailhead item in rsp.maillist.mailhead){
            //userId暂时先不管.
            MailDetailData data = new MailDetailData();
            data.Id = item.ID;
            data.SendTime = DateTime.ParseExact(item.time, "yyyy-MM-dd HH:mm", null);
            data.UserName = item.from;
            data.Title = item.title;
            data.IsNew = (item.isRead == true) ? false : true;
            mailList.Add(data);
        }
        // An empty returned list spawns no items, yet the scroll view and grid are still reset.
        // The same tip id as the failure case is then shown, this time with a result of 0.
        CreateMailItem(mailList);
        ConfigTipBoxManager.Instance.DisplayTipBox(10051,rsp.result,null,null,null);
    }
}
