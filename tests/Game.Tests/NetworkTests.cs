/*
 * Drives the client's network and config code end to end against a loopback TcpListener on a free
 * port, with the persistent data path pointed at a fresh temp directory that the config files are
 * saved to. One test checks a request as it reaches the server side, then writes a reply back in
 * pieces and runs its handler by polling the shared CmdMsgHandleManager queue from the test
 * thread. Another checks the failure event for a refused port. The last two load server config
 * text, then check what is kept and what is read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd;
using Framework;
using Framework.OSAbstract;
using Framework.SocketMsgHandle;
using Xunit;

namespace Game.Tests
{
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Each test gets a new temp directory, since xUnit builds one class instance per test;
        /// Dispose clears the variable but leaves the directory on disk.
        /// </summary>
        private readonly string dataDir = Directory.CreateTempSubdirectory("game-net").FullName;

        public NetworkTests()
        {
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", dataDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", null);
        }

        private static void PointClientAt(int port)
        {
            Singleton<ConfigServerIPManager>.Instance.LoadServerXmlWithText(
                "<ServerList><Server Id=\"1\" Name=\"t\" IP=\"127.0.0.1\" Port=\"" + port + "\" Valid=\"1\" Default=\"1\"/></ServerList>");
        }

        /// <summary>
        /// Blocks until exactly count bytes have arrived, since a single Read on a TCP stream may
        /// return fewer than asked.
        /// </summary>
        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buf = new byte[count];
            stream.ReadExactly(buf, 0, count);
            return buf;
        }

        [Fact]
        public void RequestReachesTheServerWholeAndTheReplyReachesItsHandlerOnTheMainLoop()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            PointClientAt(((IPEndPoint)listener.LocalEndpoint).Port);
            Assert.True(Singleton<SystemSocket>.Instance.Start());
            using (var server = listener.AcceptTcpClient())
            {
                var stream = server.GetStream();
                NetworkManager.SendMsg(new lobby.LoginReq { loginname = "alice", logintype = "udd.user" }, 10001u, "login");

                // The header is a fixed 16 bytes and is read first, because its MsgLen gives the
                // size of the body that follows.
                MsgHead head = UtilNet.BytesToStruct<MsgHead>(ReadExactly(stream, 16));
                Assert.Equal(5613, head.Premable);
                Assert.Equal(10001u, head.MsgId);
                var req = UtilNet.DeserializeNetMsg<lobby.LoginReq>(ReadExactly(stream, (int)head.MsgLen));
                Assert.Equal("alice", req.loginname);

                // -1 marks that the handler has not run yet; the handler records the thread it ran
                // on and the name it decoded.
                int handledOn = -1;
                string name = null;
                CmdMsgHandleManager.Instance.AddMsgHandleFunc(10010u, (id, body) =>
                {
                    handledOn = Thread.CurrentThread.ManagedThreadId;
                    name = UtilNet.DeserializeNetMsg<lobby.LoginReq>(body).loginname;
                });
                byte[] reply = UtilNet.SerializeNetMsg(new lobby.LoginReq { loginname = "bob" });
                var replyHead = new MsgHead();
                replyHead.SetMsgHead(10010u, (uint)reply.Length, 0u);
                stream.Write(UtilNet.StructToBytes(replyHead), 0, 16);
                stream.Write(reply, 0, 3);                        // the body may come in pieces
                // The pause makes the first 3 body bytes likely to arrive on their own, so the
                // client must hold a partial body until the rest comes.
                Thread.Sleep(100);
                stream.Write(reply, 3, reply.Length - 3);

                // Polls up to 100 times at 20 ms, about 2 s in all; each HandleQueueMsg runs
                // whatever the socket thread has queued so far, here on the test thread.
                for (int i = 0; i < 100 && name == null; i++)
                {
                    Thread.Sleep(20);
                    Assert.Equal(-1, handledOn);                  // nothing runs on the socket thread
                    CmdMsgHandleManager.Instance.HandleQueueMsg();
                }
                Assert.Equal("bob", name);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, handledOn);
            }
            Singleton<SystemSocket>.Instance.DisConnect();
            listener.Stop();
        }

        [Fact]
        public void RefusedConnectionFailsTheStartAndReportsTheFailure()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Binding and then stopping the listener leaves a port that is very likely closed, so
            // the connect is refused.
            listener.Stop();
            PointClientAt(port);
            var states = new List<ModelToControlQueueMsg>();
            Action<ModelToControlQueueMsg> onState = s => states.Add(s);
            // The net state is queued and only reaches EvtNetState when HandleQueueMsg runs below;
            // the handler is removed before the asserts because CmdMsgHandleManager.Instance is
            // shared with the other tests.
            CmdMsgHandleManager.Instance.EvtNetState += onState;

            Assert.False(Singleton<SystemSocket>.Instance.Start());
            CmdMsgHandleManager.Instance.HandleQueueMsg();

            CmdMsgHandleManager.Instance.EvtNetState -= onState;
            Assert.Contains(ModelToControlQueueMsg.TCP_CONNECT_FAILURE, states);
            Assert.DoesNotContain(ModelToControlQueueMsg.TCP_CONNECT_SUCCESS, states);
        }

        [Fact]
        public void ConfigFromTheServerIsSavedAndLoadedBackFromTheLocalFile()
        {
            var txt = Singleton<ConfigTxtManager>.Instance;
            txt.LoadXml();                                        // nothing saved yet
            Assert.Equal("", txt.getTxtById(507));

            txt.LoadServerXmlWithText("<TxtList><Txt Id=\"507\" Txt=\"wrong password\"/></TxtList>");
            txt.LoadServerXmlWithText("<TxtList><Txt Id=\"507\" Txt=\"broken");   // bad text keeps what was loaded
            // LoadXml reads back the local file written by the first, well-formed server load, not
            // the broken text given after it.
            txt.LoadXml();

            Assert.Equal("wrong password", txt.getTxtById(507));
        }

        [Fact]
        public void ItemConfigFromTheServerReplacesTheLoadedItemsAndSkipsComments()
        {
            var items = Singleton<ConfigItemListManager>.Instance;
            const string Item = "<Item ID=\"9001\" AtalsServerResID=\"400002\" ItemName=\"{0}\" Type=\"2\" SubType=\"1\" Flag=\"0\" WearPos=\"0\" WearPosDirection=\"0\" VipLevel=\"0\"/>";
            items.LoadServerXmlWithText("<ItemList>" + string.Format(Item, "Coin bag") + "</ItemList>");
            // The XML comment node before the item must be skipped, and the second load replaces
            // item 9001 rather than adding a second entry.
            items.LoadServerXmlWithText("<ItemList><!-- renamed -->" + string.Format(Item, "Gold bag") + "</ItemList>");

            Assert.Equal("Gold bag", items.GetItem(9001).ItemName);
        }
    }
}
