/*
 * Lists custom tables in a paged scroll view and lets the player refresh, search by text, create a
 * table or go back. Each refresh or search goes through QueryTableList, which sends the matching
 * request and starts the global waiting indicator. The list or search ack then stops the
 * indicator, reloads PageDataManager from the returned tables and shows a result tip box. Network
 * and search-widget events are subscribed in OnEnable and removed in OnDisable. Because Unity
 * calls OnEnable before Start, the handlers are in place before Start sends the first list query.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using Framework;
using Framework.UI;
using lobby;
using table;
using System.Collections.Generic;
using UnityEngine;

public class CrRoomListPanel : MonoBehaviour
{
    public PageScrollView mRoomPageScrollView;
    /// <summary>
    /// Created once in InitComponet with callbacks for paging, item refresh and item click; the
    /// list and search acks reset and refill it.
    /// </summary>
    private PageDataManager<common.CustomTableInfo> mPageDataManager;

    //按钮定义
    public GameObject BackButton;
    public GameObject RefreshButton;
    public GameObject CreateButton;
    public GameObject SearchRoomButton;
    public UILabel NameLabel;
    public UILabel CoinLabel;
    public GameObject RoomSearchWidget = null;
    public GameObject PopPanel = null;
    public UILabel NotFoundLabel;
    #region Unity lifecircle
    void OnEnable()
    {
        UIEventListener.Get(BackButton).onClick = OnBackButtonClick;
        UIEventListener.Get(RefreshButton).onClick = OnRefreshButtonClick;
        UIEventListener.Get(CreateButton).onClick = OnCreateButtonClick;
        UIEventListener.Get(SearchRoomButton).onClick = OnSearchRoomButtonClick;
        
        NameLabel.text = PlayerInfoManager.Instance.UserInfo.displayname;
        CoinLabel.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString();

        // Paired with RemoveEvents in OnDisable. Without that pairing, each re-enable would add
        // another copy of every handler, and each ack would be handled repeatedly.
        AddEvents();
    }
    void OnDisable()
    {
        RemoveEvents();
    }
    private void AddEvents()
    {
        NetworkAccessFacade.Instance.EvtEnterRoomRsp += EvtEnterRoomRsp;

        NetworkAccessFacade.Instance.EvtQueryCustomTableListAck += OnQueryCustomTableListAck;
        NetworkAccessFacade.Instance.EvtSearchCustomTableAck += OnSearchCustomRoomAck;

        RoomSearchWidget.GetComponent<CrRoomSearchWidget>().EvtRoomSearch += EvtRoomSearch;
        RoomSearchWidget.GetComponent<CrRoomSearchWidget>().EvtRoomSearchEmpty += EvtRoomSearchCancel;

    }

    private void RemoveEvents()
    {
        NetworkAccessFacade.Instance.EvtEnterRoomRsp -= EvtEnterRoomRsp;
        NetworkAccessFacade.Instance.EvtQueryCustomTableListAck -= OnQueryCustomTableListAck;
        RoomSearchWidget.GetComponent<CrRoomSearchWidget>().EvtRoomSearch -= EvtRoomSearch;

        NetworkAccessFacade.Instance.EvtSearchCustomTableAck -= OnSearchCustomRoomAck;

        RoomSearchWidget.GetComponent<CrRoomSearchWidget>().EvtRoomSearchEmpty -= EvtRoomSearchCancel;
    }
    void Start()
    {
        InitComponet();
    }
    void Update()
    {
    }
    void OnDestroy()
    {
    }
    #endregion
    #region private methods
    private void InitComponet()
    {
        // The null check keeps a later call from replacing the manager and the pages it has
        // loaded.
        if (this.mPageDataManager == null)
        {
            this.mPageDataManager = new PageDataManager<common.CustomTableInfo>(
                this.mRoomPageScrollView,
                new PageDataManager<common.CustomTableInfo>.SendQueryData(RequestServerData),
                new PageDataManager<common.CustomTableInfo>.PageIndexUpdate(OnPageIndexUpdateFromPagaDataManager),
                new PageDataManager<common.CustomTableInfo>.RefreshItemFromPage(OnRefreshItemFromPageDataManager),
                new UIEventListener.VoidDelegate(this.OnRoomItemClick));
        }

        RoomSearchWidget.SetActive(false);
        // null selects the full-list request rather than a search.
        QueryTableList(null);
    }


    public void EnterRoom()
    {
        EnterRoomReq req = new EnterRoomReq();
        
        // Room type and level are fixed values; the response is handled by EvtEnterRoomRsp.
        req.roomtype = 31;
        req.roomlevel = 3101;
        NetworkAccessFacade.Instance.SendEnterRoomReq(req);
    }


    private void GenerateTestTableInfo()
    {
        List<common.CustomTableInfo> testTables = new List<common.CustomTableInfo>();
        for (int i = 0; i < 30; i++)
        {
            common.CustomTableInfo testTable = new common.CustomTableInfo();
            testTable.bbchips = 100;
            testTable.sbchips = 50;
            testTable.minhold = 500;
            testTable.tablename = "I'mAPirate";
            // Every fifth table (i = 0, 5, …, 25) is password protected, giving 6 of the 30.
            testTable.haspassword = (i % 5 == 0); //5s
            testTable.curuser = 2;
            testTable.master = "I'mAPirate";
            testTable.tableno = i;
            testTable.tableid = (i + 10).ToString();
            testTable.maxuser = 6;

            testTables.Add(testTable);
        }

        // Loads the 30 generated tables with the same calls the list ack uses for server tables.
        this.mPageDataManager.SetSeverDataCountInfo(testTables.Count, 5);
        this.mPageDataManager.AddData(testTables);
    }


    private void OnSearchRoomButtonClick(GameObject go)
    {
        RoomSearchWidget.SetActive(true);
    }

    private void OnBackButtonClick(GameObject go)
    {
        LeaveRoomReq reqInfo = new LeaveRoomReq();
        // The leave request is sent first. Destroying the object then triggers OnDisable, which
        // unsubscribes all facade and widget handlers.
        NetworkAccessFacade.Instance.SendLeaveRoomReq(reqInfo);
        UnityEngine.GameObject.DestroyImmediate(this.gameObject);
    }

    private void OnRefreshButtonClick(GameObject go)
    {
        QueryTableList(null);
     }


    private void OnCreateButtonClick(GameObject go)
    {
        // Instantiates the create-room prefab from the Lobby pop-widget folder under PopPanel.
        GameObject createRoomPanel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_create_room_panel"), "cr_create_room_panel", this.PopPanel);
    }

    /// <summary>
    /// 重置查询数据
    /// </summary>
    private void ResetRecordData()
    {
    
    }

    /// <summary>
    /// 刷新界面子项
    /// </summary>
    /// <param name="item"></param>
    /// <param name="data"></param>
    private void OnRefreshItemFromPageDataManager(UnityEngine.GameObject item, common.CustomTableInfo data)
    {
        CrRoomListItem localItem = item.GetComponent<CrRoomListItem>();
        localItem.gameObject.SetActive(true);
        // Passes this panel to the item along with its table data, so the item holds a reference
        // back to the list.
        localItem.RefreshItemData(data,this);
    }

    /// <summary>
    /// 一页结束的通知
    /// </summary>
    /// <param name="NowPageIndex"></param>
    /// <param name="MaxPageIndex"></param>
    private void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
    {
    }

    private void OnRoomItemClick(GameObject sender)
    {
    }



    private void RequestServerData(int pageIndex)
    {

    }

    private void EvtRoomSearch(string text)
    {
        // Any non-null text, even "", goes out as a search request; the widget and any old
        // not-found message are hidden while it is in flight.
        QueryTableList(text);
        RoomSearchWidget.SetActive(false);
        NotFoundLabel.gameObject.SetActive(false);
    }

    private void EvtRoomSearchCancel()
    {
        // Cancelling restores the full, unfiltered list.
        QueryTableList(null);
        RoomSearchWidget.SetActive(false);
        NotFoundLabel.gameObject.SetActive(false);
    }

    private void QueryTableList(string keyWord)
    {
        if (keyWord == null)
        {
            QueryCustomTableListReq reqInfo = new QueryCustomTableListReq();
            NetworkAccessFacade.Instance.SendQueryCustomTableListReq(reqInfo);
        }
        else
        {
            SearchCustomTableReq reqInfo = new SearchCustomTableReq();
            reqInfo.search_text = keyWord;
            NetworkAccessFacade.Instance.SendSearchCustomTableReq(reqInfo);
        }
        // Both ack handlers call StopWaiting, so the indicator stays up until one of them runs.
        GlobalWaitingNetwork.Instance.StartWaiting(11015, 10f);
    }

    private void EvtEnterRoomRsp(EnterRoomAck ack)
    {
        // RoomInfo is replaced only on result 0; a failure leaves the previous value.
        if (ack.result == 0)
        {
            GameInfoManager.Instance.RoomInfo = ack.roominfo;
        }
    }

    /// <summary>
    /// 查询自建桌子列表结果处理
    /// </summary>
    /// <param name="ack"></param>
    private void OnQueryCustomTableListAck(QueryCustomTableListAck ack)
    {
        if (ack.result == 0)
        {
            // Runs before the new count and data are set; the search ack uses the same three calls
            // in the same order.
            this.mPageDataManager.ResetToBeginning();
            this.mPageDataManager.SetSeverDataCountInfo(ack.tables.Count, 5);
            this.mPageDataManager.AddData(ack.tables);
        }

        // The indicator is stopped and the tip box shown for every result, success included; tip
        // id 11016 and the ack's result code pick the message.
        GlobalWaitingNetwork.Instance.StopWaiting();
        ConfigTipBoxManager.Instance.DisplayTipBox(11016, ack.result, null, null, (string msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(11016, ack.result);
            return tipBoxData.Message;
        });
    }

    private void OnSearchCustomRoomAck(SearchCustomTableAck ack)
    {
        // Stopped first, so both the success and failure paths leave the indicator off.
        GlobalWaitingNetwork.Instance.StopWaiting();

        if (ack.result == 0)
        {            
            NotFoundLabel.gameObject.SetActive(false);
            this.mPageDataManager.ResetToBeginning();
            this.mPageDataManager.SetSeverDataCountInfo(ack.tables.Count, 5);
            this.mPageDataManager.AddData(ack.tables);

            // A successful search with zero tables still resets the list, then shows text 702 in
            // the not-found label.
            if(ack.tables.Count < 1)
            { 
                NotFoundLabel.gameObject.SetActive(true);
                NotFoundLabel.text = ConfigTxtManager.Instance.getTxtById(702);
            }
        }
        else
        {
            // On failure the previously loaded pages are left as they were; only the not-found
            // label changes.
            NotFoundLabel.gameObject.SetActive(true);
            NotFoundLabel.text = ConfigTxtManager.Instance.getTxtById(702);
        }
        // Shown for every result; tip id 11020 with the result code picks the message.
        ConfigTipBoxManager.Instance.DisplayTipBox(11020, ack.result, null, null, (string msg) =>
        {
            TipBoxData tipBoxData = ConfigTipBoxManager.Instance.GetTipBox(11020, ack.result);
            return tipBoxData.Message;
        });
    }

    #endregion
}
