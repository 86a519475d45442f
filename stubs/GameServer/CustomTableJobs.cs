// Stand-in for the game server: the custom rooms (room type 31). The list of their tables and its search, creating a
// table with its name, blinds, chip limits, seats and password (its creator sits as its owner), entering one (with its
// password), the owner's password and kicks, invitations by name. Their hands play as at a ring table.
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using lobby;
using table;
using MsgID = lobby.MsgID;
using TableMsgID = table.MsgID;

namespace GameServer
{
    class CustomTableJobs
    {
        const int RoomType = 31, RoomLevel = 3101, Failed = 1, WrongPassword = 4, Offline = 2, NoSuchPlayer = 3, AtThisTable = 4;
        const int Normal = (int)LeaveTableNtf.Reason.LEAVE_TABLE_NORMAL, Kicked = (int)LeaveTableNtf.Reason.LEAVE_TABLE_KICKOUT;
        readonly TableJobs tables;
        readonly State st;
        readonly List<Custom> customs = new List<Custom>();
        int lastNo;

        // A custom table: the table the server runs (its room holds its blinds and chip limits), its row's data, its owner.
        class Custom
        {
            public Table Table;
            public int No, MaxUser;
            public string Name, Password;
            public Account Master;
        }

        public CustomTableJobs(Server server, TableJobs tables)
        {
            st = server.State;
            this.tables = tables;
            // The custom rooms' lobby, where the player chooses a table.
            RoomInfo lobby = Room("Custom rooms", 0, 0, 0, 0);
            tables.Rooms.Add(lobby);
            tables.Entries[RoomType] = (s, req, room) =>
            {
                s.Account.Room = room;
                s.Send(MsgID.MsgID_EnterRoomAck, new EnterRoomAck { roominfo = room });
            };
            tables.Leaves[RoomType] = s =>
            {
                if (s.Account.Table != null) Leave(s.Account, Normal);
                s.Account.Room = null;
                s.Send(MsgID.MsgID_LeaveRoomNtf, new LeaveRoomNtf { roomtype = RoomType, roomlevel = RoomLevel });
            };
            server.On<QueryCustomTableListReq>(TableMsgID.MsgID_QueryCustomTableListReq, (s, req) =>
            {
                var ack = new QueryCustomTableListAck();
                ack.tables.AddRange(customs.Select(c => Info(c, false)));
                s.Send(TableMsgID.MsgID_QueryCustomTableListAck, ack);
            });
            // By the table's number or a part of its name.
            server.On<SearchCustomTableReq>(TableMsgID.MsgID_SearchCustomTableReq, (s, req) =>
            {
                string text = req.search_text.Trim();
                var ack = new SearchCustomTableAck();
                ack.tables.AddRange(customs.Where(c => int.TryParse(text, out int no) && no == c.No || text != "" && c.Name.Contains(text)).Select(c => Info(c, false)));
                s.Send(TableMsgID.MsgID_SearchCustomTableAck, ack);
            });
            server.On<CreateCustomTableReq>(TableMsgID.MsgID_CreateCustomTableReq, Create);
            server.On<EnterTableReq>(TableMsgID.MsgID_EnterTableReq, Enter);
            server.On<LeaveTableReq>(TableMsgID.MsgID_LeaveTableReq, (s, req) =>
            {
                if (Of(s.Account) != null) Leave(s.Account, Normal);
            });
            server.On<ChangeTablePasswordReq>(TableMsgID.MsgID_ChangeTablePasswordReq, (s, req) =>
            {
                Custom c = Of(s.Account);
                bool ok = c?.Master == s.Account && ValidPassword(req.password);
                if (ok) c.Password = req.password;
                s.Send(TableMsgID.MsgID_ChangeTablePasswordAck, new ChangeTablePasswordAck { result = ok ? 0 : Failed });
            });
            server.On<KickOutUserReq>(TableMsgID.MsgID_KickOutUserReq, Kick);
            server.On<InviteUserReq>(TableMsgID.MsgID_InviteUserReq, Invite);
        }

        static RoomInfo Room(string name, long sb, long bb, long min, long max)
        {
            return new RoomInfo
            {
                basedata = new RoomInfo.BaseData { roomtype = RoomType, roomlevel = RoomLevel, roomname = name, sbchips = (int)sb, bbchips = (int)bb, mintakechips = min, maxtakechips = max },
                dynamicdata = new RoomInfo.DynamicData(),
            };
        }

        // No password, or four to six digits.
        static bool ValidPassword(string password)
        {
            return password == "" || password.Length >= 4 && password.Length <= 6 && password.All(char.IsDigit);
        }

        // The custom table the account sits at, or null.
        Custom Of(Account a)
        {
            return a?.Table == null ? null : customs.Find(c => c.Table == a.Table);
        }

        // Chips taken to the table, as at a ring table: half its maximum, or all the player's coins when they are fewer.
        static long BuyIn(Account a, Custom c)
        {
            return Math.Min(TableJobs.Coins(a), c.Table.Room.basedata.maxtakechips / 2);
        }

