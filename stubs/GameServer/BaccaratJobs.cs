// Stand-in for the game server: the baccarat rooms (types 40-42) and their rounds (J24-J26). Each room deals its own
// rounds while players are in it: a betting time, then the deal by baccarat's drawing rules, the bets settled against
// the banker (the house, or a player from the banker queue), and a pause while the clients show the result.
using System;
using System.Collections.Generic;
using System.Linq;
using baccarat;
using common;
using lobby;
using MsgID = lobby.MsgID;
using BaccaratMsgID = baccarat.MsgID;

namespace GameServer
{
    class BaccaratJobs
    {
        // Real seconds: a round's betting, then the pause after the deal, in which the client plays out the cards, the result
        // panel and its wait for the next round.
        const int BetSeconds = 10, PauseSeconds = 25;
        // A shoe's rounds, a player banker's rounds at the most, the house's stake as banker.
        const int ShoeRounds = 60, HostRounds = 5;
        const long HouseCoin = 100000000;
        // The locked rooms' password, and EnterRoomAck's result for a wrong one (the client's tip box 10006/4).
        const string Password = "888";
        const int WrongPassword = 4;
        // Result bits of a round (GameResultNtf.gameresult).
        const int BankerWins = 1, PlayerWins = 2, Tie = 4, BankerPair = 8, PlayerPair = 16;
        static readonly Random random = new Random();
        // What a winning bet pays on each area (BettingArea order: banker, player, tie, banker pair, player pair).
        static readonly long[] Pays = { 1, 1, 8, 11, 11 };

        class Room
        {
            public RoomInfo Info;
            public bool Betting;
            public DateTime Due;                  // when betting or the pause ends; idle when not betting and past due
            public int RoundId;                   // the round in the shoe, from 0
            public readonly List<int> History = new List<int>();
            public readonly Dictionary<Account, long[]> Bets = new Dictionary<Account, long[]>();
            public readonly List<KeyValuePair<Account, long>> Queue = new List<KeyValuePair<Account, long>>();   // banker candidates and their stakes
            public Account Host;                  // null: the house
            public long HostCoin = HouseCoin;     // the banker's stake
            public int HostServed;
        }

        readonly State st;
        readonly List<Room> rooms = new List<Room>();

        public BaccaratJobs(Server server, TableJobs tables)
        {
            st = server.State;
            // Each type's rooms: banker threshold (sb × 1000), take range (0: no maximum); the second room is locked.
            var kinds = new[] { (type: 40, sb: 50L, min: 1000L, max: 1000000L), (41, 500, 100000, 10000000), (42, 5000, 1000000, 0) };
            foreach (var k in kinds)
            {
                tables.Entries[k.type] = Enter;
                tables.Leaves[k.type] = Leave;
                for (int level = 1; level <= 2; level++)
                {
                    var info = new RoomInfo
                    {
                        basedata = new RoomInfo.BaseData
                        {
                            roomtype = k.type, roomlevel = level, roomname = "Baccarat " + (k.type - 39) + "-" + level, sbchips = (int)k.sb,
                            bbchips = (int)k.sb * 2, mintakechips = k.min, maxtakechips = k.max,
                        },
                        dynamicdata = new RoomInfo.DynamicData { needpassword = level == 2 },
                    };
                    tables.Rooms.Add(info);
                    rooms.Add(new Room { Info = info });
                }
            }
            server.On<QueryGameStateReq>(BaccaratMsgID.MsgID_QueryGameStateReq, QueryState);
            server.On<BettingReq>(BaccaratMsgID.MsgID_BettingReq, Bet);
            server.On<QueryPlayerListReq>(BaccaratMsgID.MsgID_QueryPlayerListReq, PlayerList);
            server.On<ApplyForHostReq>(BaccaratMsgID.MsgID_ApplyForHostReq, ApplyForHost);
            server.Every(100, () => rooms.ForEach(Tick));
        }

        Room RoomOf(Account a) { return rooms.FirstOrDefault(r => a != null && r.Info == a.Room); }
        IEnumerable<Account> In(Room r) { return st.Accounts.Where(a => a.Room == r.Info); }
        static int SecondsLeft(Room r) { return Math.Max(0, (int)Math.Ceiling((r.Due - DateTime.UtcNow).TotalSeconds)); }

        static baccarat.PlayerInfo Info(Account a, long coin)
        {
            UserInfo u = a.Info;
            return new baccarat.PlayerInfo { userid = u.userid, coin = coin, vip = u.vipdata.vip, displayname = u.displayname, ismale = u.ismale, imagedata = u.imagedata };
        }

