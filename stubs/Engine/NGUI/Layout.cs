// Stand-in for NGUI's layout and scrolling components: they lay out and scroll nothing.
using System;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public float cellWidth { get; set; }
    public float cellHeight { get; set; }
    public int maxPerLine { get; set; }
    public UIWidget.Pivot pivot { get; set; }
    public Comparison<Transform> onCustomSort;

    /// <summary>
    /// Leaves children where they are; NGUI places them in cells by cellWidth, cellHeight and
    /// maxPerLine.
    /// </summary>
    public void Reposition()
    {
    }
}

public class UITable : UIWidgetContainer
{
    public void Reposition()
    {
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public enum DragEffect { None }

    public Movement movement { get; set; }
    public DragEffect dragEffect { get; set; }
    public bool restrictWithinPanel { get; set; }
    public UIPanel panel => NGUITools.GetOrAdd<UIPanel>(gameObject);

    public void ResetPosition()
    {
    }

    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView { get; set; }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;
    public float nextPageThreshold { get; set; }
    public float springStrength { get; set; }
    public GameObject centeredObject { get; private set; }

    public void CenterOn(Transform target)
    {
        centeredObject = target.gameObject;
        onCenter?.Invoke(centeredObject);
    }

    // On start it centers on the active child nearest its own position.
    void Start()
    {
        Transform nearest = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeInHierarchy && (nearest == null || Vector3.Distance(t.localPosition, Vector3.zero) < Vector3.Distance(nearest.localPosition, Vector3.zero)))
                nearest = t;
        }
        if (nearest != null) CenterOn(nearest);
    }
}

public class SpringPanel : MonoBehaviour
{
    /// <summary>
    /// Jumps to pos at once and ignores strength; NGUI springs the object toward pos over the
    /// following frames.
    /// </summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        go.transform.localPosition = pos;
        return NGUITools.GetOrAdd<SpringPanel>(go);
    }
}

public class UIWrapContent : MonoBehaviour
{
    public void SortAlphabetically()
    {
    }

    public void WrapContent()
    {
    }
}

public class UITextList : MonoBehaviour
{
    public void Add(string text)
    {
        UILabel label = NGUITools.GetOrAdd<UILabel>(gameObject);
        label.text = label.text.Length == 0 ? text : label.text + "\n" + text;
    }
}
