// Stand-in for the game server: the SNG tournaments (room type 10: sign-up with coins or a ticket, a table that bots
// fill, blinds that rise with time, places and prizes) and the heads-up challenge against a show girl (J21-J23). Both
// play their hands with the ring table's logic in Poker.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using game;
using lobby;
using table;
using GameMsgID = game.MsgID;
using MsgID = lobby.MsgID;

namespace GameServer
{
    class SngJobs
    {
        const int SngType = 10, StartChips = 1000, LevelSeconds = 20, SngTicket = 5, Scene = 1;
        const int HeadsUpCost = 10000, HeadsUpTries = 3, PlaceCost = 1000;
        const int Failed = 1, NoTriesLeft = 2;   // HeadsUpResultNtf results (tip box 12035)
        static readonly Random random = new Random();

        // A tournament under way: its table, its blind level and when the next one comes.
        class Match
        {
            public Table Table;
            public int Level;
            public DateTime NextRise;
        }

        // A player's heads-up: the girl faced now (0: none), today's tries, losses in a row, girls beaten.
        class Challenge
        {
            public int Girl, Used, Losses, Wins;
            public DateTime Day;
        }

        readonly State st;
        readonly TableJobs tables;
        readonly List<Match> matches = new List<Match>();
        readonly Dictionary<Account, int> places = new Dictionary<Account, int>();        // a player's place in the match it sits in
        readonly Dictionary<Account, RoomInfo> asked = new Dictionary<Account, RoomInfo>();   // the SNG room a ticket was asked for
        readonly Dictionary<Account, Challenge> challenges = new Dictionary<Account, Challenge>();

        public SngJobs(Server server, TableJobs tables, ShopJobs shop)
        {
            st = server.State;
            this.tables = tables;
            // Three tournaments of six: entry fee, a tenth of it as the service fee, the first two places' prizes and points.
            long[] fees = { 1000, 10000, 50000 };
            for (int i = 0; i < fees.Length; i++)
            {
                var room = new RoomInfo
                {
                    basedata = new RoomInfo.BaseData
                    {
                        roomtype = SngType, roomlevel = i + 1, roomname = "SNG " + (i + 1), sbchips = 10, bbchips = 20,
                    },
                    dynamicdata = new RoomInfo.DynamicData(),
                    sngdata = new RoomInfo.SNGData { entryfee = fees[i], servicefee = fees[i] / 10, ticket = SngTicket },
                };
                room.sngdata.award.Add(new RoomInfo.SNGData.Award { rank = 1, coin = fees[i] * Table.MaxSeats * 7 / 10, sngpoint = 10 * (i + 1) });
                room.sngdata.award.Add(new RoomInfo.SNGData.Award { rank = 2, coin = fees[i] * Table.MaxSeats * 3 / 10, sngpoint = 5 * (i + 1) });
                tables.Rooms.Add(room);
            }
            tables.Entries[SngType] = (s, req, room) => Enter(s, room, false);
            tables.Leaves[SngType] = Leave;
            shop.Uses[SngTicket] = UseTicket;
            server.On<QueryRoomTicketReq>(MsgID.MsgID_QueryRoomTicketReq, QueryRoomTicket);
            server.On<QueryHeadsUpInfoReq>(GameMsgID.MsgID_QueryHeadsUpInfoReq, QueryHeadsUpInfo);
            server.On<BeginHeadsUpReq>(GameMsgID.MsgID_BeginHeadsUpReq, BeginHeadsUp);
            server.On<ReHeadsUpReq>(GameMsgID.MsgID_ReHeadsUpReq, ReHeadsUp);
            server.On<EndHeadsUpReq>(GameMsgID.MsgID_EndHeadsUpReq, (s, req) => { if (s.Account != null) Of(s.Account).Girl = 0; });
            server.Every(1000, () => matches.Where(m => DateTime.UtcNow >= m.NextRise).ToList().ForEach(Rise));
        }

        // ---- SNG (J21, J22)

        // Whether the player holds the room's ticket; the ticket's use (UseItemReq, in the shop's jobs) then enters this room.
        void QueryRoomTicket(Session s, QueryRoomTicketReq req)
        {
            Account a = s.Account;
            RoomInfo room = tables.Rooms.Find(r => r.basedata.roomtype == req.roomtype && r.basedata.roomlevel == req.roomlevel && r.sngdata != null);
            UserInfo.ItemData held = room == null ? null : a?.Info?.packagedata.items.Find(i => i.itemid == room.sngdata.ticket);
            var ack = new QueryRoomTicketAck();
            if (room == null || a?.Info == null) ack.result = (int)QueryRoomTicketAck.Result.FAILED;
            else if (held == null) ack.result = (int)QueryRoomTicketAck.Result.NO_TICKET;
            else
            {
                ack.itemid = held.itemid;
                ack.ticketnum = held.count;
                asked[a] = room;
            }
            s.Send(MsgID.MsgID_QueryRoomTicketAck, ack);
        }

