// Stand-in for NGUI's static helpers NGUITools, Localization and NGUIText.
using UnityEngine;

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (; trans != null; trans = trans.parent)
        {
            // Only present components: GetComponent would add a missing engine/NGUI one.
            foreach (Component c in trans.gameObject.comps)
                if (c is T comp && !c.destroyed) return comp;
        }
        return null;
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(go, parent);
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Attach(go, parent);
        parent.transform.holdsClones = true;
        return go;
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        return GetOrAdd<BoxCollider>(go);
    }

    internal static T GetOrAdd<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    /// <summary>
    /// The child keeps its own layer; NGUI's AddChild also gives it the parent's layer.
    /// </summary>
    static void Attach(GameObject go, GameObject parent)
    {
        Transform t = go.transform;
        t.SetParent(parent.transform);
        t.localPosition = Vector3.zero;
        t.localEulerAngles = Vector3.zero;
        t.localScale = Vector3.one;
    }
}

public static class Localization
{
    public static string language { get; set; } = "Chinese";
}

public class NGUIText
{
    public enum Alignment { Left, Center }
}
