// Stand-in for the game server: a Texas hold'em table. Seats with chips, one hand at a time from the blinds to the
// showdown (side pots, a real comparison of the hands), paced by the clients' step-forward requests, with bots that
// act by themselves. The ring tables use it; a hand's end is handed on to whoever runs the table.
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using game;
using GameMsgID = game.MsgID;

namespace GameServer
{
    class Seat
    {
        public Account Account;
        public int No;
        public long Chips, RoundBet, TotalBet;
        public bool InHand, Folded, AllIn, Acted;
        public readonly List<int> Cards = new List<int>();

        public UserInfo User { get { return Account.Info; } }
        public bool Live { get { return InHand && !Folded; } }
        public bool CanAct { get { return Live && !AllIn; } }

        public PlayerInfo Info()
        {
            PlayerInfo p = AccountJobs.PlayerInfoOf(User);
            p.seat = No;
            p.chips = Chips;
            return p;
        }
    }

    class Table
    {
        public const int MaxSeats = 6;
        const double ActSeconds = 15, BotSeconds = 0.5, AckSeconds = 10, PauseSeconds = 2;
        static readonly Random random = new Random();

        public readonly int Id;
        public readonly RoomInfo Room;
        public readonly Seat[] Seats = new Seat[MaxSeats];
        public long Sb, Bb;
        public int Scene;                 // the table scene the client shows: 1 aomen, 2 lasvegas
        public Action<Table> HandEnded;   // after a hand's result has played out
        public Action<Account, bool> HandPlayed;   // for each seat in a hand at its result: whether it won
        public bool Playing { get; private set; }

        readonly List<int> deck = new List<int>(), board = new List<int>(), stacked;
        int dealer = -1, actor, requestId;
        long roundMax, minRaise, dead;   // dead: what seats that left during the hand had bet
        Action next;
        DateTime due;
        GameStepForwardReq.Type awaited;
        readonly HashSet<Session> acks = new HashSet<Session>();

        public Table(int id, RoomInfo room, List<int> stacked)
        {
            Id = id;
            this.stacked = stacked;
            Room = room;
            Sb = room.basedata.sbchips;
            Bb = room.basedata.bbchips;
        }

        public IEnumerable<Seat> Occupied { get { return Seats.Where(s => s != null); } }
        public Seat Find(Account a) { return Occupied.FirstOrDefault(s => s.Account == a); }
        public bool Full { get { return Occupied.Count() == MaxSeats; } }

        public void Send<T>(Enum id, T msg)
        {
            foreach (Seat s in Occupied) s.Account.Session?.Send(id, msg);
        }

        public Seat Sit(Account a, long chips)
        {
            var seat = new Seat { Account = a, No = Array.IndexOf(Seats, null), Chips = chips };
            Seats[seat.No] = seat;
            a.Table = this;
            return seat;
        }

        // Takes the account's seat away; a hand it was playing goes on as if it folded.
        public Seat Stand(Account a)
        {
            Seat s = Find(a);
            if (s == null) return null;
            Seats[s.No] = null;
            a.Table = null;
            if (!Playing || !s.InHand) return s;
            dead += s.TotalBet;
            s.Folded = true;
            if (a.Session != null && acks.Remove(a.Session) && acks.Count == 0 && next != null) Run();
            else if (awaited == 0 && actor == s.No && next != null) { next = null; AfterAction(); }
            return s;
        }

        // Runs what is due: a step whose acknowledgements came in or whose time ran out, or the next hand.
        public void Tick()
        {
            if (next == null && !Playing && Occupied.Count(s => s.Chips > 0) >= 2) Then(StartHand, PauseSeconds);
            if (next != null && DateTime.UtcNow >= due) Run();
        }

        public void StepForward(Session session, GameStepForwardReq req)
        {
            if (req.type != awaited || !acks.Remove(session) || acks.Count > 0 || next == null) return;
            Run();
        }

        public void Act(Session session, PlayerActionNtf act)
        {
            Seat s = Seats.ElementAtOrDefault(act.seat);
            if (!Playing || s == null || s.Account.Session != session || s.No != actor || act.requestid != requestId || awaited != 0)
            {
                session.Send(GameMsgID.MsgID_PlayerActionErr, new PlayerActionErr { result = 1 });
                return;
            }
            if (!Apply(s, act.actiontype, act.chips)) session.Send(GameMsgID.MsgID_PlayerActionErr, new PlayerActionErr { result = 1 });
        }

        void Run()
        {
            Action step = next;
            next = null;
            step();
        }

        void Then(Action step, double seconds)
        {
            next = step;
            due = DateTime.UtcNow.AddSeconds(seconds);
            awaited = 0;
            acks.Clear();
        }

