/*
 * Lists baccarat rooms for three levels and sends the request to enter one. Start wires up the
 * buttons and requests the low-level list. Responses arrive through EvtGetRoomListRsp, which is
 * subscribed only while the object is enabled, and are kept in the static roomInfo.
 * getRoomListCallback grows, fills or hides row objects to match the list, naming each row after
 * its index so onClickEnterRoom can look the room up again. Rooms that need a password open a
 * dialog first, and onClickPasswordConfirm then sends the entry request with the typed password.
 */
using UnityEngine;
using Assets.Scripts.Network.Cmd;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Network.Cmd.SendManager;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using lobby;
using common;

public class BaccaratRoom : MonoBehaviour {
	
	public GameObject ExitButton;

	private MainScene mMainScene;

	/// <summary>
	/// Static, so the latest accepted list outlives this object. Row clicks index into it, so it
	/// must match the rows currently shown.
	/// </summary>
	public static GetRoomListAck roomInfo;

	public GameObject lodButton;
	public GameObject MidButton;
	public GameObject HightButton;

	public GameObject InputPasswordRoot;//输入密码根节点
	public GameObject CancelButton;//取消按钮
	public GameObject ConfirmButton;//确定按钮
	public UIInput password;//密码输入框

	public UIGrid RoomRoot;//牌局根节点

	/// <summary>
	/// Row index saved while the password dialog is open; onClickPasswordConfirm reads it.
	/// </summary>
	private int CurrentRoomIndex;//当前房间ID
	
	public void Start () {
		mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
		UIEventListener.Get(ExitButton).onClick = new UIEventListener.VoidDelegate(OnExitButtonClick);
		UIEventListener.Get(lodButton).onClick = new UIEventListener.VoidDelegate(OnClickGameButton);
		UIEventListener.Get(MidButton).onClick = new UIEventListener.VoidDelegate(OnClickGameButton);
		UIEventListener.Get(HightButton).onClick = new UIEventListener.VoidDelegate(OnClickGameButton);
		UIEventListener.Get(CancelButton).onClick = new UIEventListener.VoidDelegate(onClickPasswordCancel);
		UIEventListener.Get(ConfirmButton).onClick = new UIEventListener.VoidDelegate(onClickPasswordConfirm);
		// Start runs after OnEnable, so the response handler is already subscribed when this first
		// request goes out.
		OnClickGameButton (lodButton);
	}

	private void OnEnable()
	{
		NetworkAccessFacade.Instance.EvtGetRoomListRsp += this.getRoomListCallback;
	}
	
	private void OnDisable()
	{
		NetworkAccessFacade.Instance.EvtGetRoomListRsp -= this.getRoomListCallback;
	}