        static IEnumerable<BettingCion> Areas(long[] bets)
        {
            for (int i = 0; i < bets.Length; i++)
                if (bets[i] > 0) yield return new BettingCion { area = (BettingArea)i, coin = bets[i] };
        }

        static long[] Total(Room r)
        {
            var total = new long[5];
            foreach (long[] bets in r.Bets.Values)
                for (int i = 0; i < 5; i++) total[i] += bets[i];
            return total;
        }

        // What the banker still covers: its stake less what the round's bets could win from it.
        static long MaxBet(Room r)
        {
            long[] total = Total(r);
            return r.HostCoin - total.Select((coin, i) => coin * Pays[i]).Sum();
        }

        // The room answers with its info when the password fits; the player is in it when its coins are inside the take
        // range (else the client shows why it stays out). The first player in starts the rounds.
        void Enter(Session s, EnterRoomReq req, RoomInfo info)
        {
            Account a = s.Account;
            var ack = new EnterRoomAck();
            if (info.dynamicdata.needpassword && req.password != Password) ack.result = WrongPassword;
            else ack.roominfo = info;
            s.Send(MsgID.MsgID_EnterRoomAck, ack);
            long coin = TableJobs.Coins(a);
            if (ack.result != 0 || coin < info.basedata.mintakechips || info.basedata.maxtakechips != 0 && coin > info.basedata.maxtakechips) return;
            a.Room = info;
            Room r = RoomOf(a);
            if (!r.Betting && DateTime.UtcNow >= r.Due) StartRound(r);
        }

        // The player leaves the banker queue, and its stake comes back if it was the banker; its bets of the round stay.
        void Leave(Session s)
        {
            Account a = s.Account;
            Room r = RoomOf(a);
            r.Queue.RemoveAll(c => c.Key == a);
            if (r.Host == a) EndHost(r);
            a.Room = null;
            s.Send(MsgID.MsgID_LeaveRoomNtf, new LeaveRoomNtf { roomtype = r.Info.basedata.roomtype, roomlevel = r.Info.basedata.roomlevel });
        }

        // The room's results so far in the shoe, then the round's betting or the wait for the next.
        void QueryState(Session s, QueryGameStateReq req)
        {
            Room r = RoomOf(s.Account);
            if (r == null) return;
            var history = new QueryGameResultHistoryNtf();
            history.gameresult.AddRange(r.History);
            s.Send(BaccaratMsgID.MsgID_QueryGameResultHistoryNtf, history);
            if (r.Betting) s.Send(BaccaratMsgID.MsgID_StartBettingNtf, StartNtf(r, s.Account));
            else s.Send(BaccaratMsgID.MsgID_WaitforBettingNtf, new WaitforBettingNtf { countdownsec = SecondsLeft(r) });
        }

        StartBettingNtf StartNtf(Room r, Account a)
        {
            var ntf = new StartBettingNtf
            {
                countdownsec = SecondsLeft(r), coin = TableJobs.Coins(a), maxbetcoin = MaxBet(r), ishostcandidate = r.Queue.Any(c => c.Key == a),
                host = r.Host == null ? new baccarat.PlayerInfo { displayname = "House", coin = r.HostCoin } : Info(r.Host, r.HostCoin),
            };
            if (r.Bets.TryGetValue(a, out long[] mine)) ntf.mybet.AddRange(Areas(mine));
            ntf.totalbet.AddRange(Areas(Total(r)));
            return ntf;
        }

        void Tick(Room r)
        {
            if (DateTime.UtcNow < r.Due) return;
            if (r.Betting) Deal(r);
            else if (In(r).Any()) StartRound(r);
        }

        // The house banks unless a candidate from the queue, with its stake still in its coins, takes over.
        void StartRound(Room r)
        {
            while (r.Host == null && r.Queue.Count > 0)
            {
                KeyValuePair<Account, long> next = r.Queue[0];
                r.Queue.RemoveAt(0);
                if (next.Key.Room != r.Info || TableJobs.Coins(next.Key) < next.Value) continue;
                next.Key.Info.currencydata.coin -= next.Value;
                r.Host = next.Key;
                r.HostCoin = next.Value;
                r.HostServed = 0;
            }
            r.Betting = true;
            r.Due = DateTime.UtcNow.AddSeconds(BetSeconds);
            foreach (Account a in In(r)) a.Session?.Send(BaccaratMsgID.MsgID_StartBettingNtf, StartNtf(r, a));
        }

