/*
 * One chat history row that shows either a text message or a playable audio message under a sender
 * name. InitTextChatItem shows the text background and sizes it to fit the label.
 * InitAudioChatItem shows the audio button, keeps the compressed bytes, and hooks the click to
 * PlayAudioClip, which decodes the bytes into a clip once and reuses it.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.Unity;

public class ChatRecordItem : MonoBehaviour
{
    public UILabel NameLabel = null;
    public UISprite TextBackgroundSprite = null;
    public UILabel TextChatLabel = null;
    public UIButton AudioBackGroundSpritButton = null;
    public UILabel AudioChatLabel = null;
    private string ChatText = null;
    /// <summary>
    /// Compressed audio bytes. They are decoded on the first play.
    /// </summary>
    private byte[] AudioData = null;

    void OnEnable()
    {
        InitComponents();
        AddEvents();
    }
    void OnDisable()
    {
    }
    void Awake()
    {
    }
    void Start()
    {
    }
    void Update()
    {
    }
    private void InitComponents()
    {
    }
    private void AddEvents()
    {
    }

    public void InitTextChatItem(string name, string chatText)
    {
        ChatText = chatText;

        TextBackgroundSprite.gameObject.SetActive(true);
        AudioBackGroundSpritButton.gameObject.SetActive(false);
        NameLabel.text = name + ":";
        TextChatLabel.text = chatText;
        // The background is sized from the label after the text is set, plus 80 in width and 28 in
        // height. For example, a 300x40 label gives a 380x68 background.
        int height = TextChatLabel.height;
        int width = TextChatLabel.width;
        int lines = TextChatLabel.height / TextChatLabel.fontSize;
        TextBackgroundSprite.SetDimensions(width + 80, height + 28);
    }

    /// <summary>
    /// 初始化语音消息.
    /// </summary>
    /// <param name="name">用户名</param>
    /// <param name="audioData">声音数据</param>
    /// <param name="recordTime">声音长度</param>
    public void InitAudioChatItem(string name, byte[] audioData,float recordTime)
    {
        // Null or empty audio returns early: the item is left unchanged and no click handler is
        // attached.
        if (audioData == null || audioData.Length == 0)
        {
            return;
        }
        TextBackgroundSprite.gameObject.SetActive(false);
        AudioBackGroundSpritButton.gameObject.SetActive(true);
        NameLabel.text = name + ":";
        AudioData = audioData;
        // N2 formats with two decimals and group separators, so 3.456 becomes "3.46".
        AudioChatLabel.text = recordTime.ToString("N2");
        UIEventListener.Get(AudioBackGroundSpritButton.gameObject).onClick = PlayAudioClip;
    }

    //播放音频
    void PlayAudioClip(GameObject go)
    {
        // The AudioSource is added on the first click if the object has none.
        AudioSource audioSource = this.GetComponent<AudioSource>();
        if (null == audioSource)
        {
            audioSource = this.gameObject.AddComponent<AudioSource>();
        }
        // Decoding runs only while the source has no clip, so later clicks replay the cached clip.
        // A failed decode returns without playing and is retried on the next click.
        if (null == audioSource.clip)
        {
            Debug.Log("AudioData.Length = "+AudioData.Length);
            AudioClip clip1 = UnityAudioCompress.GetDecompressAudioClip(AudioData, 10000);
            if (null == clip1)
            {
                Debug.Log("转换出来的音频为空");
                return;
            }
            audioSource.clip = clip1;
        }

        audioSource.Play();
    }
}
