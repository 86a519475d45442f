/*
 * Lists the show girls as cards ordered by heart value and opens the photo panel for the one
 * clicked. InitPanel takes the girl list from the ShowGirlTextureManager cache, or requests it.
 * The reply builds one card per girl, records each in girlDataMap by girl_id and then requests
 * heart totals. That second reply sorts the girls by total and rebinds each map entry to the card
 * at its new position. GirlPhotosPanel and GirlUIInfo reach this panel through the static
 * Instance, set in Awake, together with CurrentSelectGirl and girlDataMap.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Network.Cmd.Facade;
using System.Collections.Generic;
using Framework.UI;
using Assets.Scripts.Manager.Common;

public class GirlRankPanel : BasePanelManager
{
    /// <summary>
    /// Pairs one girl's server data with the card that shows her. m_item and m_index are reassigned
    /// whenever the heart-value order changes.
    /// </summary>
    public class GirlUIInfo
    {
        public lobby.QueryShowGirlIDAck.GirlData m_data;
        public Transform m_item;
        public long m_heartvalue;
        public int m_index;
        
        public GirlUIInfo(lobby.QueryShowGirlIDAck.GirlData girlData,Transform UIItem, int index)
        {
            m_data = girlData;
            m_item = UIItem;
            m_index = index;
        }

        /// <summary>
        /// Called without an argument, it redraws the card from the stored data; this is how a card
        /// is refreshed after being reassigned.
        /// </summary>
        public void refreshGirl(lobby.QueryShowGirlIDAck.GirlData girlData = null)
        {
            if(girlData != null)
            {
                m_data = girlData;
            }
            // The GameObject name carries the girl_id so that OnClickGirlItem can parse it back.
            m_item.gameObject.name = m_data.girl_id.ToString();
            m_item.FindChild("down/name").GetComponent<UILabel>().text = m_data.name;
            // Uses the static Instance, so a GirlRankPanel must already have run Awake.
            Instance.SetTextureUrl(m_item.FindChild("girl_sprite").GetComponent<UITexture>(), m_data.photo_url);
            // Zero-based: cards from the fourth on get a numbered label, for example index 3 shows
            // "NO.4". The first three keep their own labels.
            if (m_index > 2)
            {
                m_item.FindChild("level/level").GetComponent<UILabel>().text = "NO." + (m_index + 1).ToString();
            }
        }
        
        public void refreshHeartValue(long heartValue)
        {
            m_heartvalue = heartValue;
            // Stores the raw total and shows a tenth of it, so 1234 shows as 123. The division is
            // done on the long before the int cast.
            m_item.FindChild("down/heartvalue").GetComponent<UILabel>().text = ((int)(m_heartvalue / 10)).ToString();
        }
    }

    public const int HeartValueForCoin = 10;

    public GameObject CloseBut;
    public Transform GirlContainer;
    public GameObject PopPanel;
    public static GirlRankPanel Instance;
    public int CurrentSelectGirl;
    public Dictionary<int, GirlUIInfo> girlDataMap = new Dictionary<int, GirlUIInfo>();
    #region unity event
    protected override void InitPanel()
    {
        SendMsgGetGirlData();
        InitCloseButton(CloseBut);
    }

    protected override void RegisterEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryShowGirlIDAck += GetGirlDataAsk;
        NetworkAccessFacade.Instance.EvtGetGirlHeartValueAck += GetGirlHeartValueAsk;
    }
    
    protected override void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtQueryShowGirlIDAck -= GetGirlDataAsk;
        NetworkAccessFacade.Instance.EvtGetGirlHeartValueAck -= GetGirlHeartValueAsk;
    }

    /// <summary>
    /// 发送获取爱心值数据
    /// </summary>
    private void SendMsgGetHeartValueData()
    {
        lobby.QueryShowGirlCoinReq data = new lobby.QueryShowGirlCoinReq();
        NetworkAccessFacade.Instance.GetGirlHeartValueReq(data);
    }
    #endregion
    #region net event

    /// <summary>
    /// 发送获取美女榜数据请求
    /// </summary>
    private void SendMsgGetGirlData()
    {
        // A cached reply is replayed through the same handler, so a reopened panel builds its
        // cards without a round trip.
        if (ShowGirlTextureManager.Instance.GirlRankInfo != null)
        {
            GetGirlDataAsk(ShowGirlTextureManager.Instance.GirlRankInfo);
        }
        else
        {
            lobby.QueryShowGirlIDReq data = new lobby.QueryShowGirlIDReq();
            NetworkAccessFacade.Instance.SendQueryShowGirlIDReq(data);
        }
    }

    /// <summary>
    /// 收到获取美女榜的响应
    /// </summary>
    /// <param name="rsp"></param>
    public void GetGirlDataAsk(lobby.QueryShowGirlIDAck rsp)
    {
        // Caches the reply for the next time the panel opens.
        ShowGirlTextureManager.Instance.GirlRankInfo = rsp;
        CreateGirlItem(rsp.girls.Count);
        for (int i = 0; i < rsp.girls.Count; i++)
        {
            // Entries are overwritten by girl_id, so a repeated id keeps only its last girl, bound
            // to the later card.
            girlDataMap[rsp.girls[i].girl_id] = new GirlUIInfo(rsp.girls[i], GirlContainer.GetChild(i), i);
            GirlContainer.GetChild(i).gameObject.name = rsp.girls[i].girl_id.ToString();
            GirlContainer.GetChild(i).gameObject.SetActive(true);
        }
        // The first card's position is set after a short wait, so the table layout from Reposition
        // runs first and does not overwrite y = 80.
        GirlContainer.GetComponent<UITable>().Reposition();
        StartCoroutine(SetPostion(GirlContainer.GetChild(0)));
        // Heart values are requested only after the map is filled, because their handler looks up
        // each girl by id.
        SendMsgGetHeartValueData();
    }

    /// <summary>
    /// 收到获取爱心值的响应
    /// </summary>
    /// <param name="rsp"></param>
    public void GetGirlHeartValueAsk(lobby.QueryShowGirlCoinAck rsp)
    {
        // Sorts in place, descending by gaincoin, with a bubble sort. Its strict comparison keeps
        // equal totals in their reply order.
        Sort(ref rsp);
        int index = 0;
        foreach (var d in rsp.girls)
        {
            // The girl at sorted position n takes card n, so the card order follows heart value
            // without moving any GameObject. Every girl_id in this reply must already be in
            // girlDataMap.
            girlDataMap[d.girl_id].m_item = GirlContainer.GetChild(index);
            girlDataMap[d.girl_id].m_index = index++;
            girlDataMap[d.girl_id].refreshGirl();
            girlDataMap[d.girl_id].refreshHeartValue(d.gaincoin);
        }
    }

    private void Sort(ref lobby.QueryShowGirlCoinAck rsp)
    {
        lobby.QueryShowGirlCoinAck.GirlData temData;
        for (int i = 0; i < rsp.girls.Count - 1; i++)
        {
            for (int j = 0; j < rsp.girls.Count - 1 - i; j++)
            {
                if (rsp.girls[j].gaincoin < rsp.girls[j + 1].gaincoin)
                {
                    temData = rsp.girls[j + 1];
                    rsp.girls[j + 1] = rsp.girls[j];
                    rsp.girls[j] = temData;
                }
            }
        }
    }
    #endregion

    #region function
    /// <summary>
    /// 创建美女项
    /// </summary>
    private void CreateGirlItem(int count)
    {
        Transform girl = GirlContainer;
        GameObject girl1 = girl.GetChild(0).gameObject;
        GameObject girl2 = girl.GetChild(1).gameObject;
        GameObject girl3 = girl.GetChild(2).gameObject;
        GameObject empty = girl.GetChild(3).gameObject;
        // The fourth child is the template for extra cards; the first three are the top-three
        // cards.
        for(int i = girl.childCount;i<count;i++)
        {
            GameObject girlitem = GameObject.Instantiate(empty) as GameObject;
            girlitem.transform.SetParent(girl);
            girlitem.transform.localScale = new Vector3(1, 1, 1);
            girlitem.transform.localEulerAngles = Vector3.zero;
        }
        if(girl.childCount>count)
        {
            // Surplus cards are hidden, not destroyed. GetGirlDataAsk re-activates the first count
            // cards.
            for(int i = count ; i < girl.childCount;i++)
            {
                girl.GetChild(i).gameObject.SetActive(false);
            }
        }
        for(int i = 0;i<girl.childCount;i++)
        {
            UIEventListener.Get(girl.GetChild(i).gameObject).onClick = OnClickGirlItem;
        }
    }

    private IEnumerator SetPostion(Transform tra)
    {
        yield return new WaitForSeconds(0.01f);
        tra.localPosition = new Vector3(tra.localPosition.x, 80, 0);
    }

    /// <summary>
    /// 点击女人物品
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickGirlItem(GameObject obj)
    {
        // GetGirlDataAsk and refreshGirl set card names to girl ids, so parsing the name recovers
        // the id. It must be stored before the photo panel opens, because GirlPhotosPanel reads it
        // when it initialises.
        CurrentSelectGirl = int.Parse(obj.name);
        SwitchGirlInfoPanel();
    }

    /// <summary>
    /// 切换为美女周边面板
    /// </summary>
    public void SwitchGirlInfoPanel()
    {
        PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "girl_photos_panel"), "girl_photos_panel", PopPanel);
    }
    #endregion

    public void Awake()
    {
        // The panel that ran Awake last becomes the shared instance used by GirlPhotosPanel and
        // GirlUIInfo.
        Instance = this;
    }

	void Start () {
	    
	}
}
