/*
 * SNG lobby screen: shows the player's name, weekly points and coins, polls the server for the SNG
 * room list and keeps one SNGItem per room in a grid. Enabling subscribes to the room list reply,
 * opens the confirm panel if GameInfoManager asks for it, and starts polling. Disabling stops
 * polling, unsubscribes and destroys all items, so each enable rebuilds the list from the first
 * reply. Within one enable, items are reused across replies and only created or hidden as the room
 * count changes.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.Unity;

using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;

public class SNGRoomPanel : MonoBehaviour
{

    public GameObject ExitButton;

    public GameObject HelpButton;

    public UIGrid   Grid;

    public UILabel PlayerNameLabel;

    public UILabel WeekPointLabel;

    public UILabel PlayerCoinLabel;

    public GameObject HelpPanel;

    public SNGConfirmPanel ConfirmPanel;

    private GameObject HelpMaskBG;

    /// <summary>
    /// Items in grid order. Entry i shows roomlist[i] of the latest reply; surplus entries are
    /// hidden and kept for reuse.
    /// </summary>
    List<SNGItem> mSNGItemList;


    public MainScene mMainScene { get; set; }

    void Awake()
    {
        mSNGItemList = new List<SNGItem>();

        // InitComponent must run first, because it finds HelpMaskBG, which AddEvent registers a
        // click on.
        InitComponent();
        AddEvent();
    }

    void OnEnable()
    {
        NetworkAccessFacade.Instance.EvtGetRoomListRsp += OnRecvSNGRoomList;

        if(GameInfoManager.Instance.OpenSngConfirmPanel)
        {
            ConfirmPanel.MyRoomInfo = GameInfoManager.Instance.RoomInfo;
            // The flag is cleared so the panel opens only once per request.
            GameInfoManager.Instance.OpenSngConfirmPanel = false;
        }

        // The first request goes out immediately, then one every 300 seconds until CancelInvoke in
        // OnDisable.
        InvokeRepeating("SendGetRoomList", 0, 300);
    }

    void OnDisable()
    {
        CancelInvoke();
        NetworkAccessFacade.Instance.EvtGetRoomListRsp -= OnRecvSNGRoomList;

        ClearSNGItem();
    }

    void Start()
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySngSelectBackGroundMusic();
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        // Restores the main music that Start replaced with the SNG selection music.
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlayMainBackgroundMusic();
    }

    private void InitComponent()
    {
        HelpMaskBG = HelpPanel.transform.Find("dangban_sprite").gameObject;

        UITexture sngHelpTexture = HelpPanel.transform.Find("sng_help_widget/content_sprite").GetComponent<UITexture>();
        if(sngHelpTexture)
        {
            Texture2D temp = Resources.Load("Textures/SngHelp/sng_help_jieshao") as Texture2D;
            sngHelpTexture.mainTexture = temp;
        }

        PlayerNameLabel.text = PlayerInfoManager.Instance.UserInfo.displayname;
        // Configured text 38, then the week point count, then text 39.
        WeekPointLabel.text = ConfigTxtManager.Instance.getTxtById(38)
            + PlayerInfoManager.Instance.UserInfo.snggamedata.weekpoint.ToString()
            + ConfigTxtManager.Instance.getTxtById(39);

        PlayerCoinLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(PlayerInfoManager.Instance.UserInfo.currencydata.coin);
    }

    private void AddEvent()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitBtnClick;
        UIEventListener.Get(HelpButton).onClick = OnHelpBtnClick;
        UIEventListener.Get(HelpMaskBG).onClick = OnBackgroundClick;
    }

    private void OnExitBtnClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.FromLobbySwitchToMainPanel();
        // Destroying runs OnDisable, which stops polling and destroys the items.
        DestroyImmediate(gameObject);
    }

    private void OnHelpBtnClick(GameObject sender)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        HelpPanel.SetActive(true);
    }

    private void OnBackgroundClick(GameObject sender)
    {
        if(HelpPanel.activeSelf)
        {
            HelpPanel.SetActive(false);
        }
    }

    private void SendGetRoomList()
    {
        lobby.GetRoomListReq req = new lobby.GetRoomListReq();
        req.roomtype = 10;
        NetworkAccessFacade.Instance.SendGetRoomListReq(req);
    }

    private void OnRecvSNGRoomList(lobby.GetRoomListAck getRoomListRsp)
    {
        int count = getRoomListRsp.roomlist.Count;
        // Example: with 3 items and 5 rooms, the 3 are updated and 2 created; a later reply with 2
        // rooms updates 2 items and hides the other 3.
        if (count > mSNGItemList.Count)
        {
            for (int i = 0; i < mSNGItemList.Count; i++)
            {
                // The confirm panel is set before MyRoomInfo, because items use it when clicked.
                mSNGItemList[i].mSNGConfirmPanel = ConfirmPanel;
                mSNGItemList[i].MyRoomInfo = getRoomListRsp.roomlist[i];
                mSNGItemList[i].gameObject.SetActive(true);
            }

            for (int i = mSNGItemList.Count; i < count; i++)
            {
                // New items come from the prefab through NGUITools.AddChild, which places them
                // under the grid.
                GameObject resource = Resources.Load("Prefab/PopWidget/LobbyItem/sng_lobby_item") as GameObject;
                resource = NGUITools.AddChild(Grid.gameObject, resource);

                SNGItem sngItem = resource.GetComponent<SNGItem>();
                sngItem.mSNGConfirmPanel = ConfirmPanel;
                sngItem.MyRoomInfo = getRoomListRsp.roomlist[i];
                mSNGItemList.Add(sngItem);
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                mSNGItemList[i].mSNGConfirmPanel = ConfirmPanel;
                mSNGItemList[i].MyRoomInfo = getRoomListRsp.roomlist[i];
                mSNGItemList[i].gameObject.SetActive(true);
            }

            for (int i = count; i < mSNGItemList.Count; i++)
            {
                mSNGItemList[i].gameObject.SetActive(false);
            }
        }

        // Runs after every reply, so shown and hidden items are laid out again.
        Grid.Reposition();
    }

    private void ClearSNGItem()
    {
        for (int i = 0; i < mSNGItemList.Count; i++)
        {
            // Destroyed immediately, so the next enable starts from an empty list.
            DestroyImmediate(mSNGItemList[i].gameObject);
        }

        mSNGItemList.Clear();
    }

}
