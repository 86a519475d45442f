// Stand-in for the game server: TCP on 127.0.0.1, each frame a MsgHead and a protobuf body, a handler per message id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Framework;
using Framework.OSAbstract;

namespace GameServer
{
    public class Server
    {
        readonly Dictionary<uint, Action<Session, byte[]>> handlers = new Dictionary<uint, Action<Session, byte[]>>();
        readonly List<Session> sessions = new List<Session>();
        readonly object sync = new object();
        readonly List<Timer> timers = new List<Timer>();
        TcpListener listener;
        UpdateSite site;
        readonly GirlPrizeJobs girlPrize;
        const int NoticeSeconds = 5;   // a top notice's and a reward's time on screen

        internal readonly State State = new State();
        internal readonly string ResourcesDir;
        readonly MailRankTaskJobs mailRankTask;
        internal readonly ClubJobs Clubs;
        readonly ShopJobs shop;

        public Server(string resourcesDir)
        {
            ResourcesDir = resourcesDir;
            new AccountJobs(this);
            mailRankTask = new MailRankTaskJobs(this);
            var tables = new TableJobs(this, mailRankTask);
            new CustomTableJobs(this, tables);
            new BaccaratJobs(this, tables);
            shop = new ShopJobs(this);
            new SngJobs(this, tables, shop);
            girlPrize = new GirlPrizeJobs(this, mailRankTask);
            Clubs = new ClubJobs(this);
        }

        public int TcpPort { get; private set; }
        public int HttpPort { get; private set; }
        public List<object> Received { get; } = new List<object>();

        public string LastVerifyCode(string mobile)
        {
            lock (sync) return State.VerifyCodes.TryGetValue(mobile, out string code) ? code : null;
        }

        // The game operator's lines, which the console (Program) reads: mail to a player by name or to all, a scrolling or a
        // top notice and a reward (added to each player's currency) to the players online. Returns what was done.
        public string Operate(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "", rest = words.Length > 1 ? words[1].Trim() : "";
            string[] parts = rest.Split('|').Select(p => p.Trim()).ToArray();
            List<lobby.TaskAward> awards = Awards(verb == "reward" ? rest : verb == "mail" && parts.Length > 3 ? parts[3] : "");
            long Sum(lobby.TaskAward.TaskAwardObjType type) => awards.Where(w => w.type == type).Sum(w => w.count);
            lock (sync)
                switch (awards == null ? "" : verb)
                {
                    case "mail" when parts.Length >= 3:
                        var to = State.Accounts.FindAll(a => a.Info != null && !a.Bot && (parts[0] == "all" || a.Info.displayname == parts[0]));
                        to.ForEach(a => mailRankTask.SendMail(a, parts[1], parts[2], Sum(lobby.TaskAward.TaskAwardObjType.COIN),
                            Sum(lobby.TaskAward.TaskAwardObjType.DIAMOND), Sum(lobby.TaskAward.TaskAwardObjType.TICKET)));
                        return "Mail sent to " + to.Count + " player(s)";
                    case "scroll":
                    case "top":
                        girlPrize.Push(new lobby.RealTimeMessageNtf
                        {
                            messagetype = (int)lobby.RealTimeMessageNtf.MessageType.TEXT, text = rest,
                            showstyle = verb == "top" ? lobby.RealTimeMessageNtf.ShowStyle.TOPSTYLE : lobby.RealTimeMessageNtf.ShowStyle.TIPSTYLE,
                            staysecond = verb == "top" ? NoticeSeconds : 1,   // a scrolling notice's: the times it runs
                        });
                        return "Notice sent";
                    case "reward" when awards.Count > 0:
                        var reward = new lobby.RealTimeMessageNtf { messagetype = (int)lobby.RealTimeMessageNtf.MessageType.REWARD, staysecond = NoticeSeconds };
                        reward.awards.AddRange(awards);
                        girlPrize.Push(reward);
                        return "Reward sent";
                }
            return "operator: mail NAME|all | TITLE | TEXT [| 5000 coins 10 diamonds 2 tickets], scroll TEXT, top TEXT, reward 500 coins 20 tickets, quit";
        }

        // "500 coins 20 tickets": counts of coins, diamonds or tickets; null if the words aren't such pairs.
        static List<lobby.TaskAward> Awards(string text)
        {
            string[] w = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var awards = new List<lobby.TaskAward>();
            for (int i = 0; i < w.Length; i += 2)
            {
                if (i + 1 == w.Length || !long.TryParse(w[i], out long count) || !Enum.TryParse(w[i + 1].TrimEnd('s'), true, out lobby.TaskAward.TaskAwardObjType type)) return null;
                awards.Add(new lobby.TaskAward { type = type, count = count });
            }
            return awards;
        }