        void Bet(Session s, BettingReq req)
        {
            Account a = s.Account;
            Room r = RoomOf(a);
            if (r == null) return;
            var ack = new BettingAck();
            long coin = req.mybet.Sum(c => c.coin), cover = req.mybet.Sum(c => c.coin * Pays[(int)c.area]);
            if (r.Host == a || req.mybet.Any(c => c.coin <= 0)) ack.result = (int)BettingAck.Result.FAILED;
            else if (!r.Betting) ack.result = (int)BettingAck.Result.NOT_OPEN;
            else if (coin > TableJobs.Coins(a)) ack.result = (int)BettingAck.Result.NOT_ENOUGH_COIN;
            else if (cover > MaxBet(r)) ack.result = (int)BettingAck.Result.OVERRANGE;
            if (ack.result == 0)
            {
                if (!r.Bets.TryGetValue(a, out long[] bets)) r.Bets[a] = bets = new long[5];
                foreach (BettingCion c in req.mybet) bets[(int)c.area] += c.coin;
                a.Info.currencydata.coin -= coin;
                ack.mybet.AddRange(Areas(bets));
            }
            ack.coin = TableJobs.Coins(a);
            ack.maxbetcoin = MaxBet(r);
            ack.totalbet.AddRange(Areas(Total(r)));
            s.Send(BaccaratMsgID.MsgID_BettingAck, ack);
            if (ack.result != 0) return;
            var others = new OthersBettingNtf { maxbetcoin = ack.maxbetcoin, countdownsec = SecondsLeft(r) };
            others.totalbet.AddRange(ack.totalbet);
            foreach (Account x in In(r).Where(x => x != a)) x.Session?.Send(BaccaratMsgID.MsgID_OthersBettingNtf, others);
        }

        // A card as the client names it: suit × 100 + rank (ace 1, jack to king 11-13), from the deck's ids (spades 1-13,
        // hearts 14-26, clubs 27-39, diamonds 40-52, each from 2 to ace); the client's suits: diamonds 1, spades 2, hearts 3, clubs 4.
        static int Card(int id)
        {
            int rank = (id - 1) % 13 + 2;
            return new[] { 2, 3, 4, 1 }[(id - 1) / 13] * 100 + (rank == 14 ? 1 : rank);
        }

        static int Points(IEnumerable<int> cards) { return cards.Sum(c => c % 100 >= 10 ? 0 : c % 100) % 10; }

        // The cards of a round by baccarat's rules, in the client's order: player, banker, player, banker, then the player's
        // third and the banker's third (0 for none). No one draws on a natural 8 or 9; the player draws on 0-5; the banker
        // then draws on 0-5 when the player stood, else by its points and the player's third card.
        List<int> DealCards()
        {
            var deck = new List<int>(st.StackedDeck);
            st.StackedDeck.Clear();
            deck.AddRange(Enumerable.Range(1, 52).Except(deck).OrderBy(_ => random.Next()));
            int n = 0;
            Func<int> draw = () => Card(deck[n++]);
            var cards = new List<int> { draw(), draw(), draw(), draw(), 0, 0 };
            int player = Points(new[] { cards[0], cards[2] }), banker = Points(new[] { cards[1], cards[3] });
            if (player >= 8 || banker >= 8) return cards;
            if (player <= 5) cards[4] = draw();
            int third = Points(new[] { cards[4] });
            bool bankerDraws = cards[4] == 0 ? banker <= 5
                : banker <= 2 || banker == 3 && third != 8 || banker == 4 && third >= 2 && third <= 7
                  || banker == 5 && third >= 4 && third <= 7 || banker == 6 && third >= 6 && third <= 7;
            if (bankerDraws) cards[5] = draw();
            return cards;
        }

        static int Result(List<int> cards)
        {
            int player = Points(new[] { cards[0], cards[2], cards[4] }), banker = Points(new[] { cards[1], cards[3], cards[5] });
            int result = player > banker ? PlayerWins : banker > player ? BankerWins : Tie;
            if (cards[1] % 100 == cards[3] % 100) result |= BankerPair;
            if (cards[0] % 100 == cards[2] % 100) result |= PlayerPair;
            return result;
        }

        // What a bet on the area brings back: its stake and win when the area won, its stake on a tie for banker or player.
        static long Income(int area, long bet, int result)
        {
            int[] wins = { BankerWins, PlayerWins, Tie, BankerPair, PlayerPair };
            if ((result & wins[area]) != 0) return bet * (Pays[area] + 1);
            return (result & Tie) != 0 && area <= 1 ? bet : 0;
        }

