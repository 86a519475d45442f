/*
 * Drives one row of a ranking list: it shows a player's rank, VIP badge, name and score, and it
 * sends the row's user info requests to the server. The owning RankPanel calls SetRankItem to fill
 * the row. The row finds that panel in its parents in Start and uses it for clicks and for the
 * current-week flag. Selection is shared through GameInfoManager: a click hands the row to
 * RankItemChoose, and every enabled row listens to OnRankItemChangeState to show its highlight
 * masks only when the row passed in is itself. The static RankPanel.isInit flag lets only one
 * rank-1 row be preselected on fill.
 */
using Assets.Scripts.Manager.Common;
using Framework;
using Framework.UI;
using UnityEngine;

public class RankItem : MonoBehaviour
{
    /// <summary>
    /// 角色图集
    /// </summary>
    public UIAtlas PublicAtlas;

    private UILabel mRankPosition;        //排名
    private UISprite mVipSprite;          //VIP
    private UILabel mName;                //名字
    private UILabel mRankPoint;           //分数
    private GameObject mGetAwardButton;       //领取按钮
    private UISprite mRankSprite123;      //排行sprite

    private UISprite mFengexianSprite;    //分割线精灵
    private GameObject mLookPlayerInforBtn;     //查看资料按钮
    /// <summary>
    /// Two highlight masks that are always shown or hidden together and always get the same sprite
    /// name.
    /// </summary>
    private UISprite[] mChooseSprite;          //选中时遮罩


    /// <summary>
    /// Found in Start, so the click handlers and the change-state callback rely on Start having
    /// run.
    /// </summary>
    private Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel mRankPanel;
    /// <summary>
    /// Set only by SetRankItem; clicks read userid from it, so a row must be filled before it is
    /// clicked.
    /// </summary>
    private lobby.GetRankListAck.RankItem data;
    /// <summary>
    /// The list position passed to SetRankItem, sent back as req.pos in user info requests.
    /// </summary>
    private int mPos { get; set; }

    public RankItem()
    {

    }

    void Awake()
    {
        // The array must exist before InitComponet stores the two mask sprites into it.
        mChooseSprite = new UISprite[2];
        InitComponet();
    }

    void Start()
    {
        // The search starts from the parent, so the panel can be any ancestor above the list
        // container.
        mRankPanel = NGUITools.FindInParents<Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel>(transform.parent);
        AddBtnEvent();
    }

    void OnEnable()
    {
        // Subscribing only while enabled means hidden rows neither react to selection nor stay
        // referenced by the manager.
        Singleton<GameInfoManager>.Instance.OnRankItemChangeState += RankItem_EvtNotify;
    }

    void OnDisable()
    {
        Singleton<GameInfoManager>.Instance.OnRankItemChangeState -= RankItem_EvtNotify;
    }

    /// <summary>
    /// 集中管理组件
    /// </summary>
    private void InitComponet()
    {
        mRankPosition = transform.Find("rank_label").GetComponent<UILabel>();
        mVipSprite = transform.Find("vip_sprite").GetComponent<UISprite>();
        mName = transform.Find("player_name_label").GetComponent<UILabel>();
        mRankPoint = transform.Find("dianshu_label").GetComponent<UILabel>();

        mRankSprite123 = transform.Find("rank123_sprite").GetComponent<UISprite>();
        mGetAwardButton = transform.Find("lingjiang_button").gameObject;
        mFengexianSprite = transform.Find("fengexian_sprite").GetComponent<UISprite>();
        mLookPlayerInforBtn = transform.Find("chakanziliao_button").gameObject;
        mChooseSprite[0] = transform.Find("choose_gameobject/choose_sprite1").GetComponent<UISprite>();
        mChooseSprite[1] = transform.Find("choose_gameobject/choose_sprite2").GetComponent<UISprite>();

        // Rows start unselected until a click or the rank-1 preselection in SetRankItem shows the
        // masks.
        SetChooseShow(false);
    }

    /// <summary>
    /// 给RankItem中的子控件添加事件
    /// </summary>
    private void AddBtnEvent()
    {
        UIEventListener.Get(gameObject).onClick = OnRankItemClick;
        UIEventListener.Get(mLookPlayerInforBtn).onClick = OnPlayerInforBtnClick;
        UIEventListener.Get(mGetAwardButton).onClick = OnAwardBtnClick;
    }

    /// <summary>
    /// 子控件点击事件
    /// </summary>
    /// <param name="go"></param>
    private void OnRankItemClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // Requests the image data for this row's user, using the panel's current list type.
        SendGetUserInfoMsg(Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel.type, lobby.GetRankListUserInfoReq.Type.USER_IMAGE);

