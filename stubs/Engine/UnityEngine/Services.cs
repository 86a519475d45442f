// Stand-in for UnityEngine's static services: Resources, Application, Debug, Screen, Input, QualitySettings, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        internal static readonly Dictionary<string, Type[]> prefabScripts = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static void UnloadUnusedAssets() { }

        /// <summary>
        /// Never fails: an unknown path still yields a blank texture, clip, instance or prefab,
        /// where Unity's Resources.Load returns null for an asset it cannot find.
        /// </summary>
        static Object Load(string path, Type want)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            var file = want.IsAssignableFrom(typeof(TextAsset)) ? FindFile(path) : null;
            if (file != null) return new TextAsset { name = name, text = File.ReadAllText(file) };
            if (path.StartsWith("Textures/", StringComparison.OrdinalIgnoreCase) && want.IsAssignableFrom(typeof(Texture2D)))
                return new Texture2D { name = name };
            if (path.StartsWith("Sounds/", StringComparison.OrdinalIgnoreCase) && want.IsAssignableFrom(typeof(AudioClip)))
                return new AudioClip { name = name };
            if (!want.IsAssignableFrom(typeof(GameObject)))
            {
                if (want == typeof(Texture)) want = typeof(Texture2D);
                return typeof(Component).IsAssignableFrom(want) || want.IsAbstract || want == typeof(TextAsset) ? null : (Object)Activator.CreateInstance(want);
            }
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab)) prefabs[path] = prefab = Prefab(name);
            return prefab;
        }

        // A blank, not live object named `name`, carrying the scripts the host registered for it, else the
        // project script of that name (case and underscores aside: "login_panel" carries LoginPanel) if there is one.
        internal static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name, false);
            Type[] registered;
            if (prefabScripts.TryGetValue(name, out registered)) foreach (var t in registered) prefab.AddComponent(t);
            else
            {
                var script = Script(name);
                if (script != null) prefab.AddComponent(script);
            }
            return prefab;
        }

        static string FindFile(string path)
        {
            var dir = EngineHost.ResourcesPath;
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length && dir != null; i++)
            {
                if (!Directory.Exists(dir)) return null;
                if (i < parts.Length - 1) dir = Match(Directory.GetDirectories(dir), parts[i]);
                else foreach (var ext in new[] { ".xml", ".txt", ".bytes" })
                {
                    var f = Match(Directory.GetFiles(dir), parts[i] + ext);
                    if (f != null) return f;
                }
            }
            return null;
        }

        static string Match(string[] entries, string name)
        {
            return Array.Find(entries, e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        static Type Script(string name)
        {
            Type found;
            if (scripts.TryGetValue(name, out found)) return found;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm == typeof(Object).Assembly || asm.IsDynamic) continue;
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                found = Array.Find(types, t => t != null && !t.IsAbstract && t.IsSubclassOf(typeof(MonoBehaviour))
                    && string.Equals(t.Name, name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
                if (found != null) break;
            }
            return scripts[name] = found;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// Only raises logMessageReceived and writes nothing to the console, unlike Unity, which
        /// also writes the message to the log.
        /// </summary>
        public static void Log(object message) { Application.Raise(message + "", Environment.StackTrace, LogType.Log); }
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
            Application.Raise(message + "", Environment.StackTrace, LogType.Error);
        }
        internal static void Report(Exception e)
        {
            Console.Error.WriteLine(e);
            Application.Raise(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
        }
    }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string message, string stackTrace, LogType type) { logMessageReceived?.Invoke(message, stackTrace, type); }

        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p))
                {
                    var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root)) root = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    p = Path.Combine(root, "GameClient");
                }
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
        public static void Quit() { EngineHost.QuitRequested = true; }
        /// <summary>
        /// Writes an empty file rather than a PNG of the screen as Unity does.
        /// </summary>
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]); }
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed at 1280×720 rather than the real display size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetMouseButtonDown(int button) { return false; } // the terminal player has no pointer
    }

    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

    public sealed class QualitySettings
    {
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        /// <summary>
        /// Ignored: the level index is not kept, where Unity switches to that quality level.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static int antiAliasing { get; set; }
        public static BlendWeights blendWeights { get; set; }
        public static int masterTextureLimit { get; set; }
        public static bool realtimeReflectionProbes { get; set; }
        public static int shadowCascades { get; set; }
    }

    public sealed class Microphone
    {
        /// <summary>
        /// Returns a clip with no samples that never records, while Unity returns a clip of
        /// lengthSec × frequency samples filled from the device.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return new AudioClip(); }
        public static void End(string deviceName) { }
    }

    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour { }
}
