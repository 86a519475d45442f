/*
 * Drives the lobby screen: it shows the player's coins and name, requests room lists from the
 * server and hands each returned room to a LobbyRoomItem widget by position. Level buttons swap
 * the background texture, store a game scene name and request the list for that room type. The
 * room-list response handler is attached in OnEnable and detached in OnDisable, so it is already
 * attached when Start sends the first request. The panel also holds a click cooldown that
 * LobbyRoomItem reads before it sends an enter-room request, and it reopens the custom room list
 * when the player returns from a custom room.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Manager.Common;
using common;
using Assets.Scripts.Scenes.Common;
using Framework;
using Framework.Unity;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;

public class LobbyPanel : MonoBehaviour
{
	private Dictionary<string, Texture2D> LoadedTextureDic;
	public GameObject ExitButton;
	public GameObject CreateRoomButton;
	public GameObject EasyLevelButton;
	public GameObject NormalLevelButton;
	public GameObject HardLevelButton;
	public UILabel MoneyLabel;
	public UILabel PlayerName;
	public UITexture Level_bg;
	public GameObject[] chuangguan_item_widget;
	private MainScene mMainScene;
	/// <summary>
	/// Update subtracts frame time from this every frame. It starts at 0 and goes negative after
	/// the first frame. NewDianjiEnter resets it to 2, which blocks room clicks until it drops
	/// below zero again.
	/// </summary>
	private float DianItemTime;     //点击界面button的时间
	/// <summary>
	/// Background texture names for the easy, normal and hard levels at indexes 0, 1 and 2. Awake
	/// also uses index 0 as the starting background.
	/// </summary>
	private readonly string[] LobbyBg = new string[3] { "changguan_background_chuji", "changguan_background_zhongji", "changguan_background_gaoji" };
	private void Awake()
	{
		LoadedTextureDic = new Dictionary<string, Texture2D>();
		Level_bg.mainTexture = GetLobbyBg(LobbyBg[0]);
	}
	private void Start()
	{
		InitComponent();
		AddBtnEvents();
		InitChangeCustomRoom();
	}
	private void Update()
	{
		DianItemTime -= Time.deltaTime;
	}
    private void OnEnable()
    {
        AddDgeEvents();
    }
    private void OnDisable()
    {
        RemoveDgeEvents();
        //销毁当前界面未卸载的对象
        Resources.UnloadUnusedAssets();
    }

	private void InitComponent()
	{
		mMainScene = NGUITools.FindInParents<MainScene>(gameObject);

		//首先获取房间列表
		lobby.GetRoomListReq req = new lobby.GetRoomListReq();
		// The first list request uses room type 1, before any level button is pressed.
		req.roomtype = 1;
		NetworkAccessFacade.Instance.SendGetRoomListReq(req);

		MoneyLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(PlayerInfoManager.Instance.UserInfo.currencydata.coin);
		PlayerName.text = PlayerInfoManager.Instance.UserInfo.displayname;
		Transform systemTrans = transform.Find("top_widget/system_notice_widget");
		MonoSingleton<GlobalScollMsgBox>.Instance.SetPosition(systemTrans.position);


		//如果需要显示按钮特效则显示
		if (SystemSettingManager.Instance.ShowCreateRoomButtonEffext)
		{
			// The highlight flag is cleared and written to SystemSettings.xml at once, so the
			// highlight appears only on the first lobby visit after the flag was set.
			CreateRoomButton.transform.FindChild("bg_sprite").gameObject.SetActive(true);
			//设置为false
			SystemSettingManager.Instance.ShowCreateRoomButtonEffext = false;
			//将数据同步到文件
			Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<SystemSettingManager>("SystemSettings.xml", Singleton<SystemSettingManager>.Instance);
		}

	}

	void InitChangeCustomRoom()
	{
		// CustomRoomExit marks a return from a custom room. The room list popup is reopened and
		// SaveType is reset to None, so this happens only once.
		if (Singleton<ChangeSceneManager>.Instance.SaveType == SceneChangeInfoSaveType.CustomRoomExit)
		{
			UnityEngine.GameObject tmpObj = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_room_list_panel"), "cr_room_list_panel", mMainScene.PopPanel);
			Singleton<ChangeSceneManager>.Instance.SaveType = SceneChangeInfoSaveType.None;
		}
	}


	/// <summary>
	/// 添加按钮事件
	/// </summary>
	private void AddBtnEvents()
	{
		// The three level buttons share one handler, which tells them apart by comparing the
		// sender.
		UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
		UIEventListener.Get(CreateRoomButton).onClick = OnCreateRoomBtnClick;
		UIEventListener.Get(EasyLevelButton).onClick = OnLevelButtonClick;
		UIEventListener.Get(NormalLevelButton).onClick = OnLevelButtonClick;
		UIEventListener.Get(HardLevelButton).onClick = OnLevelButtonClick;

	}

    /// <summary>
    /// Paired with RemoveDgeEvents through OnEnable and OnDisable, so the handler is attached only
    /// while the panel is active.
    /// </summary>
    private void AddDgeEvents()
    {
        NetworkAccessFacade.Instance.EvtGetRoomListRsp+=OnGetRoomList;
    }

    private void RemoveDgeEvents()
    {
        NetworkAccessFacade.Instance.EvtGetRoomListRsp-=OnGetRoomList;
    }
	/// <summary>
	/// LobbyRoomItem calls this after it sends an enter-room request. Every room item under this
	/// panel shares the same cooldown.
	/// </summary>
	public void NewDianjiEnter()
	{//点击的时候获取大概进入房间需要的应该时间2秒，防止过快的点击界面button多次往服务器发送验证
		DianItemTime = 2.0f;
	}
	/// <summary>
	/// LobbyRoomItem allows a new enter request only while this value is below zero.
	/// </summary>
	public float GetDianjiTime()
	{
		return DianItemTime;
	}
	private Texture2D GetLobbyBg(string textureName)
	{
		// Loads from the Resources folder under Textures/LobbyBg. The `as` cast returns null if
		// the asset is not a Texture2D.
		Texture2D texture = Resources.Load("Textures/LobbyBg/" + textureName) as Texture2D;
		return texture;
	}

	private void OnLevelButtonClick(GameObject sender)
	{
		//点击按钮声音
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

		// None stays only for a sender that matches no level button, and in that case the method
		// returns before any request is sent.
		EnumRoomType roomType = EnumRoomType.None;
		if (sender.Equals(EasyLevelButton))
		{
			roomType = EnumRoomType.Easy;
			Level_bg.mainTexture = GetLobbyBg(LobbyBg[0]);
			Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "aomen";
		}
		else if (sender.Equals(NormalLevelButton))
		{
			Level_bg.mainTexture = GetLobbyBg(LobbyBg[1]);
			roomType = EnumRoomType.Normal;
			Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "lasvegas";
		}
		else if (sender.Equals(HardLevelButton))
		{
			Level_bg.mainTexture = GetLobbyBg(LobbyBg[2]);
			roomType = EnumRoomType.Hard;
			Singleton<GameInfoManager>.Instance.SwitchGameSceneName = "bahamas";
		}
		else
		{
			return;
		}


		lobby.GetRoomListReq req = new lobby.GetRoomListReq();
		// The enum value is sent as the room type, and the reply arrives through OnGetRoomList.
		req.roomtype = (int)roomType;
		NetworkAccessFacade.Instance.SendGetRoomListReq(req);


		//销毁当前界面未卸载的对象
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Switches the main scene back first and then destroys this panel. Destroying it runs
	/// OnDisable, which detaches the room-list handler.
	/// </summary>
	private void OnExitButtonClick(GameObject sender)
	{
		//点击按钮声音
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
		//转换到大厅界面
		mMainScene.FromLobbySwitchToMainPanel();
		//销毁自己
		DestroyImmediate(gameObject);
	}
	private void OnCreateRoomBtnClick(GameObject sender)
	{//创建房间按钮
		// Opens the room list popup, calls its EnterRoom at once, and then hides the one-time
		// highlight that InitComponent may have shown.
		UnityEngine.GameObject tmpObj = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_room_list_panel"), "cr_room_list_panel", mMainScene.PopPanel);
		tmpObj.GetComponent<CrRoomListPanel>().EnterRoom();
		CreateRoomButton.transform.FindChild("bg_sprite").gameObject.SetActive(false);
	}
	public void OnGetRoomList(lobby.GetRoomListAck getRoomListRsp)
	{
		if (getRoomListRsp == null) return;
		// Entry i always goes to widget i. An inactive widget is skipped without shifting later
		// entries. Setting RoomInfo makes the item redraw its labels.
		for (int i = 0; i < getRoomListRsp.roomlist.Count; i++)
		{
			if (chuangguan_item_widget[i].activeSelf == false)
			{
				continue;
			}
			LobbyRoomItem mItem = chuangguan_item_widget[i].GetComponent<LobbyRoomItem>();
			mItem.RoomInfo = getRoomListRsp.roomlist[i];
		}
	}

}
