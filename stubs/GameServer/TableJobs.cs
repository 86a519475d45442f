// Stand-in for the game server: the Texas hold'em rooms and ring tables (room lists, entering and being seated beside a
// bot, the hands, chips, changing table, leaving, chat, emotes and chip gifts).
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using game;
using lobby;
using table;
using GameMsgID = game.MsgID;
using MsgID = lobby.MsgID;
using TableMsgID = table.MsgID;

namespace GameServer
{
    class TableJobs
    {
        const int NotEnoughCoin = 7, Failed = 1, NoSuchRoom = 3;   // EmotionErr 7 has its own tip box; 1: failed
        readonly State st;
        readonly MailRankTaskJobs tasks;
        readonly List<Table> tables = new List<Table>();
        int lastTableId;

        // Every room of every game, by type and level; the ring rooms are this file's. Another game's room type is
        // entered and left through its entry in Entries and Leaves; a ring room's player sits at a table.
        internal readonly List<RoomInfo> Rooms = new List<RoomInfo>();
        internal readonly Dictionary<int, Action<Session, EnterRoomReq, RoomInfo>> Entries = new Dictionary<int, Action<Session, EnterRoomReq, RoomInfo>>();
        internal readonly Dictionary<int, Action<Session>> Leaves = new Dictionary<int, Action<Session>>();

        public TableJobs(Server server, MailRankTaskJobs tasks)
        {
            st = server.State;
            this.tasks = tasks;
            // Beginner, intermediate and advanced rooms (EnumRoomType 1-3), three levels each: blinds and buy-in range.
            long[] blinds = { 10, 25, 50, 100, 250, 500, 1000, 2500, 5000 };
            for (int i = 0; i < blinds.Length; i++)
                Rooms.Add(new RoomInfo
                {
                    basedata = new RoomInfo.BaseData
                    {
                        roomtype = i / 3 + 1, roomlevel = i % 3 + 1, roomname = "Room " + (i + 1), sbchips = (int)blinds[i],
                        bbchips = (int)blinds[i] * 2, mintakechips = blinds[i] * 40, maxtakechips = blinds[i] * 1000,
                    },
                    dynamicdata = new RoomInfo.DynamicData(),
                });
            server.On<GetRoomListReq>(MsgID.MsgID_GetRoomListReq, GetRoomList);
            server.On<EnterRoomReq>(MsgID.MsgID_EnterRoomReq, EnterRoom);
            server.On<LeaveRoomReq>(MsgID.MsgID_LeaveRoomReq, LeaveRoom);
            server.On<ChangeTableReq>(TableMsgID.MsgID_ChangeTableReq, ChangeTable);
            server.On<ExchangeChipsReq>(GameMsgID.MsgID_ExchangeChipsReq, ExchangeChips);
            server.On<GameStepForwardReq>(GameMsgID.MsgID_GameStepForward, (s, req) => s.Account?.Table?.StepForward(s, req));
            server.On<PlayerActionNtf>(GameMsgID.MsgID_PlayerActionNtf, (s, act) => s.Account?.Table?.Act(s, act));
            server.On<ShowHandCardsReq>(GameMsgID.MsgID_ShowHandCardsReq, ShowHandCards);
            server.On<ChatNtf>(GameMsgID.MsgID_ChatNtf, Chat);
            server.On<EmotionReq>(GameMsgID.MsgID_EmotionReq, Emotion);
            server.On<PresentChipReq>(GameMsgID.MsgID_PresentChipReq, PresentChip);
            server.Every(100, () => tables.ToList().ForEach(t => t.Tick()));
        }

        internal static long Coins(Account a) { return a.Info.currencydata.coin; }

        // Chips taken to the table: half the room's maximum, or all the player's coins when they are fewer.
        static long BuyIn(Account a, RoomInfo room)
        {
            return a.Bot ? room.basedata.maxtakechips / 2 : Math.Min(Coins(a), room.basedata.maxtakechips / 2);
        }

        // Room type 0 asks for every room.
        void GetRoomList(Session s, GetRoomListReq req)
        {
            var ack = new GetRoomListAck { roomtype = req.roomtype };
            foreach (RoomInfo room in Rooms.Where(r => req.roomtype == 0 || r.basedata.roomtype == req.roomtype))
            {
                room.dynamicdata.usercount = st.Accounts.Count(x => x.Room == room);
                ack.roomlist.Add(room);
            }
            s.Send(MsgID.MsgID_GetRoomListAck, ack);
        }

