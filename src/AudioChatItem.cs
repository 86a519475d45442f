/*
 * Shows one voice chat entry: a speaker name colored by gender, the voice length, and an unread
 * marker that stays visible until the clip is played. InitAudioChatItem must run before any click,
 * because the click handler decodes the stored voice bytes into an AudioClip on first play, caches
 * it on the AudioSource, and then marks the matching entry in the shared chat list as used.
 */
using Assets.Scripts.Datas.GameDatas;
using Framework;
using Framework.Unity;
using UnityEngine;

public class AudioChatItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel TimeLabel;
    public GameObject AudioBtn, RedSpriteGo;

    private byte[] AudioData;
    private ChatData mChatData;
    void Start()
    {
        UIEventListener.Get(AudioBtn).onClick = new UIEventListener.VoidDelegate(OnAudioBtnClick);
    }
    void Update()
    {

    }
    public void InitAudioChatItem(ChatData chatData)
    {
        // The name is wrapped in an NGUI color tag closed by [-]; the two branches differ only in
        // color.
        if (chatData.ismale)
        {
            NameLabel.text = string.Format("[436EEE]{0}[-] :", chatData.displayname);
        }else{
            NameLabel.text = string.Format("[D15FEE]{0}[-] :", chatData.displayname);
        }
        TimeLabel.text = string.Format("{0}", chatData.voicelength);
        AudioData = chatData.VoiceData;
        if (chatData.VoiceHasUse)
        {
            RedSpriteGo.SetActive(false);
        }
        else
        {
            RedSpriteGo.SetActive(true);
        }
        mChatData = chatData;
    }
    void OnAudioBtnClick(GameObject go)
    {
        PlayAudioClip();
    }
    void PlayAudioClip()
    {
        AudioSource audio = this.GetComponent<AudioSource>();
        if (null == audio)
        {
            audio = this.gameObject.AddComponent<AudioSource>();
        }
        // Decoding happens once; later clicks replay the cached clip.
        if (null == audio.clip)
        {
            Debug.Log("AudioData.Length = " + AudioData.Length);
            AudioClip uac = UnityAudioCompress.GetDecompressAudioClip(AudioData, 10000);
            if (null == uac) {
                Debug.Log("转换出来的音频为空");
                return;
            }
            audio.clip = uac;
        }
        audio.Play();
        RedSpriteGo.SetActive(false);
        // Matches by ID rather than by reference, so the flag is set on the shared list entry that
        // has this ID.
        for (int i = 0; i < Singleton<GameInfoManager>.Instance.ChatDataList.Count; i++)
        {
            if (mChatData.ID == Singleton<GameInfoManager>.Instance.ChatDataList[i].ID)
            {
                Singleton<GameInfoManager>.Instance.ChatDataList[i].VoiceHasUse = true;
                break;
            }
        }
    }

}
