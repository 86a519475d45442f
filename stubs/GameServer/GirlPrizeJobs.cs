// Stand-in for the game server: the girls' hearts and donors (J53), the prize exchange with contact addresses and
// exchange records (J54), the notices and rewards the operator pushes (J56) and the customer-service messages (J57).
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using lobby;
using MsgID = lobby.MsgID;

namespace GameServer
{
    class GirlPrizeJobs
    {
        // The cheapest is within a new account's first day: its 100 diamonds and three ads' 30 buy 26 ticket props at 5.
        static readonly QueryExchangePrizeAck.PrizeData[] Prizes =
        {
            Prize(1, "Phone charger", 25), Prize(2, "Headphones", 300), Prize(3, "Tablet", 2000),
        };

        readonly State st;
        readonly MailRankTaskJobs ranks;
        readonly Dictionary<int, Dictionary<Account, long>> donors = new Dictionary<int, Dictionary<Account, long>>();
        readonly Dictionary<Account, EditContactInfoReq> contacts = new Dictionary<Account, EditContactInfoReq>();
        readonly Dictionary<Account, List<QueryExchangeHistoryAck.TransactionData>> exchanges = new Dictionary<Account, List<QueryExchangeHistoryAck.TransactionData>>();

        public GirlPrizeJobs(Server server, MailRankTaskJobs ranks)
        {
            st = server.State;
            this.ranks = ranks;
            server.On<QueryShowGirlCoinReq>(MsgID.MsgID_QueryShowGirlCoinReq, GirlHearts);
            server.On<DonateCoinToShowGirlReq>(MsgID.MsgID_DonateCoinToShowGirlReq, Donate);
            server.On<GetRankListReq>(MsgID.MsgID_GetRankListReq, DonorRank);
            server.On<QueryExchangePrizeReq>(MsgID.MsgID_QueryExchangePrizeReq, (s, req) =>
            {
                var ack = new QueryExchangePrizeAck();
                ack.prize.AddRange(Prizes);
                s.Send(MsgID.MsgID_QueryExchangePrizeAck, ack);
            });
            server.On<QueryContactInfoReq>(MsgID.MsgID_QueryContactInfoReq, QueryContact);
            server.On<EditContactInfoReq>(MsgID.MsgID_EditContactInfoReq, (s, req) =>
            {
                if (s.Account != null) contacts[s.Account] = req;
                s.Send(MsgID.MsgID_EditContactInfoAck, new EditContactInfoAck { result = s.Account == null ? 1 : 0 });
            });
            server.On<ApplyForExchangeReq>(MsgID.MsgID_ApplyForExchangeReq, Exchange);
            server.On<QueryExchangeHistoryReq>(MsgID.MsgID_QueryExchangeHistoryReq, (s, req) =>
            {
                var ack = new QueryExchangeHistoryAck();
                if (s.Account != null && exchanges.TryGetValue(s.Account, out var list)) ack.transaction.AddRange(list);
                s.Send(MsgID.MsgID_QueryExchangeHistoryAck, ack);
            });
            server.On<UserLeaveMessageReq>(MsgID.MsgID_UserLeaveMessageReq, LeaveMessage);
        }

        static QueryExchangePrizeAck.PrizeData Prize(int id, string name, int ticket)
        {
            return new QueryExchangePrizeAck.PrizeData { itemid = id, name = name, ticket = ticket, value = 1, photo_url = "http://127.0.0.1/prizes/" + id + ".png" };
        }

        Dictionary<Account, long> Donors(int girlId)
        {
            if (!donors.TryGetValue(girlId, out var d)) donors[girlId] = d = new Dictionary<Account, long>();
            return d;
        }

        // Each girl's hearts are the coins given to her.
        void GirlHearts(Session s, QueryShowGirlCoinReq req)
        {
            var ack = new QueryShowGirlCoinAck();
            foreach (ShowGirl g in MailRankTaskJobs.Girls)
                ack.girls.Add(new QueryShowGirlCoinAck.GirlData { girl_id = g.Id, gaincoin = Donors(g.Id).Values.Sum() });
            s.Send(MsgID.MsgID_QueryShowGirlCoinAck, ack);
        }

        void Donate(Session s, DonateCoinToShowGirlReq req)
        {
            var ack = new DonateCoinToShowGirlAck { girl_id = req.girl_id };
            UserInfo u = s.Account?.Info;
            if (MailRankTaskJobs.Girls.Find(g => g.Id == req.girl_id) == null) ack.result = (int)DonateCoinToShowGirlAck.Result.NOGIRL;
            else if (u == null || req.coin <= 0 || req.coin > u.currencydata.coin) ack.result = (int)DonateCoinToShowGirlAck.Result.FAILED;
            else
            {
                u.currencydata.coin -= req.coin;
                Dictionary<Account, long> d = Donors(req.girl_id);
                d[s.Account] = d.GetValueOrDefault(s.Account) + req.coin;
                ack.girltotalcoin = d.Values.Sum();
            }
            ack.userleftcoin = u?.currencydata.coin ?? 0;
            s.Send(MsgID.MsgID_DonateCoinToShowGirlAck, ack);
        }

