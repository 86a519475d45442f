/*
 * Shown after a heads-up loss, it offers going back to the main scene or replaying the challenge,
 * either by paying coins or after a reward video finishes. Start wires the buttons and shows the
 * coin price from the stored result notice. SetDataInfo is called from outside to set the message
 * by loss count. The reward-video handler is registered only while the panel is enabled, and both
 * replay paths send a ReHeadsUpReq and then destroy the panel.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using UnityEngine;

public class HeadsupLosePanel : MonoBehaviour
{

    public GameObject BackButton;
    public GameObject WatchAdButton;
    public GameObject AgainWithCoinButton;

    public UILabel InfoLabel;

    void Start()
    {
        UIEventListener.Get(BackButton).onClick = OnBackButtonClick;
        UIEventListener.Get(WatchAdButton).onClick = OnWatchAdButtonClick;
        UIEventListener.Get(AgainWithCoinButton).onClick = OnAgainWithCoinButtonClick;

        var s = AgainWithCoinButton.transform.FindChild("coin_count_label").GetComponent<UILabel>();
        // The price shown is the loss data's coin amount from the last recorded heads-up result.
        s.text = string.Format("{0}", GameInfoManager.Instance.HeadsUpResultNtfRecord.gamedata.lossdata.coins);

    }

    private void OnEnable()
    {
        // Paired with OnDisable so a hidden or destroyed panel no longer receives the callback;
        // DestroyImmediate in either replay path triggers the removal.
        EventBindingManager.Instance.EvtShowRewardVideoSuccess += OnShowRewardVideoSuccess;
    }

    private void OnDisable()
    {
        EventBindingManager.Instance.EvtShowRewardVideoSuccess -= OnShowRewardVideoSuccess;
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// 设置数据，用来判断输了几次
    /// </summary>
    public void SetDataInfo(int LoseTime)
    {
        // The girl named in the message is the one whose id was stored when the challenge was
        // confirmed.
        lobby.QueryShowGirlIDAck.GirlData topStatueGirlData = MonoSingletonAsGameObject<ShowGirlTextureManager>
                .Instance.GetGirlDataByGirlId(GameInfoManager.Instance.NextUnlockHeadsupGirlId);

        // Only counts 1 and 2 set the message; any other count leaves InfoLabel as it was, but the
        // ad button is still hidden.
        if (LoseTime == 1)
        {
            InfoLabel.text = string.Format(Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(713), topStatueGirlData.name);
        }
        else if (LoseTime == 2)
        {
            InfoLabel.text = string.Format(Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(714), topStatueGirlData.name);
            // On the second loss the coin button moves to x = 50 and keeps its y and z.
            AgainWithCoinButton.transform.localPosition = new Vector3(50, AgainWithCoinButton.transform.localPosition.y,
                AgainWithCoinButton.transform.localPosition.z);
        }

        WatchAdButton.SetActive(false);
    }



    void OnBackButtonClick(GameObject go)
    {
        Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
    }

    void OnWatchAdButtonClick(GameObject go)
    {
    }

    /// <summary>
    /// 用金币再挑战一次
    /// </summary>
    void OnAgainWithCoinButtonClick(GameObject go)
    {
        game.ReHeadsUpReq req = new game.ReHeadsUpReq();
        // Mode 1 marks the coin-paid replay; the ad path sends mode 2.
        req.mode = 1;
        NetworkAccessFacade.Instance.SendReHeadsUpReq(req);
        DestroyImmediate(gameObject);
    }


    /// <summary>
    /// 当广告播放成功后的回调
    /// </summary>
    void OnShowRewardVideoSuccess(int type)
    {

        Singleton<CSysLog>.Instance.Write(SysLogLevel.NOTICE, "headsup收到广告看完的回调");
        // Sends the continue request first, then the replay request.
        Singleton<CommonFuncManager>.Instance.SendContiueGameReq();

        game.ReHeadsUpReq req = new game.ReHeadsUpReq();
        req.mode = 2;
        NetworkAccessFacade.Instance.SendReHeadsUpReq(req);
        DestroyImmediate(gameObject);
    }


}