        // The table's row; its password only for its owner.
        static CustomTableInfo Info(Custom c, bool owner)
        {
            RoomInfo.BaseData room = c.Table.Room.basedata;
            var info = new CustomTableInfo
            {
                tableno = c.No, tableid = c.No.ToString(), tablename = c.Name, sbchips = c.Table.Sb, bbchips = c.Table.Bb, minhold = room.mintakechips,
                maxhold = room.maxtakechips, master = c.Master.Info.displayname, haspassword = c.Password != "", curuser = c.Table.Occupied.Count(), maxuser = c.MaxUser,
            };
            if (owner) info.password = c.Password;
            return info;
        }

        // Each seat learns who owns the table.
        static void TellMaster(Custom c)
        {
            foreach (Seat s in c.Table.Occupied)
                s.Account.Session?.Send(TableMsgID.MsgID_ChangeTableMasterNtf, new ChangeTableMasterNtf { table = Info(c, s.Account == c.Master) });
        }

        // The creator, at no table yet, must bring the minimum chips; it sits at the new table as its owner.
        void Create(Session s, CreateCustomTableReq req)
        {
            Account a = s.Account;
            bool ok = a?.Info != null && a.Table == null && req.tablename != "" && ValidPassword(req.password) && req.maxuser >= 2 && req.maxuser <= Table.MaxSeats
                && req.sence >= 1 && req.sence <= 2 && req.sbchips > 0 && req.bbchips >= req.sbchips && req.minhold <= req.maxhold
                && Math.Min(TableJobs.Coins(a), req.maxhold / 2) >= req.minhold;
            s.Send(TableMsgID.MsgID_CreateCustomTableAck, new CreateCustomTableAck { result = ok ? 0 : Failed });
            if (!ok) return;
            var c = new Custom { No = ++lastNo, MaxUser = req.maxuser, Name = req.tablename, Password = req.password, Master = a };
            c.Table = tables.NewTable(Room(req.tablename, req.sbchips, req.bbchips, req.minhold, req.maxhold), req.sence);
            customs.Add(c);
            tables.SitDown(c.Table, a, BuyIn(a, c));
            TellMaster(c);
        }

        // With the table's password when it has one; the player leaves any other table first.
        void Enter(Session s, EnterTableReq req)
        {
            Account a = s.Account;
            Custom c = customs.Find(x => x.No.ToString() == req.tableid);
            var ack = new EnterTableAck();
            if (a?.Info == null || c == null || a.Table == c.Table || c.Table.Occupied.Count() >= c.MaxUser || BuyIn(a, c) < c.Table.Room.basedata.mintakechips)
                ack.result = Failed;
            else if (c.Password != "" && req.password != c.Password) ack.result = WrongPassword;
            else
            {
                ack.tableno = c.No;
                ack.maxseat = c.MaxUser;
                ack.table = Info(c, false);
            }
            s.Send(TableMsgID.MsgID_EnterTableAck, ack);
            if (ack.result != 0) return;
            if (a.Table != null)
            {
                s.Send(TableMsgID.MsgID_StandUpNtf, new StandUpNtf { seat = a.Table.Find(a).No });   // as a change of table: the client leaves its seat first
                Leave(a, Normal);
            }
            tables.SitDown(c.Table, a, BuyIn(a, c));
        }

        // The player stands up from its table; a custom table left empty closes, one whose owner left passes to the next seat.
        void Leave(Account a, int reason)
        {
            Custom c = Of(a);
            tables.Stand(a, reason);
            if (c == null) return;
            if (!c.Table.Occupied.Any()) customs.Remove(c);
            else if (c.Master == a)
            {
                c.Master = c.Table.Occupied.First().Account;
                TellMaster(c);
            }
        }

        // The owner sends another player at its table away; that player is told it was kicked out.
        void Kick(Session s, KickOutUserReq req)
        {
            Custom c = Of(s.Account);
            Seat seat = c?.Table.Occupied.FirstOrDefault(x => x.User.displayname == req.kickout_displayname);
            bool ok = c?.Master == s.Account && seat != null && seat.Account != s.Account;
            if (ok)
            {
                Leave(seat.Account, Kicked);
                seat.Account.Session?.Send(TableMsgID.MsgID_LeaveTableNtf, new LeaveTableNtf { displayname = req.kickout_displayname, reason = Kicked });
            }
            s.Send(TableMsgID.MsgID_KickOutUserAck, new KickOutUserAck { result = ok ? 0 : Failed, kickout_displayname = req.kickout_displayname });
        }

        // A player at a custom table invites another by name, who gets the table's row and the time.
        void Invite(Session s, InviteUserReq req)
        {
            Custom c = Of(s.Account);
            Account to = st.ByDisplayName(req.displayname);
            int result = c == null || to == s.Account ? Failed : to == null || to.Bot ? NoSuchPlayer : to.Session == null ? Offline : to.Table == c.Table ? AtThisTable : 0;
            s.Send(TableMsgID.MsgID_InviteUserAck, new InviteUserAck { result = result });
            if (result == 0) to.Session.Send(TableMsgID.MsgID_InviteUserNtf, new InviteUserNtf { table = Info(c, false), time = DateTime.Now.ToString("HH:mm") });
        }
    }
}
