/*
 * Opens alert boxes (the "alert" prefab, script Alert) on a root kept across scenes, so an alert
 * stays open through a scene change until it is answered or GameInfoManager closes all alerts.
 */
using System;
using UnityEngine;

namespace Framework.Unity
{
    public class AlertManager : Singleton<AlertManager>
    {
        private const string AlertPrefabPath = "Prefab/Global/alert";
        private GameObject mAlertRoot;

        private AlertManager()
        {
        }

        /// <summary>
        /// 没有onCancel时只有确认按钮
        /// </summary>
        public void ShowAlert(string msg, Action onOk = null, Action onCancel = null)
        {
            ShowAlert("提示", msg, "确认", "取消", onOk, onCancel);
        }

        public void ShowAlert(string title, string msg, string okText, string cancelText, Action onOk, Action onCancel)
        {
            if (mAlertRoot == null)
            {
                mAlertRoot = new GameObject("AlertManager");
                UnityEngine.Object.DontDestroyOnLoad(mAlertRoot);
            }
            GameObject go = NGUITools.AddChild(mAlertRoot, Resources.Load(AlertPrefabPath) as GameObject);
            go.GetComponent<Alert>().SetAlert(title, msg, okText, cancelText, onOk, onCancel);
        }
    }
}
