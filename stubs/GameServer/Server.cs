// Stand-in for the game server: TCP on 127.0.0.1, each frame a MsgHead and a protobuf body, a handler per message id.
using System;
using System.Collections.Generic;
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

        internal readonly State State = new State();
        internal readonly string ResourcesDir;
        readonly MailRankTaskJobs mailRankTask;
        internal readonly ClubJobs Clubs;

        public Server(string resourcesDir)
        {
            ResourcesDir = resourcesDir;
            new AccountJobs(this);
            mailRankTask = new MailRankTaskJobs(this);
            var tables = new TableJobs(this, mailRankTask);
            new CustomTableJobs(this, tables);
            new BaccaratJobs(this, tables);
            var shop = new ShopJobs(this);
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

        // Puts a mail (with coins or tickets to take) in the named player's box, as the server's own mail does.
        public void SendMail(string displayName, string title, string content, long coins, int tickets)
        {
            lock (sync) mailRankTask.SendMail(State.ByDisplayName(displayName), title, content, coins, tickets);
        }

        // Moves the named player's task on, as play does.
        public void AddTaskProgress(string displayName, int taskId, int by)
        {
            lock (sync) mailRankTask.AddTaskProgress(State.ByDisplayName(displayName), taskId, by);
        }

        // Sends a notice or a reward to every logged-in player, as the server does by itself; a reward is added to each.
        public void Push(lobby.RealTimeMessageNtf ntf)
        {
            lock (sync) girlPrize.Push(ntf);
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
