/*
 * Fills an emote grid with the emotes allowed for the local player and sends the chosen one as a
 * chat. Start finds the parent GameChatWidgetNew first, because clicks later call it to close the
 * chat panel. Emotes are laid out three per row: each row is one prefab instance whose children
 * act as the buttons, and each button's name holds the emote ID that the click handler parses
 * back.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using game;
using UnityEngine;

public class EmoChatWidgt : MonoBehaviour
{
    public UIGrid GridParent;
    public GameObject EmoItem;
    private GameObject EmoItemTemp;

    private GameChatWidgetNew mGameChatWidgetNew;
    void Start()
    {
        mGameChatWidgetNew = NGUITools.FindInParents<GameChatWidgetNew>(this.gameObject);
        InitComponent();
    }
    void Update()
    {

    }
    void InitComponent()
    {

        // Male players get IDs 1000 to 1499 and others get 1500 to 1999; IDs outside both ranges
        // never appear.
        for (int i = 0; i < Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList.Count; i++)
        {
            if (Singleton<PlayerInfoManager>.Instance.PlayerInfo.ismale)
            {
                if (Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i].ID >= 1000 && Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i].ID < 1500)
                {
                    AddEmoItem(Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i]);
                }
            }
            else
            {
                if (Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i].ID >= 1500 && Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i].ID < 2000)
                {
                    AddEmoItem(Singleton<ConfigEmoListDataManager>.Instance.EmoListDataList[i]);
                }
            }
        }
    }
    void AddEmoItem(EmoListData emoData)
    {
        GameObject emoItemGo = GetNextEmoBtnGo();
        emoItemGo.name = emoData.ID + "";
        UISprite iconSp = emoItemGo.transform.GetComponent<UISprite>();
        iconSp.spriteName = emoData.Icon;
        UIEventListener.Get(emoItemGo).onClick = OnBaioqingItemClick;
    }
    void OnBaioqingItemClick(GameObject go)
    {
        // Relies on AddEmoItem having set the name to the ID; a non-numeric name throws here.
        int emoId = int.Parse(go.name);
        Debug.Log("emoId="+emoId);

        ChatNtf chatNtf = new ChatNtf();
        chatNtf.displayname = PlayerInfoManager.Instance.PlayerInfo.displayname;
        chatNtf.type = 4;
        ChatNtf.EmotionChat emotionChat = new ChatNtf.EmotionChat();
        emotionChat.id = emoId;
        // The emote ID travels as a serialized EmotionChat inside a chat message of type 4.
        chatNtf.chat = Framework.UtilNet.SerializeNetMsg<ChatNtf.EmotionChat>(emotionChat);
        NetworkAccessFacade.Instance.SendChatNtf(chatNtf);
        mGameChatWidgetNew.OnGlobalCloseBtnClick(null);
    }

    /// <summary>
    /// Returns the next free button. It reuses the current row until that row's third child is
    /// activated, then clears EmoItemTemp so the next call instantiates a new row. For example,
    /// seven emotes give rows of 3, 3 and 1. Each row prefab needs three children that start
    /// inactive.
    /// </summary>
    GameObject GetNextEmoBtnGo()
    {
        GameObject addedGo=null;
        if (null == EmoItemTemp)
        {
            addedGo = GameObject.Instantiate(EmoItem) as GameObject;
            addedGo.transform.parent = GridParent.transform;
            addedGo.transform.localPosition = Vector3.zero;
            addedGo.transform.localScale = Vector3.one;
            addedGo.transform.localEulerAngles = Vector3.zero;
            addedGo.SetActive(true);
            EmoItemTemp = addedGo;
        }else {
            addedGo = EmoItemTemp;
        }
        GameObject emoItemGo = addedGo.transform.GetChild(0).gameObject;
        if (emoItemGo.activeSelf) { 
            emoItemGo = addedGo.transform.GetChild(1).gameObject;
            if (emoItemGo.activeSelf) { 
                emoItemGo = addedGo.transform.GetChild(2).gameObject;
                EmoItemTemp = null;
            }
        }
        emoItemGo.SetActive(true);
        return emoItemGo;
    }

}