        // Sends a notice that each client answers with a GameStepForwardReq of that type when it has played it out.
        void Await(GameStepForwardReq.Type type, Action step)
        {
            Then(step, AckSeconds);
            awaited = type;
            foreach (Seat s in Occupied) if (s.Account.Session != null) acks.Add(s.Account.Session);
        }

        int NextSeat(int from, Func<Seat, bool> which)
        {
            for (int i = 1; i <= MaxSeats; i++)
            {
                Seat s = Seats[(from + i + MaxSeats) % MaxSeats];
                if (s != null && which(s)) return s.No;
            }
            return -1;
        }

        IEnumerable<Seat> InHand { get { return Occupied.Where(s => s.InHand); } }

        void Bet(Seat s, long chips)
        {
            s.Chips -= chips;
            s.RoundBet += chips;
            s.TotalBet += chips;
            if (s.Chips == 0) s.AllIn = true;
        }

        void StartHand()
        {
            if (Occupied.Count(s => s.Chips > 0) < 2) return;
            Playing = true;
            deck.Clear();
            deck.AddRange(stacked);
            stacked.Clear();
            deck.AddRange(Enumerable.Range(1, 52).Except(deck).OrderBy(_ => random.Next()));
            board.Clear();
            dead = 0;
            foreach (Seat s in Occupied)
            {
                s.Cards.Clear();
                s.InHand = s.Chips > 0;
                s.Folded = s.AllIn = s.Acted = false;
                s.RoundBet = s.TotalBet = 0;
            }
            var start = new GameStartNtf();
            foreach (Seat s in InHand) start.playerlist.Add(new GameStartNtf.Player { seat = s.No, totalchips = s.Chips });
            dealer = NextSeat(dealer, s => s.InHand);
            int sb = InHand.Count() == 2 ? dealer : NextSeat(dealer, s => s.InHand), bb = NextSeat(sb, s => s.InHand);
            for (int round = 0; round < 2; round++)
                foreach (Seat s in InHand) s.Cards.Add(Deal());
            start.dealer = dealer;
            start.sbseat = sb;
            start.bbseat = bb;
            start.sbchips = Math.Min(Sb, Seats[sb].Chips);
            start.bbchips = Math.Min(Bb, Seats[bb].Chips);
            Bet(Seats[sb], start.sbchips);
            Bet(Seats[bb], start.bbchips);
            roundMax = Bb;
            minRaise = Bb;
            foreach (Seat s in Occupied)
            {
                start.startinghand.Clear();
                if (s.InHand) start.startinghand.AddRange(s.Cards);
                s.Account.Session?.Send(GameMsgID.MsgID_GameStartNtf, start);
            }
            actor = bb;
            Await(GameStepForwardReq.Type.TypeGameStartNtf, NextActor);
        }

        int Deal()
        {
            int card = deck[0];
            deck.RemoveAt(0);
            return card;
        }

        bool RoundDone()
        {
            Seat[] actors = InHand.Where(s => s.CanAct).ToArray();
            return InHand.Count(s => s.Live) <= 1 || actors.All(s => s.RoundBet == roundMax && (s.Acted || actors.Length == 1));
        }

        void NextActor()
        {
            if (RoundDone()) { EndRound(); return; }
            actor = NextSeat(actor, s => s.CanAct);
            Seat seat = Seats[actor];
            long toCall = roundMax - seat.RoundBet;
            var req = new PlayerActiveReq { requestid = ++requestId, seat = actor, timeout = (int)ActSeconds, minraisechips = minRaise };
            req.actiontype.Add(PlayerActionType.PlayerAction_Fold);
            if (toCall == 0) req.actiontype.Add(PlayerActionType.PlayerAction_Check);
            else if (seat.Chips > toCall) req.actiontype.Add(PlayerActionType.PlayerAction_Call);
            if (seat.Chips > toCall + minRaise) req.actiontype.Add(PlayerActionType.PlayerAction_Raise);
            req.actiontype.Add(PlayerActionType.PlayerAction_AllIn);
            Send(GameMsgID.MsgID_PlayerActiveReq, req);
            if (seat.Account.Bot) Then(() => Apply(seat, toCall == 0 ? PlayerActionType.PlayerAction_Check : PlayerActionType.PlayerAction_Call, toCall), BotSeconds);
            else Then(() => Apply(seat, toCall == 0 ? PlayerActionType.PlayerAction_Check : PlayerActionType.PlayerAction_Fold, 0), ActSeconds);
        }

