/*
 * Menu for picking how to invite: from club members or by player name. Each button loads its popup
 * prefab from the Lobby pop-widget folder into GameControl.PopPanel through PopPanelManager, and
 * exit destroys this menu.
 */
using UnityEngine;
using Framework.UI;

public class CrInviteSelectPanel : MonoBehaviour
{
    public GameObject ExitButton;
    public GameObject ClubMemberButton;
    public GameObject PlayersButoon;
    public GameUIControl GameControl;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(ClubMemberButton).onClick = OnClubMemberButtonClick;
        UIEventListener.Get(PlayersButoon).onClick = OnPlayersButtonClick;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnExitButtonClick(GameObject go) {
        GameObject.DestroyImmediate(gameObject);
    }

    void OnClubMemberButtonClick(GameObject go) {
        // The prefab path is the folder plus the name, and the same name is passed as the widget's
        // identifier.
        GameObject Panel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_invate_club_panel"), "cr_invate_club_panel", GameControl.PopPanel);
    }

    void OnPlayersButtonClick(GameObject go) {
        GameObject Panel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "cr_invite_player_panel"), "cr_invite_player_panel", GameControl.PopPanel);
    }
}