	// 获得房间列表返回
	public void getRoomListCallback(GetRoomListAck rsp)
	{
		// Only room types 40, 41 and 42, the ones the level buttons request, are accepted; any
		// other response is ignored and roomInfo keeps its previous value.
		if (rsp.roomtype == 41 || rsp.roomtype == 40 || rsp.roomtype == 42) {
			roomInfo = rsp;
			if(this.RoomRoot.transform.childCount < rsp.roomlist.Count)
			{
				// The first row serves as the template for the missing rows, so RoomRoot must keep
				// at least one child. The loop below needs at least as many children as rooms.
				UIHelper.GenerateObjToParent(this.RoomRoot.transform,this.RoomRoot.transform.GetChild(0).gameObject,rsp.roomlist.Count - RoomRoot.transform.childCount);
				this.RoomRoot.Reposition();
			}
			int i = 0;
			for(;i < rsp.roomlist.Count;i++)
			{
				this.RoomRoot.transform.GetChild(i).gameObject.SetActive(true);
				initRoomInfo(this.RoomRoot.transform.GetChild(i).gameObject,rsp.roomlist[i],i);
			}
			// Rows left over from a longer earlier list are hidden, not destroyed, so they can be
			// reused by a later response.
			for(;i < RoomRoot.transform.childCount;i++)
			{
				this.RoomRoot.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	// 房间等级按钮( 获取不同等级的房间列表 )
	private void OnClickGameButton(GameObject go) {
		SystemSoundManager.Instance.PlaySoundEffect(503);

		// Clears the selection marker on all three level buttons before marking the clicked one.
		this.lodButton.transform.FindChild ("select").gameObject.SetActive (false);
		this.MidButton.transform.FindChild ("select").gameObject.SetActive (false);
		this.HightButton.transform.FindChild ("select").gameObject.SetActive (false);
		go.transform.FindChild ("select").gameObject.SetActive (true);

		GetRoomListReq req = new GetRoomListReq ();
		// The low, middle and high buttons map to room types 40, 41 and 42; any other object
		// leaves roomtype at its default value.
		if(go.Equals(this.lodButton))
		{
			req.roomtype = 40;
		}else if(go.Equals(this.MidButton))
		{
			req.roomtype = 41;
		}else if(go.Equals(this.HightButton))
		{
			req.roomtype = 42;
		}
		LobbySendManager.Instance.SendGetRoomListReq (req);
		
	}

	//点击退出 返回游戏列表
	private void OnExitButtonClick(GameObject sender)
	{
		SystemSoundManager.Instance.PlaySoundEffect(503);
		this.mMainScene.FromLobbySwitchToMainPanel();
		// DestroyImmediate removes the object at once, and its OnDisable unsubscribes the
		// room-list handler.
		DestroyImmediate (this.gameObject);
	}

	//点击房间进入
	public void onClickEnterRoom(GameObject obj)
	{
		// initRoomInfo set the row's name to its list index, so it is parsed back here; roomInfo
		// must still be the list those rows were built from.
		int index = int.Parse (obj.name);
		if (roomInfo.roomlist [index].dynamicdata.needpassword) {
			CurrentRoomIndex = index;
			InputPasswordRoot.SetActive(true);
		}else
		{
			EnterRoomReq eq = new EnterRoomReq();
			eq.roomtype = roomInfo.roomlist[index].basedata.roomtype;
			eq.roomlevel = roomInfo.roomlist[index].basedata.roomlevel;
			sendMessageEnterRoom(eq);
		}
	}
	//点击关闭密码输入框
	public void onClickPasswordCancel(GameObject obj)
	{
		InputPasswordRoot.SetActive (false);
	}
	//点击确定输入
	public void onClickPasswordConfirm(GameObject obj)
	{
		string pw = password.value;
		// Empty input shows text 123 from the text config as a top tip and sends nothing, leaving
		// the dialog open.
		if (string.IsNullOrEmpty (pw)) {
			GlobalTopTipsMsgBox.Instance.AddGlobalTopTipsMsgBox (ConfigTxtManager.Instance.getTxtById (123), 2);
			return;
		}
		// Uses the index saved by onClickEnterRoom; this method does not close the dialog.
		EnterRoomReq eq = new EnterRoomReq();
		eq.roomtype = roomInfo.roomlist[CurrentRoomIndex].basedata.roomtype;
		eq.roomlevel = roomInfo.roomlist[CurrentRoomIndex].basedata.roomlevel;
		eq.password = pw;
		sendMessageEnterRoom(eq);
	}

	//初始化房间信息
	private void initRoomInfo(GameObject obj,RoomInfo roominfo,int index)
	{
		// Assignment replaces any earlier handler, so refilling a row does not stack click
		// handlers.
		UIEventListener.Get(obj).onClick = new UIEventListener.VoidDelegate(onClickEnterRoom);
		obj.transform.FindChild("id").GetComponent<UILabel>().text = (index + 1).ToString();
		obj.transform.FindChild("name").GetComponent<UILabel>().text = roominfo.basedata.roomname;
		obj.transform.FindChild("min").GetComponent<UILabel>().text = CommonFuncManager.Instance.GetSimpleCoinString(roominfo.basedata.mintakechips);
		if (roominfo.basedata.maxtakechips == 0) {
			obj.transform.FindChild("max").GetComponent<UILabel>().text = "Unlimit";
		}else
		{
			obj.transform.FindChild("max").GetComponent<UILabel>().text = CommonFuncManager.Instance.GetSimpleCoinString (roominfo.basedata.maxtakechips);
		}
		obj.transform.FindChild("aplly_num").GetComponent<UILabel>().text = CommonFuncManager.Instance.GetSimpleCoinString (roominfo.basedata.sbchips * 1000);
		obj.name = index + "";
		int count = 0;
		// Each ten users fill one of ten green bars, and more than five bars marks the room as
		// hot. For example, 37 users give 3 bars, 59 give 5 bars without the hot mark, and 60 give
		// 6 bars plus the mark. From 100 users upward, all ten bars are filled.
		count = roominfo.dynamicdata.usercount / 10;
		if (count > 5) {
			obj.transform.FindChild("hot").gameObject.SetActive(true);
		}else
		{
			obj.transform.FindChild("hot").gameObject.SetActive(false);
		}
		int i = 0;
		// player_count/green_grid must have at least ten children for these loops.
		for (; i < count && i < 10; i++) {
			obj.transform.FindChild ("player_count/green_grid").GetChild (i).gameObject.SetActive (true);
		}
		for (; i < 10; i++) {
			obj.transform.FindChild ("player_count/green_grid").GetChild (i).gameObject.SetActive (false);
		}

		if (roominfo.dynamicdata.needpassword) {
			obj.transform.FindChild ("lock").gameObject.SetActive (true);
		}else
		{
			obj.transform.FindChild ("lock").gameObject.SetActive (false);
		}
	}

	//send进入房间方法
	private void sendMessageEnterRoom(EnterRoomReq req)
	{
		LobbySendManager.Instance.SendEnterRoomReq(req);
	}
}
