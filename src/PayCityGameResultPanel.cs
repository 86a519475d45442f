/*
 * Shows the result overlay at the end of a hand. A caller passes SetWinPlayerList the winners, a
 * lifetime, a big-win flag, the seat anchor objects and the players. The panel then shows the
 * winning hand's cards, either a hand-type effect or the boss effect, and one animated role plus
 * one name card per player. Each role is spawned under its seat anchor and rendered by that
 * anchor's role_camera, whose target texture fills the player's card. Update counts the lifetime
 * down, then removes the spawned roles and the panel itself. The share and save buttons both
 * request a screenshot; the OpenShare flag decides whether the success event opens the share
 * widget.
 */
using System.Collections.Generic;
using Framework;
using Framework.UI;
using UnityEngine;
using common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Game.Logic;
using Framework.Unity;

public class PayCityGameResultPanel : MonoBehaviour
{
    public GameObject ShareButton;
    public GameObject SaveButton;
    //显示玩家最后的牌型
    public GameObject FivePokerWidget;
    public List<UITexture> FivePokerList;
    //显示玩家信息
    public UIGrid PlayerGridParent;
    public GameObject PlayerInfoItem;

    public GameObject GirlTextureGo;

    public GameObject DianjiwoGo;
    public GameObject TextLabelGo;
    public GameObject BossYouWinGo;
    public GameObject HuluGo;
    public GameObject JingangGo;
    public GameObject TonghuashunGo;
    public GameObject HuangjiaTonghuashunGo;

    /// <summary>
    /// Seat anchors supplied by SetWinPlayerList and indexed by the relative seat from
    /// CommonAlgo.CalcSeatId; each gets a child named "role" that Update later destroys.
    /// </summary>
    private List<GameObject> SixResultPlayerPointList;
    private List<PlayerInfo> PlayerInfoList;

