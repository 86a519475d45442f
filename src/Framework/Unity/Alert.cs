/*
 * Script of an alert box: a title, a message, an OK button and, when there is a cancel action, a
 * cancel button. A button closes the box, then calls its action. Open boxes are listed in
 * GameInfoManager.AlertMsgBox.
 */
using System;
using UnityEngine;

namespace Framework.Unity
{
    public class Alert : MonoBehaviour
    {
        public UILabel TitleLabel;
        public UILabel MessageLabel;
        public GameObject OkButton;
        public UILabel OkLabel;
        public GameObject CancelButton;
        public UILabel CancelLabel;
        private Action mOnOk;
        private Action mOnCancel;

        void Awake()
        {
            UIEventListener.Get(OkButton).onClick = OnOkClick;
            UIEventListener.Get(CancelButton).onClick = OnCancelClick;
            Singleton<GameInfoManager>.Instance.AlertMsgBox.Add(gameObject);
        }

        public void SetAlert(string title, string msg, string okText, string cancelText, Action onOk, Action onCancel)
        {
            TitleLabel.text = title;
            MessageLabel.text = msg;
            OkLabel.text = okText;
            CancelLabel.text = cancelText;
            CancelButton.SetActive(onCancel != null);
            mOnOk = onOk;
            mOnCancel = onCancel;
        }

        public void DestoryAlert()
        {
            Singleton<GameInfoManager>.Instance.AlertMsgBox.Remove(gameObject);
            DestroyImmediate(gameObject);
        }

        void OnOkClick(GameObject go)
        {
            DestoryAlert();
            if (mOnOk != null)
            {
                mOnOk();
            }
        }

        void OnCancelClick(GameObject go)
        {
            DestoryAlert();
            if (mOnCancel != null)
            {
                mOnCancel();
            }
        }
    }
}
