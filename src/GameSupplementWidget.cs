/*
 * Lets the player top up table chips from their coin balance with a slider, and sends the chosen
 * amount to the server. Start first caches the child components and the GameUIControl two levels
 * up. It then computes the allowed range and fills the labels, and only after that wires the
 * buttons and the slider, because the handlers read those cached fields. The range setup and the
 * slider handler share mCurrentMinCoin, mCurrentMaxCoin and mCurrentSupplementCoin, and the
 * supplement button sends whatever the last of these holds.
 */
using DG.Tweening;
using Framework;
using UnityEngine;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;

public class GameSupplementWidget : MonoBehaviour
{

    public UIButton CancelButton;
    public UIButton SupplementButton;

    private GameUIControl gameUIControl;

    //组件
    private UISlider mSlider;
    private UILabel mMinJoinLabel;
    private UILabel mMaxJoinLabel;
    private UILabel mOwnerCoinLabel;
    private UILabel mSupplementCoinLabel;

    /// <summary>
    /// Lower bound of the range, never negative and never above the player's coins; set once in
    /// InitSupplementLabels.
    /// </summary>
    private long mCurrentMinCoin ;//当前能补充的最小值
    private long mCurrentMaxCoin ;//当前能补充 的最大值
    /// <summary>
    /// Amount sent on confirm; it starts equal to mCurrentMinCoin, so confirming without moving the
    /// slider sends the minimum.
    /// </summary>
    private long mCurrentSupplementCoin ;//当前补充的钱数

    void Start()
    {
        // Must run first: InitSupplementLabels writes into the labels, and AddEvent registers on
        // the slider that this call looks up.
        InitComponent();
        InitSupplementLabels();
        AddEvent();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCancelButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        CloseWidget();
    }

    private void OnSupplementButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        game.ExchangeChipsReq req = new game.ExchangeChipsReq();
        req.coin = mCurrentSupplementCoin;
        NetworkAccessFacade.Instance.SendExchangeChipsReq(req);

        // Hides the widget instead of destroying it, unlike CloseWidget; the pop panel collider is
        // switched off on both paths.
        gameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseWidget()
    {
        gameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(gameObject);
    }

    #region 初始化

    private void InitComponent()
    {
        mSlider = transform.Find("main_sprite/supplement_slider").GetComponent<UISlider>();
        mMinJoinLabel = transform.Find("main_sprite/minimum_sprite/minimum_label").GetComponent<UILabel>();
        mMaxJoinLabel = transform.Find("main_sprite/maximum_sprite/maximum_label").GetComponent<UILabel>();
        mOwnerCoinLabel = transform.Find("main_sprite/owner_coin_label/owner_coin_sprite/label").GetComponent<UILabel>();
        mSupplementCoinLabel = transform.Find("supplement_sprite/label").GetComponent<UILabel>();

        // Assumes the widget sits exactly two transform levels below the object holding
        // GameUIControl.
        var gameUIContrl = transform.parent.parent;
        gameUIControl = gameUIContrl.GetComponent<GameUIControl>();
    }

    private void AddEvent()
    {
        UIEventListener.Get(CancelButton.gameObject).onClick = OnCancelButtonClick;
        UIEventListener.Get(SupplementButton.gameObject).onClick = OnSupplementButtonClick;

        EventDelegate.Add(mSlider.onChange, OnSliderBarChange);
    }

    #region 滑动条

    /// <summary>
    /// 滑动条改变的事件
    /// </summary>
    private void OnSliderBarChange()
    {
        // Maps the slider value 0..1 linearly onto the range; e.g. min 200, max 1000 and value
        // 0.57 give 200 + 456 = 656.
        mCurrentSupplementCoin = mCurrentMinCoin + (long)((mCurrentMaxCoin - mCurrentMinCoin)*UIProgressBar.current.value);
        //校正数字为10的整数倍（四舍五入），例 857=860
        long s = (mCurrentSupplementCoin % 10);
        // Remainders 0-4 round down, while 5-9 become negative so the subtraction rounds up: 656
        // has s = 6, which becomes -4, and 656 + 4 = 660.
        s = s < 5 ? s : s - 10;
        mCurrentSupplementCoin -= s;
        // Rounding can leave the range, e.g. max 855 at a full slider rounds to 860, so the value
        // is clamped back into [min, max].
        mCurrentSupplementCoin = System.Math.Max(mCurrentMinCoin, System.Math.Min(mCurrentMaxCoin, mCurrentSupplementCoin));

        mSupplementCoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mCurrentSupplementCoin);
    }

    private void InitSupplementLabels()
    {
        //拥有的金钱数
        long ownerCoin = PlayerInfoManager.Instance.UserInfo.currencydata.coin;
        long haveChips = PlayerInfoManager.Instance.PlayerInfo.chips;

        mOwnerCoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(ownerCoin);

        // The need is the room's take-in limit minus the chips already held, floored at 0 and
        // capped by the owned coins; e.g. limit 1000, chips 300 and coins 500 give 700, capped to
        // 500.
        long min = GameInfoManager.Instance.RoomInfo.basedata.mintakechips - haveChips;
        if (min < 0) min = 0;
        mCurrentMinCoin = min <= ownerCoin ? min : ownerCoin; //为最小值


        long max = GameInfoManager.Instance.RoomInfo.basedata.maxtakechips - haveChips;
        if (max < 0) max = 0;
        mCurrentMaxCoin = max <= ownerCoin ? max : ownerCoin; //为最大值


        //更具房间的类型来判定判定能补充的最大最小值
        if (PlayerInfoManager.Instance.CustomTableInfo != null)
        {
            // A custom table replaces both room bounds with its minhold and maxhold, using the
            // same floor and cap.
            min = PlayerInfoManager.Instance.CustomTableInfo.minhold - haveChips;
            if (min < 0) min = 0;
            mCurrentMinCoin = min <= ownerCoin ? min : ownerCoin; //为最小值

            max = PlayerInfoManager.Instance.CustomTableInfo.maxhold - haveChips;
            if (max < 0) max = 0;
            mCurrentMaxCoin = max <= ownerCoin ? max : ownerCoin; //为最大值
        }

        // The label and the sent amount start at the minimum until the slider reports a change.
        mCurrentSupplementCoin = mCurrentMinCoin;
        mMinJoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mCurrentMinCoin);
        mMaxJoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mCurrentMaxCoin);
        mSupplementCoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mCurrentSupplementCoin);
    }

    #endregion
    #endregion
}