        // Moves the named player's task on, as play does.
        public void AddTaskProgress(string displayName, int taskId, int by)
        {
            lock (sync) mailRankTask.AddTaskProgress(State.ByDisplayName(displayName), taskId, by);
        }

        // Registers the handler of one request id; handlers run one at a time, under the state lock.
        internal void On<T>(Enum id, Action<Session, T> handler)
        {
            handlers[Convert.ToUInt32(id)] = (session, body) =>
            {
                T req = UtilNet.DeserializeNetMsg<T>(body);
                lock (Received) Received.Add(req);
                handler(session, req);
            };
        }

        // What the server holds for the player of that name, for a test to set up.
        public common.UserInfo User(string displayName)
        {
            lock (sync) return State.ByDisplayName(displayName)?.Info;
        }

        // Runs the named player's item out now, as the days it was bought for passing would, which a test can't wait.
        public void RunOut(string displayName, int itemId)
        {
            lock (sync) shop.RunOut(State.ByDisplayName(displayName), itemId);
        }

        // The cards the next hand deals first (each seat's two in turn, then the board), for a test to know the hand.
        public void StackDeck(params int[] cards)
        {
            lock (sync) State.StackedDeck.AddRange(cards);
        }

        // Runs the action every period, under the state lock, as the handlers run.
        internal void Every(int milliseconds, Action action)
        {
            timers.Add(new Timer(_ => { lock (sync) action(); }, null, milliseconds, milliseconds));
        }

        public void Start(int tcpPort, int httpPort)
        {
            listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Start();
            TcpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            site = new UpdateSite(this);
            HttpPort = site.Start(httpPort);
            new Thread(Accept) { IsBackground = true, Name = "GameServerAccept" }.Start();
        }

        public void Stop()
        {
            listener?.Stop();
            site?.Stop();
            timers.ForEach(t => t.Dispose());
            DropClients();
        }

        // Closes every client connection, as when the server drops them.
        public void DropClients()
        {
            lock (sync) sessions.ForEach(s => s.Close());
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var session = new Session(listener.AcceptSocket());
                    lock (sync) sessions.Add(session);
                    new Thread(() => Serve(session)) { IsBackground = true, Name = "GameServerClient" }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
        }

        void Serve(Session session)
        {
            var head = new byte[Session.HeadLen];
            try
            {
                while (session.Read(head))
                {
                    MsgHead h = UtilNet.BytesToStruct<MsgHead>(head);
                    if (h.Premable != Session.Premable || h.MsgLen > ushort.MaxValue) break;
                    var body = new byte[h.MsgLen];
                    if (!session.Read(body)) break;
                    if (h.MsgId == (uint)lobby.MsgID.MsgID_HeartBeatNtf) continue;
                    lock (sync)
                    {
                        try
                        {
                            if (handlers.TryGetValue(h.MsgId, out var handler)) handler(session, body);
                            else Console.WriteLine("No handler for message " + h.MsgId);
                        }
                        catch (Exception e) { Console.WriteLine("Message " + h.MsgId + " failed: " + e); }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
            lock (sync)
            {
                sessions.Remove(session);
                if (session.Account?.Session == session) session.Account.Session = null;
            }
            session.Close();
        }
    }

    // One client connection and the account logged in on it.
    class Session
    {
        public const ushort Premable = 5613;
        public static readonly int HeadLen = Marshal.SizeOf(typeof(MsgHead));
        readonly Socket sock;
        public Account Account;

        public Session(Socket sock)
        {
            this.sock = sock;
            sock.NoDelay = true;
        }

        public bool Read(byte[] buf)
        {
            for (int n = 0; n < buf.Length; )
            {
                int got = sock.Receive(buf, n, buf.Length - n, SocketFlags.None);
                if (got <= 0) return false;
                n += got;
            }
            return true;
        }

        public void Send<T>(Enum id, T msg)
        {
            byte[] body = UtilNet.SerializeNetMsg(msg);
            byte[] frame = MsgHead.Frame(Convert.ToUInt32(id), body, body.Length, MsgOrigin.MSG_ORIGIN_MSG_SERVER);
            try
            {
                lock (this) sock.Send(frame);
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
        }

        public void Close()
        {
            try { sock.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
            sock.Close();
        }
    }
}
