/*
 * Handles the exit button of the Sng end panel. A click sends an empty LeaveRoomReq and stores in
 * ChangeSceneManager the save type that GameInfoManager derives from the current room info. It
 * then changes to MainScene, passing LoadingScene.
 */
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.UI;
using UnityEngine;
using Framework.Unity;
using lobby;

public class SngEndPanel : MonoBehaviour
{
    public GameObject ExitButton;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    private void OnExitButtonClick(GameObject go)
    {
        LeaveSngRoom();
    }

    private void LeaveSngRoom()
    {
        LeaveRoomReq leaveRoomReq = new LeaveRoomReq();
        Singleton<NetworkAccessFacade>.Instance.SendLeaveRoomReq(leaveRoomReq);
        // Set before ChangeToScene, so the value is already stored when the scene change begins.
        Singleton<ChangeSceneManager>.Instance.SaveType = Singleton<GameInfoManager>.Instance.GetChangeRoomSaveType(Singleton<GameInfoManager>.Instance.RoomInfo);
        Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
    }
}