        // Applies the actor's action (chips: what it adds to its bet) and tells the table; false when it isn't allowed.
        bool Apply(Seat s, PlayerActionType type, long chips)
        {
            long toCall = roundMax - s.RoundBet;
            switch (type)
            {
                case PlayerActionType.PlayerAction_Fold: chips = 0; s.Folded = true; break;
                case PlayerActionType.PlayerAction_Check: if (toCall > 0) return false; chips = 0; break;
                case PlayerActionType.PlayerAction_Call: if (toCall == 0) return false; chips = Math.Min(toCall, s.Chips); break;
                case PlayerActionType.PlayerAction_Raise: if (chips > s.Chips || chips < s.Chips && chips < toCall + minRaise) return false; break;
                case PlayerActionType.PlayerAction_AllIn: chips = s.Chips; break;
                default: return false;
            }
            Bet(s, chips);
            if (s.AllIn && chips > 0) type = PlayerActionType.PlayerAction_AllIn;
            if (s.RoundBet > roundMax)
            {
                minRaise = Math.Max(minRaise, s.RoundBet - roundMax);
                roundMax = s.RoundBet;
                foreach (Seat o in InHand) o.Acted = false;
            }
            s.Acted = true;
            Send(GameMsgID.MsgID_PlayerActionNtf, new PlayerActionNtf { requestid = requestId, seat = s.No, actiontype = type, chips = chips, lefttotalchips = s.Chips });
            Await(GameStepForwardReq.Type.TypePlayerActionNtf, AfterAction);
            return true;
        }

        void AfterAction()
        {
            if (RoundDone()) EndRound();
            else NextActor();
        }

        // The bets go to the pots; the next street is dealt, or the hand ends.
        void EndRound()
        {
            foreach (Seat s in InHand) { s.RoundBet = 0; s.Acted = false; }
            roundMax = 0;
            minRaise = Bb;
            var ntf = new GamePotNtf { totalchips = InHand.Sum(s => s.TotalBet) + dead };
            List<long> pots = Pots().Select(p => p.Item1).ToList();
            ntf.mainpot = pots.FirstOrDefault();
            ntf.sidepot.AddRange(pots.Skip(1));
            Send(GameMsgID.MsgID_GamePotNtf, ntf);
            Await(GameStepForwardReq.Type.TypeGamePotNtf, NextStreet);
        }

        void NextStreet()
        {
            if (InHand.Count(s => s.Live) <= 1 || board.Count == 5) { Result(); return; }
            var ntf = new BoardCardsNtf();
            for (int i = board.Count == 0 ? 3 : 1; i > 0; i--) ntf.cards.Add(Deal());
            board.AddRange(ntf.cards);
            Send(GameMsgID.MsgID_BoardCardsNtf, ntf);
            foreach (Seat s in InHand.Where(s => s.Live && s.Account.Session != null))
            {
                Hand best = Hand.Best(s.Cards.Concat(board));
                var type = new NotifyHandTypeNtf { seat = s.No, handtype = best.Type };
                type.typecards.AddRange(best.Cards);
                s.Account.Session.Send(GameMsgID.MsgID_NoticeHandTypeNtf, type);
            }
            Await(GameStepForwardReq.Type.TypeBoardCardsNtf, () =>
            {
                actor = dealer;
                if (InHand.Count(s => s.CanAct) >= 2) NextActor();
                else NextStreet();
            });
        }

        // The main pot and the side pots: each with the live seats that may win it.
        List<Tuple<long, List<Seat>>> Pots()
        {
            var pots = new List<Tuple<long, List<Seat>>>();
            long done = 0;
            foreach (long level in InHand.Where(s => s.Live).Select(s => s.TotalBet).Distinct().OrderBy(v => v))
            {
                long amount = InHand.Sum(s => Math.Max(0, Math.Min(s.TotalBet, level) - done));
                if (amount > 0) pots.Add(Tuple.Create(amount, InHand.Where(s => s.Live && s.TotalBet >= level).ToList()));
                done = level;
            }
            long rest = InHand.Sum(s => Math.Max(0, s.TotalBet - done)) + dead;   // what folded or gone seats put in above the live ones
            if (rest > 0 && pots.Count > 0) pots[pots.Count - 1] = Tuple.Create(pots[pots.Count - 1].Item1 + rest, pots[pots.Count - 1].Item2);
            return pots;
        }