        // Play now (type 0, level 0) takes the lowest room whose buy-in range holds the player's coins.
        void EnterRoom(Session s, EnterRoomReq req)
        {
            Account a = s.Account;
            if (a?.Info == null) return;
            var ack = new EnterRoomAck();
            List<RoomInfo> ring = Rooms.Where(r => r.basedata.roomtype <= 3).ToList();
            RoomInfo room = req.roomtype == 0
                ? ring.FirstOrDefault(r => r.basedata.mintakechips <= Coins(a) && Coins(a) <= r.basedata.maxtakechips)
                    ?? ring.Last(r => r.basedata.mintakechips <= Coins(a) || r == ring[0])
                : Rooms.FirstOrDefault(r => r.basedata.roomtype == req.roomtype && r.basedata.roomlevel == req.roomlevel);
            if (room == null) ack.result = NoSuchRoom;
            else if (a.Room != null) ack.result = (int)EnterRoomAck.Result.DUPLICATE_ENTERROOM;
            else if (Entries.TryGetValue(room.basedata.roomtype, out var enter))
            {
                enter(s, req, room);
                return;
            }
            else if (Coins(a) < room.basedata.mintakechips)
            {
                ack.result = (int)EnterRoomAck.Result.NOT_ENOUGH_COIN;
                ack.lackcoins = room.basedata.mintakechips - Coins(a);
            }
            else ack.roominfo = room;
            s.Send(MsgID.MsgID_EnterRoomAck, ack);
            if (ack.result == 0) Seat(a, room, null, BuyIn(a, room));
        }

        // Seats the player at a table of the room with a free seat (not the one it leaves), or at a new one beside a bot.
        void Seat(Account a, RoomInfo room, Table leaving, long chips)
        {
            Table t = tables.FirstOrDefault(x => x.Room == room && x != leaving && !x.Full);
            if (t == null) NewBot(t = NewTable(room, room.basedata.roomtype == 2 ? 2 : 1), room.basedata.maxtakechips / 2);
            SitDown(t, a, chips);
        }

        // A table the server runs (its hands, the tasks they move on, and the buy-ins after them), in the scene the client shows it in.
        internal Table NewTable(RoomInfo room, int scene)
        {
            var t = new Table(++lastTableId, room, st.StackedDeck) { HandEnded = HandEnded, HandPlayed = tasks.HandPlayed, Scene = scene };
            tables.Add(t);
            return t;
        }

        // A player the server plays itself, seated at the table with the chips.
        internal Account NewBot(Table t, long chips)
        {
            var bot = new Account { LoginName = "bot" + (st.Accounts.Count + 1), LoginType = "bot", Bot = true };
            st.Accounts.Add(bot);
            st.NewRole(bot, null, st.Accounts.Count % 2 == 0, null).displayname = "Bot" + bot.Info.userid;
            bot.Room = t.Room;
            t.Sit(bot, chips);
            return bot;
        }

        // The player sits at the table with chips from its coins: it is told its seat and who sits there, the others see it.
        internal void SitDown(Table t, Account a, long chips)
        {
            a.Info.currencydata.coin -= chips;
            a.Room = t.Room;
            Seat seat = t.Sit(a, chips);
            var mine = new SitDownNtf();
            mine.playerlist.AddRange(t.Occupied.Select(x => x.Info()));
            var others = new SitDownNtf();
            others.playerlist.Add(seat.Info());
            foreach (Seat x in t.Occupied.Where(x => x != seat)) x.Account.Session?.Send(TableMsgID.MsgID_SitDownNtf, others);
            a.Session.Send(TableMsgID.MsgID_AssignSeatNtf, new AssignSeat { seat = seat.No, asplayer = true, scene = t.Scene });
            a.Session.Send(TableMsgID.MsgID_SitDownNtf, mine);
        }

        // The player stands up with its chips back in its coins; the others see it leave. A table with no players left closes,
        // and its bots leave the room (its online count).
        internal Seat Stand(Account a, int reason)
        {
            Table t = a.Table;
            Seat seat = t.Stand(a);
            a.Room = null;
            a.Info.currencydata.coin += seat.Chips;
            t.Send(TableMsgID.MsgID_LeaveTableNtf, new LeaveTableNtf { displayname = a.Info.displayname, reason = reason });
            if (t.Occupied.All(x => x.Account.Bot))
            {
                tables.Remove(t);
                foreach (Seat bot in t.Occupied) bot.Account.Room = null;
            }
            return seat;
        }

        // Whoever is out of chips after a hand buys in again, a player from its coins when they reach the room's minimum;
        // else the player leaves the room for want of coins.
        void HandEnded(Table t)
        {
            RoomInfo.BaseData room = t.Room.basedata;
            foreach (Seat s in t.Occupied.Where(x => x.Chips == 0).ToList())
            {
                Account a = s.Account;
                long take = BuyIn(a, t.Room);
                if (take < room.mintakechips)
                {
                    Stand(a, (int)LeaveTableNtf.Reason.LEAVE_TABLE_NOT_ENOUGH_COIN);
                    a.Session?.Send(MsgID.MsgID_LeaveRoomNtf, new LeaveRoomNtf
                    {
                        roomtype = room.roomtype, roomlevel = room.roomlevel, leavereason = 2, lackcoin = room.mintakechips - Coins(a),
                    });
                    continue;
                }
                if (!a.Bot) a.Info.currencydata.coin -= take;
                Exchanged(t, s, take, ExchangeChipsNtf.Type.TYPE_AUTO);
            }
        }

