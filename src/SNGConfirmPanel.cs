/*
 * Confirmation dialog for signing up to an SNG room. Assigning MyRoomInfo shows the panel for a
 * non-null room, hides it for null, and fills the award, fee and coin labels. Sign-up asks the
 * server whether the player holds a ticket for the room. On success the player chooses between
 * using that item and paying coins; on any other result the coin entry request is sent directly.
 * Each coin entry starts a two-second lockout, counted down in Update, during which further
 * sign-up clicks do nothing.
 */
using UnityEngine;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.Unity;

using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Network.Cmd.Facade;


public class SNGConfirmPanel : MonoBehaviour
{

    public GameObject[] AwardParent;
    public UISprite RoomTypeSprite;
    public UILabel EntryFeeLabel;
    public UILabel ServiceFeeLabel;
    public UILabel CurrentCoinLabel;
    public GameObject CancelBtn;
    public GameObject SignUpBtn;

    public GameObject pop_boxcollider;

    /// <summary>
    /// Seconds left of the sign-up lockout. EnterRoomWithCoin sets it to 2 and every frame lowers
    /// it, so it goes negative while idle.
    /// </summary>
    private float DangBanTime = 0f;

    /// <summary>
    /// Item id from the last successful ticket reply, read later by the alert's use-item callback.
    /// </summary>
    private int TicktItemId = 0;

    private common.RoomInfo mRoomInfo;
    public common.RoomInfo MyRoomInfo
    {
        set
        {
            mRoomInfo = value;

            // Hiding runs OnDisable, which clears mRoomInfo again, so the refresh below then
            // returns early.
            gameObject.SetActive(mRoomInfo != null);

            RefreshConfirmPanel();
        }
        get
        {
            return mRoomInfo;
        }
    }

    void Awake()
    {
        // Done once in Awake, so button handlers are not reassigned each time the panel is shown.
        InitComponent();
        AddEvent();
    }

    void Start()
    {

    }

    private void Update()
    {
        DangBanTime -= Time.deltaTime;
    }

    void OnEnable()
    {
        NetworkAccessFacade.Instance.EvtQueryRoomTicketAck += Instance_EvtQueryRoomTicketAck;
    }

    private void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtQueryRoomTicketAck -= Instance_EvtQueryRoomTicketAck;
        // The ticket handler is removed at the same time, so a reply that arrives while the panel
        // is hidden is ignored.
        mRoomInfo = null;
    }

    private void InitComponent()
    {
    }

    private void AddEvent()
    {
        UIEventListener.Get(CancelBtn).onClick = OnCancelClick;
        UIEventListener.Get(SignUpBtn).onClick = OnSignUpClick;
    }

    private void OnCancelClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        gameObject.SetActive(false);
    }

    private void OnSignUpClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if (mRoomInfo == null)
        {
            return;
        }

        // A coin entry was sent less than two seconds ago.
        if(DangBanTime > 0)
        {
            return;
        }

        lobby.QueryRoomTicketReq req = new lobby.QueryRoomTicketReq();

        req.roomtype = mRoomInfo.basedata.roomtype;
        req.roomlevel = mRoomInfo.basedata.roomlevel;
        NetworkAccessFacade.Instance.SendQueryRoomTicketReq(req);
    }

    private void Instance_EvtQueryRoomTicketAck(lobby.QueryRoomTicketAck rsp)
    {
        // A zero result means a usable ticket exists. The alert's first callback spends the item;
        // the second pays coins instead.
        if (rsp.result == 0)
        {
            // 弹窗, 是否使用道具
            TicktItemId = rsp.itemid;
            TipBoxData tipBox = ConfigTipBoxManager.Instance.GetTipBox(10080, 0);
            AlertManager.Instance.ShowAlert(tipBox.Message, EnterRoomWithProp, EnterRoomWithCoin);
        }
        else
        {
            EnterRoomWithCoin();
        }
    }

    private void EnterRoomWithProp()
    {
        lobby.UseItemReq req = new lobby.UseItemReq();
        req.itemid = TicktItemId;
        NetworkAccessFacade.Instance.SendUseItemReq(req);
    }

    private void EnterRoomWithCoin()
    {
        lobby.EnterRoomReq req = new lobby.EnterRoomReq();

        req.roomlevel = mRoomInfo.basedata.roomlevel;
        req.roomtype = mRoomInfo.basedata.roomtype;
        NetworkAccessFacade.Instance.SendEnterRoomReq(req);

        // Only the coin path starts the lockout.
        DangBanTime = 2f;
    }

    public void RefreshConfirmPanel()
    {
        if(mRoomInfo == null)
        {
            return;
        }

        if (mRoomInfo.sngdata != null)
        {
            // Indexes award by AwardParent's length, so award must hold at least that many
            // entries.
            for (int i = 0; i < AwardParent.Length; i++)
            {
                common.RoomInfo.SNGData.Award award_data = mRoomInfo.sngdata.award[i];
                RefreshAwardItem(AwardParent[i], award_data);
            }

            EntryFeeLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.sngdata.entryfee);
            ServiceFeeLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.sngdata.servicefee);
            RoomTypeSprite.spriteName = GetSNGRoomSpriteName(mRoomInfo.basedata.roomlevel);
            RoomTypeSprite.MakePixelPerfect();
        }
        else
        {
            for (int i = 0; i < AwardParent.Length; i++)
            {
                AwardParent[i].SetActive(false);
            }

            // Without SNG data the awards are hidden and both fees read 0.
            EntryFeeLabel.text = 0 + string.Empty;
            ServiceFeeLabel.text = 0 + string.Empty;
            RoomTypeSprite.spriteName = string.Empty;
        }

        // The player's coin count is refreshed in both branches.
        CurrentCoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(PlayerInfoManager.Instance.UserInfo.currencydata.coin);
    }

    public string GetSNGRoomSpriteName(int roomLevel)
    {
        string spriteName = "sng_baoming_";
        // Only the last digit picks the suffix: level 23 gives remainder 3 and
        // "sng_baoming_zhongji". Remainders 0 and 7 to 9, and negative levels, return the bare
        // prefix.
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

    private void RefreshAwardItem(GameObject award, common.RoomInfo.SNGData.Award data)
    {
        award.SetActive(true);

        Transform tranCache = award.transform;
        UILabel coinLabel = tranCache.Find("sng_coin_label").GetComponent<UILabel>();
        UILabel pointLabel = tranCache.Find("sng_point_label").GetComponent<UILabel>();
        coinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(data.coin);
        // Point count followed by configured text 39.
        pointLabel.text = string.Format("{0}{1}", data.sngpoint, ConfigTxtManager.Instance.getTxtById(39));
    }

    private string GetRankString(int rank)
    {
        string strRank = rank + string.Empty;
        // The suffix comes from the last digit: 21 gives "21st." and 4 gives "4" with no suffix.
        int remainder = rank % 10;
        switch (remainder)
        {
            case 1:
                strRank += "st.";
                break;
            case 2:
                strRank += "nd.";
                break;
            case 3:
                strRank += "rd.";
                break;
            default:
                break;
        }
        return strRank;
    }
}
