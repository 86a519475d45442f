/*
 * A popup that shares a screenshot to Facebook and reports successful shares to the server. The
 * caller supplies the image URL, the picture type and a leave-room flag through SetShareInfo. On
 * each enable the widget finds its children, hides the reward display, wires its buttons,
 * subscribes to share events and asks the server how many rewarded shares remain. The count ack
 * shows the reward display only when shares of the current picture type remain. A share-success
 * event sends a UserShareReq built from the picture type and the chosen channel. Closing may also
 * leave an SNG room before the popup destroys itself.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.Unity;
using lobby;
using UnityEngine;


public class ShareWidget : MonoBehaviour
{
    //自定义分享
    private string TextureURL;
    //facebook按钮
    private GameObject facebookBtn;
    //twitter按钮
    private GameObject twiiterBtn;
    //奖励显示未分享
    private UILabel awardLabel;
    //关闭按钮
    private GameObject closeBtn;
    //钻石
    private GameObject diamondSprite;
    //分享获得
    private GameObject shareAndWinSprite;
    //是否需要离开房间 需要当动态奖励显示为赢了SNG比赛时，关闭分享界面要离开房间
    private bool needLeaveRoom;

    //发送分享的通道
    private LocalScreenshotData.PictrueTypeDefine ShareType;
    /// <summary>
    /// Only the Facebook branch of OnButtonClick assigns this field, and OnShareSuccess reads it.
    /// </summary>
    private UserShareReq.ShareChannel ShareChannel;

    void OnEnable()
    {
        InitComponents();
        AddButtonEvents();
        // These subscriptions are paired with RemoveEvents in OnDisable, so each enable holds one
        // subscription per event.
        AddEvents();

        //twitter按钮不可用
        twiiterBtn.GetComponent<UIButton>().isEnabled = false;

        QueryShareAcount(); 
    }

    void OnDisable()
    {
        RemoveEvents();
    }

    void AddButtonEvents()
    {
        UIEventListener.Get(facebookBtn).onClick = OnButtonClick;
        UIEventListener.Get(twiiterBtn).onClick = OnButtonClick;
        UIEventListener.Get(closeBtn).onClick = OnButtonClick;      
    }
    void AddEvents()
    {
        Singleton<EventBindingManager>.Instance.EvtShareSuccess += OnShareSuccess;
        Singleton<NetworkAccessFacade>.Instance.EvtQueryShareCountAck += OnShareCountAck;
    }
    void RemoveEvents()
    {
        Singleton<EventBindingManager>.Instance.EvtShareSuccess -= OnShareSuccess;

        Singleton<NetworkAccessFacade>.Instance.EvtQueryShareCountAck -= OnShareCountAck;
    }

    void InitComponents()
    {
        facebookBtn = transform.FindChild("bg_sprite/fb_btn").gameObject;
        twiiterBtn = transform.FindChild("bg_sprite/tw_btn").gameObject;
        diamondSprite = transform.FindChild("diamond_sprite").gameObject;
        shareAndWinSprite = transform.FindChild("share_win_sprite").gameObject;
        awardLabel = transform.Find("award_label").GetComponent<UILabel>();
        closeBtn = transform.Find("close_sprite").gameObject;
        // The reward display stays hidden until a count ack confirms that shares are left.
        RefreshRewardDisplay(false);
    }

    public void SetShareInfo(string textureURL,LocalScreenshotData.PictrueTypeDefine shareType,bool needLeaveRoom)
    {
        TextureURL = textureURL;
        ShareType = shareType;
        this.needLeaveRoom = needLeaveRoom;
    }

    void OnButtonClick(GameObject obj)
    {
        if (obj.Equals(facebookBtn))
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            //分享到facebook
            Singleton<ShareManager>.Instance.ShareToFacebook(TextureURL, ShareType);
            // The channel is recorded after the share starts and is read when the success event
            // arrives.
            ShareChannel = UserShareReq.ShareChannel.ShareChannel_Facebook;   
        }
        else if (obj.Equals(twiiterBtn))
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
           
        }
        else if (obj.Equals(closeBtn))
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

            //当动态奖励显示为赢了SNG比赛时，关闭分享界面直接离开房间
            if (ShareType == LocalScreenshotData.PictrueTypeDefine.PicType_SNG 
                && needLeaveRoom == true)
            {
                // The room is left only for SNG pictures with needLeaveRoom set; the popup is
                // destroyed in every close case.
                LeaveSngRoom();
            }
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// 发送查询分享次数请求
    /// </summary>
    void QueryShareAcount()
    {
        QueryShareCountReq Msg = new QueryShareCountReq();

        Singleton<NetworkAccessFacade>.Instance.SendQueryShareCountReq(Msg);
    }

    /// <summary>
    /// 处理分享成功回调
    /// </summary>
    void OnShareSuccess(int type)
    {
        UserShareReq Msg = new UserShareReq();
        // The cast relies on UserShareReq.ShareType having the same numeric values as the picture
        // type enum. The event's type argument is not used.
        Msg.type = (UserShareReq.ShareType)ShareType;
        Msg.channel = ShareChannel;

        Singleton<NetworkAccessFacade>.Instance.SendUserShareReq(Msg);
    }

    void OnShareCountAck(QueryShareCountAck ack)
    {
        if (ack.result == 0)
        {
            // ShareType is read when the ack arrives, not when the query was sent, so SetShareInfo
            // only has to run before the response is handled. Other picture types leave the
            // display as it is.
            switch (ShareType)
            {
                case LocalScreenshotData.PictrueTypeDefine.PicType_Game:
                    RefreshRewardDisplay(ack.left_share_game_result > 0);
                    break;
                case LocalScreenshotData.PictrueTypeDefine.PicType_SNG:
                    RefreshRewardDisplay(ack.left_share_sng_result > 0);
                    break;
                case LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo:
                    RefreshRewardDisplay(ack.left_share_user_info > 0);
                    break;
                case LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin:
                    RefreshRewardDisplay(ack.left_share_headsup_result > 0);
                    break;
                default:
                    break;
            }            
        }
    }
   

    void RefreshRewardDisplay(bool show)
    {
        diamondSprite.SetActive(show);
        awardLabel.gameObject.SetActive(show);
        shareAndWinSprite.SetActive(show);
    }

    void LeaveSngRoom()
    {
        LeaveRoomReq msg = new LeaveRoomReq();
        Singleton<NetworkAccessFacade>.Instance.SendLeaveRoomReq(msg);

        // SaveType is computed from the current room info and set before the change to MainScene
        // through LoadingScene.
        Singleton<ChangeSceneManager>.Instance.SaveType = Singleton<GameInfoManager>.Instance.GetChangeRoomSaveType(Singleton<GameInfoManager>.Instance.RoomInfo);
        Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
    }
}
