// Stand-in for UnityEngine's WWW, AssetBundle and the Android bridge (AndroidJavaClass -> AndroidDevice).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    // file:// reads the file; http(s):// goes to 127.0.0.1:$GAME_HTTP_PORT (default 18080) with the URL's path and query.
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> task;

        public WWW(string url) { task = Task.Run(() => Fetch(url)); }
        /// <summary>
        /// The version argument is ignored and nothing is cached: every call starts a new fetch,
        /// unlike Unity, which keeps the download in its cache under that version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        static async Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return System.IO.File.ReadAllBytes(url.Substring(7));
            var uri = new Uri(url);
            if (uri.Scheme != "http" && uri.Scheme != "https") throw new Exception("Unsupported URL " + url);
            var port = Environment.GetEnvironmentVariable("GAME_HTTP_PORT");
            var local = "http://127.0.0.1:" + (string.IsNullOrEmpty(port) ? "18080" : port) + uri.PathAndQuery;
            using (var res = await http.GetAsync(local))
            {
                if (!res.IsSuccessStatusCode) throw new Exception((int)res.StatusCode + " " + res.ReasonPhrase);
                return await res.Content.ReadAsByteArrayAsync();
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
        public byte[] bytes { get { return task.Status == TaskStatus.RanToCompletion ? task.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
        /// <summary>
        /// Gives a blank Texture2D that ignores the downloaded bytes, whereas Unity decodes the
        /// image data into the texture.
        /// </summary>
        public Texture2D texture { get { return bytes.Length > 0 ? new Texture2D() : null; } }
        public AssetBundle assetBundle { get { return bytes.Length > 0 ? new AssetBundle { data = bytes } : null; } }
        /// <summary>
        /// Does nothing here; Unity's Dispose aborts a download that is still running.
        /// </summary>
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        internal byte[] data;
        /// <summary>
        /// Ignores the bundle's bytes and returns a blank prefab named `name` from
        /// Resources.Prefab, where Unity loads the asset out of the bundle.
        /// </summary>
        public Object LoadAsset(string name) { return Resources.Prefab(name); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public sealed class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        /// <summary>
        /// Routed to AndroidDevice.Current by class and method name instead of to a Java static
        /// method through JNI.
        /// </summary>
        public void CallStatic(string methodName, params object[] args) { AndroidDevice.Current.Call(className, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return AndroidDevice.Current.Call(className, methodName, args) is T r ? r : default(T);
        }
    }

    // The native side of the Android bridge. Answers come back through EngineHost.SendMessage, like UnitySendMessage.
    public class AndroidDevice
    {
        public static AndroidDevice Current { get; set; } = new AndroidDevice();

        public virtual object Call(string className, string method, object[] args)
        {
            switch (method)
            {
                case "getMacAddress": return Mac();
                case "getPhoneType": return "Linux " + RuntimeInformation.OSArchitecture;
                case "getAndroidVersion": return Environment.OSVersion.VersionString;
                case "StartFacebookLogin":
                    EngineHost.SendMessage("AndroidCallBack", "OnFacebookLoginSuccess",
                        "fb_" + DeviceId() + "," + Secret("facebook") + ",Player" + DeviceId().Substring(8));
                    return null;
                case "StartJunmengLogin":
                case "StartTorrorelLogin": // the SDK sign-in: answered like the Junmeng SDK
                    EngineHost.SendMessage("AndroidCallBack", "onJunmengLoginSuccess",
                        "{\"unid\":\"jm_" + DeviceId() + "\",\"token\":\"" + Secret("junmeng") + "\"}");
                    return null;
                case "StartFacebookShare": // the share is done; the answer carries the picture's type
                    EngineHost.SendMessage("AndroidCallBack", "OnFacebookShareSuccess", args[1].ToString());
                    return null;
                case "OpenGooglePay" when Free(args):   // the ad pack: the rewarded video plays and answers watched
                    EngineHost.SendMessage("AndroidCallBack", "OnShowRewardVideoSuccess", "101");
                    return null;
                default: return null; // billing (OpenPaySelectActivity, OpenGooglePay, OpenMol*) answers unpaid: no callback
            }
        }

        // An order ({"price": ...}) of no money.
        static bool Free(object[] args)
        {
            try { return int.Parse(JsonDocument.Parse((string)args[0]).RootElement.GetProperty("price").GetString()) == 0; }
            catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is FormatException || e is InvalidCastException) { return false; }
        }

        static string Mac()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6);
            var b = nic != null ? nic.GetPhysicalAddress().GetAddressBytes()
                : SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)).Take(6).ToArray();
            return string.Join(":", b.Select(x => x.ToString("X2")));
        }

        static string DeviceId() { return Mac().Replace(":", "").ToLowerInvariant(); }

        static string Secret(string kind)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(kind + ":" + DeviceId()))).Substring(0, 16).ToLowerInvariant();
        }
    }
}
