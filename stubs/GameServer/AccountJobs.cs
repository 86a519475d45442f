// Stand-in for the game server: the account jobs (login, verify codes, register, passwords, roles, binding, renaming)
// and the requests MainScene sends on entry.
using System;
using System.Text;
using common;
using Framework;
using lobby;
using MsgID = lobby.MsgID;

namespace GameServer
{
    class AccountJobs
    {
        const string User = "udd.user", TempUser = "udd.tempuser";
        const int WrongPassword = 3, NoRole = 2;   // LoginAck results: 3 has no tip box, so LoginPanel shows txt 507
        readonly State st;
        readonly Random random = new Random();

        public AccountJobs(Server server)
        {
            st = server.State;
            server.On<LoginReq>(MsgID.MsgID_LoginReq, Login);
            server.On<GetVerifyCodeReq>(MsgID.MsgID_GetVerifyCodeReq, GetVerifyCode);
            server.On<RegisterUserReq>(MsgID.MsgID_RegisterUserReq, Register);
            server.On<FindPasswordReq>(MsgID.MsgID_FindPasswordReq, FindPassword);
            server.On<ModifyPasswordReq>(MsgID.MsgID_ModifyPasswordReq, ModifyPassword);
            server.On<CreateRoleReq>(MsgID.MsgID_CreateRoleReq, CreateRole);
            server.On<RegisterTempUserReq>(MsgID.MsgID_RegisterTempUserReq, RegisterTempUser);
            server.On<BindUserReq>(MsgID.MsgID_BindUserReq, BindUser);
            server.On<UserChangeNameReq>(MsgID.MsgID_UserChangeNameReq, ChangeName);
            server.On<QueryUserInfoReq>(MsgID.MsgID_QueryUserInfoReq, QueryUserInfo);
        }

        static UserInfo Me(Session s)
        {
            return s.Account?.Info ?? State.Blank();
        }

        // A cert is Base64(hex(RC4(key, text))); the client keys it with the channel when it sets a password
        // and with the password's MD5 when it logs in.
        static string Unseal(string content, string key)
        {
            try
            {
                byte[] sealedText = Convert.FromHexString(Encoding.UTF8.GetString(Convert.FromBase64String(content)));
                return Encoding.UTF8.GetString(new RC4Crypto().DecryptEx(sealedText, key));
            }
            catch (Exception) { return null; }
        }

        static bool CertOk(Account a, LoginReq.Cert cert)
        {
            return a.Md5 != null && cert != null && Unseal(cert.content, a.Md5) == a.Md5;
        }

        bool CodeOk(string mobile, string code)
        {
            return st.VerifyCodes.TryGetValue(mobile, out string sent) && sent == code;
        }

        void Login(Session s, LoginReq req)
        {
            var ack = new LoginAck();
            Account a = st.Find(req.loginname, req.logintype);
            if (req.logintype == User && (a == null || !CertOk(a, req.cert))) ack.result = WrongPassword;
            else if (a?.Info == null) ack.result = NoRole;
            else
            {
                if (a.Session != null && a.Session != s)
                {
                    a.Session.Send(MsgID.MsgID_LogoutNtf, new LogoutNtf { type = 1 });
                    a.Session.Send(MsgID.MsgID_KickOutNtf, new KickOutNtf { reason = 1 });
                    a.Session.Account = null;
                }
                if (s.Account != null && s.Account != a) s.Account.Session = null;
                s.Account = a;
                a.Session = s;
                ack.userinfo = a.Info;
            }
            s.Send(MsgID.MsgID_LoginAck, ack);
        }

        void GetVerifyCode(Session s, GetVerifyCodeReq req)
        {
            var ack = new GetVerifyCodeAck { mobile = req.mobile, type = req.type };
            if (string.IsNullOrEmpty(req.mobile)) ack.result = 1;
            else
            {
                string code = random.Next(100000, 1000000).ToString();
                st.VerifyCodes[req.mobile] = code;
                // The code is only printed to the server console, not sent as a text message, so a
                // tester reads it there.
                Console.WriteLine($"SMS to {req.mobile}: your verification code is {code}");
            }
            s.Send(MsgID.MsgID_GetVerifyCodeAck, ack);
        }

        void Register(Session s, RegisterUserReq req)
        {
            var ack = new RegisterUserAck { loginname = req.loginname, logintype = User };
            string md5 = Unseal(req.cert?.content, req.env?.channel);
            if (md5 == null) ack.result = 1;
            else if (st.Find(req.loginname, User) != null) ack.result = 2;
            else if (!CodeOk(req.loginname, req.verifycode)) ack.result = 3;
            else st.Accounts.Add(new Account { LoginName = req.loginname, LoginType = User, Md5 = md5 });
            s.Send(MsgID.MsgID_RegisterUserAck, ack);
        }