        // Deals, settles every bet against the banker and tells each player in the room the cards, the result and its part.
        void Deal(Room r)
        {
            if (r.RoundId == ShoeRounds)
            {
                r.RoundId = 0;
                r.History.Clear();
            }
            List<int> cards = DealCards();
            int result = Result(cards);
            long hostDelta = 0;
            var incomes = new Dictionary<Account, long[]>();
            foreach (var bet in r.Bets)
            {
                long[] income = bet.Value.Select((coin, i) => Income(i, coin, result)).ToArray();
                incomes[bet.Key] = income;
                bet.Key.Info.currencydata.coin += income.Sum();
                hostDelta += bet.Value.Sum() - income.Sum();
            }
            if (r.Host != null) r.HostCoin += hostDelta;
            // The round's winners, most first.
            List<baccarat.PlayerInfo> winners = incomes.Select(x => Info(x.Key, x.Value.Sum() - r.Bets[x.Key].Sum()))
                .Where(p => p.coin > 0).OrderByDescending(p => p.coin).ToList();
            long[] total = Total(r);
            foreach (Account a in In(r))
            {
                var ntf = new GameResultNtf
                {
                    roundid = r.RoundId, gameresult = result, countdownsec = PauseSeconds, hostcoindelta = hostDelta, coin = TableJobs.Coins(a),
                    ishostcandidate = r.Queue.Any(c => c.Key == a),
                };
                ntf.cards.AddRange(cards);
                ntf.totalbet.AddRange(Areas(total));
                if (r.Bets.TryGetValue(a, out long[] mine))
                {
                    ntf.mybet.AddRange(Areas(mine));
                    ntf.income.AddRange(Areas(mine).Select(c => new BettingCion { area = c.area, coin = incomes[a][(int)c.area] }));
                }
                ntf.players.AddRange(winners);
                a.Session?.Send(BaccaratMsgID.MsgID_GameResultNtf, ntf);
            }
            r.History.Add(result);
            r.RoundId++;
            r.Bets.Clear();
            if (r.Host != null && (++r.HostServed >= HostRounds || r.HostCoin < r.Info.basedata.sbchips * 1000L)) EndHost(r);
            r.Betting = false;
            r.Due = DateTime.UtcNow.AddSeconds(PauseSeconds);
        }

        // The player banker steps down with its stake back in its coins; the house banks again.
        static void EndHost(Room r)
        {
            r.Host.Info.currencydata.coin += r.HostCoin;
            r.Host = null;
            r.HostCoin = HouseCoin;
        }

        // The players in the room, richest first.
        void PlayerList(Session s, QueryPlayerListReq req)
        {
            Room r = RoomOf(s.Account);
            var ack = new QueryPlayerListAck();
            if (r == null) ack.result = (int)QueryPlayerListAck.Result.FAILED;
            else
            {
                List<Account> players = In(r).OrderByDescending(TableJobs.Coins).ToList();
                ack.totalnum = players.Count;
                ack.players.AddRange(players.Take(req.topn).Select(a => Info(a, TableJobs.Coins(a))));
            }
            s.Send(BaccaratMsgID.MsgID_QueryPlayerListAck, ack);
        }

        // Coin 0 asks for the banker queue, -1 leaves it, more applies with that stake: at least the room's banker
        // threshold and no more than the player's coins.
        void ApplyForHost(Session s, ApplyForHostReq req)
        {
            Account a = s.Account;
            Room r = RoomOf(a);
            if (r == null) return;
            var ntf = new ApplyForHostNtf { request = req.coin == 0 ? 0 : req.coin < 0 ? -1 : 1 };
            if (req.coin < 0) r.Queue.RemoveAll(c => c.Key == a);
            else if (req.coin > 0)
            {
                if (req.coin < r.Info.basedata.sbchips * 1000L) ntf.reason = ApplyForHostNtf.Reason.NOT_ENOUGH_CARRY_COIN;
                else if (req.coin > TableJobs.Coins(a)) ntf.reason = ApplyForHostNtf.Reason.NOT_ENOUGH_COIN;
                else
                {
                    r.Queue.RemoveAll(c => c.Key == a);
                    r.Queue.Add(new KeyValuePair<Account, long>(a, req.coin));
                }
            }
            ntf.ishostcandidate = r.Queue.Any(c => c.Key == a);
            ntf.totalnum = r.Queue.Count;
            ntf.players.AddRange(r.Queue.Select(c => Info(c.Key, c.Value)));
            s.Send(BaccaratMsgID.MsgID_ApplyForHostNtf, ntf);
        }
    }
}
