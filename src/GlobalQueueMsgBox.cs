/*
 * Base of the global message widgets: shows queued texts one after another in MsgLabel, each for
 * its own seconds, and hides the label when none is left.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public abstract class GlobalQueueMsgBox<T> : MonoSingleton<T> where T : MonoBehaviour
{
    public UILabel MsgLabel;
    private readonly Queue<KeyValuePair<string, float>> mMsgs = new Queue<KeyValuePair<string, float>>();
    private float mEndTime;

    void Awake()
    {
        MsgLabel.gameObject.SetActive(false);
    }

    void Update()
    {
        if (MsgLabel.gameObject.activeSelf && Time.time >= mEndTime)
        {
            ShowNext();
        }
    }

    protected void AddMsg(string text, float seconds)
    {
        mMsgs.Enqueue(new KeyValuePair<string, float>(text, seconds));
        if (!MsgLabel.gameObject.activeSelf)
        {
            ShowNext();
        }
    }

    protected void ClearMsgs()
    {
        mMsgs.Clear();
        MsgLabel.gameObject.SetActive(false);
    }

    private void ShowNext()
    {
        bool show = mMsgs.Count > 0;
        if (show)
        {
            KeyValuePair<string, float> msg = mMsgs.Dequeue();
            MsgLabel.text = msg.Key;
            mEndTime = Time.time + msg.Value;
        }
        MsgLabel.gameObject.SetActive(show);
    }
}
