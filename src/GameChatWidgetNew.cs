/*
 * Runs an in-game chat popup built on NGUI: three tab buttons choose which sub-panel is shown, a
 * press-and-hold button records voice, and a bottom input box sends typed text. Each send path
 * builds a game.ChatNtf and serializes its payload with UtilNet.SerializeNetMsg. It then hands the
 * message to NetworkAccessFacade.SendChatNtf and calls OnGlobalCloseBtnClick, which slides the
 * left column away and destroys the popup 0.3 seconds later. Unsent typed text is kept in a static
 * field, so it outlives the popup: OnDisable saves it and OnEnable restores it. Update adds up
 * recording time while the large recording icon is visible, and the voice handler uses that time
 * to decide whether to send.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using Assets.Scripts.Network.Cmd;
using Assets.Scripts.Network.Cmd.Facade;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameChatWidgetNew : MonoBehaviour
{
    //选项按钮组
    public GameObject QuickChatSelectBtn;
    public GameObject EmoChatSelectBtn;
    public GameObject ChatRecordSelectBtn;

    //语音输入按钮
    public GameObject AudioChatBtn;
    //文字输入按钮
    public GameObject TextChatbtn;
    //快捷聊天界面
    public GameObject QuickChatWidget;
    //表情界面
    public GameObject EmoChatWidget;
    //聊天记录界面
    public GameObject RecordChatWidget;
    //承载左侧小栏的父层
    public GameObject LeftAllWidget;
    //底部文字输入界面
    public GameObject BottomInputWidget;

    //左侧关闭控件
    public GameObject LeftControlbtn;
    //底部发送聊天用的按钮
    public GameObject SendChatBtn;
    //文本聊天的输入框
    public UIInput TextChatInput;
    //全局关闭控件
    public GameObject GlobalCloseBtn;
    //语音聊天中大图标
    public GameObject AudioQuanChatSprite;

    /// <summary>
    /// Found in Start. DelThisGameobject uses it to switch off the pop-panel collider widget just
    /// before the popup is destroyed.
    /// </summary>
    private GameUIControl mGameUIControl;
    //語音聊天記錄
    private float AudioChatRecordTime = 0;
    //語音錄製
    private UnityRecord record;

    //聊天記錄中未發送的文字
    private static string OldNotSendText = string.Empty;
    /// <summary>
    /// Handlers are assigned with = rather than +=, so enabling the popup again replaces them
    /// instead of stacking them. The static draft is restored so a new popup shows what the last
    /// one held.
    /// </summary>
    void OnEnable()
    {
        AddBtnEvents();
        TextChatInput.value =  OldNotSendText;
    }

    void OnDisable()
    {
        // OnDisable also runs when the popup is destroyed, so closing it captures the draft as
        // well.
        OldNotSendText = TextChatInput.value;
    }
	// Use this for initialization
	void Start () 
    {
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(gameObject);
        InitComponents();
        // Slides the left column to local x 0 over 0.2 seconds.
        LeftAllWidgetActiveAnim(true);
	}
	
	// Update is called once per frame
	void Update () 
    {
        CheckAudioChatBeginAnimation();
	}

    #region inits

    void InitComponents()
    {
        if (null == record)
        {
            // The recorder is added only once and reused for every press.
            record = gameObject.AddComponent<UnityRecord>();

        }
    }
    void AddBtnEvents()
    {
        UIEventListener.Get(QuickChatSelectBtn).onClick = OnQuickChatSelectBtnClick;
        UIEventListener.Get(EmoChatSelectBtn).onClick = OnEmoChatSelectBtnClick;
        UIEventListener.Get(ChatRecordSelectBtn).onClick = OnChatRecordSelectBtnClick;


        // onPress fires with true on press-down and false on release, so one handler both starts
        // and stops a recording.
        UIEventListener.Get(AudioChatBtn).onPress = OnAudioChatBtnClick;
        UIEventListener.Get(TextChatbtn).onClick = OnTextChatbtnClick;

        UIEventListener.Get(LeftControlbtn).onClick = OnLeftControlbtnClick;
        UIEventListener.Get(SendChatBtn).onClick = OnSendChatBtnClick;
        UIEventListener.Get(GlobalCloseBtn).onClick = OnGlobalCloseBtnClick;
    }
    #endregion

    #region 左侧按钮点击
    void OnQuickChatSelectBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
       
        // Resets all three tab sprites to their up state and hides all panels, so only the clicked
        // tab's panel is shown afterwards.
        DisableControlWidgetActive();
        UISprite spr = QuickChatSelectBtn.transform.GetComponent<UISprite>();
        spr.spriteName = "game_chat_btn_kjwz_down";
        QuickChatWidget.SetActive(true);

    }

    void OnEmoChatSelectBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        
        DisableControlWidgetActive();
        UISprite spr = EmoChatSelectBtn.transform.GetComponent<UISprite>();
        spr.spriteName = "game_chat_btn_bqhd_down";
        EmoChatWidget.SetActive(true);
    }

    void OnChatRecordSelectBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        
        DisableControlWidgetActive();
        UISprite spr = ChatRecordSelectBtn.transform.GetComponent<UISprite>();
        spr.spriteName = "game_chat_btn_ltjl_down";
        RecordChatWidget.SetActive(true);
    }


    void OnAudioChatBtnClick(GameObject go, bool isPress)
    {
        // On press-down the icon is still hidden, so the timer is zeroed and the icon shown.
        // Update then counts time until release hides the icon again.
        if (!AudioQuanChatSprite.activeSelf)
        {
            AudioChatRecordTime = 0;
            AudioQuanChatSprite.SetActive(true);
        }
        // Passes the press state straight to the recorder, which is called for both press and
        // release.
        record.Recording(isPress);
        if (!isPress)
        {
            AudioQuanChatSprite.SetActive(false);
            // Sends only if recorded data exists and the hold lasted more than one second. A
            // shorter hold just hides the icon and leaves the popup open.
            if (record.RecordByteData != null && AudioChatRecordTime > 1)
            {
                int onePackageLenth = 50000;//一个包发送最长的语音数据
                // Ceiling division. For example, 120000 bytes gives 2 full packages plus a
                // 20000-byte remainder, so 3 packages.
                int totalPackage = record.RecordByteData.Length / onePackageLenth;
                if (record.RecordByteData.Length % onePackageLenth > 0)
                {
                    totalPackage++;
                }
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("开始发语音包消息: 语音数据长度={0}, 共分{1}个包发送", record.RecordByteData.Length, totalPackage));
                // One ID is shared by every package of this recording so they can be matched up.
                // packageindex runs from 1 to totalPackage.
                int voiceID = Singleton<CommonFuncManager>.Instance.GenerateGlobalID();
                int total = 0;
                game.ChatNtf chat = null;
                game.ChatNtf.VoiceChat voicesData = null;
                for (int i = 0; i < totalPackage; ++i)
                {
                    chat = new game.ChatNtf();
                    chat.displayname = Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname;
                    chat.type = 2;
                    chat.id = voiceID;
                    voicesData = new game.ChatNtf.VoiceChat();
                    voicesData.packageindex = i + 1;
                    voicesData.totalpackage = totalPackage;
                    // The length is sent as truncated whole seconds, so a 3.7-second hold is sent
                    // as 3.
                    voicesData.chatlength = (int)AudioChatRecordTime;
                    // The last package takes whatever is left. With 120000 bytes, packages 1 and 2
                    // carry 50000 each and package 3 carries 120000 - 100000 = 20000. With exactly
                    // 100000 bytes the last package gets 100000 - 50000 = 50000.
                    if (i == totalPackage - 1)
                    {
                        voicesData.voicedata = new byte[record.RecordByteData.Length - total];
                        Array.Copy(record.RecordByteData, total, voicesData.voicedata, 0, voicesData.voicedata.Length);
                        total += voicesData.voicedata.Length;
                    }
                    else
                    {
                        voicesData.voicedata = new byte[onePackageLenth];
                        Array.Copy(record.RecordByteData, total, voicesData.voicedata, 0, voicesData.voicedata.Length);
                        total += voicesData.voicedata.Length;
                    }
                    chat.chat = UtilNet.SerializeNetMsg(voicesData);
                    // A hex dump of the serialized payload, used only in the debug log line below.
                    string theData = BitConverter.ToString(chat.chat);
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("发送索引[{0}]语音包={1}", voicesData.packageindex, theData));
                    chat.ismale = Singleton<PlayerInfoManager>.Instance.UserInfo.ismale;
                    Singleton<NetworkAccessFacade>.Instance.SendChatNtf(chat);
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("ppp第{0}个语音包, 语音数据长度为{1}, chat的长度为{2}, 语音ID={3}, packageindex={4}, totalpackage={5}",
                        i + 1, voicesData.voicedata.Length, chat.chat.Length, chat.id, voicesData.packageindex, voicesData.totalpackage));
                }
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(34);
                // Closes the popup once all packages have gone out.
                OnGlobalCloseBtnClick(null);
            }
        }
    }
    void OnTextChatbtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        BottomInputWidget.SetActive(true);
        // Focuses the input so typing can start at once, and slides the left column away to make
        // room.
        TextChatInput.isSelected = true;
        LeftAllWidgetActiveAnim(false);
    }

    void OnLeftControlbtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Hides the input bar and brings the left column back.
        BottomInputWidget.SetActive(false);
        LeftAllWidgetActiveAnim(true);
    }
    #endregion

    #region 底部聊天输入界面
    void OnSendChatBtnClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // An empty input sends nothing and leaves the popup open.
        string text = TextChatInput.value.ToString();
        game.ChatNtf.TypingChat textChat = new game.ChatNtf.TypingChat();
        textChat.text = text;
        
        if(!string.IsNullOrEmpty(text))
        {
            game.ChatNtf chat = new game.ChatNtf();
            chat.displayname = Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname;
            chat.type = 3;
            chat.chat = UtilNet.SerializeNetMsg(textChat);
            chat.ismale = Singleton<PlayerInfoManager>.Instance.UserInfo.ismale;
            Singleton<NetworkAccessFacade>.Instance.SendChatNtf(chat);
            // Clears both the static draft and the input, so the next popup opens empty.
            OldNotSendText = string.Empty;
            TextChatInput.value = OldNotSendText;
            BottomInputWidget.SetActive(false);

            OnGlobalCloseBtnClick(null);
        }
        
    }
    #endregion

    
    #region 全局层面的函数
    /// <summary>
    /// Public because QuickChatWidget calls it after sending. The send paths here also call it,
    /// passing null.
    /// </summary>
    public void OnGlobalCloseBtnClick(GameObject go)
    {
        //这里處理開啓子面板的關閉
        GlobalCloseBtn.SetActive(false);
        LeftAllWidgetActiveAnim(false);

        // The 0.3-second wait in the coroutine is longer than the 0.2-second slide tween started
        // above.
        StartCoroutine(DelThisGameobject());
    }

    System.Collections.IEnumerator DelThisGameobject()
    {
        yield return new WaitForSeconds(0.3f);
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        // Destroys the whole popup, including this component and the recorder added to it.
        DestroyImmediate(gameObject);
    }
    #endregion

    #region 内部函数
    void DisableControlWidgetActive()
    {
        UISprite qcSpr = QuickChatSelectBtn.transform.GetComponent<UISprite>();
        UISprite emoSpr = EmoChatSelectBtn.transform.GetComponent<UISprite>();
        UISprite rdSpr = ChatRecordSelectBtn.transform.GetComponent<UISprite>();

        qcSpr.spriteName = "game_chat_btn_kjwz_up";
        emoSpr.spriteName = "game_chat_btn_bqhd_up";
        rdSpr.spriteName = "game_chat_btn_ltjl_up";

        QuickChatWidget.SetActive(false);
        EmoChatWidget.SetActive(false);
        RecordChatWidget.SetActive(false);
    }
    void CheckAudioChatBeginAnimation()
    {
        if (AudioQuanChatSprite.activeSelf)
        {
            // Runs every frame while the icon is shown. The label shows truncated whole seconds,
            // so 2.6 displays as 2.
            AudioChatRecordTime += Time.deltaTime;
            UILabel RecordTimeLablel = AudioQuanChatSprite.transform.FindChild("time_label").GetComponent<UILabel>();
            RecordTimeLablel.text = (int)AudioChatRecordTime + string.Empty;
        }
    }


    /// <summary>
    /// This will update the layout of the gameobject you attach it to, the LEFT contorl.
    /// </summary>
    public void LeftAllWidgetActiveAnim(bool active)
    {
        if (active)
        {
            LeftAllWidget.transform.DOLocalMoveX(0.0f, 0.2f);

        }
        else
        {
            // false moves the column to local x -1300 over 0.2 seconds; true moves it back to 0.
            LeftAllWidget.transform.DOLocalMoveX((0 - 1300), 0.2f);

        }
    }
    #endregion
}
