/*
 * Shows the player's exchange history as a list. InitPanel sends a history request, and the reply
 * arrives through the facade event subscribed in RegisterEvent. The reply adds one copy of the
 * RecordItem template to RecordGrid for each transaction. Each child is then filled by a throwaway
 * ExchangeRecord, which writes the item name, time and a state marker. RemoveEvent drops the same
 * handler again.
 */
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;

public class ChangeRecordPanel : BasePanelManager
{
    public GameObject CloseBut;
    public GameObject RecordItem;
    public Transform RecordGrid;

    /// <summary>
    /// Binds one transaction to one list item. The constructor fills the item at once and keeps no
    /// other link to the panel.
    /// </summary>
    public class ExchangeRecord
    {
        private Transform m_item;
        private lobby.QueryExchangeHistoryAck.TransactionData m_data;

        public ExchangeRecord(Transform item, lobby.QueryExchangeHistoryAck.TransactionData data)
        {
            m_item = item;
            m_data = data;
            refreshItem();
        }

        /// <summary>
        /// 初始化item根据数据
        /// </summary>
        void refreshItem()
        {
            m_item.FindChild("name").GetComponent<UILabel>().text = m_data.itemname;
            m_item.FindChild("time").GetComponent<UILabel>().text = m_data.time;
            // State 1 shows the "confirm" marker, 2 shows "confirmed" and 0 shows "confirming".
            // Any other value leaves all three markers as the template had them.
            if (m_data.state == 1)
                refreshState(true,false,false);
            if (m_data.state == 2)
                refreshState(false,false,true);
            if (m_data.state == 0)
                refreshState(false, true, false);
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        void refreshState(bool confirm,bool confirming,bool confirmed)
        {
            // Exactly one of the three children is active for each known state. All three must
            // exist under the item, or FindChild returns null and the call throws.
            m_item.FindChild("confirm").gameObject.SetActive(confirm);
            m_item.FindChild("confirmed").gameObject.SetActive(confirmed);
            m_item.FindChild("confirming").gameObject.SetActive(confirming);
        }
    }

    #region unity event
    protected override void InitPanel()
    {
        SendMsgGetExchangeHistory();
    }

    protected override void RegisterEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryExchangeHistoryAck += GetExchangeHisttoryAsk;
    }

    protected override void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryExchangeHistoryAck -= GetExchangeHisttoryAsk;
    }

    void Start()
    {
        InitCloseButton(CloseBut);
    }
    #endregion

    #region Net event
    /// <summary>
    /// 发送请求兑换历史记录消息
    /// </summary>
    void SendMsgGetExchangeHistory()
    {
        lobby.QueryExchangeHistoryReq data = new lobby.QueryExchangeHistoryReq();

        NetworkAccessFacade.Instance.DoQueryExchangeHistoryReq(data);
    }

    /// <summary>
    /// 收到请求兑换历史记录响应
    /// </summary>
    /// <param name="rsp"></param>
    public void GetExchangeHisttoryAsk(lobby.QueryExchangeHistoryAck rsp)
    {
        // Clones are added first so that children 0 to Count-1 exist. Records are matched to
        // children by position from index 0, which lines up with the new clones only when the grid
        // starts without other children.
        createRecordItem(rsp.transaction.Count);
        int index = 0;
        foreach (var d in rsp.transaction)
        {
            ExchangeRecord record = new ExchangeRecord(RecordGrid.GetChild(index++),d);
        }
    }
    #endregion
    #region function

    /// <summary>
    /// 创建兑换历史记录item
    /// </summary>
    /// <param name="count"></param>
    private void createRecordItem(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // The template is cloned and then set active whatever its own state, with rotation and
            // scale reset so that the grid parent alone sets the layout.
            GameObject record = GameObject.Instantiate(RecordItem) as GameObject;
            record.transform.SetParent(RecordGrid);
            record.transform.localEulerAngles = Vector3.zero;
            record.transform.localScale = new Vector3(1, 1, 1);
            record.SetActive(true);
        }
        // Reposition runs once, after all clones are parented, so the grid lays them out together.
        RecordGrid.GetComponent<UIGrid>().Reposition();
    }
    #endregion
}
