/*
 * Runs a daily sign-in panel. Each time it is enabled, it subscribes to the query and sign replies
 * and sends a sign-in query. Start fills up to seven reward labels from config and wires the exit
 * and sign buttons. A query reply decides whether the sign button shows and marks the signed days.
 * A successful sign reply updates the cached record and the player's stored rewards, then opens a
 * popup listing each non-zero reward.
 */
using UnityEngine;
using System.Collections.Generic;
using lobby;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;

public class SignPanel:MonoBehaviour
{
    public UIAtlas PublicAtlas;
    public GameObject ExitButton;
    public GameObject SignButton;
    public UILabel AwardCoinNumLabel;
    public UILabel WeekSignDaysLabel;
    public GameObject HasSignSprite;
    /// <summary>
    /// Last query reply, kept so a successful sign can bump the day count locally. It stays null
    /// until a query reply arrives, and then a sign reply skips the local update.
    /// </summary>
    private QuerySignsAck SignRecord;
    /// <summary>
    /// One label per day, indexed from zero. Each label's parent holds a child named
    /// award_state_sprite that marks that day as signed.
    /// </summary>
    public List<UILabel> AwardItemList;
    public GameObject Pop_panel;
	private MainScene mMainScene;
    public UILabel Notice1;
    public UILabel Notice2;

    void OnEnable()
    {
        //签到数据查询
        NetworkAccessFacade.Instance.EvtQuerySignsAck += Instance_EvtQuerySignsAck;
        NetworkAccessFacade.Instance.EvtUserSignAck += Instance_EvtUserSignAck;
        // Sent on every enable so the signed state is refreshed whenever the panel reappears.
        SendQuerySignReq();
    }

    void Awake()
    {

    }

	void Start () 
    {
        InitComponent();
        AddBtnEvents();
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtQuerySignsAck -= Instance_EvtQuerySignsAck;
        NetworkAccessFacade.Instance.EvtUserSignAck -= Instance_EvtUserSignAck;
    }

    void InitComponent()
    {
		mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
        List<SignData> signDataList = ConfigSignManager.Instance.SignDataList;
        // Stops at seven labels even if config has more entries. If config has fewer, the
        // remaining labels keep their prefab text.
        for (int i = 0; i < signDataList.Count && i<7; i++)
        {
            AwardItemList[i].text = signDataList[i].Reward;
            // Every mark is hidden here; SetSignState later turns on only the signed days.
            AwardItemList[i].transform.parent.FindChild("award_state_sprite").gameObject.SetActive(false);
        }
        // Hidden until a query or sign reply supplies a day count for the formatted notice.
        Notice1.gameObject.SetActive(false);
        Notice1.text = ConfigTxtManager.Instance.getTxtById(913);
        Notice2.text = ConfigTxtManager.Instance.getTxtById(914);
    }


    void SendQuerySignReq()
    {
        QuerySignsReq request = new QuerySignsReq();
        NetworkAccessFacade.Instance.SendQuerySignsReq(request);
    }

    void AddBtnEvents()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(SignButton).onClick = OnSignButtonClick;
    }
    
    void OnExitButtonClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
		mMainScene.FromSignPanelSwitchToMainPanel();
        // Destroying the object runs OnDisable, which removes the event subscriptions.
        DestroyImmediate(gameObject);
    }

    void OnSignButtonClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        UserSignReq request = new UserSignReq();
        NetworkAccessFacade.Instance.SendUserSignReq(request);
    }

    //签到查询请求返回
    void Instance_EvtQuerySignsAck(QuerySignsAck rsp)
    {
        // The button shows only while today is not yet signed.
        if (rsp.signtoday == true)
            SignButton.SetActive(false);
        else
            SignButton.SetActive(true);
        SignRecord = rsp;
        SetSignState(SignRecord.signdays);
    }

    void Instance_EvtUserSignAck(lobby.UserSignAck rsp)
    {
        // The tip box is shown for every result code, but only result 0 goes on to update state.
        ConfigTipBoxManager.Instance.DisplayTipBox(10029, rsp.result);
        if (rsp.result == 0)
        {
            if (SignRecord != null)
            {
                // Mirrors the server's increment locally. For example, 3 signed days become 4, and
                // SetSignState then marks the first four labels.
                SignRecord.signdays += 1;
                SignRecord.signtoday = true;
                SignButton.SetActive(false);
                SetSignState(SignRecord.signdays);
                AwardSyncUserInfor(rsp);
            }
            List<AwardData> awardDataList = new List<AwardData>();
            if (rsp.signaward.awardcoin > 0)
            {
                AwardData awardItem = new AwardData();
                awardItem.AwardType = TaskAward.TaskAwardObjType.COIN;
                awardItem.AwardCount = rsp.signaward.awardcoin;
                awardDataList.Add(awardItem);
                // The icon effect is started only for coin rewards.
                Framework.MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();
            }
            if (rsp.signaward.awardiamond > 0)
            {
                AwardData awardItem = new AwardData();
                awardItem.AwardType = TaskAward.TaskAwardObjType.DIAMOND;
                awardItem.AwardCount = rsp.signaward.awardiamond;
                awardDataList.Add(awardItem);
            }
            if (rsp.signaward.awardticket > 0)
            {
                AwardData awardItem = new AwardData();
                awardItem.AwardType = TaskAward.TaskAwardObjType.TICKET;
                awardItem.AwardCount = rsp.signaward.awardticket;
                awardDataList.Add(awardItem);
            }
            if (rsp.signaward.awardexps > 0)
            {
                AwardData awardItem = new AwardData();
                awardItem.AwardType = TaskAward.TaskAwardObjType.EXP;
                awardItem.AwardCount = rsp.signaward.awardexps;
                awardDataList.Add(awardItem);
            }
            // No popup opens when every reward amount is zero.
            if (awardDataList.Count > 0)
            {
                GameObject receiveAwardPanel = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}",
                    "Prefab/PopWidget/Lobby/", "receive_award_panel"), "receive_award_panel",
                    Pop_panel);
                receiveAwardPanel.GetComponent<ReceiveAwardPanel>().InitAwardItemListData(awardDataList);
            }
        }
    }

    void AwardSyncUserInfor(lobby.UserSignAck rsp)
    {
        if (rsp.signaward.awardcoin > 0)
        {
            // Adds to the cached user info in place. DoGlobalUserInfoChanged at the end notifies
            // listeners once for all the changes.
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin += rsp.signaward.awardcoin;
        }
        if (rsp.signaward.awardexps > 0)
        {
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp += rsp.signaward.awardexps;
        }
        if (rsp.signaward.awardiamond>0)
        {
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond += rsp.signaward.awardiamond;
        }
        if (rsp.signaward.awardticket > 0)
        {
            Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket += rsp.signaward.awardticket;
        }
        Framework.Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
    }

    void SetSignState(int hasSignDays)
    {
        Notice1.gameObject.SetActive(true);
        string message = ConfigTxtManager.Instance.getTxtById(913);
        // Fills the text with the remaining days out of seven. For example, 2 signed days give 5.
        message = string.Format(ConfigTxtManager.Instance.getTxtById(913), 7 - hasSignDays);
        Notice1.text = message;
        // Marks days in order from the first, so 3 signed days light labels 0, 1 and 2.
        for (int i = 0; i < hasSignDays; i++)
        {
            AwardItemList[i].transform.parent.FindChild("award_state_sprite").gameObject.SetActive(true);
        }
    }

}
