/*
 * Busy overlay of the global scene: a request shows it while its reply is awaited; the reply's
 * handler hides it again, or it hides itself when the given seconds have passed.
 */
using Framework;
using Framework.OSAbstract;
using UnityEngine;

namespace Assets.Scripts.Scenes.Global
{
    public class GlobalWaitingNetwork : MonoSingleton<GlobalWaitingNetwork>
    {
        public GameObject WaitingWidget;
        private int mMsgId;
        private float mEndTime;

        void Awake()
        {
            WaitingWidget.SetActive(false);
        }

        void Update()
        {
            if (WaitingWidget.activeSelf && Time.time >= mEndTime)
            {
                CSysLog.Instance.Write(SysLogLevel.WARNING, string.Format("等待消息[{0}]超时", mMsgId));
                StopWaiting();
            }
        }

        /// <summary>
        /// 显示等待界面, 直到StopWaiting或超时(秒)
        /// </summary>
        public void StartWaiting(int msgId, float timeoutSeconds)
        {
            mMsgId = msgId;
            mEndTime = Time.time + timeoutSeconds;
            WaitingWidget.SetActive(true);
        }

        public void StopWaiting()
        {
            WaitingWidget.SetActive(false);
        }
    }
}
