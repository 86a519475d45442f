// Stand-in for NGUI's tweeners and animation helpers: a tweener runs in Update toward its end, then fires onFinished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float mFactor;
    float mDirection = 1f;

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mFactor = mDirection > 0f ? 0f : 1f;
        OnUpdate(mFactor);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    protected void Update()
    {
        float end = mDirection > 0f ? 1f : 0f;
        mFactor = duration > 0f ? Mathf.Clamp(mFactor + mDirection * Time.deltaTime / duration, 0f, 1f) : end;
        OnUpdate(mFactor);
        if (mFactor != end) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float f)
    {
        transform.localPosition = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>
    /// Changes nothing; NGUI sets the alpha of the widget or panel here.
    /// </summary>
    protected override void OnUpdate(float f)
    {
    }
}

public class TweenHeight : UITweener
{
    protected override void OnUpdate(float f)
    {
    }
}

public class UIPlayTween : MonoBehaviour
{
    public void Play(bool forward)
    {
        foreach (UITweener tw in GetComponentsInChildren<UITweener>())
            tw.Play(forward);
    }
}

public class ActiveAnimation : MonoBehaviour
{
    /// <summary>
    /// Only adds the component and ignores playDirection; NGUI starts the animation playing in that
    /// direction.
    /// </summary>
    public static ActiveAnimation Play(Animation anim, Direction playDirection)
    {
        return NGUITools.GetOrAdd<ActiveAnimation>(anim.gameObject);
    }
}
