/*
 * One room entry in the SNG lobby grid. Assigning MyRoomInfo redraws the name sprite, player
 * count, fees and awards; the room panel supplies both the room data and the shared confirm panel.
 * Clicking sign-up passes the room to that confirm panel, which then shows it. Disabling the item
 * closes the confirm panel and drops the reference.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

public class SNGItem : MonoBehaviour
{
    public UISprite NameSprite;
    public UILabel OnlineCountLabel;
    public GameObject[] AwardParent;
    public UILabel PayCount;
    public GameObject OpenSignUpBtn;


    private common.RoomInfo mRoomInfo;

    /// <summary>
    /// Set by SNGRoomPanel before MyRoomInfo; the click handler uses it without a null check.
    /// </summary>
    public SNGConfirmPanel mSNGConfirmPanel { get; set; }

    public common.RoomInfo MyRoomInfo
    {
        set
        {
            mRoomInfo = value;
            // Refreshes at once, so the value must be non-null, because RefreshSNGItem reads
            // basedata and dynamicdata without checks.
            RefreshSNGItem();
        }
        get
        {
            return mRoomInfo;
        }
    }

    void Awake()
    {

        InitComponent();
        AddEvent();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        if (mSNGConfirmPanel != null)
        {
            mSNGConfirmPanel.MyRoomInfo = null;
            mSNGConfirmPanel = null;
        }
    }

    void Start()
    {

    }

    private void Update()
    {

    }

    private void InitComponent()
    {

    }

    private void AddEvent()
    {

        UIEventListener.Get(OpenSignUpBtn).onClick = OnSignUpBtnClick;
    }

    public void RefreshSNGItem()
    {
        bool IsChinese = Localization.language.Equals("Chinese");

        NameSprite.spriteName = GetSNGRoomSpriteName(mRoomInfo.basedata.roomlevel);

        // In Chinese a suffix follows the player count; other languages show only the number.
        OnlineCountLabel.text = mRoomInfo.dynamicdata.usercount + (IsChinese ? "人" : string.Empty);

        if (mRoomInfo.sngdata != null)
        {
            // Shown as the formatted entry fee, a plus sign, then the formatted service fee.
            PayCount.text = CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.sngdata.entryfee) + "+"
            + CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.sngdata.servicefee);

            // Loops over the award list, so AwardParent must have at least as many slots. Without
            // SNG data the fee and award labels keep their earlier text.
            for (int i = 0; i < mRoomInfo.sngdata.award.Count; i++)
            {
                common.RoomInfo.SNGData.Award award = mRoomInfo.sngdata.award[i];
                AwardParent[i].transform.Find("award_sprite/award_label").GetComponent<UILabel>().text = CommonFuncManager.Instance.GetSimpleCoinString(award.coin);
                AwardParent[i].transform.Find("coin_sprite/coin_label").GetComponent<UILabel>().text =
                    string.Format("/{0}{1}", award.sngpoint, ConfigTxtManager.Instance.getTxtById(39));
            }
        }
    }

    public string GetSNGRoomSpriteName(int roomLevel)
    {
        string spriteName = "sng_dating_icon_";
        // Same last-digit rule as the confirm panel's version but with the lobby icon prefix:
        // level 15 gives "sng_dating_icon_zhuoyue".
        int remainder = roomLevel % 10;
        switch (remainder)
        {
            case 1:
                spriteName += "cainiao";
                break;
            case 2:
                spriteName += "xinshou";
                break;
            case 3:
                spriteName += "zhongji";
                break;
            case 4:
                spriteName += "gaoji";
                break;
            case 5:
                spriteName += "zhuoyue";
                break;
            case 6:
                spriteName += "dashi";
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            default:
                break;
        }
        return spriteName;
    }

    private void OnSignUpBtnClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if (mRoomInfo == null)
        {
            return;
        }

        // The confirm panel's setter activates that panel and fills its labels.
        mSNGConfirmPanel.MyRoomInfo = mRoomInfo;
    }

}