    /// <summary>
    /// Set true by the share button and false by the save button; OnScreenshotSuccess reads it to
    /// decide whether a finished screenshot opens the share widget.
    /// </summary>
    private bool OpenShare = false;
    /// <summary>
    /// Seconds left before the panel destroys itself; SetWinPlayerList overwrites it with
    /// activeTime, or with 6 when the local player has a big win.
    /// </summary>
    private float ExistTime = 6f;

    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so a screenshot that finishes while the panel
        // is disabled or destroyed does not reach this handler.
        Singleton<EventBindingManager>.Instance.EvtScreenshotSuccess += OnScreenshotSuccess;
    }

    void OnDisable()
    {
        Singleton<EventBindingManager>.Instance.EvtScreenshotSuccess -= OnScreenshotSuccess;
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ShareButton).onClick = OnShareButtonClick;
        UIEventListener.Get(SaveButton).onClick = OnSaveButtonClick;
    }

    // Update is called once per frame
    void Update()
    {
        ExistTime -= Time.deltaTime;
        if(ExistTime < 0)
        {
            //存在时间到销毁gameobject
            //销毁显示玩家的role
            if(null != SixResultPlayerPointList)
            {
                for (int i = 0; i < SixResultPlayerPointList.Count; i++)
                {
                    // CreateResultPlayer parented the roles to the seat anchors, so they are
                    // removed here by name before the panel goes. An anchor without a "role" child
                    // is skipped.
                    if (null != SixResultPlayerPointList[i].transform.FindChild("role"))
                    {
                        DestroyImmediate(SixResultPlayerPointList[i].transform.FindChild("role").gameObject);
                    }
                }
            }
            DestroyImmediate(gameObject);
        }
    }

    //总的分享按钮逻辑
    private void OnShareButtonClick(GameObject go)
    {
        // Both buttons are hidden before the capture is requested, and nothing in this class shows
        // them again, so each panel can start only one share or save.
        ShareButton.SetActive(false);
        SaveButton.SetActive(false);
        UITexture girlUiTexture = GirlTextureGo.transform.GetComponent<UITexture>();
        // When the manager returns a texture, it replaces the girl image before the capture; on
        // null the current texture is kept.
        Texture2D girlTexture2d = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GetShorGirlTexture();
        if(null != girlTexture2d)
        {
            girlUiTexture.mainTexture = girlTexture2d;
        }
        List<GameObject> popNodeList = new List<GameObject>();
        // Marks the coming screenshot for sharing. The save path clears this flag, so the same
        // success event does nothing here for a save.
        OpenShare = true;
        MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_Game, popNodeList);
    }

    private void OnScreenshotSuccess(string url)
    {
        if (OpenShare)
        {
            // The share widget prefab is loaded from Prefab/PopWidget/Lobby/share_widget and
            // attached under this panel's parent, so destroying the panel later does not destroy
            // the widget.
            GameObject shareWidget = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "share_widget"), "share_widget", transform.parent.gameObject);
            ShareWidget localShareWidget = shareWidget.transform.GetComponent<ShareWidget>();
            localShareWidget.SetShareInfo(url, LocalScreenshotData.PictrueTypeDefine.PicType_Game, false);
        }
    }

    private void OnSaveButtonClick(GameObject go)
    {
        ShareButton.SetActive(false);
        SaveButton.SetActive(false);
        UITexture girlUiTexture = GirlTextureGo.transform.GetComponent<UITexture>();
        Texture2D girlTexture2d = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GetShorGirlTexture();
        if (null != girlTexture2d)
        {
            girlUiTexture.mainTexture = girlTexture2d;
        }
        List<GameObject> popNodeList = new List<GameObject>();
        // Save uses the same capture call as share but clears OpenShare, so OnScreenshotSuccess
        // opens no widget for it.
        OpenShare = false;
        MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_Game, popNodeList);
    }

    /// <summary>
    /// 设置玩家最后的牌型
    /// </summary>
    public void SetWinPlayerList(List<game.GameResultNtf.PlayerData> winPlayerList, float activeTime, bool FristAndBigWin, List<GameObject> sixResultPlayerList,  List<PlayerInfo>playerInfoList)
    {
        SixResultPlayerPointList = sixResultPlayerList;
        PlayerInfoList = playerInfoList;
        ExistTime = activeTime;
        //找到自己赢的时候的玩家最后的几张牌
        bool isMe = false;
        // Defaults to the first winner, so an empty winPlayerList throws
        // ArgumentOutOfRangeException here. A winner whose display name matches the local player
        // replaces this default below.
        game.GameResultNtf.PlayerData playerData = winPlayerList[0];
        for (int i = 0; i < winPlayerList.Count; i++)
        {
            // The local player is recognised by display name only. At the first match the share
            // and save buttons are hidden and the loop stops.
            if (winPlayerList[i].displayname == Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname)
            {
                isMe = true;
                playerData = winPlayerList[i];
                ShareButton.SetActive(false);
                SaveButton.SetActive(false);
                break;
            }
        }

        // On a big win, the cards and an effect appear only for strong hand types. Otherwise the
        // cards are always shown together with the boss effect.
        if (FristAndBigWin)
        {
            if (isMe)
            {
                // For the local player's big win the lifetime is fixed at 6 seconds, which
                // overrides activeTime.
                ExistTime = 6f;
            }
            //先显示牌型
            if (playerData.handtype > game.HandType.TypeFlush)
            {
                // The test above uses HandType's numeric order, so cards show only for types
                // valued above TypeFlush. The chain below plays one effect for each of the four
                // listed types and none for any other type.
                SetFivePokerListActive(playerData);
            }
            if (playerData.handtype == game.HandType.TypeRoyalStraightFlush)
            {
                SetHuangJiaTongHuaShunType();
            }
            else if (playerData.handtype == game.HandType.TypeStraightFlush)
            {
                SetTongHuaShunType();
            }
            else if (playerData.handtype == game.HandType.TypeFourKind)
            {
                SetJingGangType();
            }
            else if (playerData.handtype == game.HandType.TypeFullHouse)
            {
                SetHuLuType();
            }
            CreateResultPlayer();
        }
        else
        {
            //显示牌型
            SetFivePokerListActive(playerData);
            //显示Boosyouwin
            BossYouWin();
            CreateResultPlayer();
        }
    }

    /// <summary>
    /// 创建结果界面的玩家
    /// </summary>
    private void CreateResultPlayer()
    {
        for (int i = 0; i < PlayerInfoList.Count; i++)
        {
            // CalcSeatId combines the local player's seat with this player's seat to pick the
            // anchor in SixResultPlayerPointList that receives the role.
            int SeatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, PlayerInfoList[i].seat);
            GameObject role = Singleton<CommonFuncManager>.Instance.CreateNewRole(SixResultPlayerPointList[SeatId].transform, PlayerInfoList[i].imagedata, AnimationType.ANIMATION_IDLE);
            // Update finds the role by this exact name when it cleans up.
            role.name = "role";
            RoleAnimationControler roleAnimationControler = role.transform.GetComponent<RoleAnimationControler>();
            // Action 13 is the default, and action 512 replaces it when ismale is set;
            // ConfigPlayerActionManager turns each ID into an animation name.
            string animationName = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(13);
            if (PlayerInfoList[i].ismale)
            {
                animationName = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(512);
            }
            roleAnimationControler.PlayAnimation(animationName);
            GameObject headNull =
                role.transform.Find("Reference/Hips/Spine/camera_head").gameObject;
            headNull.SetActive(false);

            // Each seat anchor has its own role_camera. Its targetTexture is later placed on this
            // player's card, so the card shows the role as that camera renders it.
            GameObject roleCameraGo = SixResultPlayerPointList[SeatId].transform.FindChild("role_camera").gameObject;
            Camera roleCamera = roleCameraGo.transform.GetComponent<Camera>();
                
            GameObject playerInfoGo = Instantiate(PlayerInfoItem);
            // Setting transform.parent keeps the world transform, so the local position, scale and
            // rotation are reset next to place the item at the grid's origin.
            playerInfoGo.transform.parent = PlayerGridParent.transform;
            playerInfoGo.transform.localPosition = Vector3.zero;
            playerInfoGo.transform.localScale = Vector3.one;
            playerInfoGo.transform.localEulerAngles = Vector3.zero;
            // The grid is laid out again after every added item.
            PlayerGridParent.Reposition();
            playerInfoGo.SetActive(true);
            //显示玩家名称
            GameObject playerNameGo = playerInfoGo.transform.FindChild("name_label").gameObject;
            UILabel playerName = playerNameGo.transform.GetComponent<UILabel>();
            playerName.text = PlayerInfoList[i].displayname;
            //显示玩家图片
            GameObject roleTextureGo = playerInfoGo.transform.FindChild("role_texture").gameObject;
            UITexture roleTexture = roleTextureGo.transform.GetComponent<UITexture>();
            roleTexture.mainTexture = roleCamera.targetTexture;
        }
    }

    /// <summary>
    /// 显示赢家为Boss界面
    /// </summary>
    private void BossYouWin()
    {
         //播发音效
         MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(21);
         //播放特效
         BossYouWinGo.SetActive(true);
    }

    /// <summary>
    /// 同花顺
    /// </summary>
    private void SetTongHuaShunType()
    {
//        开始播放音效和动画特效
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(21);
        TonghuashunGo.SetActive(true);
    }

    /// <summary>
    /// 葫芦
    /// </summary>
    private void SetHuLuType()
    {
   //     开始播放音效和动画特效
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(19);
        HuluGo.SetActive(true);
    }

    /// <summary>
    /// 金刚
    /// </summary>
    private void SetJingGangType()
    {
    //    开始播放音效和动画特效
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(20);
        JingangGo.SetActive(true);
    }

    /// <summary>
    /// 皇家同花顺
    /// </summary>
    private void SetHuangJiaTongHuaShunType()
    {
        //    开始播放音效和动画特效
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(18);
        HuangjiaTonghuashunGo.SetActive(true);
    }

    /// <summary>
    /// 设置FivePokerList
    /// </summary>
    /// <param name="playerData"></param>
    private void SetFivePokerListActive(game.GameResultNtf.PlayerData playerData)
    {
        // With no type cards the method returns before FivePokerWidget is activated, so the card
        // row stays hidden.
        if (null == playerData.typecards || playerData.typecards.Count <= 0)
        {
            return;
        }
        FivePokerWidget.SetActive(true);
        for (int i = 0; i < playerData.typecards.Count; i++ )
        {
            // Card i goes into slot i; slots past typecards.Count keep whatever state they had.
            FivePokerList[i].gameObject.SetActive(true);
            string textureName = Singleton<ConfigPokerManager>.Instance.GetTextureNameByID(playerData.typecards[i]);
            // The texture is loaded from Resources under Textures/Poker using the name
            // ConfigPokerManager gives for the card ID. The as-cast yields null if that asset is
            // not a Texture.
            Texture texture = Resources.Load(string.Format("Textures/Poker/{0}", textureName)) as Texture;
            FivePokerList[i].mainTexture = texture;
        }
    }
}
