/*
 * Lets the player page through the girls held by ShowGirlTextureManager, view each one's details
 * and video count, and start a heads-up challenge against the one shown. Start subscribes to the
 * heads-up info and video acks. It uses the cached heads-up info if GameInfoManager already holds
 * it; otherwise it requests that info and fills the price labels when the ack arrives.
 * CurrentGirlIndex is shared by paging, display, the video ack filter and the challenge confirm.
 * Confirming stores the chosen id in NextUnlockHeadsupGirlId, which the win, lose and sng panels
 * read.
 */
using UnityEngine;
using DG.Tweening;
using Framework.Unity;
using System;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.ConfigDatas;
using LitJson;

/// <summary>
/// 选择挑战女郎界面
/// </summary>
public class HeadsupSelectGirlPanel : MonoBehaviour
{

    public UITexture GirlInfoTexture;

    public UILabel GirlNameLabel;
    public UILabel GirlAgeLabel;
    public UILabel GirlCountryLabel;
    public UILabel GirlInfoLabel;
    public UILabel VideoCountLabel;

    public GameObject LeftSelectButton;
    public GameObject RightSelectButton;
    public GameObject CancelButton;
    public GameObject ChallengeButton;

    public UILabel ExplainLabel;

    private GameUIControl mGameUIControl;

    /// <summary>
    /// Index into ShowGirlTextureManager.GirlList, wrapped at both ends by the paging buttons.
    /// </summary>
    int CurrentGirlIndex = 0;

    void Start()
    {
        NetworkAccessFacade.Instance.EvtQueryHeadsUpInfoAck += Instance_EvtQueryHeadsUpInfoAck;
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck += OnQueryShowGirlVideoAck;

        UIEventListener.Get(LeftSelectButton).onClick = OnLeftSelectButtonClick;
        UIEventListener.Get(RightSelectButton).onClick = OnRightSelectButtonClick;
        UIEventListener.Get(CancelButton).onClick = OnCancelButtonClick;
        UIEventListener.Get(ChallengeButton).onClick = OnChallengeButtonClick;

        // Searches up the hierarchy, so the panel may sit at any depth under GameUIControl.
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(gameObject);

        if (GameInfoManager.Instance.QueryHeadsUpInfoAckRecord != null)
        {
            Instance_EvtQueryHeadsUpInfoAck(GameInfoManager.Instance.QueryHeadsUpInfoAckRecord);
        }
        else
        {
            SendQueryHeadsupGirlInfoReq();
        }

        // Runs in both branches, whether or not the info ack has arrived.
        ShowCurrentGirlInfo();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnDestroy()
    {
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck -= OnQueryShowGirlVideoAck;
        NetworkAccessFacade.Instance.EvtQueryHeadsUpInfoAck -= Instance_EvtQueryHeadsUpInfoAck;
        // OnDestroy runs however the panel is destroyed, including DestroyImmediate from the
        // cancel button, so closing also switches off the pop panel collider.
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
    }

    void SendQueryHeadsupGirlInfoReq()
    {
        game.QueryHeadsUpInfoReq req = new game.QueryHeadsUpInfoReq();
        NetworkAccessFacade.Instance.SendQueryHeadsUpInfoReq(req);
    }

    void OnLeftSelectButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        CurrentGirlIndex--;
        if (CurrentGirlIndex < 0)
        {
            // Stepping left from index 0 wraps to the last girl; e.g. with 5 girls, 0 becomes 4.
            CurrentGirlIndex = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count - 1;
        }
        ShowCurrentGirlInfo();
    }

    void OnRightSelectButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        CurrentGirlIndex++;
        if (CurrentGirlIndex == MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count)
        {
            // Stepping past the last index wraps back to the first girl.
            CurrentGirlIndex = 0;
        }
        ShowCurrentGirlInfo();
    }

    void OnCancelButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        DestroyImmediate(gameObject);
    }

    void OnChallengeButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // The challenge only starts from the alert's confirm callback; the cancel callback does
        // nothing.
        Singleton<AlertManager>.Instance.ShowAlert(
            Singleton<ConfigTxtManager>.Instance.getTxtById(709),
            ChanllengeGirlConfirm,
            ChanllengeGirlCancel);
    }

    /// <summary>
    /// 挑战的话
    /// </summary>
    void ChanllengeGirlConfirm()
    {
        game.BeginHeadsUpReq req = new game.BeginHeadsUpReq();

        req.girl_id = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex].girl_id;

        NetworkAccessFacade.Instance.SendBeginHeadsUpReq(req);

        // Recorded after sending so the later result panels can look up the challenged girl.
        Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId = req.girl_id;
    }

    void ChanllengeGirlCancel()
    {

    }

    void Instance_EvtQueryHeadsUpInfoAck(game.QueryHeadsUpInfoAck rsp)
    {
        // The price and the explanation are filled only when the room has no sng data.
        if (GameInfoManager.Instance.RoomInfo.sngdata == null)
        {
            UILabel CoinCountLabel = ChallengeButton.transform.FindChild("count_label").transform.GetComponent<UILabel>();
            CoinCountLabel.text = string.Format("{0}", rsp.normal.coins);
            ExplainLabel.text = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById(707), rsp.normal.hu_count);
        }
    }

    void ShowCurrentGirlInfo()
    {
        // With a null or empty list, nothing is shown and no video request goes out.
        if (MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList != null && MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count > 0)
        {
            GirlInfoTexture.mainTexture = null;
            lobby.QueryShowGirlIDAck.GirlData girlData = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex];
            GirlNameLabel.text = girlData.name;
            GirlAgeLabel.text = girlData.age;
            GirlCountryLabel.text = girlData.nationality;
            GirlInfoLabel.text = girlData.description;
            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.SetTextureUrl(GirlInfoTexture, girlData.photo_url);

            //请求女郎的视屏信息
            lobby.QueryShowGirlVideoReq req = new lobby.QueryShowGirlVideoReq();
            req.girl_id = girlData.girl_id;
            req.video_begin_index = 0;
            // Asks for up to 100 videos from index 0, so the label's total is the count the server
            // returns within that window.
            req.video_count = 100;
            NetworkAccessFacade.Instance.SendQueryShowGirlVideoReq(req);
        }
    }

    void OnQueryShowGirlVideoAck(lobby.QueryShowGirlVideoAck rsp)
    {
        // The girl id check drops acks for a girl the player has already paged away from, since
        // each page sends a new request; the label shows unlocked over returned, e.g. 3/10.
        if (rsp.result == 0 && rsp.girl_id == MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex].girl_id)
        {
            VideoCountLabel.text = string.Format("{0}/{1}", rsp.unlock_video_count, rsp.videoes.Count);
        }
    }

}
