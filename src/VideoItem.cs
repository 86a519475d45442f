/*
 * Shows one video in the profile panel's grid. SetVideoData, called by the panel right after
 * cloning, stores the video, profile id and lock state, loads the preview image and picks the play
 * or lock sprite. Clicking a locked video shows an alert with a config text. The share button
 * opens a share widget for the preview image on the parent panel's pop panel.
 */
using UnityEngine;

using lobby;
using Framework;
using Framework.Unity;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.GameDatas;

public class VideoItem : MonoBehaviour
{
    public UITexture VideoTexture;
    public UISprite PlayOrLockSprite;
    public UILabel VideoInfoLabel;
    public GameObject ShareButton;

    public QueryShowGirlVideoAck.VideoData mVideoData;

    private int ShowGirlId;

    private bool UnLoecked;

    private MainScene mMainScene;

    private PayCityShowGirlPanel mPayCityShowGirlPanel;

    void Start()
    {
        UIEventListener.Get(PlayOrLockSprite.gameObject).onClick = OnPlayOrLockSpriteClick;
        UIEventListener.Get(ShareButton).onClick = OnShareButtonClick;

        // Both parents are found once in Start, and sharing needs a PayCityShowGirlPanel above
        // this item.
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
        mPayCityShowGirlPanel = NGUITools.FindInParents<PayCityShowGirlPanel>(gameObject);
    }

    void Update()
    {
    }

    public void SetVideoData(QueryShowGirlVideoAck.VideoData videoData, int girlid, bool unlocked)
    {
        mVideoData = videoData;
        ShowGirlId = girlid;
        UnLoecked = unlocked;

        MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.SetTextureUrl(VideoTexture, mVideoData.preview_img);

        VideoInfoLabel.text = videoData.video_name;

        // The sprite reflects the unlocked flag passed in, and nothing here changes it later.
        if (unlocked)
        {
            PlayOrLockSprite.spriteName = "gallery_background_yijiesuo";
        }
        else
        {
            PlayOrLockSprite.spriteName = "gallery_background_yisuo";
        }
    }

    private void OnPlayOrLockSpriteClick(GameObject go)
    {
        if (UnLoecked)
        {
        }
        else
        {
            // Shows config text 712 in an alert with no callbacks.
            string strBottleNotEnough = Singleton<ConfigTxtManager>.Instance.getTxtById(712);
            Singleton<AlertManager>.Instance.ShowAlert(strBottleNotEnough, null, null);
        }
    }

    private void OnShareButtonClick(GameObject go)
    {
        GameObject widget = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "share_widget"), "share_widget", mPayCityShowGirlPanel.PopPanel);

        var s_widget = widget.transform.GetComponent<ShareWidget>();
        // The preview image URL, not the video, is what gets shared, tagged with the show-girl
        // picture type.
        s_widget.SetShareInfo(mVideoData.preview_img, LocalScreenshotData.PictrueTypeDefine.PicType_ShowGirl, false);
    }
}
