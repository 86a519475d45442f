/*
 * Search bar for the club list. The search button switches back to the list view and raises
 * EvtClubSearch with the input text, while the cancel button switches back and raises
 * EvtClubSearchEmpty. OnSearchContentChange keeps exactly one of the two buttons visible,
 * depending on whether the input is empty.
 */
using Assets.Scripts.Network.Cmd.Facade;
using club;
using Framework;
using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
    public class ClubSearchWidget : MonoBehaviour
    {
        public delegate void ClubSearchContentEmpty();
        public event ClubSearchContentEmpty EvtClubSearchEmpty;

        public delegate void ClubSearch(string search);
        public event ClubSearch EvtClubSearch;

        private UIInput mSearchInput;
        private GameObject mSearchBtn;
        private GameObject mCancelBtn;

        private ClubManager.ClubPanelType mType = ClubManager.ClubPanelType.ClubSearchPanel;

        /// <summary>
        /// Reads and writes the UIInput value directly, so setting it changes the visible input
        /// text.
        /// </summary>
        public string searchString
        {
            get { return mSearchInput.value; }
            set { mSearchInput.value = value; }
        }
        private void Awake()
        {
            // Setup runs in Awake, so the buttons are found and wired once per component lifetime
            // rather than on every enable.
            InitComponets();
            AddEvents();
        }

        private void OnEnable()
        {
        }

        private void Start()
        {
            
        }

        private void AddEvents()
        {
            Debug.Log("club search regist event");
            UIEventListener.Get(mSearchBtn).onClick = OnSearchClick;
            UIEventListener.Get(mCancelBtn).onClick = OnCancelBtnClick;
        }

        private void InitComponets()
        {
            mSearchBtn = transform.FindChild("club_search_btn").gameObject;
            mCancelBtn = transform.FindChild("club_cancel_btn").gameObject;
            mSearchInput = transform.FindChild("club_search_input").GetComponent<UIInput>();
        }

        private void Update()
        {

        }

        private void OnCancelBtnClick(GameObject sender)
        {
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
            if (EvtClubSearchEmpty != null)
            {
                EvtClubSearchEmpty.Invoke();
            }
        }

        private void OnSearchClick(GameObject sender)
        {
            // The view switch happens before the event is raised. The null check lets the click
            // work even when nothing is subscribed.
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
            if (EvtClubSearch != null)
            {
                EvtClubSearch.Invoke(mSearchInput.value);
            }

        }

        /// <summary>
        /// Empty text hides the search button and shows cancel, while any text does the reverse.
        /// For example, typing "a" shows search, and clearing it brings cancel back.
        /// </summary>
        public void OnSearchContentChange()
        {
            string search = mSearchInput.value;
            if (mSearchInput.value.Equals(string.Empty))
            {
                mSearchBtn.SetActive(false);
                mCancelBtn.SetActive(true);
                Debug.Log("search Change empty");
            }
            else
            {
                mSearchBtn.SetActive(true);
                mCancelBtn.SetActive(false);
                Debug.Log("search Change content");
            }
        }
    }
}