        // The ticket's use enters the room the player last asked about.
        bool UseTicket(Session s)
        {
            return asked.TryGetValue(s.Account, out RoomInfo room) && asked.Remove(s.Account) && s.Account.Room == null && Enter(s, room, true);
        }

        // The entry and service fees are paid in coins (none with a ticket); the player sits at a new table beside five
        // bots, each with the tournament's chips, and the match starts with the room's blinds.
        bool Enter(Session s, RoomInfo room, bool ticket)
        {
            Account a = s.Account;
            long fee = ticket ? 0 : room.sngdata.entryfee + room.sngdata.servicefee;
            var ack = new EnterRoomAck();
            if (TableJobs.Coins(a) < fee)
            {
                ack.result = (int)EnterRoomAck.Result.NOT_ENOUGH_COIN;
                ack.lackcoins = fee - TableJobs.Coins(a);
            }
            else ack.roominfo = room;
            s.Send(MsgID.MsgID_EnterRoomAck, ack);
            if (ack.result != 0) return false;
            a.Info.currencydata.coin -= fee;
            Table t = tables.NewTable(room, Scene);
            t.HandEnded = Placed;
            while (t.Occupied.Count() < Table.MaxSeats - 1) tables.NewBot(t, StartChips);
            a.Info.currencydata.coin += StartChips;   // SitDown takes the chips from the coins; a tournament's chips are its own
            tables.SitDown(t, a, StartChips);
            var m = new Match { Table = t, NextRise = DateTime.UtcNow.AddSeconds(LevelSeconds) };
            matches.Add(m);
            Blinds(m);
            return true;
        }

        // The table's blinds for the match's level (doubling each level), told with the next level's.
        static void Blinds(Match m)
        {
            RoomInfo.BaseData room = m.Table.Room.basedata;
            m.Table.Sb = room.sbchips << m.Level;
            m.Table.Bb = room.bbchips << m.Level;
            m.Table.Send(GameMsgID.MsgID_AddBlindsByTimeNtf, new AddBlindsByTimeNtf
            {
                nowsbblinds = m.Table.Sb, nowbbblinds = m.Table.Bb, nextsbblinds = m.Table.Sb * 2, nextbbblinds = m.Table.Bb * 2,
            });
        }

        // The next hand is played with the next level's blinds.
        static void Rise(Match m)
        {
            m.Level++;
            m.NextRise = m.NextRise.AddSeconds(LevelSeconds);
            Blinds(m);
        }

        // After a hand, whoever lost the last chips takes the place after those still playing (more chips at the hand's
        // start first, then the lower seat); the last one playing wins. The first places get the room's prizes.
        void Placed(Table t)
        {
            List<Seat> playing = t.Occupied.Where(s => s.Chips > 0).ToList();
            List<Seat> outNow = t.Occupied.Where(s => s.Chips == 0 && !places.ContainsKey(s.Account)).OrderByDescending(s => s.TotalBet).ThenBy(s => s.No).ToList();
            if (outNow.Count == 0) return;
            var ntf = new PlayerRankResultNtf();
            for (int i = 0; i < outNow.Count; i++) ntf.ntfuser.Add(Place(outNow[i], playing.Count + 1 + i));
            if (playing.Count == 1) ntf.ntfuser.Add(Place(playing[0], 1));
            ntf.gaminguserseat.AddRange(playing.Select(s => s.No));
            t.Send(GameMsgID.MsgID_PlayerRankResultNtf, ntf);
            if (playing.Count > 1) return;
            matches.RemoveAll(m => m.Table == t);
            t.Send(GameMsgID.MsgID_SNGGameEndNtf, new SNGGameEndNtf());
        }

        PlayerRankResultNtf.PlayerRankInfo Place(Seat s, int place)
        {
            places[s.Account] = place;
            var info = new PlayerRankResultNtf.PlayerRankInfo { seat = s.No, rank = place };
            RoomInfo.SNGData.Award award = s.Account.Table.Room.sngdata.award.Find(x => x.rank == place);
            if (award != null)
            {
                info.awardcoin = award.coin;
                info.awardpoint = award.sngpoint;
                s.User.currencydata.coin += award.coin;
                s.User.snggamedata.weekpoint += award.sngpoint;
            }
            if (place == 1) s.User.snggamedata.totalwin1++;
            return info;
        }

        // The player leaves its table; a tournament's chips are forfeit, not coins. A match with no player left ends.
        void Unseat(Account a)
        {
            if (a.Room?.basedata.roomtype == SngType)
            {
                a.Table.Find(a).Chips = 0;
                places.Remove(a);
            }
            tables.Stand(a, (int)LeaveTableNtf.Reason.LEAVE_TABLE_NORMAL);
            matches.RemoveAll(m => m.Table.Occupied.All(x => x.Account.Bot));
        }

        void Leave(Session s)
        {
            RoomInfo.BaseData room = s.Account.Room.basedata;
            if (s.Account.Table == null) return;
            Unseat(s.Account);
            s.Send(MsgID.MsgID_LeaveRoomNtf, new LeaveRoomNtf { roomtype = room.roomtype, roomlevel = room.roomlevel });
        }