        // The ranking of a girl's donors (type SHOWGIRL), by the coins each gave her; the players' rankings are the ranks'.
        void DonorRank(Session s, GetRankListReq req)
        {
            if (req.type != (int)GetRankListReq.Type.SHOWGIRL)
            {
                ranks.RankList(s, req);
                return;
            }
            var ack = new GetRankListAck { type = req.type, beginpos = req.beginpos, girlid = req.girlid };
            {
                var ranked = Donors(req.girlid).OrderByDescending(d => d.Value).ToList();
                ack.totalitem = ranked.Count;
                for (int i = Math.Max(req.beginpos, 1) - 1; i < ranked.Count && ack.items.Count < req.count; i++)
                {
                    UserInfo u = ranked[i].Key.Info;
                    ack.items.Add(new GetRankListAck.RankItem
                    {
                        rank = i + 1, userid = u.userid, value = ranked[i].Value, level = u.gamedata.level, vip = u.vipdata.vip,
                        displayname = u.displayname, ismale = u.ismale,
                    });
                }
            }
            s.Send(MsgID.MsgID_GetRankListAck, ack);
        }

        void QueryContact(Session s, QueryContactInfoReq req)
        {
            var ack = new QueryContactInfoAck { result = s.Account == null ? 1 : 0 };
            if (s.Account != null && contacts.TryGetValue(s.Account, out var c))
            {
                ack.name = c.name; ack.mobile = c.mobile; ack.account = c.account; ack.address = c.address; ack.Email = c.Email;
            }
            s.Send(MsgID.MsgID_QueryContactInfoAck, ack);
        }

        // A prize costs its tickets; the exchange waits for the operators (state 0) under the contact name sent with it.
        void Exchange(Session s, ApplyForExchangeReq req)
        {
            var ack = new ApplyForExchangeAck();
            UserInfo u = s.Account?.Info;
            QueryExchangePrizeAck.PrizeData prize = Array.Find(Prizes, p => p.itemid == req.itemid);
            if (u == null || req.count <= 0) ack.result = (int)ApplyForExchangeAck.Result.FAILED;
            else if (prize == null) ack.result = (int)ApplyForExchangeAck.Result.ITEM_ERROR;
            else if (prize.ticket * req.count > u.currencydata.ticket) ack.result = (int)ApplyForExchangeAck.Result.TICKET_INSUFFICENT;
            else
            {
                u.currencydata.ticket -= (int)prize.ticket * req.count;
                if (!exchanges.TryGetValue(s.Account, out var list)) exchanges[s.Account] = list = new List<QueryExchangeHistoryAck.TransactionData>();
                list.Add(new QueryExchangeHistoryAck.TransactionData
                {
                    itemid = prize.itemid, itemname = prize.name, username = req.name, time = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                });
            }
            ack.userticket = u?.currencydata.ticket ?? 0;
            s.Send(MsgID.MsgID_ApplyForExchangeAck, ack);
        }

        void LeaveMessage(Session s, UserLeaveMessageReq req)
        {
            bool ok = s.Account != null && !string.IsNullOrWhiteSpace(req.message);
            if (ok) Console.WriteLine($"Message from {s.Account.Info?.displayname}: {req.message}");
            s.Send(MsgID.MsgID_UserLeaveMessageAck, new UserLeaveMessageAck
            {
                result = ok ? 0 : 1, reply = ok ? "Thank you, " + s.Account.Info?.displayname + ". We will answer soon." : "",
            });
        }

        // Sends a notice or a reward to every logged-in player; a reward's counts are added to each player's currency.
        public void Push(RealTimeMessageNtf ntf)
        {
            foreach (Account a in st.Accounts.Where(a => a.Session != null && a.Info != null))
            {
                foreach (TaskAward award in ntf.awards) award.total = Add(a.Info, award.type, award.count);
                a.Session.Send(MsgID.MsgID_RealTimeMessageNtf, ntf);
            }
        }

        static long Add(UserInfo u, TaskAward.TaskAwardObjType type, long count)
        {
            UserInfo.CurrencyData c = u.currencydata;
            switch (type)
            {
                case TaskAward.TaskAwardObjType.COIN: return c.coin += count;
                case TaskAward.TaskAwardObjType.DIAMOND: return c.diamond += count;
                case TaskAward.TaskAwardObjType.TICKET: return c.ticket += (int)count;
                default: return count;
            }
        }
    }
}
