/*
 * Holds a search text input with a search button and a cancel button. Their clicks become the
 * EvtRoomSearch and EvtRoomSearchEmpty events that the room list subscribes to.
 * OnSearchContentChange shows exactly one of the two buttons, depending on whether the input is
 * empty.
 */
using Framework.UI;
using UnityEngine;

public class CrRoomSearchWidget : MonoBehaviour
{
    private UIInput mSearchInput;
    public GameObject SearchBtn = null;
    public GameObject CancelBtn = null;

    public delegate void RoomSearchContentEmpty();
    public event RoomSearchContentEmpty EvtRoomSearchEmpty;

    public delegate void RoomSearch(string search);
    public event RoomSearch EvtRoomSearch;

    public string searchString
    {
        get
        {
            return mSearchInput.value;
        }
        set
        {
            mSearchInput.value = value;
        }
    }

    void Awake()
    {
        // Awake finds the input before Start or any click handler can read it.
        InitComponets();
    }

	void OnEnable () {
	}
	
	void Start () {
        AddEvents();

	
	}

    private void AddEvents()
    {
        Debug.Log("club search regist event");
        UIEventListener.Get(SearchBtn).onClick = OnSearchButtonClick;
        UIEventListener.Get(CancelBtn).onClick = OnCancelButtonClick;
    }

    private void InitComponets()
    {
        mSearchInput = transform.FindChild("search_input").GetComponent<UIInput>();
    }

	void Update () {
	
	}

    void OnCancelButtonClick(GameObject sender)
    {
        if (EvtRoomSearchEmpty != null)
            EvtRoomSearchEmpty();
    }

    void OnSearchButtonClick(GameObject sender)
    {
        // Passes the raw input text; the room list treats any non-null string as a search keyword.
        if (EvtRoomSearch != null)
            EvtRoomSearch(mSearchInput.value);
    }

    public void OnSearchContentChange()
    {
        string s = mSearchInput.value;
        // Example: clearing the text to "" shows Cancel and hides Search, and typing "a" does the
        // reverse.
        if (mSearchInput.value.Equals(string.Empty))
        {
            SearchBtn.SetActive(false);
            CancelBtn.SetActive(true);
            Debug.Log("search Change empty");
        }
        else
        {
            SearchBtn.SetActive(true);
            CancelBtn.SetActive(false);
            Debug.Log("search Change content");
        }
    }
}
