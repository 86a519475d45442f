/*
 * Fills a grid with one clickable item per configured quick-chat phrase and sends the chosen
 * phrase's ID as a type 1 chat message. Each item is cloned from a template and named with its ID,
 * and the click handler recovers the ID by parsing that name. After sending, it asks the parent
 * GameChatWidgetNew to close the popup.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Framework;
using Framework.Unity;
using Assets.Scripts.Network.Cmd;
using Assets.Scripts.Network.Cmd.Facade;
using UnityEngine;


public class QuickChatWidget : MonoBehaviour
{
    public UIGrid GridParentGo;
    public GameObject QuickChatItem;

    private GameChatWidgetNew mGameChatWidgetNew;
    private int ChatTotal = 10000000;
	// Use this for initialization
	void Start () 
    {
        InitComponent();
        mGameChatWidgetNew = NGUITools.FindInParents<GameChatWidgetNew>(gameObject);
    }

	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void InitComponent()
    {
        foreach (QuickChatData data in Singleton<ConfigQuickChatManager>.Instance.QuickChatList)
        {
            AddQucikChatItem(data.ID, data.ChatInfo);
        }
    }

    void AddQucikChatItem(int id, string chatText)
    {
        GameObject go = GameObject.Instantiate(QuickChatItem) as GameObject;
        go.transform.parent = GridParentGo.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;
        // The object name is the only place the ID is stored. OnQuickItemClick parses it back, so
        // ID 7 becomes the name "7" and is read back as 7.
        go.name = id + string.Empty;
        // Activates the clone, since the template it is copied from may be inactive.
        go.SetActive(true);
        GameObject top_left_text_go = go.transform.FindChild("label").gameObject;
        UILabel label = top_left_text_go.transform.GetComponent<UILabel>();
        label.text = chatText;

        //Begin add event
        UIEventListener.Get(go).onClick = OnQuickItemClick;


        // Re-lays out the grid after each item is added, so items do not stack at the zero
        // position.
        GridParentGo.Reposition();
    }

    //发送快速聊天
    void OnQuickItemClick(GameObject go)
    {
        int ID = int.Parse(go.name);
        game.ChatNtf chat = new game.ChatNtf();
        chat.displayname = Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname;
        chat.type = 1;
        game.ChatNtf.QuickChat quickChatValue = new game.ChatNtf.QuickChat();
        quickChatValue.id = ID;
        // Only the phrase ID is sent, not its text.
        chat.chat = UtilNet.SerializeNetMsg(quickChatValue);
        chat.ismale = Singleton<PlayerInfoManager>.Instance.UserInfo.ismale;
        Singleton<NetworkAccessFacade>.Instance.SendChatNtf(chat);
        mGameChatWidgetNew.OnGlobalCloseBtnClick(null);
    }

    string GetNewChatItemName()
    {
        ChatTotal--;
        return ChatTotal.ToString();
    }
}
