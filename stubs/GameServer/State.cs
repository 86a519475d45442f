// Stand-in for the game server: its in-memory state (accounts, user info, verify codes, the cards a test stacks).
using System.Collections.Generic;
using common;

namespace GameServer
{
    class Account
    {
        public string LoginName, LoginType;
        public string Md5;        // password hash of a "udd.user" account, as its registration sent it
        public UserInfo Info;     // null until the role is created
        public Session Session;   // the connection logged in as this account
        public bool Bot;          // a player the server plays itself
        public Table Table;       // the table the account sits at
        public common.RoomInfo Room;   // the room the account is in
    }

    class State
    {
        public readonly List<Account> Accounts = new List<Account>();
        public readonly Dictionary<string, string> VerifyCodes = new Dictionary<string, string>();
        public readonly List<int> StackedDeck = new List<int>();
        int lastUserId = 10000;

        public Account Find(string loginName, string loginType)
        {
            return Accounts.Find(a => a.LoginName == loginName && a.LoginType == loginType);
        }

        public Account ByDisplayName(string name)
        {
            return Accounts.Find(a => a.Info != null && a.Info.displayname == name);
        }

        // A user with every required part filled; a new role starts with coins and diamonds to play with.
        public static UserInfo Blank()
        {
            return new UserInfo
            {
                logintype = "", loginname = "", displayname = "",
                vipdata = new UserInfo.VipData { endtime = "" },
                currencydata = new UserInfo.CurrencyData(),
                gamedata = new UserInfo.GameData { level = 1, nextlevelexp = 100, maxhandname = "" },
                snggamedata = new UserInfo.SNGGameData(),
                imagedata = new UserInfo.ImageData { headimage = "" },
                packagedata = new UserInfo.PackageData(),
                maildata = new UserInfo.MailData(),
            };
        }

        public UserInfo NewRole(Account a, string displayName, bool isMale, UserInfo.ImageData image)
        {
            UserInfo u = Blank();
            u.userid = ++lastUserId;
            u.loginname = a.LoginName;
            u.logintype = a.LoginType;
            u.displayname = displayName ?? "Guest" + u.userid;
            u.ismale = isMale;
            u.currencydata.coin = 100000;
            u.currencydata.diamond = 100;
            if (image != null) u.imagedata = image;
            return a.Info = u;
        }
    }
}