        // ---- Heads-up (J23)

        Challenge Of(Account a)
        {
            if (!challenges.TryGetValue(a, out Challenge c)) challenges[a] = c = new Challenge();
            if (c.Day != DateTime.Today)
            {
                c.Day = DateTime.Today;
                c.Used = 0;
            }
            return c;
        }

        // At a ring table: today's tries left and the coins a challenge costs. At an SNG table: the next girl to beat and
        // what a challenge costs by the place taken (from the second place on).
        void QueryHeadsUpInfo(Session s, QueryHeadsUpInfoReq req)
        {
            Account a = s.Account;
            if (a?.Info == null) return;
            Challenge c = Of(a);
            var ack = new QueryHeadsUpInfoAck { max_hu_count = HeadsUpTries };
            if (a.Room?.basedata.roomtype == SngType)
            {
                ack.sng = new QueryHeadsUpInfoAck.SngData { girl_id = MailRankTaskJobs.Girls[c.Wins % MailRankTaskJobs.Girls.Count].Id, hu_count = HeadsUpTries - c.Used };
                for (int place = 2; place <= Table.MaxSeats; place++) ack.sng.ranks.Add(new QueryHeadsUpInfoAck.RankData { rank = place, coins = place * PlaceCost });
            }
            else ack.normal = new QueryHeadsUpInfoAck.NormalData { hu_count = HeadsUpTries - c.Used, coins = HeadsUpCost };
            s.Send(GameMsgID.MsgID_QueryHeadsUpInfoAck, ack);
        }

        // A challenge from an SNG's place costs what that place's does; the player leaves its table for the girl's.
        void BeginHeadsUp(Session s, BeginHeadsUpReq req)
        {
            Account a = s.Account;
            if (a?.Info == null) return;
            Challenge c = Of(a);
            long cost = places.TryGetValue(a, out int place) ? place * PlaceCost : HeadsUpCost;
            int result = MailRankTaskJobs.Girls.Exists(g => g.Id == req.girl_id) ? Refusal(a, c, cost) : Failed;
            if (result == 0)
            {
                if (a.Table != null) Unseat(a);
                c.Girl = req.girl_id;
                c.Losses = 0;
            }
            Play(s, c, result, req.girl_id, cost);
        }

        // Another hand against the same girl: mode 1 for coins, mode 2 free after a watched ad.
        void ReHeadsUp(Session s, ReHeadsUpReq req)
        {
            Account a = s.Account;
            if (a?.Info == null) return;
            Challenge c = Of(a);
            long cost = req.mode == 2 ? 0 : HeadsUpCost;
            Play(s, c, c.Girl == 0 ? Failed : Refusal(a, c, cost), c.Girl, cost);
        }

        static int Refusal(Account a, Challenge c, long cost)
        {
            return c.Used >= HeadsUpTries ? NoTriesLeft : TableJobs.Coins(a) < cost ? Failed : 0;
        }

        // The player and the girl are dealt two cards each in turn, then the board (a test's stacked cards first); the
        // player must beat her hand to win twice the stake.
        void Play(Session s, Challenge c, int result, int girl, long cost)
        {
            UserInfo.CurrencyData purse = s.Account.Info.currencydata;
            var data = new HeadsUpResultNtf.GameData { mydata = new HeadsUpResultNtf.PlayerData() };
            var ntf = new HeadsUpResultNtf { result = result, girl_id = girl, max_hu_count = HeadsUpTries, gamedata = data };
            if (result == 0)
            {
                c.Used++;
                purse.coin -= cost;
                List<int> deck = st.StackedDeck.Concat(Enumerable.Range(1, 52).Except(st.StackedDeck).OrderBy(_ => random.Next())).ToList();
                st.StackedDeck.Clear();
                data.girldata = new HeadsUpResultNtf.PlayerData();
                data.mydata.handcards.AddRange(new[] { deck[0], deck[2] });
                data.girldata.handcards.AddRange(new[] { deck[1], deck[3] });
                data.board_cards.AddRange(deck.GetRange(4, 5));
                Hand mine = Hand.Best(data.mydata.handcards.Concat(data.board_cards)), hers = Hand.Best(data.girldata.handcards.Concat(data.board_cards));
                data.mydata.handtype = mine.Type;
                data.girldata.handtype = hers.Type;
                if (mine.Score > hers.Score)
                {
                    data.windata = new HeadsUpResultNtf.WinData { coins = cost * 2 };
                    purse.coin += cost * 2;
                    c.Wins++;
                    c.Losses = 0;
                }
                else data.lossdata = new HeadsUpResultNtf.LossData { headsup_times = ++c.Losses, coins = HeadsUpCost };
            }
            data.hu_count = HeadsUpTries - c.Used;
            data.mydata.leftcoins = purse.coin;
            s.Send(GameMsgID.MsgID_HeadsUpResultNtf, ntf);
        }
    }
}