        // Tells the panel whether the clicked row is the local player, compared by userid.
        if (data.userid.Equals(Singleton<PlayerInfoManager>.Instance.UserInfo.userid))
        {
            mRankPanel.ClickItemIsMySelf = true;
        }
        else
        {
            mRankPanel.ClickItemIsMySelf = false;
        }
        mRankPanel.SetPlayerInfoPanel(data);
        // Hands this row to the manager; the highlight change itself happens in
        // RankItem_EvtNotify.
        Singleton<GameInfoManager>.Instance.RankItemChoose(this);
    }

    /// <summary>
    /// 查看玩家信息点击事件
    /// </summary>
    /// <param name="go"></param>
    private void OnPlayerInforBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        SendGetUserInfoMsg(Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel.type, lobby.GetRankListUserInfoReq.Type.USER_DATA);
    }

    /// <summary>
    /// 查看排行榜奖励
    /// </summary>
    /// <param name="go"></param>
    private void OnAwardBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        mRankPanel.PopRankAwardPanel();
    }
    #region 事件监听
    /// <summary>
    /// 事件回调
    /// </summary>
    /// <param name="item"></param>
    private void RankItem_EvtNotify(RankItem item)
    {
        // Each subscribed row gets the chosen row; only that row shows its masks and every other
        // row hides its own.
        if (item.Equals(this))
        {
            SetChooseShow(true);
            // The mask sprite follows the panel's current-week flag at the moment of selection.
            SetRankItemChoose(mRankPanel.IsCurrentWeek);
            return;
        }
        SetChooseShow(false);
    }
    #endregion
    #region 方法
    private void SetChooseShow(bool isShow)
    {
        foreach (var spr in mChooseSprite)
        {
            spr.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// 设置点击改变状态
    /// </summary>
    /// <param name="isCurrent"></param>
    private void SetRankItemChoose(bool isCurrent)
    {
        //根据服务器返回数据，更改两个选中状态遮罩图片
        string name = string.Empty;
        // True selects xuanzhong2_btn_paihang and false selects xuanzhong1_btn_paihang, for both
        // masks.
        if (isCurrent)
        {
            name = "xuanzhong2_btn_paihang";
        }
        else
        {
            name = "xuanzhong1_btn_paihang";
        }

        foreach (var spr in mChooseSprite)
        {
            spr.spriteName = name;
        }
    }


    /// <summary>
    /// 设置item显示
    /// </summary>
    /// <param name="data"></param>
    /// <param name="type">排行榜类型</param>
    /// <param name="pos">自己排行</param>
    public void SetRankItem(lobby.GetRankListAck.RankItem data, int type, int pos)
    {
        // A null record returns at once and leaves the row's earlier contents and data as they
        // were.
        if (data == null)
            return;

        // List types above 101 swap the divider sprite; at 101 or below it is left as it is.
        if (type > 101)
            mFengexianSprite.spriteName = "poplist_friends_text_fenjiexianb";

        this.data = data;

        mPos = pos;

        mVipSprite.atlas = PublicAtlas;
        // The badge is hidden for vip 0, but its sprite name is still set from GetVIPSpriteName.
        mVipSprite.gameObject.SetActive(data.vip > 0);
        mVipSprite.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(data.vip);


        //积分
        mRankPoint.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(data.value);

        mName.text = data.displayname;
        // Ranks above 3 show the number as text; ranks 1 to 3 show a medal sprite and hide the
        // number.
        if (data.rank > 3)
        {
            mRankSprite123.gameObject.SetActive(false);
            mRankPosition.text = data.rank.ToString();
            mRankPosition.gameObject.SetActive(true);
        }
        else
        {
            if (data.rank == 1)
                mRankSprite123.spriteName = "public_text_1st";
            else if (data.rank == 2)
                mRankSprite123.spriteName = "public_text_2nd";
            else if (data.rank == 3)
                mRankSprite123.spriteName = "public_text_3rd";

            // Resizes the sprite to the native size of the medal image just chosen.
            mRankSprite123.MakePixelPerfect();
            mRankSprite123.gameObject.SetActive(true);
            mRankPosition.gameObject.SetActive(false);
        }

        //领取按钮显示控制
        if (data.rank >= 1 && data.rank <= 3 && type == 4)
        {
            // Only ranks 1 to 3 on list type 4 show the award button, so rank 2 with type 4 shows
            // it and rank 2 with type 5 hides it.
            mGetAwardButton.SetActive(true);
        }
        else
        {
            mGetAwardButton.SetActive(false);
        }

        //选中状态处理
        if (data.rank == 1 && !Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel.isInit)
        {
            // The first rank-1 row filled while RankPanel.isInit is false is preselected. Setting
            // the static flag stops later rank-1 rows from also being preselected until the flag
            // is cleared.
            SetChooseShow(true);
            // Uses the static list type here instead of IsCurrentWeek: types below 101 get the
            // xuanzhong2 mask.
            SetRankItemChoose(Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel.type < 101 ? true : false);
            Assets.Scripts.Scenes.Main.PopWidget.Rank.RankPanel.isInit = true;

        }
        else
        {
            SetChooseShow(false);
        }

    }
    /// <summary>
    /// 发送信息
    /// </summary>
    /// <param name="list_type"></param>
    /// <param name="req_type"></param>
    private void SendGetUserInfoMsg(int list_type, lobby.GetRankListUserInfoReq.Type req_type)
    {
        // The request identifies the row by list type, request kind, list position and the row's
        // userid.
        lobby.GetRankListUserInfoReq req = new lobby.GetRankListUserInfoReq();
        req.ranklisttype = list_type;
        req.type = req_type;
        req.pos = mPos;
        req.userid = data.userid;
        Singleton<Assets.Scripts.Network.Cmd.Facade.NetworkAccessFacade>.Instance.SendGetRankListUserInfoReq(req);
    }
    #endregion
}
