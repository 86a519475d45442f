/*
 * Runs one heads-up challenge screen. Start subscribes to the result notification and builds the
 * player's avatar and labels. It then reads the stored result record, which must already be set,
 * to show progress and load the girl's portrait. Once the portrait is ready, a coroutine deals and
 * flips both hands and the board from that record, then shows a win panel, lose panel or tip box.
 * Each new notification replaces the record and replays the deal; destroying the screen
 * unsubscribes, clears the record and sends an end request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.Unity;
using Assets.Scripts.Scenes.Animation;
using Framework.UI;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using DG.Tweening;
using game;

public class HeadsUpGameControl : MonoBehaviour
{
    public GameObject BackButton;				// 退出按钮

    public List<UITexture> FivePokerList;
    public UITexture SelfPokerTexture1;
    public UITexture SelfPokerTexture2;
    public UILabel SelfNameLabel;
    public UILabel SelfCoinCountLabel;
    public UISprite SelfMemberSprite;
    public UITexture SelfInfoTexture;
    public UILabel SelfChallengeCountLabel;

    public UITexture GirlPokerTexture1;
    public UITexture GirlPokerTexture2;
    public UITexture GirlInfoTexture;
    public UILabel HeadsupCountLabel;

    public GameObject PlayerParentGo;
    public GameObject PopPanel;
    public GameObject WaitingGo;
    private GameObject RoleGo;

    /// <summary>
    /// Counts consecutive losses on this screen: a win resets it to 0, and the third loss in a row
    /// leaves for the main scene.
    /// </summary>
    private int LoseRecord;

    // Use this for initialization
    void Start()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtHeadsUpResultNtf += Instance_EvtHeadsUpResultNtf;

        UIEventListener.Get(SelfMemberSprite.gameObject).onClick = OnSelfMemberSpriteClick;
        UIEventListener.Get(BackButton).onClick = OnBackButtonClick;

        // The avatar must exist before the deal coroutine looks up its animation controller.
        // InitComponents reads the stored record, so that record must not be null here.
        AddRoleToSelfPoint();
        InitComponents();
    }

    void Update()
    {
    }

    //OnDestroy
    void OnDestroy()
    {
        // Unsubscribing first keeps a late notification from reaching this destroyed screen. The
        // shared record is cleared so the next visit must set it again.
        Singleton<NetworkAccessFacade>.Instance.EvtHeadsUpResultNtf -= Instance_EvtHeadsUpResultNtf;
        GameInfoManager.Instance.HeadsUpResultNtfRecord = null;

        EndHeadsUpReq msg = new EndHeadsUpReq();
        Singleton<NetworkAccessFacade>.Instance.SendEndHeadsUpReq(msg);
    }

    private void InitComponents()
    {
        //获取HeadsUp游戏进度信息
        HeadsupCountLabel.text = string.Format("{0}/{1}", GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.hu_count, GameInfoManager.Instance.HeadsUpResultNtfRecord.max_hu_count);

        //获取到本次HeadsUp挑战女神信息
        StartCoroutine(LoadShowGirlTextureInfoByUrl());
    }

    private IEnumerator LoadShowGirlTextureInfoByUrl()
    {
        // Portraits are cached by URL in the shared texture map, so a repeat visit skips the
        // download.
        lobby.QueryShowGirlIDAck.GirlData girlData = ShowGirlTextureManager.Instance.GetGirlDataByGirlId(GameInfoManager.Instance.NextUnlockHeadsupGirlId);

        if (ShowGirlTextureManager.Instance.TextureRecordMap.ContainsKey(girlData.sitting_photo_url))
        {
            GirlInfoTexture.mainTexture = ShowGirlTextureManager.Instance.TextureRecordMap[girlData.sitting_photo_url];
            GirlInfoTexture.gameObject.SetActive(true);
        }
        else
        {
			WWW www = new WWW(girlData.sitting_photo_url);
            yield return www;
            // On a download error no texture is assigned, yet the portrait object is still shown
            // and the game continues.
            if (string.IsNullOrEmpty(www.error))
            {
                GirlInfoTexture.mainTexture = www.texture;

                // Checked again because the same URL may have been stored while this coroutine
                // waited.
                if (!ShowGirlTextureManager.Instance.TextureRecordMap.ContainsKey(girlData.sitting_photo_url))
                {
                    ShowGirlTextureManager.Instance.TextureRecordMap.Add(girlData.sitting_photo_url, www.texture);
                }
            }
            www.Dispose();
            GirlInfoTexture.gameObject.SetActive(true);
        }

        // Whichever branch ran, the waiting indicator is hidden and the first deal only begins
        // now.
        WaitingGo.SetActive(false);
        StartCoroutine(BeginGameResultNtfAnimation());
    }

    private void OnSelfMemberSpriteClick(GameObject go)
    {
        StartNewHeadsupGame();
    }

    private void StartNewHeadsupGame()
    {
        // Zero-duration rotations turn every card edge-on (90° about Y) at once, hiding it. The
        // deal later turns each back to 0 to reveal it, keeping the ±10° tilt of the hole cards.
        SelfPokerTexture1.transform.DOLocalRotate(new Vector3(0f, 90f, 10f), 0f);
        SelfPokerTexture2.transform.DOLocalRotate(new Vector3(0f, 90f, -10f), 0f);
        GirlPokerTexture1.transform.DOLocalRotate(new Vector3(0f, 90f, 10f), 0f);
        GirlPokerTexture2.transform.DOLocalRotate(new Vector3(0f, 90f, -10f), 0f);

        for (int i = 0; i < FivePokerList.Count; i++)
        {
            FivePokerList[i].transform.DOLocalRotate(new Vector3(0f, 90f, 0f), 0f);
        }

        StartCoroutine(BeginGameResultNtfAnimation());
    }

    private void AddRoleToSelfPoint()
    {
        RoleGo = CommonFuncManager.Instance.CreateNewRole(PlayerParentGo.transform, PlayerInfoManager.Instance.UserInfo.imagedata, AnimationType.ANIMATION_IDLE);
        GameObject HeadGo = RoleGo.transform.Find("Reference/Hips/Spine/camera_head").gameObject;
        HeadGo.SetActive(true);

        SelfNameLabel.text = PlayerInfoManager.Instance.UserInfo.displayname;
        SelfCoinCountLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(PlayerInfoManager.Instance.UserInfo.currencydata.coin);
        SetSpriteVIPTexture(SelfMemberSprite);
    }

    IEnumerator BeginGameResultNtfAnimation()
    {
        // A non-zero result is treated as an error code. Tip box 12035 shows the message for that
        // code, its confirm leaves the room, and nothing is dealt.
        if (GameInfoManager.Instance.HeadsUpResultNtfRecord.result != 0)
        {
            ConfigTipBoxManager.Instance.DisplayTipBox(12035, GameInfoManager.Instance.HeadsUpResultNtfRecord.result,
                LeaveRoom, null, (string msg) =>
                {
                    TipBoxData tip = ConfigTipBoxManager.Instance.GetTipBox(12035, GameInfoManager.Instance.HeadsUpResultNtfRecord.result);
                    return string.Format(tip.Message);
                });
            yield break;
        }
        // Own cards are set after 1 s and flip 0.5 s apart. The girl's cards follow 1 s later with
        // the same spacing, then each board card flips 0.5 s after the previous one.
        yield return new WaitForSeconds(1.0f);
        SetSelfHandsPoker();
        yield return new WaitForSeconds(0.5f);

        SystemSoundManager.Instance.PlaySoundEffect(24);
        SelfPokerTexture1.transform.DOLocalRotate(new Vector3(0f, 0f, 10f), 0.3f);

        yield return new WaitForSeconds(0.5f);
        SystemSoundManager.Instance.PlaySoundEffect(24);
        SelfPokerTexture2.transform.DOLocalRotate(new Vector3(0f, 0f, -10f), 0.3f);

        yield return new WaitForSeconds(1f);
        SetGirlHandsPoker();
        yield return new WaitForSeconds(0.5f);

        SystemSoundManager.Instance.PlaySoundEffect(24);
        GirlPokerTexture1.transform.DOLocalRotate(new Vector3(0f, 0f, 10f), 0.3f);

        yield return new WaitForSeconds(0.5f);
        SystemSoundManager.Instance.PlaySoundEffect(24);
        GirlPokerTexture2.transform.DOLocalRotate(new Vector3(0f, 0f, -10f), 0.3f);

        yield return new WaitForSeconds(1f);
        SetFiveHandsPoker();

        // Flips every slot in the list, including any beyond the number of board cards sent.
        for (int i = 0; i < FivePokerList.Count; i++)
        {
            SystemSoundManager.Instance.PlaySoundEffect(24);
            FivePokerList[i].transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.3f);
            yield return new WaitForSeconds(0.5f);
        }

        //角色动画/胜利或失败
        RoleAnimationControler mRoleAnimationControler = RoleGo.transform.GetComponent<RoleAnimationControler>();
        yield return new WaitForSeconds(1f);

        // A non-null windata is checked first, so loss data is only looked at when there is no win
        // data; with neither set, no panel or animation plays.
        if (GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.windata != null)
        {
            LoseRecord = 0;
            SystemSoundManager.Instance.PlaySoundEffect(16);
            PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Game/headsup_win_panel", "headsup_win_panel", PopPanel);

            // Action IDs depend on the player's gender: 512 or 13 for a win, 509 or 10 for a loss.
            if (PlayerInfoManager.Instance.PlayerInfo.ismale)
            {
                mRoleAnimationControler.PlayAnimation(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(512));
            }
            else
            {
                mRoleAnimationControler.PlayAnimation(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(13));
            }
        }
        else if (GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.lossdata != null)
        {
            LoseRecord++;

            // For example, three losses with no win between bring the counter to 3, and the scene
            // changes before any panel appears.
            if (LoseRecord == 3)
            {
                 ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
                 yield break;
            }

            // With a heads-up count of 0, tip box 12035 with code 2 replaces the lose panel, and
            // its confirm leaves the room.
            if (GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.hu_count == 0)
            {
                ConfigTipBoxManager.Instance.DisplayTipBox(12035, 2, LeaveRoom, null, null);
            }
            else if (GameInfoManager.Instance.HeadsUpResultNtfRecord.result == 0)
            {
                GameObject LosePanelGo = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Game/headsup_lose_panel", "headsup_lose_panel", PopPanel);
                HeadsupLosePanel losePanel = LosePanelGo.transform.GetComponent<HeadsupLosePanel>();
                // The panel receives the current consecutive loss count, which is 1 or 2 at this
                // point.
                losePanel.SetDataInfo(LoseRecord);

                if (PlayerInfoManager.Instance.PlayerInfo.ismale)
                {
                    mRoleAnimationControler.PlayAnimation(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(509));
                }
                else
                {
                    mRoleAnimationControler.PlayAnimation(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(10));
                }
            }
        }
    }

    private void LeaveRoom()
    {
        ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
    }

    //设置女神手牌
    private void SetGirlHandsPoker()
    {
        // Each card ID is mapped to a texture name loaded from Resources/Textures/Poker; the hand
        // must hold at least two cards.
        string girlHandsPoker1 = ConfigPokerManager.Instance.GetTextureNameByID(GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.girldata.handcards[0]);
        string girlHandsPoker2 = ConfigPokerManager.Instance.GetTextureNameByID(GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.girldata.handcards[1]);

        GirlPokerTexture1.mainTexture = Resources.Load("Textures/Poker/" + girlHandsPoker1) as Texture;
        GirlPokerTexture2.mainTexture = Resources.Load("Textures/Poker/" + girlHandsPoker2) as Texture;
    }

    //设置我方手牌
    public void SetSelfHandsPoker()
    {
        string selfHandsPoker1 = ConfigPokerManager.Instance.GetTextureNameByID(GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.mydata.handcards[0]);
        string selfHandsPoker2 = ConfigPokerManager.Instance.GetTextureNameByID(GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.mydata.handcards[1]);

        SelfPokerTexture1.mainTexture = Resources.Load("Textures/Poker/" + selfHandsPoker1) as Texture;
        SelfPokerTexture2.mainTexture = Resources.Load("Textures/Poker/" + selfHandsPoker2) as Texture;
    }

    //设置五张牌
    public void SetFiveHandsPoker()
    {
        // Fills one slot per board card sent, so FivePokerList needs at least that many entries;
        // slots beyond that keep their previous texture.
        for (int i = 0; i < GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.board_cards.Count; i++)
        {
            string textureName = ConfigPokerManager.Instance.GetTextureNameByID(GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.board_cards[i]);
            FivePokerList[i].mainTexture = Resources.Load("Textures/Poker/" + textureName) as Texture;
        }
    }

    //设置VIP贵宾背景
    private void SetSpriteVIPTexture(UISprite waitProgressSprite)
    {
        // VIP levels 1 to 5 each pick a background; any other value leaves the sprite unchanged.
        if (PlayerInfoManager.Instance.PlayerInfo.vip == 1)
        {
            waitProgressSprite.spriteName = "public_roleinfo_backgrund_TP";
        }
        else if (PlayerInfoManager.Instance.PlayerInfo.vip == 2)
        {
            waitProgressSprite.spriteName = "public_roleinfo_backgrund_YP";
        }
        else if (PlayerInfoManager.Instance.PlayerInfo.vip == 3)
        {
            waitProgressSprite.spriteName = "public_roleinfo_backgrund_JP";
        }
        else if (PlayerInfoManager.Instance.PlayerInfo.vip == 4)
        {
            waitProgressSprite.spriteName = "public_roleinfo_backgrund_BJ";
        }
        else if (PlayerInfoManager.Instance.PlayerInfo.vip == 5)
        {
            waitProgressSprite.spriteName = "public_roleinfo_backgrund_VIP";
        }
    }

    //底层返回各个数据
    private void Instance_EvtHeadsUpResultNtf(HeadsUpResultNtf ntf)
    {
        // The new record replaces the shared one the deal coroutine reads, and the server's
        // leftcoins overwrites the local coin balance before the replay.
        GameInfoManager.Instance.HeadsUpResultNtfRecord = ntf;

        HeadsupCountLabel.text = string.Format("{0}/{1}", GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.hu_count, GameInfoManager.Instance.HeadsUpResultNtfRecord.max_hu_count);
        PlayerInfoManager.Instance.UserInfo.currencydata.coin = GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.mydata.leftcoins;
        SelfCoinCountLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(PlayerInfoManager.Instance.UserInfo.currencydata.coin);

        // Starts another deal coroutine without stopping one that may still be running.
        StartNewHeadsupGame();
    }

    private void AdaptScreenSizeUI()
    {
        // 设备实际的长宽比
        float deviceRate = (float)Screen.width / (float)Screen.height;
        float wideRate = 1.7786666f;
        float narrowRate = 1.334f;
        // The offset scales from 0 at the wide ratio (about 16:9) to 1 at the narrow one (about
        // 4:3), clamped. A 3:2 screen gives (1.7787 − 1.5) / 0.4447 ≈ 0.63, about 25 units up.
        float result = wideRate - deviceRate;
        float percentage = result / (wideRate - narrowRate);
        if (percentage < 0f)
        {
            percentage = 0f;
        }
        if (percentage > 1f)
        {
            percentage = 1f;
        }

        float heightOffset = 40f;
        // Adds to the current y, so each call moves the portrait further.
        GirlInfoTexture.transform.localPosition = new Vector3(GirlInfoTexture.transform.localPosition.x, 
        GirlInfoTexture.transform.localPosition.y + heightOffset * percentage, GirlInfoTexture.transform.localPosition.z);
    }

    //退出按钮
    private void OnBackButtonClick(GameObject go)
    {
        // Confirm changes to the main scene; cancel does nothing.
        AlertManager.Instance.ShowAlert("Are you sure you want to leave the HEADSUP room", OnConfirmClick, OnCancelClick);
    }

    private void OnConfirmClick()
    {
        ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
    }

    private void OnCancelClick()
    {

    }
}
