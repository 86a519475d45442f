/*
 * Pop-up panel for one player that shows the player's display name, fills a grid with EmoListData
 * entries, and offers buttons to query the player's info, send chips, or close. InitData must be
 * called after the panel is created to set the player and the two countdowns. After that,
 * UpdateHudongTime runs every frame, counts both timers down, and locks or unlocks the grid items
 * and the chip button. Each action sends its request through NetworkAccessFacade, turns off the
 * pop-panel collider on the parent GameUIControl, and destroys the panel at once.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using common;
using lobby;
using game;

public class BiaoqingHudongPanel : MonoBehaviour
{
    public GameObject CloseButton = null;
    public GameObject ChakanZiliaoButton = null;
    public GameObject ZengsongChipButton = null;
    public UILabel NameLanel = null;
    public GameObject BiaoqingGrid = null;
    /// <summary>
    /// Target player. InitData sets it, and the click handlers read its seat or display name.
    /// </summary>
    private PlayerInfo mPlayerInfo = null;
    /// <summary>
    /// Seconds left before the grid items can be clicked. It is decremented every frame and may go
    /// below zero, because only its sign is checked.
    /// </summary>
    private float HudongBiaoqingTime = 0;
    /// <summary>
    /// Seconds left before the chip button unlocks. Apart from sngdata rooms, it is handled the
    /// same way as HudongBiaoqingTime.
    /// </summary>
    private float PresentChipTime = 0;
    private GameUIControl mGameUIControl = null;

    void Start()
    {
        // The click handlers depend on this lookup succeeding, so the panel must be placed
        // somewhere under a GameUIControl.
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(this.gameObject);
        InitComponent();
        UIEventListener.Get(ChakanZiliaoButton).onClick = OnChakanZiliaoButtonClick;
        UIEventListener.Get(ZengsongChipButton).onClick = OnZengsongChipButtonClick;
        UIEventListener.Get(CloseButton).onClick = OnCloseButtonClick;


    }

    void Update()
    {
        UpdateHudongTime();
    }

    private void InitComponent()
    {
        // In a room with sngdata, the chip button starts disabled with the cd-time sprite.
        // UpdateHudongTime keeps it disabled from then on.
        if (GameInfoManager.Instance.RoomInfo.sngdata != null)
        {
           UIButton button= ZengsongChipButton.transform.GetComponent<UIButton>();
           UISprite sprite = ZengsongChipButton.transform.GetComponent<UISprite>();
           button.isEnabled = false;
           button.normalSprite = "poplist_btn_friends_cd time";
           sprite.spriteName = "poplist_btn_friends_cd time";
        }
    }

    public void InitData(PlayerInfo player, float presentChipTime, float HudongTime)
    {
        mPlayerInfo = player;
        NameLanel.text = mPlayerInfo.displayname;
        // The filter uses the local player's ismale flag, not the target player's. When ismale is
        // set, IDs in [2000, 2500) are kept; otherwise IDs of 2500 and up are kept. For example,
        // 2499 appears only for ismale, 2500 only otherwise, and IDs below 2000 never appear.
        for (int i = 0; i < ConfigEmoListDataManager.Instance.EmoListDataList.Count; i++)
        {
            if (PlayerInfoManager.Instance.PlayerInfo.ismale)
            {
                if (ConfigEmoListDataManager.Instance.EmoListDataList[i].ID >= 2000 && ConfigEmoListDataManager.Instance.EmoListDataList[i].ID < 2500)
                {
                    this.AddBiaoqingItem( ConfigEmoListDataManager.Instance.EmoListDataList[i]);
                }
            }
            else
            {
                if (ConfigEmoListDataManager.Instance.EmoListDataList[i].ID >= 2500)
                {
                   this.AddBiaoqingItem(ConfigEmoListDataManager.Instance.EmoListDataList[i]);
                }
            }
        }
        // Until InitData runs, both countdowns stay at 0, so every frame shows all items as
        // available.
        PresentChipTime = presentChipTime;
        HudongBiaoqingTime = HudongTime;
    }

    private void UpdateHudongTime()
    {
        PresentChipTime -= Time.deltaTime;
        HudongBiaoqingTime -= Time.deltaTime;

        // Every grid child must have a not_use_sprite child that holds a label with a UILabel. If
        // any child lacks it, this loop throws.
        for (int i = 0; i < BiaoqingGrid.transform.childCount; i++)
        {
            Transform HudongBiaoqingItem = BiaoqingGrid.transform.GetChild(i);
            Transform cdTimeSprite = HudongBiaoqingItem.FindChild("not_use_sprite");
            Transform cdTimeLabel = cdTimeSprite.FindChild("label");
            UILabel label = cdTimeLabel.GetComponent<UILabel>();
            UIButton button = HudongBiaoqingItem.GetComponent<UIButton>();
            if (HudongBiaoqingTime > 0)
            {
                cdTimeSprite.gameObject.SetActive(true);
                // The cast truncates, so 3.7 seconds left shows "3". During the final fraction of
                // a second the label shows "0" while the items are still locked.
                label.text = string.Format( "{0}",(int)HudongBiaoqingTime);
                button.isEnabled = false;
            }
            else
            {
                cdTimeSprite.gameObject.SetActive(false);
                button.isEnabled = true;
            }
        }

        // In sngdata rooms the button is only kept disabled, and its countdown sprite and label
        // are left as they are.
        if (GameInfoManager.Instance.RoomInfo.sngdata != null)
        {
           UIButton button =  ZengsongChipButton.transform.GetComponent<UIButton>();
           button.isEnabled = false;
        }
        else
        {
            // Otherwise the button shows the cd-time sprite with a seconds label while
            // PresentChipTime is positive, and switches to the zengsong_up sprite once it reaches
            // zero or below.
            Transform cdTimeSprite = ZengsongChipButton.transform.FindChild("no_use_sprite");
            Transform cdTimeLabel = cdTimeSprite.transform.FindChild("label");
            UILabel label = cdTimeLabel.GetComponent<UILabel>();
            UIButton button = ZengsongChipButton.transform.GetComponent<UIButton>();
            UISprite sprite = ZengsongChipButton.transform.GetComponent<UISprite>();
            if (PresentChipTime > 0)
            {
                cdTimeSprite.gameObject.SetActive(true);
                label.text = string.Format("{0}", (int)PresentChipTime);
                button.isEnabled = false;
                button.normalSprite = "poplist_btn_friends_cd time";
                sprite.spriteName = "poplist_btn_friends_cd time";
            }
            else
            {
                button.isEnabled = true;
                cdTimeSprite.gameObject.SetActive(false);
                button.normalSprite = "poplist_btn_friends_zengsong_up";
                sprite.spriteName = "poplist_btn_friends_zengsong_up";
            }
        }
    }

    /// <summary>
    /// Loads the biaoqing_item prefab from Resources and parents it to the grid. The local
    /// position, scale and rotation are reset so the item sits relative to the grid. The item's
    /// Icon becomes its sprite name, and its ID becomes the GameObject name.
    /// </summary>
    private void AddBiaoqingItem(EmoListData emoData)
    {
        UnityEngine.Object ob = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefab/PopWidget/GameItem/biaoqing_item") as GameObject;
        GameObject biaoqingItem = (GameObject)UnityEngine.Object.Instantiate(ob) as GameObject;
        biaoqingItem.transform.parent = BiaoqingGrid.transform;
        biaoqingItem.transform.localPosition = Vector3.zero;
        biaoqingItem.transform.localScale = Vector3.one;
        biaoqingItem.transform.localEulerAngles = Vector3.zero;
        // OnBaioqingItemClick parses this name back into the emotion ID, so renaming the item
        // breaks that click.
        biaoqingItem.name = string.Format("{0}", emoData.ID);

       GameObject sprite =  biaoqingItem.transform.FindChild("biaoqing_sprite").gameObject;
       UISprite spritre1= sprite.gameObject.transform.GetComponent<UISprite>();
       spritre1.spriteName = emoData.Icon;

        UIEventListener.Get(biaoqingItem).onClick = OnBaioqingItemClick;
     
    }

    void OnBaioqingItemClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // int.Parse throws on a non-numeric name, so only items named by AddBiaoqingItem may route
        // here.
        int biaoqingID = int.Parse(go.name);
        Debug.Log("biaoqingID=" + biaoqingID);
        EmotionReq data = new EmotionReq();
        data.emotionid = biaoqingID;
        // The request pairs the chosen emotion ID with the target player's seat.
        data.seat = mPlayerInfo.seat;
        NetworkAccessFacade.Instance.SendEmotionReq(data);
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        // DestroyImmediate removes the panel during this click, so nothing on it may be touched
        // afterwards.
        DestroyImmediate(this.gameObject);
    }
    void OnChakanZiliaoButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        QueryUserInfoReq data = new QueryUserInfoReq();
        data.displayname = mPlayerInfo.displayname;
        NetworkAccessFacade.Instance.SendQueryUserInfoReq(data);
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }
    void OnZengsongChipButtonClick(GameObject go)
    {
        // Unlike the emotion and info handlers, this one plays no sound. The target is identified
        // by display name.
        PresentChipReq data = new PresentChipReq();
        data.displayname = mPlayerInfo.displayname;
        NetworkAccessFacade.Instance.SendPresentChipReq(data);
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Closes the panel without sending any request.
    /// </summary>
    void OnCloseButtonClick(GameObject go)
    {
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }
}
