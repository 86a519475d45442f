// Stand-in for NGUI's controls: buttons, bars, toggles, popup lists and inputs hold their values and fire onChange.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Disabled }

    public Color defaultColor { get; set; }
    public Color disabledColor { get; set; }

    public void SetState(State state, bool instant)
    {
    }
}

public class UIButton : UIButtonColor
{
    public bool isEnabled { get; set; } = true;
    public string normalSprite { get; set; }
    public string pressedSprite { get; set; }
}

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp(value, 0f, 1f);
            if (v == mValue) return;
            mValue = v;
            UIProgressBar before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> list = new List<UIToggle>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int group;
    public bool startsActive;
    bool mValue, mStarted;

    // Before it starts, a toggle holds the value it starts with; starting sets it and fires onChange.
    public bool value
    {
        get { return mStarted ? mValue : startsActive; }
        set { if (!mStarted) startsActive = value; else Set(value); }
    }

    // Turning one toggle of a group on turns the others off.
    public void Set(bool state)
    {
        if (state == mValue) return;
        if (state && group != 0)
            foreach (UIToggle other in list.ToArray())
                if (other != this && other.group == group) other.Set(false);
        mValue = state;
        EventDelegate.Execute(onChange);
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mValue = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    // The click that UICamera sends: a toggle of a group turns on, one alone flips.
    void OnClick() { value = group != 0 || !value; }
}

public class UIPopupList : UIWidgetContainer
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    readonly List<string> mItems = new List<string>();
    string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == mValue) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }

    public void AddItem(string text)
    {
        mItems.Add(text);
    }

    // Nothing chosen: the first item is.
    void Start()
    {
        if (mValue == null && mItems.Count > 0) value = mItems[0];
    }

    public void Show()
    {
    }
}

public class UIInput : MonoBehaviour
{
    string mValue = "";

    // What is typed shows in the input's label, here a label on the input's own object.
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            foreach (UILabel l in GetComponentsInChildren<UILabel>()) if (l.gameObject == gameObject) l.text = value;
        }
    }
    public bool isSelected { get; set; }
}
