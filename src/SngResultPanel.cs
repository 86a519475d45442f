/*
 * Shows the player's finishing result in a sit-and-go match and handles the follow-up choices:
 * leave, play again, watch, share, or start a heads-up challenge. OnEnable looks up the share
 * button and its children, wires all buttons, subscribes to the screenshot and share-count events
 * and asks the server for the share count. InitResultData must come after OnEnable because it uses
 * the share button found there. Leaving may first request a screenshot, and a successful
 * screenshot opens a share widget in the parent and destroys this panel.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.UI;
using Framework.Unity;
using game;
using lobby;
using System.Collections.Generic;
using UnityEngine;

public class SngResultPanel : MonoBehaviour
{
    public GameObject FristSprite, SecondSprite, ThirdSprite, FourthSprite, FifthSprite, SixthSprite;

    public GameObject ExitButton;
    public GameObject GuanZhanButton;
    public GameObject ZailaiButton;

    public UILabel HuodeLabel;

    private GameUIControl mGameUIControl;

    private GameObject mShareWinBtn;
    private UILabel mAwardLabel;
    private GameObject mDiamondSprite;
    public GameObject mUnlockHeadsUpBtn;
    public GameObject FreeHeadsupButton;
    public GameObject ChallengeHeadsupButton;

    /// <summary>
    /// Kept so the click handlers can tell a top-two finish from a loss.
    /// </summary>
    private PlayerRankResultNtf.PlayerRankInfo SNGRankInfo;

    /// <summary>
    /// Local positions used to re-center the remaining buttons: three slots for ranks 3 to 5, and
    /// two slots for rank 6.
    /// </summary>
    public List<Vector3> ThreeBtnPosList;
    public List<Vector3> TwoBtnPosList;

    /// <summary>
    /// Set once a screenshot succeeds, so leaving does not request another.
    /// </summary>
    private bool isSavedScreenshot;

    void Start()
    {
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(this.gameObject);
        FreeHeadsupButton.SetActive(false);

    }
    void OnEnable()
    {
        // Each lookup throws if its path is not found, so these names must match the panel
        // prefab's hierarchy.
        mShareWinBtn = transform.FindChild("sng_result_widget/share_win_btn").gameObject;
        mAwardLabel = mShareWinBtn.transform.FindChild("award_label").GetComponent<UILabel>();
        mDiamondSprite = mShareWinBtn.transform.FindChild("diamond_sprite").gameObject;

        UIEventListener.Get(ExitButton).onClick = new UIEventListener.VoidDelegate(OnExitButtonClick);
        UIEventListener.Get(ZailaiButton).onClick = new UIEventListener.VoidDelegate(OnZailaiButtononClick);
        UIEventListener.Get(GuanZhanButton).onClick = new UIEventListener.VoidDelegate(OnGuanZhanButtononClick);
        UIEventListener.Get(mShareWinBtn).onClick = new UIEventListener.VoidDelegate(OnShareBtnClick);
        UIEventListener.Get(mUnlockHeadsUpBtn).onClick = new UIEventListener.VoidDelegate(OnUnlockHeadsupBtnClick);
        UIEventListener.Get(FreeHeadsupButton).onClick = new UIEventListener.VoidDelegate(OnFreeHeadsupButtonClick);
        UIEventListener.Get(ChallengeHeadsupButton).onClick = new UIEventListener.VoidDelegate(OnChallengeHeadsupButton);

        // Both subscriptions are removed in OnDisable with fresh delegates, which works because
        // delegates compare by target and method.
        Singleton<EventBindingManager>.Instance.EvtScreenshotSuccess += new EventBindingManager.ScreenshotSuccess(OnScreenShotSuccess);
        Singleton<NetworkAccessFacade>.Instance.EvtQueryShareCountAck += new NetworkAccessFacade.QueryShareCountAck(OnShareCountAck);

        // The answer arrives in OnShareCountAck, which may hide the share reward.
        QueryShareAcount();
    }
    void OnDisable()
    {
        Singleton<EventBindingManager>.Instance.EvtScreenshotSuccess -= new EventBindingManager.ScreenshotSuccess(OnScreenShotSuccess);
        Singleton<NetworkAccessFacade>.Instance.EvtQueryShareCountAck -= new NetworkAccessFacade.QueryShareCountAck(OnShareCountAck);
    }
    void Update()
    {
        // Runs every frame: any child with this name under the pop panel is destroyed at once, so
        // that panel never shows alongside this one.
        Transform popPanelTs = mGameUIControl.PopPanel.transform.FindChild("paycity_game_result_panel");
        if (null != popPanelTs)
        {
            DestroyImmediate(popPanelTs.gameObject);
        }
    }
    public void InitResultData(PlayerRankResultNtf.PlayerRankInfo playerRankInfo)
    {
        SNGRankInfo = playerRankInfo;
        // Ranks 1 and 2 are the winning places: they show the award text and keep the exit and
        // replay buttons. Any other rank takes the losing branch.
        if (SNGRankInfo.rank < 3)
        {
            //赢
            GuanZhanButton.SetActive(false);
            ExitButton.SetActive(true);
            mShareWinBtn.SetActive(false);
            ZailaiButton.SetActive(true);
            SystemSoundManager.Instance.PlaySoundEffect(40);
            // Text 32 is a format string filled with the rank, the shortened coin award and the
            // point award.
            HuodeLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(32), this.SNGRankInfo.rank, Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(playerRankInfo.awardcoin), SNGRankInfo.awardpoint);
            if (SNGRankInfo.rank == 1)
            {
                FristSprite.SetActive(true);
            }
            else if (SNGRankInfo.rank == 2)
            {
                SecondSprite.SetActive(true);
            }
        }
        else
        {
            SystemSoundManager.Instance.PlaySoundEffect(39);
            ExitButton.SetActive(false);
            mUnlockHeadsUpBtn.SetActive(false);
            FreeHeadsupButton.SetActive(false);
            HuodeLabel.text = ConfigTxtManager.Instance.getTxtById(31);
            // Ranks 3 to 5 hide the challenge button and spread watch and replay over the
            // three-slot layout.
            if (SNGRankInfo.rank < 6)
            {
                ChallengeHeadsupButton.SetActive(false);
                GuanZhanButton.SetActive(true);
                ZailaiButton.SetActive(true);
                ChallengeHeadsupButton.transform.localPosition = ThreeBtnPosList[0];
                GuanZhanButton.transform.localPosition = ThreeBtnPosList[1];
                ZailaiButton.transform.localPosition = ThreeBtnPosList[2];
            }
            // The challenge cost comes from the heads-up rank entry at index rank minus 2; for
            // example, rank 4 reads ranks[2]. Rank 5 reads ranks[3] only when the list has at
            // least four entries; otherwise the label keeps its text. Ranks above 6 get only the
            // losing text and sound.
            UILabel challengeBtnLabel = ChallengeHeadsupButton.transform.FindChild("coin_label").GetComponent<UILabel>();
            if (SNGRankInfo.rank == 3)
            {
                ThirdSprite.SetActive(true);
                challengeBtnLabel.text = string.Format("{0}", Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[1].coins);
            }
            else if (SNGRankInfo.rank == 4)
            {
                FourthSprite.SetActive(true);
                challengeBtnLabel.text = string.Format("{0}", Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[2].coins);
            }
            else if (SNGRankInfo.rank == 5)
            {
                FifthSprite.SetActive(true);
                if (Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng.ranks.Count >= 4)
                    challengeBtnLabel.text = string.Format("{0}", Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[3].coins);
            }
            else if (SNGRankInfo.rank == 6)
            {
                // Rank 6 has no challenge option, so only watch and replay remain, in the two-slot
                // layout.
                ChallengeHeadsupButton.SetActive(false);
                SixthSprite.SetActive(true);
                ChallengeHeadsupButton.SetActive(false);
                GuanZhanButton.SetActive(true);
                ZailaiButton.SetActive(true);
                GuanZhanButton.transform.localPosition = TwoBtnPosList[0];
                ZailaiButton.transform.localPosition = TwoBtnPosList[1];
            }
        }
        
    }

    void OnExitButtonClick(GameObject go)
    {
        TakeScreenShotWhenLeave();
        LeaveSngRoom();
    }

    void OnZailaiButtononClick(GameObject go)
    {
        // Only a winner gets the leaving screenshot. The confirm-panel flag is set before
        // LeaveSngRoom starts the scene change.
        if (SNGRankInfo.rank < 3)
        {
            TakeScreenShotWhenLeave();
        }
        Singleton<GameInfoManager>.Instance.OpenSngConfirmPanel = true;
        LeaveSngRoom();
    }

    /// <summary>
    /// Watching keeps the player in the room: the pop panel's blocking collider is turned off and
    /// this panel is removed.
    /// </summary>
    void OnGuanZhanButtononClick(GameObject go)
    {
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Unlike leaving, sharing ignores isSavedScreenshot and always requests a new screenshot.
    /// </summary>
    void OnShareBtnClick(GameObject obj)
    {
        List<GameObject> ToShowPop = new List<GameObject>();
        MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_SNG, ToShowPop);
    }

    void OnUnlockHeadsupBtnClick(GameObject obj)
    {
        // Unlike LeaveSngRoom, this path does not set SaveType, and it raises the video-panel flag
        // before changing scene.
        ChangeSceneManager.Instance.NeedToShowVideoPanel = true;
        LeaveRoomDirect();
    }

    /// <summary>
    /// Both heads-up buttons send the same request, using NextUnlockHeadsupGirlId from
    /// GameInfoManager.
    /// </summary>
    void OnFreeHeadsupButtonClick(GameObject go)
    {
        BeginHeadsUpReq bhr = new BeginHeadsUpReq();
        bhr.girl_id = Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId;
        Singleton<NetworkAccessFacade>.Instance.SendBeginHeadsUpReq(bhr);
    }
    void OnChallengeHeadsupButton(GameObject go)
    {
        BeginHeadsUpReq bhr = new BeginHeadsUpReq();
        bhr.girl_id = Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId;
        Singleton<NetworkAccessFacade>.Instance.SendBeginHeadsUpReq(bhr);
    }
    void TakeScreenShotWhenLeave()
    {
        if (!isSavedScreenshot)
        {
            List<GameObject> ToShowPop = new List<GameObject>();
            MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_SNG, ToShowPop);
        }
    }
    void QueryShareAcount()
    {
        QueryShareCountReq sendMsg = new QueryShareCountReq();
        Singleton<NetworkAccessFacade>.Instance.SendQueryShareCountReq(sendMsg);
    }
    void OnShareCountAck(QueryShareCountAck ack)
    {
        // Only a successful reply with zero shares left clears the reward text and hides the
        // diamond; any other reply leaves them unchanged.
        if (ack.result == 0)
        {
            if (ack.left_share_sng_result == 0)
            {
                mAwardLabel.text = string.Empty;
                mDiamondSprite.SetActive(false);
            }
        }
    }
    void OnScreenShotSuccess(string imgURL)
    {
        isSavedScreenshot = true;
        GameObject puPanel = transform.parent.gameObject;
        // The share widget is added to this panel's parent before this panel destroys itself, so
        // the widget outlives it.
        GameObject shareWidget = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "share_widget"), "share_widget", puPanel);
        ShareWidget shareScript = shareWidget.GetComponent<ShareWidget>();
        shareScript.SetShareInfo(imgURL, LocalScreenshotData.PictrueTypeDefine.PicType_SNG, true);
        DestroyImmediate(this.gameObject);
    }

    void LeaveSngRoom()
    {
        LeaveRoomReq leaveRoomReq = new LeaveRoomReq();
        Singleton<NetworkAccessFacade>.Instance.SendLeaveRoomReq(leaveRoomReq);
        // SaveType is derived from the current room info before the scene change begins.
        ChangeSceneManager.Instance.SaveType = Singleton<GameInfoManager>.Instance.GetChangeRoomSaveType(Singleton<GameInfoManager>.Instance.RoomInfo);
        ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
    }

    void LeaveRoomDirect()
    {
        LeaveRoomReq leaveRoomReq = new LeaveRoomReq();
        Singleton<NetworkAccessFacade>.Instance.SendLeaveRoomReq(leaveRoomReq);
        ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
    }
}
