/*
 * A synchronous event hub kept on one singleton. Code that detects something calls the matching Do
 * method, and code that wants to react subscribes to the matching Evt event. Each Do method raises
 * its event only when at least one handler is attached, so publishers never need to know who is
 * listening. Handlers run one after another in subscription order, inside the Do call and on the
 * caller's thread. If a handler throws, the remaining handlers are skipped and the exception
 * reaches the caller of the Do method.
 */
using Assets.Scripts.Datas.GameDatas;
using Framework;
namespace Assets.Scripts.Manager.Common
{
    public class EventBindingManager:Singleton<EventBindingManager>
    {
        /// <summary>
        /// 收到新的聊天消息
        /// </summary>
        public event RecvNewChatNtf EvtRecvNewChatNtf;
        public delegate void RecvNewChatNtf(ChatData chatData);

        /// <summary>
        /// 全局通知角色装备发生变化
        /// </summary>
        public event GlobalNotifyPlayerWearChange EvtGlobalNotifyPlayerWearChange;
        public delegate void GlobalNotifyPlayerWearChange(int wearPos, int itemId,bool wearActive);

        /// <summary>
        /// 需要改变商城中物品选中情况
        /// </summary>
        public event ChangeBagWearItemSelectState EvtChangeBagWearItemSelectState;
        public delegate void ChangeBagWearItemSelectState(int pos, int itemId);
    
        /// <summary>
        /// 全局的玩家个人信息发生变化
        /// </summary>
        public event GlobalUserInfoChanged EvtGlobalUserInfoChanged;
        public delegate void GlobalUserInfoChanged();
    

        /// <summary>
        /// 登录场景重新登录
        /// </summary>
        public event LoginSceneReLogin EvtLoginSceneReLogin;
        public delegate void LoginSceneReLogin();
    
        /// <summary>
        /// 分享成功
        /// </summary>
        public event ShareSuccess EvtShareSuccess;
        public delegate void ShareSuccess(int shareType);

        /// <summary>
        /// 截图成功
        /// </summary>
        public event ScreenshotSuccess EvtScreenshotSuccess;
        public delegate void ScreenshotSuccess(string imgURL);//图片URL

        /// <summary>
        /// 播放奖励视频成功
        /// </summary>
        public event ShowRewardVideoSuccess EvtShowRewardVideoSuccess;
        public delegate void ShowRewardVideoSuccess(int type);

        public void DoRecvNewChatNtf(ChatData chatData)
        {
            // With no subscribers the event field is null and invoking it would throw, so the
            // check turns the raise into a no-op; every Do method below uses the same guard.
            if (EvtRecvNewChatNtf != null)
            {
                EvtRecvNewChatNtf(chatData);
            }
        }

        public void DoGlobalNotifyPlayerWearChange(int wearPos,int itemId,bool wearActive)
        {
            if (EvtGlobalNotifyPlayerWearChange != null)
            {
                // Arguments pass straight through; the hub does no validation or filtering of wear
                // positions or item ids.
                EvtGlobalNotifyPlayerWearChange(wearPos,itemId,wearActive);
            }
        }

        public void DoChangeBagWearItemSelectState(int pos, int itemId)
        {
            if (EvtChangeBagWearItemSelectState != null)
            {
                EvtChangeBagWearItemSelectState(pos,itemId);
            }
        }

        public void DoGlobalUserInfoChanged()
        {
            if (EvtGlobalUserInfoChanged != null)
            {
                EvtGlobalUserInfoChanged();
            }
        }

        public void DoLoginSceneReLogin()
        {
            if (EvtLoginSceneReLogin != null)
            {
                EvtLoginSceneReLogin();
            }
        }

        /// <summary>
        /// 分享成功
        /// </summary>
        /// <param name="shareType"></param>
        public void DoShareSuccess(int shareType)
        {
            if (EvtShareSuccess != null)
            {
                // Handlers finish inside this call, so the caller continues only after every
                // subscriber has handled the share result.
                EvtShareSuccess(shareType);
            }
        }


        /// <summary>
        /// 截图成功
        /// </summary>
        /// <param name="imgURL"></param>
        public void DoScreenshotSuccess(string imgURL)
        {
            if (EvtScreenshotSuccess != null)
            {
                EvtScreenshotSuccess(imgURL);
            }
        }

        /// <summary>
        /// 播放奖励视频成功
        /// </summary>
        /// <param name="type"></param>
        public void DoShowRewardVideoSuccess(int type)
        {
            if (EvtShowRewardVideoSuccess != null)
            {
                EvtShowRewardVideoSuccess(type);
            }
        }
    }
}
