/*
 * Covers the session beyond a single login: binding a guest to a phone, logging out, being kicked
 * by a second login of the same account, and reconnecting after the server drops its clients.
 * Tests reach the lobby through EnterAsGuest. It waits for the login scene and a connected socket
 * before the quick-enter click, and for a new guest it also confirms the guest's create-role
 * panel. LoginElsewhere acts outside the client: it replays the client's last login request on a
 * raw TCP socket to the harness server. The test keeps that socket open in a using block until the
 * kick-out has been handled.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Assets.Scripts.Network;
using Framework;
using Framework.OSAbstract;
using lobby;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J8 bind a phone and rename, J9 log out and get kicked out, J59 reconnect after the server drops the connection.
    [Collection("Engine")]
    public class AccountSessionTests
    {
        const string Main = Harness.Lobby, Alert = Harness.Alert;
        /// <summary>
        /// The rename after binding goes through the login scene's create-role panel path, while
        /// the bind panel sits under the lobby's pop-up root.
        /// </summary>
        const string CreateRole = "LoginScene/PopPanel/create_role_panel/", Bind = Harness.LobbyPop + "bind_phone_normal_panel/";
        const string Phone = "13800001111";

        [Fact]
        public void GuestBindsAPhoneRenamesAndIsBackInTheLobbyUnderTheNewName()
        {
            using (var game = new Harness())
            {
                EnterAsGuest(game, true);
                game.Click(Main + "BlidingBtn");
                game.Type(Bind + "AccountInput", Phone);
                game.Click(Bind + "ReSendGetTanzgengmaButton");
                game.RunUntil(() => game.Server.LastVerifyCode(Phone) != null, 5, "the SMS code");
                game.Type(Bind + "PasswdInput", "secret1");
                game.Type(Bind + "AgainPasswdInput", "secret1");
                game.Type(Bind + "YanzhengmaInput", "12");
                game.Click(Bind + "SureFixButton");
                // The two-digit code is refused at once, with no frames run after the click.
                Assert.Equal("Please check your account and verification code", game.Label(Bind + "AcctounWrongLabel"));

                game.Type(Bind + "YanzhengmaInput", game.Server.LastVerifyCode(Phone));
                game.Click(Bind + "SureFixButton");
                // After a successful bind, the player must choose a new name before returning to
                // the lobby.
                game.RunUntil(() => game.Label(CreateRole + "GaimingLabelGo") == "Choose a new name", 10, "the rename panel");
                game.Type(CreateRole + "create_widget/NameInput", "Lucky Joe");
                game.Click(CreateRole + "create_widget/SureButton");
                game.RunUntil(() => EngineHost.CurrentScene == "MainScene" && game.Label(Main + "RoleNameLabel") == "Lucky Joe", 10, "the lobby with the new name");

                // Once bound, the bind button is gone, the single bind request carried the phone
                // as its login name, and the latest login used the asserted type.
                Assert.False(game.Shows(Main + "BlidingBtn"));
                Assert.Equal(Phone, game.Received<BindUserReq>().Single().loginname);
                Assert.Equal("udd.user", game.Received<LoginReq>().Last().logintype);
            }
        }

        [Fact]
        public void LogOutFromTheSettingsAndGetKickedOutWhenTheAccountLogsInElsewhere()
        {
            using (var game = new Harness())
            {
                EnterAsGuest(game, true);
                game.Click(Main + "SettingBtn");
                game.Run(Harness.Dt);
                game.Click(Harness.LobbyPop + "setting_panel/ZhuxiaoButton");
                // The settings logout first asks for confirmation in the alert. Only OK leads back
                // to the login scene.
                Assert.Equal("Log out?\nYou will go back to the login screen.", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => EngineHost.CurrentScene == "LoginScene", 5, "the login screen");

                // This guest already has a role, so this entry skips the create-role step.
                EnterAsGuest(game, false);
                // The socket is disposed only after the return to the login scene. This keeps the
                // second login's connection open while the kick-out tip is shown and handled.
                using (LoginElsewhere(game))
                {
                    game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Your account has logged in elsewhere", 5, "the kick-out tip");
                    game.Click(Alert + "OkButton");
                    game.RunUntil(() => EngineHost.CurrentScene == "LoginScene", 5, "the login screen");
                }
                Assert.True(game.Shows("LoginScene/QucikEnterGameButton"));
            }
        }

        [Fact]
        public void WhenTheServerDropsTheConnectionOkReconnectsAndLogsInAgain()
        {
            using (var game = new Harness())
            {
                EnterAsGuest(game, true);
                string name = game.Label(Main + "RoleNameLabel");
                // Every client connection is dropped on the server side, which brings up the
                // client's disconnect dialog.
                game.Server.DropClients();
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Cannot connect to the server. Please try again.", 5, "the disconnect dialog");
                game.Click(Alert + "OkButton");
                // Waits for a third login request, which the wait's description names as the login
                // on the new connection.
                game.RunUntil(() => game.Received<LoginReq>().Length == 3, 5, "the login on the new connection");
                // Half a second more runs before the scene, the name and the alert are checked.
                game.Run(0.5f);

                Assert.Equal("MainScene", EngineHost.CurrentScene);
                Assert.Equal(name, game.Label(Main + "RoleNameLabel"));
                Assert.False(game.Shows(Alert + "OkButton"));
                // The client's socket is connected again after the reconnect.
                Assert.True(SystemSocket.Instance.TcpClient.Sock.Connected);
            }
        }

        // Quick guest login once the login screen is connected; a new guest first creates the guest role.
        static void EnterAsGuest(Harness game, bool newGuest)
        {
            // Waits up to thirty seconds for both the login scene and a connected socket. The
            // null-conditional checks return false while no client or socket exists yet.
            game.RunUntil(() => EngineHost.CurrentScene == "LoginScene" && SystemSocket.Instance.TcpClient?.Sock?.Connected == true, 30, "the login screen");
            game.Click("LoginScene/QucikEnterGameButton");
            game.Click(Alert + "OkButton");
            if (newGuest)
            {
                // A new guest's panel shows the second widget and its own sure button while the
                // named-role widget stays hidden. Both conditions must hold before the click.
                game.RunUntil(() => game.Shows(CreateRole + "create_widget1/SureButton1") && !game.Shows(CreateRole + "create_widget"), 10, "the guest's create-role panel");
                game.Click(CreateRole + "create_widget1/SureButton1");
            }
            game.RunUntil(() => EngineHost.CurrentScene == "MainScene", 10, "the lobby");
        }

        // Another device sends the same login on a second connection.
        static Socket LoginElsewhere(Harness game)
        {
            // The body is the client's own latest login, serialized as the client sends it, so the
            // server sees the same account arrive on a second connection.
            byte[] body = UtilNet.SerializeNetMsg(game.Received<LoginReq>().Last());
            var sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sock.Connect(IPAddress.Loopback, game.Server.TcpPort);
            // MsgHead.Frame wraps the body with the login message ID and its length before the
            // send.
            sock.Send(MsgHead.Frame((uint)MsgID.MsgID_LoginReq, body, body.Length));
            return sock;
        }
    }
}