        void Result()
        {
            Seat[] live = InHand.Where(s => s.Live).ToArray();
            bool showdown = live.Length > 1;
            Dictionary<Seat, Hand> hands = live.ToDictionary(s => s, s => Hand.Best(s.Cards.Concat(board)));
            var won = InHand.ToDictionary(s => s, s => 0L);
            var ntf = new GameResultNtf { type = showdown ? GameResultNtf.ResultType.ResultType_ShowHand : GameResultNtf.ResultType.ResultType_Fold };
            foreach (var pot in Pots())
            {
                long top = pot.Item2.Max(s => hands[s].Score);
                List<Seat> winners = pot.Item2.Where(s => hands[s].Score == top).ToList();
                var group = new GameResultNtf.WinnerGroup();
                for (int i = 0; i < winners.Count; i++)
                {
                    won[winners[i]] += pot.Item1 / winners.Count + (i == 0 ? pot.Item1 % winners.Count : 0);
                    group.playerseats.Add(winners[i].No);
                }
                ntf.winners.Add(group);
            }
            foreach (Seat s in InHand)
            {
                s.Chips += won[s];
                var d = new GameResultNtf.PlayerData
                {
                    seat = s.No, displayname = s.User.displayname, iswinner = won[s] > 0, winchips = won[s], totalchips = s.Chips,
                    totalexps = s.User.gamedata.exp, isfold = s.Folded, handtype = HandType.TypeNull,
                };
                if (showdown && s.Live)
                {
                    d.handtype = hands[s].Type;
                    d.handcards.AddRange(s.Cards);
                    d.typecards.AddRange(hands[s].Cards);
                }
                ntf.players.Add(d);
                Record(s, won[s], showdown && s.Live ? hands[s] : null);
                HandPlayed?.Invoke(s.Account, won[s] > s.TotalBet);
            }
            Send(GameMsgID.MsgID_GameResultNtf, ntf);
            Await(GameStepForwardReq.Type.TypeGameResultNtf, () =>
            {
                Playing = false;
                HandEnded?.Invoke(this);
                Then(StartHand, PauseSeconds);
            });
        }

        // The player's record: games won and lost, the biggest win and the best hand shown.
        static void Record(Seat s, long won, Hand shown)
        {
            UserInfo.GameData g = s.User.gamedata;
            if (won > s.TotalBet) g.win++;
            else if (won < s.TotalBet) g.loss++;
            else g.draw++;
            g.maxwincoin = Math.Max(g.maxwincoin, won - s.TotalBet);
            if (shown != null && (g.maxhandcards.Count == 0 || shown.Score > Hand.Best(g.maxhandcards).Score))
            {
                g.maxhandname = Hand.Names[(int)shown.Type];
                g.maxhandcards.Clear();
                g.maxhandcards.AddRange(shown.Cards);
            }
        }
    }

    // The best five of up to seven cards (ids 1..52: 13 ranks, 2 to ace, of each suit) and its score for comparing.
    class Hand
    {
        public static readonly string[] Names =
            { "", "High Card", "One Pair", "Two Pair", "Three of a Kind", "Straight", "Flush", "Full House", "Four of a Kind", "Straight Flush", "Royal Flush" };
        public HandType Type;
        public long Score;
        public List<int> Cards;

        public static Hand Best(IEnumerable<int> cards)
        {
            int[] all = cards.ToArray();
            if (all.Length < 5) return new Hand { Type = HandType.TypeNull, Score = 0, Cards = new List<int>() };
            Hand best = null;
            for (int skip = 0; skip < 1 << all.Length; skip++)
            {
                if (CountBits(skip) != all.Length - 5) continue;
                Hand h = Five(all.Where((c, i) => (skip & 1 << i) == 0).ToArray());
                if (best == null || h.Score > best.Score) best = h;
            }
            return best;
        }

        static int CountBits(int v) { int n = 0; for (; v != 0; v &= v - 1) n++; return n; }

        static Hand Five(int[] five)
        {
            int[] ranks = five.Select(c => (c - 1) % 13 + 2).ToArray();
            bool flush = five.Select(c => (c - 1) / 13).Distinct().Count() == 1;
            // Ranks by how often they come, then by height: the order in which hands of one type compare.
            int[] order = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).SelectMany(g => g).ToArray();
            int[] counts = ranks.GroupBy(r => r).Select(g => g.Count()).OrderByDescending(n => n).ToArray();
            int[] distinct = ranks.Distinct().OrderByDescending(r => r).ToArray();
            int high = distinct.Length == 5 && distinct[0] - distinct[4] == 4 ? distinct[0]
                : distinct.SequenceEqual(new[] { 14, 5, 4, 3, 2 }) ? 5 : 0;
            HandType type = high > 0 && flush ? (high == 14 ? HandType.TypeRoyalStraightFlush : HandType.TypeStraightFlush)
                : counts[0] == 4 ? HandType.TypeFourKind
                : counts[0] == 3 && counts[1] == 2 ? HandType.TypeFullHouse
                : flush ? HandType.TypeFlush
                : high > 0 ? HandType.TypeStraight
                : counts[0] == 3 ? HandType.TypeThreeKind
                : counts[0] == 2 && counts[1] == 2 ? HandType.TypeTwoPair
                : counts[0] == 2 ? HandType.TypeOnePair
                : HandType.TypeHighCard;
            if (high > 0) order = new[] { high, 0, 0, 0, 0 };
            long score = (long)type;
            foreach (int r in order) score = score * 16 + r;
            return new Hand { Type = type, Score = score, Cards = five.ToList() };
        }
    }
}
