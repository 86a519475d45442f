/*
 * Hosts the club views. On enable it registers its four child widgets in ClubManager's shared
 * clubWidgets dictionary, and on disable it clears that dictionary. ClubWidgetSwitch, subscribed
 * to EvtClubWidgetSwitch, activates the widget registered for the requested type and deactivates
 * the rest. Kick-out and dismissal notifications drop the player's cached club data and return to
 * the club list.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using club;
using Framework;
using Framework.UI;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
    public class ClubPanel : MonoBehaviour
    {
        public MainScene mMainScene { get; set; }

        private GameObject mClubListWidget;
        private GameObject mClubSearchWidget;
        private GameObject mMyClubWidget;
        private GameObject mClubMemberWidget;

        private void Awake()
        {
            // Awake runs once, before the first OnEnable, so the test club data exists before any
            // widget is registered.
            Singleton<ClubManager>.Instance.CreateTestClubDataForPlayer();
        }

        private void Start()
        {
            // Unity calls Start after the first OnEnable. The dictionary is already filled and the
            // switch handler subscribed when this opening switch to the list is made.
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
        }

        private void OnEnable()
        {
            InitComponent();
            AddEvents();
        }

        private void OnDisable()
        {
            RemoveEvents();
            // The shared dictionary is emptied so it holds no widgets of this panel while the
            // panel is disabled.
            Singleton<ClubManager>.Instance.clubWidgets.Clear();
        }

        private void AddEvents()
        {
            Singleton<ClubManager>.Instance.EvtClubWidgetSwitch += ClubWidgetSwitch;
            NetworkAccessFacade.Instance.EvtKickoutClubMemberNtf +=KickoutClubMemberNtf;
            NetworkAccessFacade.Instance.EvtDismissClubNtf += DismissClubNtf;
        }

        private void RemoveEvents()
        {
            Singleton<ClubManager>.Instance.EvtClubWidgetSwitch -= ClubWidgetSwitch;
            NetworkAccessFacade.Instance.EvtKickoutClubMemberNtf -= KickoutClubMemberNtf;
            NetworkAccessFacade.Instance.EvtDismissClubNtf -= DismissClubNtf;
        }

        private void InitComponent()
        {
            mClubListWidget = transform.FindChild("club_widget").gameObject;
            mMyClubWidget = transform.FindChild("club_mine_widget").gameObject;
            mClubSearchWidget = transform.FindChild("club_search_widget").gameObject;
            mClubMemberWidget = transform.FindChild("club_memeber_widget").gameObject;

            AddClubWidgetToDic(ClubManager.ClubPanelType.ClubListPanel, mClubListWidget);
            AddClubWidgetToDic(ClubManager.ClubPanelType.MyClubPanel, mMyClubWidget);
            AddClubWidgetToDic(ClubManager.ClubPanelType.ClubSearchPanel, mClubSearchWidget);
            AddClubWidgetToDic(ClubManager.ClubPanelType.ClubMemberListPanel, mClubMemberWidget);
        }

        private void ClubWidgetSwitch(ClubManager.ClubPanelType type)
        {
            foreach (var key in Singleton<ClubManager>.Instance.clubWidgets.Keys)
            {
                GameObject widget = Singleton<ClubManager>.Instance.clubWidgets[key];
                // Only the matching widget stays active. For example, a switch to MyClubPanel
                // activates club_mine_widget and deactivates the other three.
                widget.SetActive(key == type);
                Debug.Log(widget.name + " active is " + (type == key));
            }
        }

        private void AddClubWidgetToDic(ClubManager.ClubPanelType key, GameObject value)
        {
            // Inserts or overwrites, so registering the same type again replaces the object
            // instead of throwing on a duplicate key.
            if (!Singleton<ClubManager>.Instance.clubWidgets.ContainsKey(key))
            {
                Singleton<ClubManager>.Instance.clubWidgets.Add(key, value);
            }
            else
            {
                Singleton<ClubManager>.Instance.clubWidgets[key] = value;
            }
        }

        private void KickoutClubMemberNtf(KickoutClubMemberNtf ntf)
        {
            // Only a kick-out aimed at this player clears the club data. Notifications about other
            // members are ignored.
            if (ntf.userid == Singleton<PlayerInfoManager>.Instance.UserInfo.userid)
            {
                Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = null;
                Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
            }
        }

        private void DismissClubNtf(DismissClubNtf ntf)
        {
            // Dismissal clears the club data unconditionally. ClubMineWidget.OnEnable then finds
            // no club data and falls back to the zero duty.
            Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = null;
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
        }
    }

}
