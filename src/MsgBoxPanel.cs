/*
 * Controls a message box window. On each enable it wires the invite, chat and exit buttons and
 * disables the chat, club, world chat and system chat buttons. The exit button destroys the
 * window's GameObject at once.
 */
using UnityEngine;

using table;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Framework.UI;
using Assets.Scripts.Manager.Common;

public class MsgBoxPanel : MonoBehaviour
{
    public GameObject InvateButton;
    public GameObject ChatButton;
    public GameObject ClubButton;
    public GameObject WorldChatButotn;
    public GameObject SystemChatButton;
    public GameObject ExitButton;

    public GameObject InvateScrollView;
    public MbInviteWidget InviteWidget;

    void OnEnable()
    {
        AddEvents();

        // This runs on every enable, so the four buttons are disabled each time the window is
        // shown.
        ChatButton.GetComponent<UIButton>().isEnabled = false;
        ClubButton.GetComponent<UIButton>().isEnabled = false;
        WorldChatButotn.GetComponent<UIButton>().isEnabled = false;
        SystemChatButton.GetComponent<UIButton>().isEnabled = false;
    }

    void OnDisable()
    {
        RemoveEvents();
    }

    private void AddEvents()
    {
        UIEventListener.Get(InvateButton).onClick = OnInviteButtonClick;
        UIEventListener.Get(ChatButton).onClick = OnChatButtonClick;
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
    }

    private void RemoveEvents()
    {

    }

    private void OnInviteButtonClick(GameObject go)
    {
    }

    private void OnChatButtonClick(GameObject go)
    {
    }

    private void OnExitButtonClick(GameObject go)
    {
        // DestroyImmediate removes the object within this call rather than at the end of the
        // frame.
        DestroyImmediate(this.gameObject);
    }
}
