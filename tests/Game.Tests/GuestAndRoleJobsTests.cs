/*
 * Drives three sign-in paths from the login scene's buttons to the create-role panel or the lobby,
 * and checks both the screens reached and the requests the in-process server logged. Each test
 * opens its own Harness, waits for the start-up update to finish, clicks a button and polls with
 * RunUntil on the stepped clock. ToLobby is the final wait that the guest test and the named-role
 * test share.
 */
using System.Linq;
using Framework;
using lobby;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J3 quick guest login, J4 SDK sign-in, J7 create a role: from the login buttons into the lobby.
    [Collection("Engine")]
    public class GuestAndRoleJobsTests
    {
        /// <summary>
        /// The create-role panel has two children: create_widget, with a name input, for a named
        /// role, and create_widget1, with a single confirm button, for a guest. The tests tell the
        /// two paths apart by which child is shown.
        /// </summary>
        const string Pop = "LoginScene/PopPanel/", Role = Pop + "create_role_panel/", Alert = Harness.Alert;
        const string Lobby = Harness.Lobby;

        static void ToLobby(Harness game)
        {
            // Both the scene name and the active lobby widget must hold. After 10 seconds of
            // stepped clock, RunUntil throws and names the lobby.
            game.RunUntil(() => EngineHost.CurrentScene == "MainScene" && game.Shows(Lobby), 10, "the lobby");
        }

        [Fact]
        public void QuickEnterConfirmsThenANewGuestCreatesARoleAndEntersTheLobby()
        {
            using (var game = new Harness())
            {
                game.WaitForUpdate();
                game.Click("LoginScene/QucikEnterGameButton");
                game.RunUntil(() => game.Shows(Alert + "OkButton"), 2, "the confirm dialog");
                Assert.StartsWith("Play as a guest?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");

                game.RunUntil(() => game.Shows(Role + "create_widget1/SureButton1") && !game.Shows(Role + "create_widget"), 5, "the guest's create-role panel");
                game.Click(Role + "create_widget1/SureButton1");
                ToLobby(game);

                // The guest's login name is the device's MAC address, so the registration and
                // every later login must carry that value.
                string device = UtilGetSystemInfo.GetMacAddress();
                Assert.Equal(device, game.Received<RegisterTempUserReq>().Single().loginname);
                // Assert.All checks each LoginReq the client sent, however many there were.
                Assert.All(game.Received<LoginReq>(), r => Assert.Equal(("udd.tempuser", device), (r.logintype, r.loginname)));
                Assert.StartsWith("Guest", game.Label(Lobby + "RoleNameLabel"));
                Assert.True(game.Shows(Lobby + "BlidingBtn"));
            }
        }

        [Fact]
        public void FacebookButtonSignsInThroughTheSdkAndANewIdentityGetsTheCreateRolePanel()
        {
            using (var game = new Harness())
            {
                game.WaitForUpdate();
                game.Click("LoginScene/FacebookButton");
                game.RunUntil(() => game.Shows(Role + "create_widget/NameInput") && !game.Shows(Role + "create_widget1"), 5, "the create-role panel");

                LoginReq login = game.Received<LoginReq>().Single();
                Assert.Equal("DREAMSKY.user", login.logintype);
                Assert.StartsWith("jm_", login.loginname);
                Assert.Equal(7, login.cert.type);
            }
        }

        [Fact]
        public void ANewRoleGetsSexAndRandomNameAndEntersTheLobbyWithThatName()
        {
            using (var game = new Harness())
            {
                game.WaitForUpdate();
                game.Click("LoginScene/StartGameButton");
                game.RunUntil(() => game.Shows(Role + "create_widget/SureButton") && !game.Shows(Role + "create_widget1"), 5, "the create-role panel");

                game.Click(Role + "create_widget/SureButton");
                // Confirming with the name input still empty is refused with a tip, and the tip
                // must be closed before the next click can reach the panel.
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Please enter a name", 2, "the empty-name tip");
                game.Click(Alert + "OkButton");

                game.Click(Role + "SelectManButton");
                game.Click(Role + "create_widget/SuijiNameButton");
                string name = Commands.Find(Role + "create_widget/NameInput").GetComponent<UIInput>().value;
                Assert.Contains(new[] { "Jack", "Tom", "Leo", "Max", "Sam" }, first => name.StartsWith(first));
                game.Click(Role + "create_widget/SureButton");
                ToLobby(game);

                Assert.Equal(name, game.Label(Lobby + "RoleNameLabel"));
                CreateRoleReq req = game.Received<CreateRoleReq>().Single();
                // SelectManButton makes ismale true, and the role is created under the same SDK
                // login type that the SDK sign-in test sees on its LoginReq.
                Assert.Equal((name, true, "DREAMSKY.user"), (req.displayname, req.ismale, req.logintype));
                Assert.NotEmpty(req.imagedata.wearitems);
            }
        }
    }
}