        void LeaveRoom(Session s, LeaveRoomReq req)
        {
            Account a = s.Account;
            if (a?.Room != null && Leaves.TryGetValue(a.Room.basedata.roomtype, out var leave))
            {
                leave(s);
                return;
            }
            if (a?.Table == null) return;
            RoomInfo room = a.Table.Room;
            Stand(a, (int)LeaveTableNtf.Reason.LEAVE_TABLE_NORMAL);
            s.Send(MsgID.MsgID_LeaveRoomNtf, new LeaveRoomNtf { roomtype = room.basedata.roomtype, roomlevel = room.basedata.roomlevel });
        }

        // Not while the player is still in a hand.
        void ChangeTable(Session s, ChangeTableReq req)
        {
            Account a = s.Account;
            Table t = a?.Table;
            Seat seat = t?.Find(a);
            if (seat == null || t.Playing && seat.Live)
            {
                s.Send(TableMsgID.MsgID_ChangeTableErr, new ChangeTableErr { result = Failed });
                return;
            }
            s.Send(TableMsgID.MsgID_StandUpNtf, new StandUpNtf { seat = seat.No });
            long chips = Stand(a, (int)LeaveTableNtf.Reason.LEAVE_TABLE_NORMAL).Chips;
            Seat(a, t.Room, t, chips);
        }

        void ExchangeChips(Session s, ExchangeChipsReq req)
        {
            Account a = s.Account;
            Seat seat = a?.Table?.Find(a);
            var ack = new ExchangeChipsAck();
            if (seat == null || req.coin <= 0) ack.result = ExchangeChipsAck.ResultType.Failure;
            else if (req.coin > Coins(a)) ack.result = ExchangeChipsAck.ResultType.NotSatisfied;
            else if (seat.Chips + req.coin > a.Table.Room.basedata.maxtakechips) ack.result = ExchangeChipsAck.ResultType.OverMax;
            s.Send(GameMsgID.MsgID_ExchangeChipsAck, ack);
            if (ack.result != 0) return;
            a.Info.currencydata.coin -= req.coin;
            Exchanged(a.Table, seat, req.coin, ExchangeChipsNtf.Type.TYPE_EXCHANGE);
        }

        // Coins became chips at the seat: the table sees its new chips.
        static void Exchanged(Table t, Seat s, long coin, ExchangeChipsNtf.Type type)
        {
            s.Chips += coin;
            t.Send(GameMsgID.MsgID_ExchangeChipsNtf, new ExchangeChipsNtf
            {
                seat = s.No, chips = coin, coin = coin, totalchips = s.Chips, leftcoin = Coins(s.Account), type = (int)type, displayname = s.User.displayname,
            });
        }

        void ShowHandCards(Session s, ShowHandCardsReq req)
        {
            Seat seat = s.Account?.Table?.Find(s.Account);
            if (seat == null || seat.Cards.Count != 2) return;
            var ntf = new ShowHandCardsNtf { seat = seat.No };
            ntf.cards.AddRange(seat.Cards);
            s.Account.Table.Send(GameMsgID.MsgID_ShowHandCardsNtf, ntf);
        }

        // Every seat at the table gets the message, with the sender's name.
        void Chat(Session s, ChatNtf ntf)
        {
            Account a = s.Account;
            if (a?.Table == null) return;
            ntf.displayname = a.Info.displayname;
            ntf.ismale = a.Info.ismale;
            a.Table.Send(GameMsgID.MsgID_ChatNtf, ntf);
        }

        // An emote costs the sender the table's big blind in coins.
        void Emotion(Session s, EmotionReq req)
        {
            Account a = s.Account;
            Table t = a?.Table;
            Seat from = t?.Find(a), to = t?.Seats.ElementAtOrDefault(req.seat);
            int result = from == null || to == null ? Failed : Coins(a) < t.Bb ? NotEnoughCoin : 0;
            if (result != 0)
            {
                s.Send(GameMsgID.MsgID_EmotionErr, new EmotionErr { result = result });
                return;
            }
            a.Info.currencydata.coin -= t.Bb;
            t.Send(GameMsgID.MsgID_EmotionNtf, new EmotionNtf { sender = from.No, reciver = to.No, emotionid = req.emotionid });
        }

        // A gift is ten big blinds of the giver's chips, to another player at the table.
        void PresentChip(Session s, PresentChipReq req)
        {
            Account a = s.Account;
            Table t = a?.Table;
            Seat from = t?.Find(a), to = t?.Occupied.FirstOrDefault(x => x.User.displayname == req.displayname);
            long chips = (t?.Bb ?? 0) * 10;
            if (from == null || to == null || to == from || from.Chips < chips)
            {
                s.Send(GameMsgID.MsgID_PresentChipErr, new PresentChipErr { result = Failed });
                return;
            }
            from.Chips -= chips;
            to.Chips += chips;
            t.Send(GameMsgID.MsgID_PresentChipNtf, new PresentChipNtf { srcseat = from.No, destseat = to.No, chip = chips });
        }
    }
}
