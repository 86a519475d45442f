// Stand-in for the Unity player loop: scene table, frame step, coroutines, invokes, native messages, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase);
        static readonly List<Action> messages = new List<Action>();
        static string pendingScene;
        static bool inFrame, endPhase, loading;

        public static event Action Frame;
        public static string CurrentScene { get; private set; }
        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }
        public static bool IsKept(GameObject root) { return root.kept; }
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, params Type[] rootScripts) { scenes[name] = rootScripts; }
        public static void RegisterPrefab(string name, params Type[] scripts) { Resources.prefabScripts[name] = scripts; }
        // The object's file holds no children (a panel that pop-ups are added to at run time): Find makes none under it.
        public static void Empty(GameObject go) { go.transform.holdsClones = true; }

        public static void LoadScene(string name)
        {
            pendingScene = name;
            if (!inFrame) LoadPending();
        }

        static void LoadPending()
        {
            if (loading) return;
            loading = true;
            try
            {
                while (pendingScene != null) { var s = pendingScene; pendingScene = null; Load(s); }
            }
            finally { loading = false; }
        }

        static void Load(string name)
        {
            Type[] scripts;
            if (!scenes.TryGetValue(name, out scripts)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            foreach (var r in roots.ToArray()) if (!r.kept) Object.DestroyImmediate(r);
            CurrentScene = name;
            var root = new GameObject(name);
            foreach (var t in scripts) root.AddComponent(t);
        }

        public static void SendMessage(string objectName, string method, string arg)
        {
            lock (messages) messages.Add(() => Deliver(objectName, method, arg));
        }

        static void Deliver(string objectName, string method, string arg)
        {
            var go = GameObject.FindLive(objectName);
            if (go == null) { Debug.LogError("SendMessage: object " + objectName + " not found"); return; }
            foreach (var c in go.comps.ToArray())
            {
                var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
                if (m != null && !c.destroyed) Life.Run(m, c, arg);
            }
        }

        public static void Step(float deltaTime)
        {
            inFrame = true;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Action[] queued;
            lock (messages) { queued = messages.ToArray(); messages.Clear(); }
            foreach (var a in queued) Guard(a);

            behaviours.RemoveAll(b => b.destroyed);
            var list = behaviours.ToArray();
            foreach (var b in list) if (b.enabledCalled && !b.started) { b.started = true; Life.Call(b, Life.Start); }
            foreach (var b in list) if (b.enabledCalled && b.started) Life.Call(b, Life.Update);
            RunCoroutines();
            RunInvokes();
            if (Frame != null) Guard(Frame);
            foreach (var b in list) if (b.enabledCalled && b.started) Life.Call(b, Life.LateUpdate);
            endPhase = true;
            RunCoroutines();
            endPhase = false;
            while (destroyQueue.Count > 0)
            {
                var doomed = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in doomed) Object.DestroyImmediate(o);
            }
            inFrame = false;
            LoadPending();
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.Report(e); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            if (owner.go == null || !owner.go.live || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object is inactive");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.Report(e); break; }
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                c.yieldedAtEnd = endPhase;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Ready(c)) Advance(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            var y = c.wait;
            if (y is WaitForEndOfFrame) return endPhase && (c.frame != Time.frameCount || !c.yieldedAtEnd);
            if (endPhase || c.frame == Time.frameCount) return false;
            if (y is WaitForSeconds) return Time.time >= c.until;
            if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (y is Coroutine other) return other.done;
            return true;
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || Time.time < inv.at) continue;
                if (inv.repeat < 0) invokes.Remove(inv); else inv.at += inv.repeat;
                var m = Life.FindMethod(inv.owner.GetType(), inv.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.method + " couldn't be called.");
                else Life.Run(m, inv.owner);
            }
        }

        public static void Reset()
        {
            foreach (var r in roots.ToArray()) Object.DestroyImmediate(r);
            roots.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            lock (messages) messages.Clear();
            Resources.prefabs.Clear();
            pendingScene = null;
            CurrentScene = null;
            QuitRequested = false;
            inFrame = endPhase = loading = false;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
        }
    }

    public class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// frameCount is internal here, while Unity exposes Time.frameCount publicly, so project
        /// code can read only time and deltaTime.
        /// </summary>
        internal static int frameCount;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done, yieldedAtEnd;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// Unlike Unity's CustomYieldInstruction, this one does not implement IEnumerator; the host
    /// checks keepWaiting directly in Ready instead of stepping it as a nested routine.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
