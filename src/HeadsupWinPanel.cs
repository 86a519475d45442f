/*
 * Shown after a heads-up win, it displays the challenged girl's sitting photo and offers returning
 * to the main scene, sharing a screenshot or querying that girl's videos. Network and screenshot
 * handlers are registered in OnEnable and removed in OnDisable. Start wires the buttons and runs
 * InitComponents, which loads the photo and asks for the share count; the ack decides whether the
 * share button shows its count and diamond. Sharing takes two steps: the button asks for a
 * screenshot, and the success callback opens the share widget with the resulting url.
 */
using UnityEngine;
using Framework.Unity;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using DG.Tweening;

/// <summary>
/// 挑战赢了的另一个panel
/// </summary>
public class HeadsupWinPanel : MonoBehaviour
{
    public UITexture GirlTexture;

    public GameObject BackButton;
    public GameObject ShareButton;
    public GameObject PlayAgainButton;

    public GameObject PopPanel;

    void OnEnable()
    {
        // Registered in OnEnable, so the handlers are in place before InitComponents sends the
        // share count request from Start.
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck += OnQueryShowGirlVideoAck;
        NetworkAccessFacade.Instance.EvtQueryShareCountAck += OnEvtQueryShareCountAck;
        EventBindingManager.Instance.EvtScreenshotSuccess += OnScreenshotSuccess;


    }



    void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck -= OnQueryShowGirlVideoAck;
        NetworkAccessFacade.Instance.EvtQueryShareCountAck -= OnEvtQueryShareCountAck;
        // Removal mirrors OnEnable one for one, so re-enabling the panel does not stack duplicate
        // handlers.
        EventBindingManager.Instance.EvtScreenshotSuccess -= OnScreenshotSuccess;
    }


    void Start()
    {
        UIEventListener.Get(BackButton).onClick = OnBackButtonClick;
        UIEventListener.Get(ShareButton).onClick = OnShareButtonClick;
        UIEventListener.Get(PlayAgainButton).onClick = OnPlayAgainButtonClick;
        InitComponents();

    }

    void Update()
    {

    }


    void OnDestroy()
    {

    }

    void InitComponents()
    {

        // The girl comes from the id saved when the challenge was confirmed, not from data held by
        // this panel.
        lobby.QueryShowGirlIDAck.GirlData topStatueGirlData = MonoSingletonAsGameObject<ShowGirlTextureManager>
                .Instance.GetGirlDataByGirlId(Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId);

        MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance
            .SetTextureUrl(GirlTexture, topStatueGirlData.sitting_photo_url);

        //请求分享次数相关参数
        lobby.QueryShareCountReq req = new lobby.QueryShareCountReq();
        NetworkAccessFacade.Instance.SendQueryShareCountReq(req);

    }

    void OnBackButtonClick(GameObject go)
    {
        Singleton<Framework.Unity.ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
    }

    /// <summary>
    /// 再挑战一次
    /// </summary>
    void OnPlayAgainButtonClick(GameObject go)
    {
        lobby.QueryShowGirlIDAck.GirlData topStatueGirlData = MonoSingletonAsGameObject<ShowGirlTextureManager>
                .Instance.GetGirlDataByGirlId(Singleton<GameInfoManager>.Instance.NextUnlockHeadsupGirlId);

        lobby.QueryShowGirlVideoReq req = new lobby.QueryShowGirlVideoReq();
        req.girl_id = topStatueGirlData.girl_id;
        req.video_begin_index = 0;
        // Asks for up to 100 videos starting at index 0; the answer arrives in
        // OnQueryShowGirlVideoAck.
        req.video_count = 100;
        NetworkAccessFacade.Instance.SendQueryShowGirlVideoReq(req);
    }

    void OnShareButtonClick(GameObject go)
    {
        //发送截图的请求，让截图系统去截图，截图成功后回调里将截图给到ShareWidget
        MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin, null);
    }

    void OnScreenshotSuccess(string url)
    {
        //截完图调用此回调
        GameObject rankShareWidget = Framework.UI.PopPanelManager
               .AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "share_widget"), "share_widget", transform.parent.gameObject);
        // The share widget is added under this panel's parent and gets the screenshot url with the
        // same picture type as the request.
        ShareWidget shareWidget = rankShareWidget.transform.GetComponent<ShareWidget>();
        shareWidget.SetShareInfo(url, LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin, false);

    }

    //女郎视屏信息的回调
    void OnQueryShowGirlVideoAck(lobby.QueryShowGirlVideoAck rsp)
    {
        // A positive unlock_video_count keeps the index unlock_video_count - 1 non-negative; e.g.
        // 3 unlocked reads index 2, the last unlocked video.
        if (rsp.result == 0 && rsp.videoes != null && rsp.unlock_video_count > 0)
        {
            string VideoUrl = rsp.videoes[rsp.unlock_video_count - 1].video_url;
        }
    }

    /// <summary>
    /// 查询免费分享次数
    /// </summary>
    void OnEvtQueryShareCountAck(lobby.QueryShareCountAck rsp)
    {
        if (rsp.result == 0)
        {
            //设置界面钻石，免费，显示
            if (rsp.left_share_headsup_result > 0)
            {
                // With no free shares left, the count label and the diamond sprite keep whatever
                // state the prefab gives them.
                GameObject Label = ShareButton.transform.FindChild("count_label").gameObject;
                GameObject ZhuanShi = ShareButton.transform.FindChild("zuanshi_sprite").gameObject;
                Label.SetActive(true);
                ZhuanShi.SetActive(true);
            }

        }
    }

}
