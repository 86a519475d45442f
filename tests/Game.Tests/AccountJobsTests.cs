/*
 * Drives the login scene's account flows end to end against the server that the harness runs. Each
 * test starts a fresh Harness, clicks and types into widgets by their scene paths, and uses
 * RunUntil to wait for the label or scene that marks the next step. The helpers chain in a fixed
 * order. OpenLoginPanel waits for the update check, FillRegistration has the server record an SMS
 * code, and CreateRole finishes a first login. RegisterAndLogOut joins them so that a test starts
 * back at the login scene with an existing account. Every account uses the one phone number, so
 * the server's last code for it is always the one to type.
 */
using System.Linq;
using lobby;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The account jobs from the login screen as a person plays them: J5 register, J2 log in, J6 reset the password.
    [Collection("Engine")]
    public class AccountJobsTests
    {
        /// <summary>
        /// All widget paths hang off the login scene's pop-up root. Lobby and TopTip come from the
        /// harness so that every test file shares them.
        /// </summary>
        const string Pop = "LoginScene/PopPanel/", Login = Pop + "login_panel/",
            Register = Pop + "register_panel_normal/", Role = Pop + "create_role_panel/create_widget/", FindPasswd = Pop + "find_passwd_panel/",
            Lobby = Harness.Lobby, TopTip = Harness.TopTip, Phone = "13800138000";

        [Fact]
        public void J5_RegisterWithPhoneAndSmsCodeThenEntersTheLobby()
        {
            using (var game = new Harness())
            {
                FillRegistration(game, "secret1");
                game.Type(Register + "YanzhengmaInput", "123");
                game.Click(Register + "SureAndLoginButton");
                // The refusal is asserted right after the click, with no frames run in between.
                Assert.Equal("Please check your account and verification code", game.Label(Register + "AccountIsUsingLabel"));

                // The server keeps the code it sent to the phone, so the test can type the real
                // one.
                game.Type(Register + "YanzhengmaInput", game.Server.LastVerifyCode(Phone));
                game.Click(Register + "SureAndLoginButton");
                CreateRole(game, "Alice");
                Assert.Equal("10万", game.Label(Lobby + "CoinNumLabel"));
                // There is exactly one register request, so the try with the short code sent none.
                Assert.Single(game.Received<RegisterUserReq>());
            }
        }

        [Fact]
        public void J2_LogInWithAccountAndPassword_AWrongPasswordShowsTheErrorLabel()
        {
            using (var game = new Harness())
            {
                RegisterAndLogOut(game, "secret1", "Bob");
                LogIn(game, "wrong12");
                // A wrong password leaves the login panel open with its error label. The correct
                // one is then typed into the same panel.
                game.RunUntil(() => game.Label(Login + "SureValideAcountOrPasswd") == "Wrong account or password", 5, "the error label");

                game.Type(Login + "PasswdInput", "secret1");
                game.Click(Login + "LoginButton");
                game.RunUntil(() => game.Label(Lobby + "RoleNameLabel") == "Bob", 10, "the lobby");
                Assert.Equal("10万", game.Label(Lobby + "CoinNumLabel"));
            }
        }

        [Fact]
        public void J6_FindAndResetThePasswordThenLogInWithTheNewOne()
        {
            using (var game = new Harness())
            {
                RegisterAndLogOut(game, "secret1", "Carol");
                OpenLoginPanel(game);
                game.Type(Login + "AccountInput", Phone);
                game.Click(Login + "GetPasswdButton");
                // The get-password click with the account filled sends a verify-code request of
                // type 3 for the phone. The find-password panel is read only after that request
                // arrives.
                game.RunUntil(() => game.Received<GetVerifyCodeReq>().Any(r => r.type == 3 && r.mobile == Phone), 5, "the reset code");
                Assert.Equal(Phone, game.Label(FindPasswd + "AccountLabel"));
                game.Type(FindPasswd + "YanzhengmaInput", game.Server.LastVerifyCode(Phone));
                game.Type(FindPasswd + "PasswdInput", "newpass");
                game.Type(FindPasswd + "AgainPasswdInput", "newpass");
                game.Click(FindPasswd + "SureFixButton");
                game.RunUntil(() => game.Label(TopTip) == "修改密码成功!", 10, "the success tip");

                game.Click(FindPasswd + "ExitButton");
                // One step after the exit, LogIn finds the login panel hidden or shown and acts on
                // that.
                game.Run(Harness.Dt);
                LogIn(game, "newpass");
                game.RunUntil(() => game.Label(Lobby + "RoleNameLabel") == "Carol", 10, "the lobby");
            }
        }

        // Waits for the update check to finish and opens the login panel.
        static void OpenLoginPanel(Harness game)
        {
            game.WaitForUpdate();
            game.Click("LoginScene/LoginRegisterButton");
            game.Run(Harness.Dt);
        }

        static void FillRegistration(Harness game, string password)
        {
            OpenLoginPanel(game);
            game.Click(Login + "RegisterButton");
            game.Run(Harness.Dt);
            game.Type(Register + "AccountInput", Phone);
            game.Click(Register + "SendGetTanzgengmaButton");
            // Waits up to five seconds until the server has recorded a code for the phone. The
            // password fields are filled only after that.
            game.RunUntil(() => game.Server.LastVerifyCode(Phone) != null, 5, "the SMS code");
            game.Type(Register + "PasswdInput", password);
            game.Type(Register + "AgainPasswdInput", password);
        }

        // The new account has no role yet: its login opens the create-role panel, and the role enters the lobby.
        static void CreateRole(Harness game, string name)
        {
            game.RunUntil(() => game.Shows(Role + "NameInput"), 5, "the create-role panel");
            // Once the name input shows, one more step runs before typing into it.
            game.Run(Harness.Dt);
            game.Type(Role + "NameInput", name);
            game.Click(Role + "SureButton");
            game.RunUntil(() => game.Label(Lobby + "RoleNameLabel") == name, 10, "the lobby");
        }

        static void RegisterAndLogOut(Harness game, string password, string name)
        {
            FillRegistration(game, password);
            game.Type(Register + "YanzhengmaInput", game.Server.LastVerifyCode(Phone));
            game.Click(Register + "SureAndLoginButton");
            CreateRole(game, name);
            game.Click(Lobby + "SettingBtn");
            game.Run(Harness.Dt);
            game.Click(Harness.LobbyPop + "setting_panel/ZhuxiaoButton");
            game.Click(Harness.Alert + "OkButton");
            // The logout is confirmed in the alert. The wait for the login scene means the next
            // login starts from there.
            game.RunUntil(() => EngineHost.CurrentScene == "LoginScene", 5, "the login scene");
        }

        static void LogIn(Harness game, string password)
        {
            // The login panel is opened only when hidden, so LogIn works whether or not the panel
            // is already up.
            if (!game.Shows(Login)) OpenLoginPanel(game);
            game.Type(Login + "AccountInput", Phone);
            game.Type(Login + "PasswdInput", password);
            game.Click(Login + "LoginButton");
        }
    }
}
