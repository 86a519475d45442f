/*
 * One seat at the poker table. It sits on the seated player's role model and keeps that player's
 * info and hand state; it drives the seat's info box (name, chips, VIP frame, action timer, chat
 * bubble, shown cards), its bet chips, the local player's two hand cards, and the role's
 * animations and effects. GameUIControl finds seats by seat id or display name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Framework;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Animation;

public class GamePlayer : MonoBehaviour
{
    public enum GamePlayerState
    {
        STATE_NOT_IN_GAMING,
        STATE_IN_GAMING,
        STATE_FOLD,
        STATE_ALLIN,
    }

    const string InfoPrefabPath = "Prefab/PopWidget/Game/player_info_sprite";
    const string CoinPrefabPath = "Prefab/PopWidget/Game/player_bet_coin_sprite";
    const float PresentChipCoolTime = 60f;
    const float ChatShowTime = 3f;

    public common.PlayerInfo PlayerInfo;
    public long CurrentBetChips;
    public GamePlayerState gamePlayerState = GamePlayerState.STATE_NOT_IN_GAMING;
    public game.PlayerRankResultNtf.PlayerRankInfo SngRankInfo;
    public bool SngElimination;
    /// <summary>
    /// Seconds left before the next emotion may be sent.
    /// </summary>
    public float BaioqingHudongTime;
    /// <summary>
    /// Display name -> seconds left before chips may be presented to that player again.
    /// </summary>
    public Dictionary<string, float> PresentChipTimeMap = new Dictionary<string, float>();

    GameObject mInfoGo;
    GameObject mBetPoint;
    GameObject mBetCoinGo;
    GameObject mSelfPokerWidget;
    List<int> mShownCards = new List<int>();
    float mActionTime;
    float mActionTimeLeft;
    float mChatTimeLeft;

    public RoleStyleController RoleStyleControl
    {
        get { return GetComponent<RoleStyleController>(); }
    }

    void Update()
    {
        BaioqingHudongTime -= Time.deltaTime;
        foreach (string key in new List<string>(PresentChipTimeMap.Keys))
        {
            PresentChipTimeMap[key] -= Time.deltaTime;
            if (PresentChipTimeMap[key] <= 0)
            {
                PresentChipTimeMap.Remove(key);
            }
        }
        if (mActionTimeLeft > 0)
        {
            mActionTimeLeft -= Time.deltaTime;
            ActionSlider().value = mActionTimeLeft / mActionTime;
            if (mActionTimeLeft <= 0)
            {
                StopActionTimeProgress();
            }
        }
        if (mChatTimeLeft > 0)
        {
            mChatTimeLeft -= Time.deltaTime;
            if (mChatTimeLeft <= 0)
            {
                InfoChild("chat_sprite").SetActive(false);
            }
        }
    }

    #region 初始化
    public void InitDatas(common.PlayerInfo playerInfo)
    {
        PlayerInfo = playerInfo;
        CurrentBetChips = 0;
        gamePlayerState = GamePlayerState.STATE_NOT_IN_GAMING;
    }

    /// <summary>
    /// The local player uses the scene's own info box and hand card widget.
    /// </summary>
    public void InitSelfUIComponents(GameObject selfInfoGo, GameObject selfPokerWidget)
    {
        mInfoGo = selfInfoGo;
        mSelfPokerWidget = selfPokerWidget;
        mBetPoint = InfoChild("bet_coin_point");
        ResetInfoUI();
    }

    /// <summary>
    /// Another player gets an info box made under the seat's info point, and bets at its bet point.
    /// </summary>
    public void InitOtherPlayerUIComponents(GameObject infoPoint, GameObject betPoint)
    {
        mInfoGo = AddChildFromPrefab(InfoPrefabPath, infoPoint);
        mBetPoint = betPoint;
        ResetInfoUI();
    }

    /// <summary>
    /// The picture of the role's head camera, shown as the local player's portrait.
    /// </summary>
    public Texture GetPlayerRenderTexture()
    {
        GameObject headGo = transform.Find("Reference/Hips/Spine/camera_head").gameObject;
        headGo.SetActive(true);
        Camera headCamera = headGo.GetComponent<Camera>();
        if (headCamera.targetTexture == null)
        {
            headCamera.targetTexture = new RenderTexture(256, 256, 24);
        }
        return headCamera.targetTexture;
    }
    #endregion

    #region 状态与信息
    public void UpdateGameSnapshotNtf(game.GameSnapshotNtf.PlayerData playerData)
    {
        PlayerInfo = playerData.info;
        UpdateSelfState();
        if (playerData.state == game.GameSnapshotNtf.StateType.State_AllIn)
        {
            gamePlayerState = GamePlayerState.STATE_ALLIN;
            SetNameLabelText(Singleton<CommonFuncManager>.Instance.GetStrByActionType(game.PlayerActionType.PlayerAction_AllIn));
        }
        else if (playerData.state == game.GameSnapshotNtf.StateType.State_Fold)
        {
            gamePlayerState = GamePlayerState.STATE_FOLD;
            SetNameLabelText(Singleton<CommonFuncManager>.Instance.GetStrByActionType(game.PlayerActionType.PlayerAction_Fold));
        }
        else
        {
            gamePlayerState = GamePlayerState.STATE_IN_GAMING;
        }
    }

    public void SetGamePlayerState(GamePlayerState state)
    {
        gamePlayerState = state;
    }

    /// <summary>
    /// Redraws name, chips and VIP frame from PlayerInfo.
    /// </summary>
    public void UpdateSelfState()
    {
        SetNameLabelText(PlayerInfo.displayname);
        UpdatePlayerCoinNum();
        InfoChild("vip_sprite").GetComponent<UISprite>().spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(PlayerInfo.vip);
    }

    public void SetNameLabelText(string text)
    {
        InfoChild("name_label").GetComponent<UILabel>().text = text;
    }

    public void UpdatePlayerCoinNum()
    {
        GetPlayerChipLabelGo().GetComponent<UILabel>().text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(PlayerInfo.chips);
    }

    public GameObject GetPlayerChipLabelGo()
    {
        return InfoChild("coin_num_label");
    }

    /// <summary>
    /// Shows this round's bet beside the seat; 0 hides it.
    /// </summary>
    public void PlayerBetCoin(long chips)
    {
        if (mBetCoinGo == null)
        {
            mBetCoinGo = AddChildFromPrefab(CoinPrefabPath, mBetPoint);
        }
        mBetCoinGo.SetActive(chips > 0);
        mBetCoinGo.transform.Find("coin_num_label").GetComponent<UILabel>().text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(chips);
    }

    /// <summary>
    /// Shows an action the server announced: the bet and chips it leaves, and its name in place of
    /// the player's name.
    /// </summary>
    public void PlayerDoUIAction(game.PlayerActionNtf ntf)
    {
        StopActionTimeProgress();
        if (ntf.actiontype == game.PlayerActionType.PlayerAction_Call || ntf.actiontype == game.PlayerActionType.PlayerAction_Raise
            || ntf.actiontype == game.PlayerActionType.PlayerAction_AllIn)
        {
            CurrentBetChips += ntf.chips;
            PlayerBetCoin(CurrentBetChips);
        }
        PlayerInfo.chips = ntf.lefttotalchips;
        UpdatePlayerCoinNum();
        if (ntf.actiontype == game.PlayerActionType.PlayerAction_AllIn)
        {
            gamePlayerState = GamePlayerState.STATE_ALLIN;
        }
        else if (ntf.actiontype == game.PlayerActionType.PlayerAction_Fold)
        {
            gamePlayerState = GamePlayerState.STATE_FOLD;
        }
        SetNameLabelText(Singleton<CommonFuncManager>.Instance.GetStrByActionType(ntf.actiontype));
    }

    /// <summary>
    /// Runs the seat's action timer down over the given seconds.
    /// </summary>
    public void BeginRunAtionTimeProgress(float time)
    {
        mActionTime = time > 0.1f ? time : 0.1f;
        mActionTimeLeft = mActionTime;
        ActionSlider().gameObject.SetActive(true);
        ActionSlider().value = 1;
    }

    void StopActionTimeProgress()
    {
        mActionTimeLeft = 0;
        ActionSlider().gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the cool-down before this player may present chips to that player again.
    /// </summary>
    public void UpdatePresentChipsInfo(string displayname)
    {
        PresentChipTimeMap[displayname] = PresentChipCoolTime;
    }
    #endregion

    #region 手牌
    public void SetSelfTwoHandsPoker(List<int> cards)
    {
        mSelfPokerWidget.SetActive(true);
        SetPokerTextures(mSelfPokerWidget, cards);
    }

    public void CloseSelfTwoHandsPoker()
    {
        if (mSelfPokerWidget != null)
        {
            mSelfPokerWidget.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the player's two cards face up on the info box.
    /// </summary>
    public void SetHandsPokerActive(game.GameResultNtf.PlayerData playerData)
    {
        GameObject handsGo = InfoChild("hands_poker");
        handsGo.SetActive(true);
        SetPokerTextures(handsGo, playerData.handcards);
    }

    /// <summary>
    /// Lights the shown cards that are among the winning five; null puts all lights out.
    /// </summary>
    public void SetLiangpaiPokerLiang(List<int> typecards)
    {
        for (int i = 0; i < 2; i++)
        {
            InfoChild("hands_poker/poker_" + (i + 1) + "/liang_sprite").SetActive(typecards != null && i < mShownCards.Count && typecards.Contains(mShownCards[i]));
        }
    }

    public void SetWinKuangLiang()
    {
        InfoChild("win_kuang_sprite").SetActive(true);
    }

    void SetPokerTextures(GameObject pokerWidget, List<int> cards)
    {
        mShownCards = new List<int>(cards);
        for (int i = 0; i < cards.Count && i < 2; i++)
        {
            string textureName = Singleton<ConfigPokerManager>.Instance.GetTextureNameByID(cards[i]);
            UITexture poker = pokerWidget.transform.Find("poker_" + (i + 1)).GetComponent<UITexture>();
            poker.mainTexture = Resources.Load("Textures/Poker/" + textureName) as Texture;
        }
    }
    #endregion

    #region 动画与特效
    public void PlayAnimation(string animationName)
    {
        GetComponent<RoleAnimationControler>().PlayAnimation(animationName);
    }

    /// <summary>
    /// After the role plays lastAnimation, it plays nextAnimation.
    /// </summary>
    public void SetCheckAnimationPlayNext(string lastAnimation, string nextAnimation)
    {
        GetComponent<RoleAnimationControler>().SetNeedDoAnimationAfterLast(lastAnimation, nextAnimation);
    }

    /// <summary>
    /// Shows a chat message in the seat's bubble for a few seconds: a quick chat phrase (with its
    /// voice line), typed text, or an emotion icon.
    /// </summary>
    public void PlayerChat(ChatData chatData)
    {
        UILabel chatLabel = InfoChild("chat_sprite/label").GetComponent<UILabel>();
        UISprite emoSprite = InfoChild("chat_sprite/emo_sprite").GetComponent<UISprite>();
        chatLabel.text = string.Empty;
        emoSprite.gameObject.SetActive(false);
        if (chatData.type == ChatData.ChatType.ChatType_QuikeChat)
        {
            QuickChatData quickChat = Singleton<ConfigQuickChatManager>.Instance.GetQuickChatDataByID(chatData.QuickChatId);
            chatLabel.text = quickChat.ChatInfo;
            SystemSoundManager.Instance.PlaySoundEffect(PlayerInfo.ismale ? quickChat.SoudIDMale : quickChat.SoundIDFemale);
        }
        else if (chatData.type == 3) // typed text
        {
            chatLabel.text = chatData.TypingChatText;
        }
        else if (chatData.type == ChatData.ChatType.ChatType_Emotional)
        {
            emoSprite.spriteName = Singleton<ConfigEmoListDataManager>.Instance.GetEmoListDataById(chatData.EmoChatId).Icon;
            emoSprite.gameObject.SetActive(true);
        }
        else
        {
            return;
        }
        InfoChild("chat_sprite").SetActive(true);
        mChatTimeLeft = ChatShowTime;
    }

    /// <summary>
    /// Plays an emotion sent to this player: the emotion's effect on the role and its answer action.
    /// </summary>
    public void BeginBiaoqingEffects(int seat, int emotionid)
    {
        EmoListData emoData = Singleton<ConfigEmoListDataManager>.Instance.GetEmoListDataById(emotionid);
        if (!string.IsNullOrEmpty(emoData.Effect))
        {
            GameObject effectGo = AddChildFromPrefab("Effect/" + emoData.Effect, gameObject);
            DeleteSelfWithTime deleteSelf = effectGo.GetComponent<DeleteSelfWithTime>();
            if (deleteSelf == null)
            {
                deleteSelf = effectGo.AddComponent<DeleteSelfWithTime>();
            }
            deleteSelf.SetDeleteSelfTime(3f);
        }
        if (emoData.Action2 != 0)
        {
            PlayAnimation(Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(emoData.Action2));
        }
    }

    /// <summary>
    /// Chips presented to this player fly from the giver's chip label to this one, then count.
    /// </summary>
    public IEnumerator BeginPresentChoumaAnimation(GameObject fromGo, long chip)
    {
        yield return StartCoroutine(FlyCoin(fromGo, GetPlayerChipLabelGo(), chip));
        PlayerInfo.chips += chip;
        UpdatePlayerCoinNum();
    }

    /// <summary>
    /// This round's bet flies into the pot.
    /// </summary>
    public void BeginGamePotUIChoumaAnimation(GameObject potGo)
    {
        if (potGo != null && mBetCoinGo != null)
        {
            StartCoroutine(FlyCoin(mBetCoinGo, potGo, CurrentBetChips));
        }
    }

    /// <summary>
    /// Winnings fly from the table's middle to the player, who then holds totalchips.
    /// </summary>
    public void StartGameResultUIChoumaAnimation(GameObject uiRoot, long winchips, long totalchips)
    {
        StartCoroutine(GameResultCoin(uiRoot, winchips, totalchips));
    }

    IEnumerator GameResultCoin(GameObject uiRoot, long winchips, long totalchips)
    {
        yield return StartCoroutine(FlyCoin(uiRoot, GetPlayerChipLabelGo(), winchips));
        PlayerInfo.chips = totalchips;
        UpdatePlayerCoinNum();
    }

    IEnumerator FlyCoin(GameObject fromGo, GameObject toGo, long chips)
    {
        GameObject coinGo = AddChildFromPrefab(CoinPrefabPath, fromGo);
        coinGo.transform.Find("coin_num_label").GetComponent<UILabel>().text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(chips);
        coinGo.transform.DOMove(toGo.transform.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(coinGo);
    }
    #endregion

    #region 清理
    /// <summary>
    /// Clears the seat after a hand: bet, timer, shown cards, lights, and the in-game state.
    /// </summary>
    public void GamePlayerClear()
    {
        CurrentBetChips = 0;
        gamePlayerState = GamePlayerState.STATE_NOT_IN_GAMING;
        PlayerBetCoin(0);
        StopActionTimeProgress();
        CloseSelfTwoHandsPoker();
        SetLiangpaiPokerLiang(null);
        InfoChild("hands_poker").SetActive(false);
        InfoChild("win_kuang_sprite").SetActive(false);
        SetNameLabelText(PlayerInfo.displayname);
    }

    /// <summary>
    /// Removes what the seat put outside the role before the role itself is destroyed.
    /// </summary>
    public void LeaveTableClearData()
    {
        GamePlayerClear();
        InfoChild("chat_sprite").SetActive(false);
        if (mBetCoinGo != null)
        {
            DestroyImmediate(mBetCoinGo);
        }
        // Another player's info box was made for this seat; the local player's belongs to the scene.
        if (mSelfPokerWidget == null)
        {
            DestroyImmediate(mInfoGo);
        }
    }
    #endregion

    void ResetInfoUI()
    {
        UpdateSelfState();
        InfoChild("chat_sprite").SetActive(false);
        InfoChild("hands_poker").SetActive(false);
        InfoChild("win_kuang_sprite").SetActive(false);
        StopActionTimeProgress();
    }

    GameObject InfoChild(string path)
    {
        return mInfoGo.transform.Find(path).gameObject;
    }

    UISlider ActionSlider()
    {
        return InfoChild("progress_slider").GetComponent<UISlider>();
    }

    static GameObject AddChildFromPrefab(string path, GameObject parent)
    {
        GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
        go.name = path.Substring(path.LastIndexOf('/') + 1);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;
        return go;
    }
}
