/*
 * Pop-up showing live sit-and-go status: coin and point awards for first and second place, the
 * number of players still in the game, and the current and next blinds. InitSaiKuangData fills the
 * labels from the room info and the passed game record, and clicking the background closes the
 * panel.
 */
using Framework;
using UnityEngine;

public class SngSaiKuangPanel : MonoBehaviour
{

    public UILabel FristAwardCoinLanel;
    public UILabel SecondAwardCoinLanel;

    public UILabel FristAwardDianLanel;
    public UILabel SecondAwardDianLanel;

    public UILabel ShengyuPlayerLabel;
    public UILabel NowMangZhuLabel;
    public UILabel NextMangZhuLabel;

    public GameObject BackgroundButton;
    public GameUIControl mGameUIControl;

    float ActiveTime = 3f;

    void Start()
    {
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(this.gameObject);
        UIEventListener.Get(BackgroundButton).onClick = new UIEventListener.VoidDelegate(OnExitButtonClick);
    }

    void Update()
    {
        ActiveTime -= Time.deltaTime;
    }

    public void InitSaiKuangData(Assets.Scripts.Datas.GameDatas.GameRecordData gameData)
    {
        //大奖
        if (null != Singleton<GameInfoManager>.Instance.RoomInfo.sngdata && null != Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award && 2 <= Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award.Count)
        {
            FristAwardCoinLanel.text = string.Format("{0}", CommonFuncManager.Instance.GetSimpleCoinString(Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award[0].coin));
            SecondAwardCoinLanel.text = string.Format("{0}", CommonFuncManager.Instance.GetSimpleCoinString(Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award[1].coin));

            FristAwardDianLanel.text = string.Format("{0}", Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award[0].sngpoint);
            SecondAwardDianLanel.text = string.Format("{0}", Singleton<GameInfoManager>.Instance.RoomInfo.sngdata.award[1].sngpoint);
        }

        ShengyuPlayerLabel.text =string.Format("{0}",gameData.SngGamingPlayerCount);
        // Shown as the Sb value, a slash, then the Bb value, for example 50/100, with each value
        // passed through GetSimpleCoinString.
        NowMangZhuLabel.text = string.Format("{0}/{1}",
            CommonFuncManager.Instance.GetSimpleCoinString(gameData.SngCurrentSbChips),
            CommonFuncManager.Instance.GetSimpleCoinString(gameData.SngCurrentBbChips)
            );
        NextMangZhuLabel.text = string.Format("{0}/{1}",
            CommonFuncManager.Instance.GetSimpleCoinString(gameData.SngNextSbChips),
            CommonFuncManager.Instance.GetSimpleCoinString(gameData.SngNextBbChips)
            );
    }
    /// <summary>
    /// Closing turns off the pop panel's blocking collider before destroying this panel, the same
    /// steps as the watch action on the result panel.
    /// </summary>
    void OnExitButtonClick(GameObject go)
    {
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }

}
