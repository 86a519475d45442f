/*
 * Builds the scrolling chat history. On Start it creates a row for each stored chat entry, and
 * while the widget is enabled it appends a row for each chat announced through the new-chat event.
 * Entries of type 3 become colored text labels and type 2 become voice items; other types are
 * skipped. Each new row is parented to the table and given a unique name, and then the table is
 * repositioned and its scroll view reset.
 */
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Common;
using Framework;
using UnityEngine;



public class ChatRecordWidget : MonoBehaviour
{
    public UITable TableParentGo;
    public GameObject TextChatItem, AudioChatItem;


    /// <summary>
    /// Counter behind row names; counts down from this value.
    /// </summary>
    private int ChatTotal = 10000000;

    void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so chats that arrive while the widget
        // is disabled add no rows. Removal with a fresh delegate works because delegates compare
        // by target and method.
        Singleton<EventBindingManager>.Instance.EvtRecvNewChatNtf+=new EventBindingManager.RecvNewChatNtf(Instance_EvtRecvNewChatNtf);
    }
    void OnDisable()
    {
        Singleton<EventBindingManager>.Instance.EvtRecvNewChatNtf -= new EventBindingManager.RecvNewChatNtf(Instance_EvtRecvNewChatNtf);
    }
    void Start()
    {
        for (int i = 0; i < Singleton<GameInfoManager>.Instance.ChatDataList.Count; i++)
        {
            if (3 == Singleton<GameInfoManager>.Instance.ChatDataList[i].type)
            {
                AddRecordTextChatItem(Singleton<GameInfoManager>.Instance.ChatDataList[i].ismale,
                    Singleton<GameInfoManager>.Instance.ChatDataList[i].displayname,
                    Singleton<GameInfoManager>.Instance.ChatDataList[i].TypingChatText);
            }
            else if (2 == Singleton<GameInfoManager>.Instance.ChatDataList[i].type)
            {
                AddRecordAudioChatItem(Singleton<GameInfoManager>.Instance.ChatDataList[i]);
            }
        }
    }
    void Update()
    {

    }
    public void AddRecordTextChatItem(bool ismale, string userName, string chatText)
    {
        // Clones the template and resets its local transform so it sits at the table origin with
        // unit scale until Reposition places it.
        GameObject chatItem = GameObject.Instantiate(TextChatItem) as GameObject;
        chatItem.transform.parent = TableParentGo.transform;
        chatItem.transform.localPosition = Vector3.zero;
        chatItem.transform.localScale = Vector3.one;
        chatItem.transform.localEulerAngles = Vector3.zero;
        chatItem.name = GetNewChatItemName();
        chatItem.SetActive(true);
        UILabel uiLable = chatItem.transform.GetComponent<UILabel>();
        if (ismale)
        {
            uiLable.text = string.Format("[436EEE]{0}[-] : {1}", userName, chatText);
        }
        else
        {
            uiLable.text = string.Format("[D15FEE]{0}[-] : {1}", userName, chatText);

        }
        TableParentGo.Reposition();
        // Assumes the table's parent holds a UIScrollView; ResetPosition moves the view back to
        // its start after the layout changes.
        TableParentGo.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    void AddRecordAudioChatItem(ChatData chatData)
    {
        GameObject chatItem = GameObject.Instantiate(AudioChatItem) as GameObject;
        chatItem.transform.parent = TableParentGo.transform;
        chatItem.transform.localPosition = Vector3.zero;
        chatItem.transform.localScale = Vector3.one;
        chatItem.transform.localEulerAngles = Vector3.zero;
        chatItem.name = GetNewChatItemName();
        chatItem.SetActive(true);
        AudioChatItem script = chatItem.transform.GetComponent<AudioChatItem>();
        // Hands the whole ChatData to the item so it can later mark the shared entry as used.
        script.InitAudioChatItem(chatData);
        TableParentGo.Reposition();
        TableParentGo.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    /// <summary>
    /// Names are the decremented counter as a string: the first row is "9999999", the next
    /// "9999998". They stay seven digits for nine million rows, so the text order of the names
    /// matches reverse creation order.
    /// </summary>
    string GetNewChatItemName()
    {
        ChatTotal--;
        return ChatTotal.ToString();
    }
    void Instance_EvtRecvNewChatNtf(ChatData chatData)
    {
        if (3 == chatData.type)
        {
            AddRecordTextChatItem(chatData.ismale,chatData.displayname, chatData.TypingChatText);
        }
        else if (2 == chatData.type)
        {
            AddRecordAudioChatItem(chatData);
        }
    }
}
