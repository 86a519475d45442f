/*
 * Browses a list of profiles held by ShowGirlTextureManager one at a time, using left and right
 * buttons that wrap around. Showing an entry fills its labels, loads its photo from a URL and asks
 * the server for its videos; the video reply then fills a grid of VideoItem clones. A profile-list
 * reply replaces the manager's list, keeps the current index if it is still in range, and shows
 * the entry again. CurrentGirlIndex is the shared cursor that every handler reads.
 */
using Assets.Scripts.Manager.Common;
using System;
using UnityEngine;
using lobby;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;

public class PayCityShowGirlPanel : MonoBehaviour
{
    public GameObject ExitButton;

    public GameObject LeftChooseButton;
    public GameObject RightChooseButton;

    public UITexture GirlTexture;
    public UILabel GirlNameLabel;
    public UILabel GirlAgeLabel;
    public UILabel GirlAcountryLabel;
    public UILabel GirlInfoLabel;

    public UILabel GirlVideoCountLabel;

    public GameObject PopPanel;

    public UIGrid VideoGridParent;
    public GameObject VideoItem;

    /// <summary>
    /// Index into the manager's list; starts at 0.
    /// </summary>
    private int CurrentGirlIndex;

    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(LeftChooseButton).onClick = OnLeftChooseButtonClick;
        UIEventListener.Get(RightChooseButton).onClick = OnRightChooseButtonClick;

        // Subscribed in Start and removed in OnDisable.
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck += OnQueryShowGirlVideoAck;
        NetworkAccessFacade.Instance.EvtQueryShowGirlIDAck += OnQueryShowGirlIDAck;

        InitCompoments();
    }

    void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtQueryShowGirlVideoAck -= OnQueryShowGirlVideoAck;
        NetworkAccessFacade.Instance.EvtQueryShowGirlIDAck -= OnQueryShowGirlIDAck;
    }

    void Update()
    {
    }

    private void InitCompoments()
    {
        ShowCurrentGirlInfo();
    }

    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        DestroyImmediate(this.gameObject);
    }

    private void OnLeftChooseButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // Moving left from 0 wraps to the last entry, so with 3 entries 0 becomes 2.
        CurrentGirlIndex--;
        if (CurrentGirlIndex < 0)
        {
            CurrentGirlIndex = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count - 1;
        }
        ShowCurrentGirlInfo();
    }

    private void OnRightChooseButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        // Moving right past the last entry wraps to 0, so with 3 entries 2 becomes 0.
        CurrentGirlIndex++;
        if (CurrentGirlIndex == MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count)
        {
            CurrentGirlIndex = 0;
        }

        ShowCurrentGirlInfo();
    }

    private void ShowCurrentGirlInfo()
    {
        // With a null or empty list nothing happens, and the display keeps its last contents.
        if (MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList != null && MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList.Count > 0)
        {
            // The old photo and video items are cleared first, so nothing from the previous entry
            // shows while the new data loads.
            GirlTexture.mainTexture = null;

            Framework.UtilUnity.RemoveAllChild(VideoGridParent.transform);

            QueryShowGirlIDAck.GirlData showGirlData = MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex];

            GirlNameLabel.text = showGirlData.name;
            GirlAgeLabel.text = showGirlData.age;
            GirlAcountryLabel.text = showGirlData.nationality;
            GirlInfoLabel.text = showGirlData.description;

            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.SetTextureUrl(GirlTexture, showGirlData.photo_url);

            QueryShowGirlVideoReq queryShowGirlVideoReq = new QueryShowGirlVideoReq();
            queryShowGirlVideoReq.girl_id = showGirlData.girl_id;
            // Requests up to 100 videos, starting from the first, in one call.
            queryShowGirlVideoReq.video_begin_index = 0;
            queryShowGirlVideoReq.video_count = 100;
            NetworkAccessFacade.Instance.SendQueryShowGirlVideoReq(queryShowGirlVideoReq);
        }
    }

    private void OnQueryShowGirlIDAck(QueryShowGirlIDAck rsp)
    {
        if (rsp.result == 0)
        {
            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList = rsp.girls;
            // The index is kept while it is valid and reset to 0 when it falls outside the new
            // list, for example index 4 with a 3-entry list.
            if (rsp.girls != null && (CurrentGirlIndex < 0 || CurrentGirlIndex >= rsp.girls.Count))
            {
                CurrentGirlIndex = 0;
            }
            ShowCurrentGirlInfo();
        }
    }

    private void OnQueryShowGirlVideoAck(QueryShowGirlVideoAck rsp)
    {
        if (rsp.result == 0 && rsp.videoes != null)
        {
            // Replies are checked against the entry shown now, so a late reply for an entry the
            // user has moved away from adds nothing.
            if (rsp.girl_id == MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex].girl_id)
            {
                GirlVideoCountLabel.text = string.Format("{0}/{1}", rsp.unlock_video_count, rsp.videoes.Count);
            }
            for (int i = 0; i < rsp.videoes.Count; i++)
            {
                if (rsp.girl_id == MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex].girl_id)
                {
                    // The first unlock_video_count videos count as unlocked. With 2 unlocked of 5,
                    // the label shows 2/5, items 0 and 1 are unlocked and items 2 to 4 are locked.
                    if (rsp.unlock_video_count > i)
                    {
                        AddVideoItemToGrid(rsp.videoes[i], true);
                    }
                    else
                    {
                        AddVideoItemToGrid(rsp.videoes[i], false);
                    }
                }
            }
        }
    }

    private void AddVideoItemToGrid(QueryShowGirlVideoAck.VideoData videoData, bool unlocked)
    {
        GameObject item = UnityEngine.Object.Instantiate(VideoItem);

        // The item is named after its video id.
        item.name = videoData.video_id + string.Empty;
        item.transform.parent = VideoGridParent.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.transform.localEulerAngles = Vector3.zero;
        item.SetActive(true);

        var videoItem = item.transform.GetComponent<VideoItem>();

        videoItem.SetVideoData(videoData, MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList[CurrentGirlIndex].girl_id, unlocked);

        // The grid is laid out again after each item.
        VideoGridParent.Reposition();
    }

    public void CloseSelf()
    {
        DestroyImmediate(gameObject);
    }
}
