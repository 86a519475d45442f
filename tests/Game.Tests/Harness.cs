// Test helper: the server stand-in in-process and the client started through the Player's scene table on a stepped
// clock, driven as a person would through the Player's commands. The engine is static: use it from [Collection("Engine")].
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Threading;
using Assets.Scripts.Network;
using Framework;
using Framework.OSAbstract;
using Framework.SocketMsgHandle;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    public sealed class Harness : IDisposable
    {
        public const float Dt = 0.05f;
        public const string UpdatePanel = "LoginScene/PopPanel/download_assetbundles_panel";
        public const string Lobby = "MainScene/camera/panel/main_widget/", LobbyPop = "MainScene/camera/panel/PopPanel/";
        public const string Alert = "AlertManager/alert(Clone)/", TopTip = "GlobalScene/global_scene_ui/GlobalTopTipsMsgBox/MsgLabel";
        public readonly GameServer.Server Server = new GameServer.Server(Path.Combine(AppContext.BaseDirectory, "Resources"));
        public readonly string DataDir = Directory.CreateTempSubdirectory("game-client").FullName;

        public Harness()
        {
            Quiet();
            Server.Start(0, 0);
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", DataDir);
            Environment.SetEnvironmentVariable("GAME_HTTP_PORT", Server.HttpPort.ToString());
            Scenes.PointClientAt(Server.TcpPort);
            Scenes.Register();
            EngineHost.LoadScene("GlobalScene");
        }

        // Steps the clock by Dt a frame, pausing a little real time each frame for the network.
        public void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += Dt) Step();
        }

        public void RunUntil(Func<bool> done, float seconds = 20, string what = "the condition")
        {
            for (float t = 0; !done(); t += Dt)
            {
                if (t >= seconds) throw new TimeoutException(what + " did not happen within " + seconds + " s\n" + Commands.Show());
                Step();
            }
        }

        // Waits, as a person would, for the update check at the start to report it finished and close its panel.
        public void WaitForUpdate()
        {
            RunUntil(() => Label(UpdatePanel + "/mLabelDownLoadTips") == "更新游戏资源完成！", 25, "the update finishing");
            RunUntil(() => !Shows(UpdatePanel), 5, "the update panel closing");
        }

        // A new player as a person starts: the start button's sign-in, a random name for the new role, the lobby;
        // a first-entry announcement is closed unless asked not to. Returns the role's name.
        public string EnterLobby(bool closeAnnouncement = true)
        {
            const string Role = "LoginScene/PopPanel/create_role_panel/create_widget/", Announcement = LobbyPop + "announcement_panel";
            WaitForUpdate();
            Click("LoginScene/StartGameButton");
            RunUntil(() => Shows(Role + "SureButton"), 5, "the create-role panel");
            Run(Dt);
            Click(Role + "SuijiNameButton");
            string name = Commands.Find(Role + "NameInput").GetComponent<UIInput>().value;
            Click(Role + "SureButton");
            RunUntil(() => Label(Lobby + "RoleNameLabel") == name, 10, "the lobby");
            Run(Dt);
            if (closeAnnouncement && Shows(Announcement)) Click(Announcement + "/ExitButton");
            Run(Dt);
            return name;
        }

        // Starts the client again from GlobalScene, as the player's next start would, on the same data folder; the server
        // goes on. The game's singletons live on in the process.
        public void Restart()
        {
            Quiet();
            EngineHost.LoadScene("GlobalScene");
        }

        // The requests of one kind that the server received, in order.
        public T[] Received<T>()
        {
            lock (Server.Received) return Server.Received.OfType<T>().ToArray();
        }

        public void Click(string path) { Expect(Commands.Click(path)); }
        public void Type(string path, string text) { Expect(Commands.Type(path, text)); }
        public void Press(string path, bool down) { Expect(Commands.Press(path, down)); }
        public string Label(string path) { return Commands.Label(path); }
        public bool Shows(string path) { return Commands.Find(path)?.activeInHierarchy == true; }

        public void Dispose()
        {
            Quiet();
            Server.Stop();
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", null);
            Environment.SetEnvironmentVariable("GAME_HTTP_PORT", null);
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }

        static void Step()
        {
            EngineHost.Step(Dt);
            Thread.Sleep(10);
        }

        static void Expect(string error)
        {
            if (error != null) throw new InvalidOperationException(error);
        }

        // Drops the client's connection and objects, and what an earlier run left queued for the main loop; the game's
        // plain singletons are made anew, as at a new start of the program.
        static void Quiet()
        {
            if (SystemSocket.Instance.TcpClient != null) SystemSocket.Instance.DisConnect();
            EngineHost.Reset();
            CmdMsgHandleManager.Instance.HandleQueueMsg();
            foreach (Type t in typeof(Singleton<>).Assembly.GetTypes())
                if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>) && !t.ContainsGenericParameters)
                    t.BaseType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}

namespace Game.Tests
{
    // Another player on a connection of its own, as its client would speak to the server: a new guest logged in, who
    // sends requests and reads the replies and notices the server sends it.
    public sealed class Peer : IDisposable
    {
        readonly Socket sock = new Socket(SocketType.Stream, ProtocolType.Tcp);

        public Peer(Harness game, string device)
        {
            sock.Connect(IPAddress.Loopback, game.Server.TcpPort);
            sock.ReceiveTimeout = 10000;
            Send(lobby.MsgID.MsgID_RegisterTempUserReq, new lobby.RegisterTempUserReq { loginname = device, ismale = true });
            Next<lobby.RegisterTempUserAck>(lobby.MsgID.MsgID_RegisterTempUserAck);
            Send(lobby.MsgID.MsgID_LoginReq, new lobby.LoginReq { loginname = device, logintype = "udd.tempuser" });
            Name = Next<lobby.LoginAck>(lobby.MsgID.MsgID_LoginAck).userinfo.displayname;
        }

        public string Name { get; }

        public void Send<T>(Enum id, T msg)
        {
            byte[] body = UtilNet.SerializeNetMsg(msg);
            sock.Send(MsgHead.Frame(Convert.ToUInt32(id), body, body.Length));
        }

        // The next message of that id the server sends this player, skipping others.
        public T Next<T>(Enum id)
        {
            var head = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(MsgHead))];
            while (true)
            {
                Read(head);
                MsgHead h = UtilNet.BytesToStruct<MsgHead>(head);
                var body = new byte[h.MsgLen];
                Read(body);
                if (h.MsgId == Convert.ToUInt32(id)) return UtilNet.DeserializeNetMsg<T>(body);
            }
        }

        void Read(byte[] buf)
        {
            for (int n = 0; n < buf.Length; )
            {
                int got = sock.Receive(buf, n, buf.Length - n, SocketFlags.None);
                if (got <= 0) throw new EndOfStreamException("the server closed the connection");
                n += got;
            }
        }

        public void Dispose() { sock.Close(); }
    }
}
