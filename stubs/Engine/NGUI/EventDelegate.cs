// Stand-in for NGUI's EventDelegate: a callback held in lists such as onChange/onFinished.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public MonoBehaviour target => mCallback?.Target as MonoBehaviour;
    public string methodName => mCallback?.Method.Name;

    /// <summary>
    /// A callback already in the list is added again; NGUI returns the existing entry instead.
    /// </summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            del.mCallback?.Invoke();
    }
}
