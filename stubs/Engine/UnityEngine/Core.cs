// Stand-in for UnityEngine's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object o) { if (!Dead(o)) EngineHost.destroyQueue.Add(o); }
        public static void DestroyImmediate(Object o) { if (!Dead(o)) Life.Destroy(o); }
        /// <summary>
        /// Unlike Unity, which accepts only a root object or a component on one and warns
        /// otherwise, this stub climbs from any object up to its root and keeps that whole root.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go == null) return;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        public static Object Instantiate(Object original) { return Life.Clone(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Life.Clone(original); }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var r in EngineHost.roots)
            {
                var found = r.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public override string name { get { return go?.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        internal bool awoken, enabledCalled, started;
        public bool enabled { get { return on; } set { on = value; if (this is MonoBehaviour m) Life.Refresh(m); } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { EngineHost.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this)); }
        public void StopCoroutine(Coroutine routine) { EngineHost.coroutines.Remove(routine); }
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
    }

    public class Transform : Component
    {
        internal Transform par;
        internal readonly List<Transform> children = new List<Transform>();
        // A container NGUITools.AddChild filled, or one the host says its file leaves empty: Find gives no placeholder
        // for a missing child.
        internal bool holdsClones;

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 position
        {
            // Parent rotation and scale are ignored here: world position is the parent's world
            // position plus the local offset, whereas Unity applies the full parent transform.
            get { return par == null ? localPosition : par.position + localPosition; }
            set { localPosition = par == null ? value : value - par.position; }
        }
        /// <summary>
        /// Both matrices are always a new default Matrix4x4 whatever the transform holds, unlike
        /// Unity's real transform matrices.
        /// </summary>
        public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(); } }
        public Matrix4x4 worldToLocalMatrix { get { return new Matrix4x4(); } }
        /// <summary>
        /// Rotate only adds the angles to localEulerAngles, whereas Unity composes rotations, so
        /// results differ once more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

        public Transform parent { get { return par; } set { SetParent(value); } }
        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, par)) return;
            if ((object)par != null) par.children.Remove(this); else EngineHost.roots.Remove(go);
            par = p;
            if ((object)p != null)
            {
                p.children.Add(this);
                if (p.go.live && !go.live) Life.SetLive(go);
            }
            else if (go.live) EngineHost.roots.Add(go);
            Life.Refresh(go);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string name) { return Find(name); }
        /// <summary>
        /// Unlike Unity, which matches names case-sensitively and returns null for a missing child,
        /// this Find ignores case and creates a placeholder child for each missing path part,
        /// returning null only below a holdsClones container.
        /// </summary>
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var next = t.children.Find(c => string.Equals(c.go.name, part, StringComparison.OrdinalIgnoreCase));
                if (next == null && t.holdsClones) return null;
                t = next ?? GameObject.MakeChild(t, part).transform;
            }
            return t;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool live, kept;
        internal bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            this.live = live;
            var t = new Transform { go = this };
            transform = t;
            comps.Add(t);
            if (live) EngineHost.roots.Add(this);
        }
        internal static GameObject MakeChild(Transform parent, string name)
        {
            var g = new GameObject(name, false);
            g.transform.SetParent(parent);
            return g;
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.go.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Life.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            // Unity leaves fields as the scene or prefab set them; here a new project component
            // has its empty public and [SerializeField] object fields filled by Wire at once,
            // before Refresh runs its Awake.
            if (!Life.IsEngine(type)) Life.Wire(c);
            if (c is MonoBehaviour m) Life.Refresh(m);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T r && !c.destroyed) return r;
            var t = typeof(T);
            // Unity returns null when no component matches; this stub instead adds and returns a
            // new component when the requested type is a concrete engine component other than
            // Transform.
            if (Life.IsEngineComponent(t) && !t.IsAbstract && t != typeof(Transform)) return (T)(object)AddComponent(t);
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> list)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps) if (c is T r && !c.destroyed) list.Add(r);
            foreach (var ch in g.transform.children) Collect(ch.go, list);
        }

        /// <summary>
        /// Unity's GameObject.Find returns null when nothing matches and finds only active objects;
        /// this one searches live objects whatever their active state, ignores case, creates a new
        /// root when the first path part is missing and a placeholder child for each missing deeper
        /// part.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
            var root = FindLive(parts[0]) ?? new GameObject(parts[0]);
            return parts.Length > 1 ? root.transform.Find(parts[1]).gameObject : root;
        }
        internal static GameObject FindLive(string name)
        {
            var level = new List<Transform>();
            foreach (var r in EngineHost.roots) level.Add(r.transform);
            while (level.Count > 0)
            {
                var hit = level.Find(t => string.Equals(t.go.name, name, StringComparison.OrdinalIgnoreCase));
                if (hit != null) return hit.go;
                var next = new List<Transform>();
                foreach (var t in level) next.AddRange(t.children);
                level = next;
            }
            return null;
        }
    }

    // Lifecycle, destruction, cloning and editor-wiring internals.
    internal static class Life
    {
        internal const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, LateUpdate = 4, OnDisable = 5, OnDestroy = 6;
        static readonly string[] names = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnDisable", "OnDestroy" };
        static readonly Dictionary<Type, MethodInfo[]> cache = new Dictionary<Type, MethodInfo[]>();
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static bool IsEngine(Type t) { return t.Assembly == engine; }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        internal static void Call(MonoBehaviour b, int which)
        {
            MethodInfo[] ms;
            var t = b.GetType();
            if (!cache.TryGetValue(t, out ms))
            {
                ms = new MethodInfo[names.Length];
                for (int i = 0; i < names.Length; i++) ms[i] = FindMethod(t, names[i]);
                cache[t] = ms;
            }
            // A Start declared as IEnumerator is only invoked and its returned iterator dropped,
            // so its body never runs, unlike Unity, which runs such a Start as a coroutine.
            if (ms[which] != null) Run(ms[which], b);
        }

        internal static object Run(MethodInfo m, object target, params object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Report(e.InnerException); return null; }
        }

        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed || b.go == null) return;
            bool act = b.go.live && b.go.activeInHierarchy;
            if (act && !b.awoken)
            {
                b.awoken = true;
                EngineHost.behaviours.Add(b);
                Call(b, Awake);
                act = !b.destroyed && b.go.live && b.go.activeInHierarchy;
            }
            bool want = act && b.enabled;
            if (want && !b.enabledCalled) { b.enabledCalled = true; Call(b, OnEnable); }
            else if (!want && b.enabledCalled) { b.enabledCalled = false; Call(b, OnDisable); }
        }

        internal static void Refresh(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour m) Refresh(m);
            foreach (var ch in g.transform.children.ToArray()) Refresh(ch.go);
        }

        internal static void SetLive(GameObject g)
        {
            g.live = true;
            foreach (var ch in g.transform.children) SetLive(ch.go);
        }

        internal static void Destroy(Object o)
        {
            var g = o as GameObject;
            if (g != null)
            {
                var t = g.transform;
                if (t.parent != null) t.parent.children.Remove(t); else EngineHost.roots.Remove(g);
                Kill(g);
            }
            else if (o is Component c)
            {
                if (c is Transform) return;
                if (c is MonoBehaviour m) Drop(m);
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour m && m.enabledCalled) { m.enabledCalled = false; Call(m, OnDisable); }
            foreach (var ch in g.transform.children.ToArray()) Kill(ch.go);
            foreach (var c in g.comps.ToArray())
            {
                if (c is MonoBehaviour m) Drop(m);
                c.destroyed = true;
            }
            g.destroyed = true;
        }

        static void Drop(MonoBehaviour m)
        {
            if (m.destroyed) return;
            if (m.enabledCalled) { m.enabledCalled = false; Call(m, OnDisable); }
            if (m.awoken) Call(m, OnDestroy);
            m.destroyed = true;
            EngineHost.coroutines.RemoveAll(c => ReferenceEquals(c.owner, m));
            EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, m));
        }

        // Fills the fields the editor would wire with a child named after the field (a material with a blank one).
        internal static void Wire(Component c)
        {
            for (var t = c.GetType(); t != null && !IsEngine(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) != null) continue;
                    var ft = f.FieldType;
                    if (ft.IsArray && IsWirable(ft.GetElementType())) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsWirable(ft.GetGenericArguments()[0]))
                        f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
                    else if (IsWirable(ft))
                    {
                        var child = c.transform.Find(f.Name).gameObject;
                        if (ft == typeof(GameObject)) f.SetValue(c, child);
                        else if (ft == typeof(Transform)) f.SetValue(c, child.transform);
                        else if (!ft.IsAbstract) f.SetValue(c, child.comps.Find(ft.IsInstanceOfType) ?? child.AddComponent(ft));
                    }
                }
        }

        static bool IsWirable(Type t) { return t == typeof(GameObject) || IsEngineComponent(t); }

        // An engine or NGUI component type, not one of the bases every script derives from.
        internal static bool IsEngineComponent(Type t)
        {
            return IsEngine(t) && typeof(Component).IsAssignableFrom(t)
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        internal static Object Clone(Object original)
        {
            var g = original as GameObject ?? (original as Component)?.gameObject;
            if (g == null)
            {
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.destroyed = false;
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var clone = CopyTree(g, null, map);
            clone.name = g.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            EngineHost.roots.Add(clone);
            Refresh(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { layer = src.layer, live = true, active = src.activeSelf };
            map[src] = g;
            var t = g.transform;
            t.localPosition = src.transform.localPosition;
            t.localEulerAngles = src.transform.localEulerAngles;
            t.localScale = src.transform.localScale;
            map[src.transform] = t;
            if (parent != null) { parent.children.Add(t); t.par = parent; }
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children) CopyTree(ch.go, t, map);
            return g;
        }

        // Copies what Unity would serialize: non-delegate fields of engine/NGUI types, public or [SerializeField] ones of project types.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).on = b.on;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || !IsEngine(t)
                        && (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o;
            if (v is Object key && map.TryGetValue(key, out o)) return o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) copy.Add(Remap(x, map));
                return copy;
            }
            return v;
        }
    }
}