        void FindPassword(Session s, FindPasswordReq req)
        {
            int result = st.Find(req.mobile, User) != null ? 0 : 3;
            s.Send(MsgID.MsgID_FindPasswordAck, new FindPasswordAck { result = result, mobile = req.mobile });
        }

        void ModifyPassword(Session s, ModifyPasswordReq req)
        {
            var ack = new ModifyPasswordAck { loginname = req.loginname, logintype = User };
            Account a = st.Find(req.loginname, User);
            string md5 = Unseal(req.cert?.content, req.env?.channel);
            if (a == null) ack.result = 5;
            else if (!CodeOk(req.loginname, req.verifycode)) ack.result = 2;
            else if (md5 == null) ack.result = 1;
            else a.Md5 = md5;
            s.Send(MsgID.MsgID_ModifyPasswordAck, ack);
        }

        void CreateRole(Session s, CreateRoleReq req)
        {
            var ack = new CreateRoleAck { loginname = req.loginname, displayname = req.displayname, logintype = req.logintype };
            Account a = st.Find(req.loginname, req.logintype);
            if (string.IsNullOrEmpty(req.displayname) || st.ByDisplayName(req.displayname) != null) ack.result = 2;
            else if (a?.Info != null || req.logintype == User && (a == null || !CertOk(a, req.cert))) ack.result = 1;
            else
            {
                if (a == null) st.Accounts.Add(a = new Account { LoginName = req.loginname, LoginType = req.logintype });
                st.NewRole(a, req.displayname, req.ismale, req.imagedata);
            }
            s.Send(MsgID.MsgID_CreateRoleAck, ack);
        }

        void RegisterTempUser(Session s, RegisterTempUserReq req)
        {
            var ack = new RegisterTempUserAck();
            Account a = st.Find(req.loginname, TempUser);
            if (string.IsNullOrEmpty(req.loginname) || a?.Info != null) ack.result = 1;
            else
            {
                if (a == null) st.Accounts.Add(a = new Account { LoginName = req.loginname, LoginType = TempUser });
                st.NewRole(a, null, req.ismale, req.imagedata);
            }
            s.Send(MsgID.MsgID_RegisterTempUserAck, ack);
        }

        // A logged-in guest becomes a "udd.user" account with the bound phone number and password.
        void BindUser(Session s, BindUserReq req)
        {
            var ack = new BindUserAck { loginname = req.loginname, logintype = User };
            Account a = s.Account;
            string md5 = Unseal(req.cert?.content, req.env?.channel);
            if (a == null || md5 == null) ack.result = 1;
            else if (st.Find(req.loginname, User) != null) ack.result = 2;
            else if (!CodeOk(req.loginname, req.verifycode)) ack.result = 3;
            else
            {
                a.LoginName = a.Info.loginname = req.loginname;
                a.LoginType = a.Info.logintype = User;
                a.Md5 = md5;
            }
            s.Send(MsgID.MsgID_BindUserAck, ack);
        }

        void ChangeName(Session s, UserChangeNameReq req)
        {
            var ack = new UserChangeNameAck { newname = req.newname };
            Account other = st.ByDisplayName(req.newname);
            if (s.Account == null) ack.result = 1;
            else if (string.IsNullOrEmpty(req.newname) || other != null && other != s.Account) ack.result = 2;
            else s.Account.Info.displayname = req.newname;
            s.Send(MsgID.MsgID_UserChangeNameAck, ack);
        }

        // No name asks for the user's own info, as MainScene does on entry.
        void QueryUserInfo(Session s, QueryUserInfoReq req)
        {
            UserInfo u = string.IsNullOrEmpty(req.displayname) ? s.Account?.Info : st.ByDisplayName(req.displayname)?.Info;
            var ack = new QueryUserInfoAck { result = u == null ? 2 : 0, displayname = u?.displayname ?? req.displayname ?? "" };
            if (u != null) ack.playerinfo = PlayerInfoOf(u);
            s.Send(MsgID.MsgID_QueryUserInfoAck, ack);
        }

        // What another player sees of a user.
        internal static PlayerInfo PlayerInfoOf(UserInfo u)
        {
            return new PlayerInfo
            {
                displayname = u.displayname, ismale = u.ismale, vip = u.vipdata.vip, currencydata = u.currencydata,
                gamedata = u.gamedata, imagedata = u.imagedata, snggamedata = u.snggamedata, clubdata = u.clubdata,
            };
        }

    }
}
