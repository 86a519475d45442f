/*
 * Shows one girl's photo album, her heart total and a contributor ranking, and lets the player
 * donate coins to her. All girl data comes from the CurrentSelectGirl entry of
 * GirlRankPanel.Instance.girlDataMap, so that panel must have loaded its data and picked a girl
 * first. On init the album thumbnails are built and the first is shown large. A coroutine then
 * cycles the large photo every three seconds until the player clicks a thumbnail. Donations and
 * ranking requests go through NetworkAccessFacade, and their replies arrive on the events
 * subscribed in RegisterEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Manager.Config;
using Framework.UI;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Common;
using AnimationOrTween;

public class GirlPhotosPanel : BasePanelManager
{
    public GameObject CloseButton;
    public Transform PhotoContainer;
    public Transform RankContainer;
    public UITexture BigPhoto;
    public GameObject RankButton;
    public GameObject HeartButton;
    public GameObject RankPanel;
    public GameObject HeartPanel;
    public GameObject OneMutipleButton;
    public GameObject TenMutipleButton;
    public GameObject FiftyMutipleButton;
    public GameObject SendHeartButton;
    public ParticleSystem HeartParticle;
    public ParticleSystem HeartParticle2;
    public UILabel Name;
    public UILabel HeartValue;
    public GameObject PopPanel;
    
    /// <summary>
    /// The thumbnail clicked last. Its tween is reversed when another thumbnail is clicked, and
    /// clicking it again does nothing.
    /// </summary>
    private GameObject LastClickPhoto;
    private Coroutine ShowPhotoCoroutine;
    /// <summary>
    /// Donation multiplier set by the selected multiple button. Each unit costs 10 coins and also
    /// adds one heart particle.
    /// </summary>
    private int CurrentMutiple = 1;
    
    #region unity event
    protected override void InitPanel()
    {
        InitPhotos();
        // The handle is kept so that OnClickPhotoItem can stop the cycling.
        ShowPhotoCoroutine = StartCoroutine(TimeShowPhoto());
    }

    private IEnumerator TimeShowPhoto()
    {
        // max is read once, so thumbnails added later are not cycled. Example with three
        // thumbnails: after 3, 6, 9 and 12 s it shows children 0, 1, 2 and then 0 again. Child 0
        // is already shown by InitPhotos, so the first tick shows no change.
        int max = PhotoContainer.childCount;
        int current = 0;

        while (true)
        {
            yield return new WaitForSeconds(3f);
            if(current == max)
            {
                current = 0;
            }
            ControlPhotoItem(PhotoContainer.GetChild(current++).gameObject);
        }
    }

    protected override void RegisterEvent()
    {
        // All three multiple buttons share one handler, which tells them apart by reference.
        // HeartButton and RankButton likewise share OnClickRankButton.
        UIEventListener.Get(OneMutipleButton).onClick = OnClickMutipleButton;
        UIEventListener.Get(TenMutipleButton).onClick = OnClickMutipleButton;
        UIEventListener.Get(FiftyMutipleButton).onClick = OnClickMutipleButton;
        UIEventListener.Get(SendHeartButton).onClick = OnSendHeartButton;
        UIEventListener.Get(RankButton).onClick = OnClickRankButton;
        UIEventListener.Get(HeartButton).onClick = OnClickRankButton;
        // RemoveEvent removes only the network events. The UIEventListener handlers are set with
        // assignment, so registering again replaces them rather than adding a second handler per
        // button.
        NetworkAccessFacade.Instance.EvtGetRankList += GetRankListAck;
        NetworkAccessFacade.Instance.EvtDonateCoinAck += DonateCoinToShowGirlAck;
    }

    protected override void RemoveEvent()
    {
        NetworkAccessFacade.Instance.EvtGetRankList -= GetRankListAck;
        NetworkAccessFacade.Instance.EvtDonateCoinAck -= DonateCoinToShowGirlAck;
    }

    void OnSendHeartButton(GameObject go)
    {
        // Cost is the multiplier times 10. The one, ten and fifty buttons set 1, 20 and 50, so a
        // donation costs 10, 200 or 500 coins.
        int needCoin = CurrentMutiple * 10;
        if (PlayerInfoManager.Instance.UserInfo.currencydata.coin < needCoin)
        {
            // With too few coins a tip box is shown and the coin purchase widget opens in
            // PopPanel; nothing is sent.
            ConfigTipBoxManager.Instance.DisplayTipBox(3, 1);
            PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "buy_coin_panel"), "buy_coin_panel", PopPanel);
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so one of sound ids 1517 to 1524
            // is played.
            int sound = UnityEngine.Random.Range(1517, 1525);
            SystemSoundManager.Instance.PlaySoundEffectWithOneByOne(sound);
            lobby.DonateCoinToShowGirlReq data = new lobby.DonateCoinToShowGirlReq();
            data.girl_id = GirlRankPanel.Instance.CurrentSelectGirl;
            data.coin = needCoin;
            // Coins and the shown heart value are updated only later, in DonateCoinToShowGirlAck.
            // The particle and the button animation play at once as feedback.
            NetworkAccessFacade.Instance.DonateCoinReq(data);
            StartCoroutine(PlayHeartParticle());
            ActiveAnimation.Play(go.GetComponent<Animation>(), Direction.Forward);
        }
    }

    private IEnumerator PlayHeartParticle()
    {
        // Each donation spawns its own clone beside HeartParticle, so rapid clicks overlap instead
        // of restarting a single system.
        GameObject particle = GameObject.Instantiate(HeartParticle.gameObject) as GameObject;
        particle.transform.parent = HeartParticle.transform.parent;
        particle.transform.localScale = new Vector3(1, 1, 1);
        particle.transform.localPosition = HeartParticle.transform.localPosition;
        particle.transform.localEulerAngles = new Vector3(-90, 0, 0);
        Renderer render = particle.GetComponent<Renderer>();
        // Queue 4001 draws the clone after materials in lower queues, including HeartParticle2,
        // which SetParticleRenderQueue sets to 4000.
        render.material.renderQueue = 4001;
        // The particle count equals the multiplier, for example 50 hearts for the fifty button.
        particle.GetComponent<ParticleSystem>().maxParticles = CurrentMutiple;
        particle.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1f);
        // The clone is removed after one second, whether or not its particles have finished.
        GameObject.DestroyImmediate(particle);
    }
    #endregion
    #region net event
    private void SendMsgGetRank()
    {
        lobby.GetRankListReq data = new lobby.GetRankListReq();
        // Asks for 20 ranking entries for the selected girl, starting at position 1; type 6 is
        // passed as given.
        data.type = 6;
        data.girlid = GirlRankPanel.Instance.CurrentSelectGirl;
        data.beginpos = 1;
        data.count = 20;
        NetworkAccessFacade.Instance.SendGetRankListReq(data);
    }

    public void GetRankListAck(lobby.GetRankListAck rsp)
    {
        RefreshRank(rsp.items);
    }

    public void DonateCoinToShowGirlAck(lobby.DonateCoinToShowGirlAck rsp)
    {
        // A result of 1 leaves everything unchanged, and any other result is handled as success.
        if(rsp.result == 1)
        {
            return;
        }
        // Updates the shared GirlUIInfo so that the GirlRankPanel card shows the new total as
        // well. The girl_id must be a key in girlDataMap, or the indexer throws.
        GirlRankPanel.Instance.girlDataMap[rsp.girl_id].refreshHeartValue(rsp.girltotalcoin);
        PlayerInfoManager.Instance.UserInfo.currencydata.coin = rsp.userleftcoin;
        // The coin count is taken from the server reply rather than subtracted locally. The global
        // event tells other views to redraw it.
        EventBindingManager.Instance.DoGlobalUserInfoChanged();
        // Heart values are stored as raw coin totals and shown divided by 10, so 1234 shows as
        // 123.
        HeartValue.text = (rsp.girltotalcoin / 10).ToString(); ;
    }
    #endregion
    #region function
    /// <summary>
    /// 点击姆特按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickMutipleButton(GameObject obj)
    {
        // All three highlights are cleared first, so only the clicked button's bg stays lit.
        this.OneMutipleButton.transform.FindChild("bg").gameObject.SetActive(false);
        this.TenMutipleButton.transform.FindChild("bg").gameObject.SetActive(false);
        this.FiftyMutipleButton.transform.FindChild("bg").gameObject.SetActive(false);
        int count = 0;
        if (OneMutipleButton == obj)
        {
            count = 1;
            this.OneMutipleButton.transform.FindChild("bg").gameObject.SetActive(true);
        }
        else if (TenMutipleButton == obj)
        {
            count = 20;
            this.TenMutipleButton.transform.FindChild("bg").gameObject.SetActive(true);
        }
        else if (FiftyMutipleButton == obj)
        {
            count = 50;
            this.FiftyMutipleButton.transform.FindChild("bg").gameObject.SetActive(true);
        }
        // An object that matches none of the buttons sets the multiplier to 0, which makes
        // needCoin 0.
        CurrentMutiple = count;
    }

    public void OnClickRankButton(GameObject obj)
    {
        // HeartButton reveals the ranking and requests fresh data on each click. RankButton
        // returns to the donation view without a request.
        if (HeartButton == obj)
        {
            HeartPanel.SetActive(false);
            RankPanel.SetActive(true);
            SendMsgGetRank();
        }
        else if (RankButton == obj)
        {
            HeartPanel.SetActive(true);
            RankPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化所有的照片
    /// </summary>
    private void InitPhotos()
    {
        // Creates enough thumbnails for every album URL, then assigns the URLs in order to
        // children 0 upward. Thumbnails beyond the URL count keep the texture they already had.
        CreatePhoto(GirlRankPanel.Instance.girlDataMap[GirlRankPanel.Instance.CurrentSelectGirl].m_data.albums_url.Count);
        int index = 0;
        foreach (var d in GirlRankPanel.Instance.girlDataMap[GirlRankPanel.Instance.CurrentSelectGirl].m_data.albums_url)
        {
            SetTextureUrl(PhotoContainer.GetChild(index++).GetComponent<UITexture>(), d);
        }
        // Child 0 must exist here; it is also the template that CreatePhoto clones.
        ControlPhotoItem(PhotoContainer.GetChild(0).gameObject);
        this.Name.text = GirlRankPanel.Instance.girlDataMap[GirlRankPanel.Instance.CurrentSelectGirl].m_data.name;
        HeartValue.text = (GirlRankPanel.Instance.girlDataMap[GirlRankPanel.Instance.CurrentSelectGirl].m_heartvalue / 10).ToString();
        
    }
    /// <summary>
    /// 创建照片item
    /// </summary>
    private void CreatePhoto(int count)
    {
        // Child 0 is the template. Clones are only ever added, never removed, so the container
        // ends with the larger of its existing child count and count.
        GameObject TemPhoto = PhotoContainer.GetChild(0).gameObject;
        for (int i = PhotoContainer.childCount; i < count; i++)
        {
            GameObject photo = GameObject.Instantiate(TemPhoto) as GameObject;
            photo.transform.SetParent(PhotoContainer);
            photo.transform.localScale = new Vector3(1, 1, 1);
            photo.transform.localEulerAngles = Vector3.zero;
        }
        for(int i = 0;i<PhotoContainer.childCount;i++)
        {
            // Click handlers are set on every child, including the template and any children that
            // were already there.
            UIEventListener.Get(PhotoContainer.GetChild(i).gameObject).onClick = OnClickPhotoItem;
        }
        // Clones are appended at the end. UIWrapContent then sorts the children by name and lays
        // them out again.
        PhotoContainer.GetComponent<UIWrapContent>().SortAlphabetically();
        PhotoContainer.GetComponent<UIWrapContent>().WrapContent();
    }

    public void OnClickPhotoItem(GameObject obj)
    {
        // Any click stops the automatic cycling for good, even a click on the same thumbnail.
        if (ShowPhotoCoroutine != null)
            StopCoroutine(ShowPhotoCoroutine);
        if(obj == LastClickPhoto){return;}
        if(LastClickPhoto != null)
            LastClickPhoto.GetComponent<UIPlayTween>().Play(false);
        LastClickPhoto = obj;
        BigPhoto.mainTexture = obj.GetComponent<UITexture>().mainTexture;
    }

    private void ControlPhotoItem(GameObject obj)
    {
        // Only the large texture changes; LastClickPhoto and the tweens are untouched, so
        // automatic cycling leaves the click state alone.
        BigPhoto.mainTexture = obj.GetComponent<UITexture>().mainTexture;
    }

    /// <summary>
    /// 刷新贡献榜
    /// </summary>
    /// <param name="data"></param>
    private void RefreshRank(List<lobby.GetRankListAck.RankItem> data)
    {
        // Rows are ensured and empty slots marked before data is written. Data entry n fills child
        // n.
        CreateRankItem(data.Count);
        int index = 0;
        foreach (var d in data)
        {
            RefreshRankItem(RankContainer.GetChild(index), d, index);
            ++index;
        }
    }

    /// <summary>
    /// 创建贡献榜
    /// </summary>
    private void CreateRankItem(int count)
    {
        Transform rank = RankContainer;
        // The first four children must exist, and only the fourth is cloned. The first three keep
        // their own rank labels, since RefreshRankItem writes labels only from the fourth row on.
        GameObject rank1 = rank.GetChild(0).gameObject;
        GameObject rank2 = rank.GetChild(1).gameObject;
        GameObject rank3 = rank.GetChild(2).gameObject;
        GameObject empty = rank.GetChild(3).gameObject;
        for (int i = rank.childCount; i < count; i++)
        {
            GameObject girl = GameObject.Instantiate(empty) as GameObject;
            girl.transform.SetParent(rank);
            girl.transform.localScale = new Vector3(1, 1, 1);
            girl.transform.localEulerAngles = Vector3.zero;
        }
        int j = 0;
        // j carries over between the two loops: children below count show their data parts and the
        // rest show the empty placeholder. For example, count 2 with four children gives two
        // filled rows and two empty ones.
        for(;j<count;j++)
        {
            RefreshEmpty(rank.GetChild(j), false);
        }
        for (; j < rank.childCount; j++)
        {
            RefreshEmpty(rank.GetChild(j), true);
        }
        RankContainer.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 是否显示空item
    /// </summary>
    /// <param name="item"></param>
    /// <param name="isEmpty"></param>
    private void RefreshEmpty(Transform item, bool isEmpty)
    {
        item.FindChild("bg").gameObject.SetActive(!isEmpty);
        item.FindChild("name").gameObject.SetActive(!isEmpty);
        item.FindChild("contribute").gameObject.SetActive(!isEmpty);
        item.FindChild("value").gameObject.SetActive(!isEmpty);
        item.FindChild("bg_xuxian").gameObject.SetActive(isEmpty);
        item.FindChild("empty").gameObject.SetActive(isEmpty);
    }

    /// <summary>
    /// 刷新贡献榜
    /// </summary>
    private void RefreshRankItem(Transform item, lobby.GetRankListAck.RankItem data, int rank)
    {
        item.FindChild("name").GetComponent<UILabel>().text = data.displayname;
        // The value is cast to int and then divided by 10, on the same scale as the heart values.
        item.FindChild("value").GetComponent<UILabel>().text = ((int)data.value / 10).ToString();
        if(data.ismale)
        {
            item.FindChild("touxiang_male").gameObject.SetActive(true);
            item.FindChild("touxiang_female").gameObject.SetActive(false);
        }
        else
        {
            item.FindChild("touxiang_male").gameObject.SetActive(false);
            item.FindChild("touxiang_female").gameObject.SetActive(true);
        }
        // Ranks are zero-based, so only rows from the fourth on get a written label; index 3 shows
        // "NO.4".
        if(rank>2)
        {
            item.FindChild("rank_label").GetComponent<UILabel>().text = "NO." + (rank + 1).ToString();
        }
    }
    #endregion

    void Start()
    {
        InitCloseButton(CloseButton);
        SetParticleRenderQueue();
    }

    protected override void OnClickCloseButton(GameObject obj)
    {
        // After closing, the panel requests heart values again. GirlRankPanel handles the reply on
        // EvtGetGirlHeartValueAck and re-sorts its cards.
        base.OnClickCloseButton(obj);
        lobby.QueryShowGirlCoinReq data = new lobby.QueryShowGirlCoinReq();
        NetworkAccessFacade.Instance.GetGirlHeartValueReq(data);
    }

    private void SetParticleRenderQueue()
    {
        // HeartParticle2 at 4000 draws just before HeartParticle and its clones, which use 4001.
        Renderer render = HeartParticle.GetComponent<Renderer>();
        render.material.renderQueue = 4001;

        Renderer render2 = HeartParticle2.GetComponent<Renderer>();
        render2.material.renderQueue = 4000;
    }
}
