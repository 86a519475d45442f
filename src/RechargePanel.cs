/*
 * Fills the recharge grid with one RechargeItem per configured pack and passes on a club bonus
 * percentage. On enable, a player with club data first asks the server for the diamond privilege
 * and shows a waiting indicator; the grid is built only when a successful reply supplies the
 * bonus. Players without club data get the grid at once with a bonus of 0. The panel also turns a
 * completed reward video of one type into a watch-ad request.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;

public class RechargePanel : MonoBehaviour
{
    public GameObject ExitButton;
    public UIGrid BuyZuanshiGrid;
    public GameObject SelectRechargePanel;

    /// <summary>
    /// Bonus percentage handed to every item; it stays 0 unless a privilege reply succeeds.
    /// </summary>
    private int extraDiamond = 0;

    void OnEnable()
    {
        AddEvent();

        if (PlayerInfoManager.Instance.UserInfo.clubdata != null)
        {
            lobby.BuyDiamondPrivilegeReq temp_req = new lobby.BuyDiamondPrivilegeReq();
            NetworkAccessFacade.Instance.SendBuyDiamondPrivilegeReq(temp_req);
            // Items are built in the reply handler, so a reply with a nonzero result leaves the
            // grid empty.
            GlobalWaitingNetwork.Instance.StartWaiting(10082,5.0f);
        }
        else
        {
            InitComponents();
        }
    }

    void OnDisable()
    {
        RemoveEvent();
    }
	
    void Awake()
    {

    }

    void Start()
    {

    }

    private void AddEvent()
    {
        AddButtonEvents();
        EventBindingManager.Instance.EvtShowRewardVideoSuccess += OnShowRewardVideoSuccess;
        NetworkAccessFacade.Instance.EvtBuyDiamondPrivilegeAck += GetBuyDiamondPrivilegeAck;
    }

    private void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtBuyDiamondPrivilegeAck -= GetBuyDiamondPrivilegeAck;
        EventBindingManager.Instance.EvtShowRewardVideoSuccess -= OnShowRewardVideoSuccess;
    }

    private void InitComponents()
    {
        for (int i = 0; i < ConfigRechargeManager.Instance.RechargeDataList.Count; i++ )
        {
            AddNewDiamondsItem(ConfigRechargeManager.Instance.RechargeDataList[i].ID,ConfigRechargeManager.Instance.RechargeDataList[i].Diamonds, 
                ConfigRechargeManager.Instance.RechargeDataList[i].RMB, ConfigRechargeManager.Instance.RechargeDataList[i].TYPE);
        }
    }

    private void AddButtonEvents()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
    }

    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        // Destroying runs OnDisable first, which removes the event handlers.
        DestroyImmediate(gameObject);
    }

    private void AddNewDiamondsItem(string id,string diamonds,string rmb, string type)
    {
        // The prefab is loaded and positioned for each item, and the grid is repositioned after
        // each addition.
        Object newItem = Resources.Load("Prefab/PopWidget/LobbyItem/buy_zuanshi_item");
        GameObject item = Instantiate(newItem) as GameObject;

        item.transform.parent = BuyZuanshiGrid.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.transform.localEulerAngles = Vector3.zero;
        BuyZuanshiGrid.Reposition();

        RechargeItem scrip = item.transform.GetComponent<RechargeItem>();
        scrip.InitItemData(id, diamonds, rmb, type);
        // Must follow InitItemData, because the setter parses the diamond count that InitItemData
        // stores.
        scrip.extraDiamond = extraDiamond;
    }

    private void GetBuyDiamondPrivilegeAck(lobby.BuyDiamondPrivilegeAck ack)
    {
        GlobalWaitingNetwork.Instance.StopWaiting();

        Debug.Log(ack.result);
        if(ack.result == 0)
        {
            extraDiamond = ack.club_extraaward;
            // Each successful reply appends a full set of items; earlier items are not removed
            // here.
            InitComponents();
        }
    }

    private void OnShowRewardVideoSuccess(int type)
    {
        // Only this video type triggers a watch-ad report.
        if (type == 101)
        {
            lobby.UserWatchADReq req = new lobby.UserWatchADReq();
            NetworkAccessFacade.Instance.SendUserWatchADReq(req);
        }
    }

    public void SetSelectRechargePanelActive(bool bActive)
    {

        SelectRechargePanel.SetActive(bActive);
    }
}
