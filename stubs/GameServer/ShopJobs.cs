// Stand-in for the game server: the shop, bag, recharge, ads, diamonds to coins and VIP jobs. Prices come from the shipped
// shop, item, recharge and VIP configs; each account's coins, diamonds, tickets, VIP and bag live on its UserInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using common;
using lobby;
using MsgID = lobby.MsgID;

namespace GameServer
{
    /// <summary>
    /// Answers the shop, bag, recharge, ad, diamond-to-coin and VIP requests from tables read once,
    /// at construction, from the item, shop, recharge and VIP-powers XML configs. Each request goes
    /// to a handler registered with the Server, which replies on the same session. A purchase is
    /// priced per currency in a first pass over the request and charged only when no item has
    /// failed. AddToBag then stacks props by count and extends timed clothes through the ends map,
    /// which Left turns into seconds remaining. Each account's ad views and VIP award day live in
    /// extras, created on first use by Of and held in memory only.
    /// </summary>
    class ShopJobs
    {
        const int Clothes = 1, Coins = 0, Diamonds = 1, Tickets = 2, Forever = -1, AdViews = 3, ClubBonusPercent = 10, VipDays = 30;
        const int NotSold = 2, NoCoins = 14, NoDiamonds = 15, NoTickets = 16;   // BuyItemAck reasons (tip box 10019 has rows for 15 and 16)

        class Item { public int Type, SubType, Flag, WearPos; }
        class Price { public int CoinType; public Dictionary<int, int> ByValidity = new Dictionary<int, int>(); }
        class Extra { public int AdViewsLeft = AdViews; public DateTime AwardTaken; }   // an account's ad views left, its last VIP award day

        readonly Dictionary<int, Item> items = new Dictionary<int, Item>();
        readonly Dictionary<int, Price> prices = new Dictionary<int, Price>();   // by item id
        readonly List<int> shopOrder = new List<int>();   // the shop's items in config order
        readonly List<(int Type, int Diamonds, int Rmb)> recharge = new List<(int, int, int)>();
        readonly Dictionary<string, string[]> vipPowers = new Dictionary<string, string[]>();   // row → Bronze..VIP
        readonly Dictionary<Account, Extra> extras = new Dictionary<Account, Extra>();
        readonly Dictionary<UserInfo.ItemData, DateTime> ends = new Dictionary<UserInfo.ItemData, DateTime>();   // when clothes held for a time run out
        // What using a prop gives, by its item subtype: coins, diamonds, tickets, exp (as the item config describes them).
        static readonly Dictionary<int, (int Coin, int Diamond, int Ticket, int Exp)> PropEffects = new Dictionary<int, (int, int, int, int)>
        {
            [1] = (10000, 0, 0, 0), [2] = (0, 10, 0, 0), [3] = (0, 0, 1, 0), [4] = (0, 0, 0, 500),
        };
        static readonly int[] DiamondToCoin = { 10, 50, 100 };
        // Props that another job uses (the SNG ticket enters a tournament), by item id: true when the use took the prop.
        internal readonly Dictionary<int, Func<Session, bool>> Uses = new Dictionary<int, Func<Session, bool>>();

        public ShopJobs(Server server)
        {
            LoadConfigs(Path.Combine(server.ResourcesDir, "Configs"));
            server.On<GetShopItemListReq>(MsgID.MsgID_GetShopItemListReq, ShopList);
            server.On<CheckUserBuyItemReq>(MsgID.MsgID_CheckUserBuyItemReq, CheckBuy);
            server.On<BuyItemReq>(MsgID.MsgID_BuyItemReq, Buy);
            server.On<BuyDiamondPrivilegeReq>(MsgID.MsgID_BuyDiamondPrivilegeReq, (s, req) => s.Send(MsgID.MsgID_BuyDiamondPrivilegeAck,
                new BuyDiamondPrivilegeAck { result = s.Account?.Info?.clubdata == null ? 1 : 0, club_extraaward = ClubBonusPercent }));
            server.On<BuyDiamondReq>(MsgID.MsgID_BuyDiamondReq, BuyDiamond);
            server.On<QueryWatchADCountReq>(MsgID.MsgID_QueryWatchADCountReq, (s, req) => s.Send(MsgID.MsgID_QueryWatchADCountAck,
                new QueryWatchADCountAck { result = s.Account == null ? 1 : 0, left_shop_ad_count = s.Account == null ? 0 : Of(s.Account).AdViewsLeft }));
            server.On<UserWatchADReq>(MsgID.MsgID_UserWatchADReq, WatchAd);
            server.On<QueryDiamondToCoinInfoReq>(MsgID.MsgID_QueryDiamondToCoinInfoReq, DiamondToCoinInfo);
            server.On<ConvertDiamondIntoCoinReq>(MsgID.MsgID_ConvertDiamondIntoCoinReq, ConvertDiamonds);
            server.On<QueryVipInfoReq>(MsgID.MsgID_QueryVipInfoReq, (s, req) => s.Send(MsgID.MsgID_QueryVipInfoAck, VipInfo(s.Account)));
            server.On<BuyVipReq>(MsgID.MsgID_BuyVipReq, BuyVip);
            server.On<TakeVipEveryDayAwardReq>(MsgID.MsgID_TakeVipEveryDayAwardReq, TakeVipAward);
            server.On<GetPackageItemListReq>(MsgID.MsgID_GetPackageItemListReq, BagList);
            server.On<ChangeWearItemReq>(MsgID.MsgID_ChangeWearItemReq, ChangeWear);
            server.On<UseItemReq>(MsgID.MsgID_UseItemReq, UseItem);
        }

        void LoadConfigs(string dir)
        {
            XElement Root(string name) { return XDocument.Load(Path.Combine(dir, name + ".xml")).Root; }
            int[] Ints(string list) { return list.Split(';').Select(int.Parse).ToArray(); }
            foreach (XElement e in Root("ConfigItemListData").Elements())
                items[(int)e.Attribute("ID")] = new Item
                {
                    Type = (int)e.Attribute("Type"), SubType = (int)e.Attribute("SubType"), Flag = (int)e.Attribute("Flag"), WearPos = (int)e.Attribute("WearPos"),
                };
            foreach (XElement e in Root("ConfigShopListData").Elements())
            {
                var price = new Price { CoinType = (int)e.Attribute("CoinType") };
                int[] validity = Ints((string)e.Attribute("Validity")), count = Ints((string)e.Attribute("CoinCount"));
                for (int i = 0; i < validity.Length; i++) price.ByValidity[validity[i]] = count[i];
                prices[(int)e.Attribute("StuffId")] = price;
                shopOrder.Add((int)e.Attribute("StuffId"));
            }
            foreach (XElement e in Root("ConfigRechargeListData").Elements())
                recharge.Add(((int)e.Attribute("Type"), (int)e.Attribute("Diamonds"), (int)e.Attribute("RMB")));
            foreach (XElement e in Root("ConfigVIPPowersListData").Elements())
                vipPowers[(string)e.Attribute("PowerDescript")] = new[] { "Bronze", "Silver", "Gold", "Platinum", "VIP" }.Select(l => (string)e.Attribute(l)).ToArray();
        }

        Extra Of(Account a)
        {
            if (!extras.TryGetValue(a, out Extra x)) extras[a] = x = new Extra();
            return x;
        }

        static UserInfo.CurrencyData Purse(Session s) { return s.Account.Info.currencydata; }

        // The page of matching entries that a list request asks for: from its position, or the first or last ones.
        static List<T> Page<T>(List<T> all, int begin, int count, PageTurningType turning)
        {
            if (turning == PageTurningType.PageTurningType_First) begin = 0;
            else if (turning == PageTurningType.PageTurningType_Last) begin = Math.Max(0, all.Count - count);
            return all.Skip(Math.Max(0, begin)).Take(count).ToList();
        }

        bool Matches(int itemId, int type, int subType)
        {
            return items.TryGetValue(itemId, out Item i) && (type == 0 || i.Type == type) && (subType == 0 || i.SubType == subType);
        }

        void ShopList(Session s, GetShopItemListReq req)
        {
            List<int> all = shopOrder.Where(id => Matches(id, req.type, req.subtype)).ToList();
            var ack = new GetShopItemListAck
            {
                type = req.type, subtype = req.subtype, beginpos = req.beginpos, getitemcount = req.getitemcount,
                turningtype = req.turningtype, total = all.Count,
            };
            foreach (int id in Page(all, req.beginpos, req.getitemcount, req.turningtype)) ack.items.Add(new GetShopItemListAck.Item { itemid = id });
            s.Send(MsgID.MsgID_GetShopItemListAck, ack);
        }

        static UserInfo.ItemData InBag(Account a, int itemId)
        {
            return a.Info.packagedata.items.Find(i => i.itemid == itemId);
        }

        CheckUserBuyItemAck.State BuyState(Account a, int itemId)
        {
            if (!prices.ContainsKey(itemId)) return CheckUserBuyItemAck.State.NOT_SELL;
            Item item = items[itemId];
            if (item.Type == Clothes && item.Flag != (a.Info.ismale ? 1 : 2)) return CheckUserBuyItemAck.State.NOT_SAME_FLAG;
            UserInfo.ItemData held = InBag(a, itemId);
            if (held == null || item.Type != Clothes) return CheckUserBuyItemAck.State.NORMAL;
            return held.leftseconds == Forever ? CheckUserBuyItemAck.State.OWNER_FOREVER : CheckUserBuyItemAck.State.OWNER;
        }

        static bool Buyable(CheckUserBuyItemAck.State state)
        {
            return state == CheckUserBuyItemAck.State.NORMAL || state == CheckUserBuyItemAck.State.OWNER;
        }

        void CheckBuy(Session s, CheckUserBuyItemReq req)
        {
            var ack = new CheckUserBuyItemAck();
            if (s.Account?.Info != null)
                foreach (int id in req.items) ack.items.Add(new CheckUserBuyItemAck.BuyItemStatus { itemid = id, state = BuyState(s.Account, id) });
            s.Send(MsgID.MsgID_CheckUserBuyItemAck, ack);
        }

        // All or nothing: every item is paid in its shop currency at the price of its validity; short of one currency, nothing is bought.
        void Buy(Session s, BuyItemReq req)
        {
            var ack = new BuyItemAck();
            if (s.Account?.Info == null) { ack.result = 1; s.Send(MsgID.MsgID_BuyItemAck, ack); return; }
            var cost = new long[3];
            foreach (BuyItemReq.BuyItem b in req.items)
            {
                int count = Math.Max(1, b.count);
                if (!prices.TryGetValue(b.itemid, out Price p) || !p.ByValidity.TryGetValue(b.validity, out int each)
                    || !Buyable(BuyState(s.Account, b.itemid)))
                    ack.faileditems.Add(new BuyItemAck.FailedItem { itemid = b.itemid, reason = NotSold, renewal = b.renewal });
                else cost[p.CoinType] += (long)each * count;
            }
            UserInfo.CurrencyData purse = Purse(s);
            long[] held = { purse.coin, purse.diamond, purse.ticket };
            int[] shortReason = { NoCoins, NoDiamonds, NoTickets };
            foreach (BuyItemReq.BuyItem b in req.items)
                if (prices.TryGetValue(b.itemid, out Price p) && cost[p.CoinType] > held[p.CoinType] && !ack.faileditems.Exists(f => f.itemid == b.itemid))
                    ack.faileditems.Add(new BuyItemAck.FailedItem { itemid = b.itemid, reason = shortReason[p.CoinType], renewal = b.renewal });
            if (ack.faileditems.Count > 0) { ack.result = 1; s.Send(MsgID.MsgID_BuyItemAck, ack); return; }

            purse.coin -= cost[Coins];
            purse.diamond -= cost[Diamonds];
            purse.ticket -= (int)cost[Tickets];
            var done = new BuyItemAck.SuccessData
            {
                currencydata = purse, pay = new UserInfo.CurrencyData { coin = cost[Coins], diamond = cost[Diamonds], ticket = (int)cost[Tickets] },
            };
            foreach (BuyItemReq.BuyItem b in req.items)
            {
                UserInfo.ItemData held2 = AddToBag(s.Account, b.itemid, Math.Max(1, b.count), items[b.itemid].Type == Clothes ? b.validity : 0);
                done.okitems.Add(new BuyItemAck.OkItem { itemid = b.itemid, count = held2.count, leftseconds = (int)held2.leftseconds, renewal = b.renewal });
            }
            ack.successdata = done;
            s.Send(MsgID.MsgID_BuyItemAck, ack);
        }

        // Clothes hold time (validity in hours, 0 forever), added to what is left; props hold a count.
        UserInfo.ItemData AddToBag(Account a, int itemId, int count, int validityHours)
        {
            UserInfo.ItemData held = InBag(a, itemId);
            if (held == null)
            {
                held = new UserInfo.ItemData { itemid = itemId, leftseconds = validityHours == 0 ? Forever : 0 };
                a.Info.packagedata.items.Add(held);
            }
            held.count += count;
            if (validityHours == 0) held.leftseconds = Forever;
            else if (held.leftseconds != Forever) ends[held] = DateTime.Now.AddSeconds(Left(held).leftseconds + validityHours * 3600L);
            return Left(held);
        }

        // Clothes held for a time have the seconds left until their end, none past it.
        UserInfo.ItemData Left(UserInfo.ItemData held)
        {
            if (held != null && held.leftseconds != Forever && ends.TryGetValue(held, out DateTime end))
                held.leftseconds = Math.Max(0, (long)(end - DateTime.Now).TotalSeconds);
            return held;
        }

        // Runs the account's item out now, as its days passing would.
        internal void RunOut(Account a, int itemId)
        {
            ends[InBag(a, itemId)] = DateTime.Now;
        }

        // The billing's answer carries the order the client handed it ({userid, price, buydiamond}); it must match a paid pack.
        void BuyDiamond(Session s, BuyDiamondReq req)
        {
            var ack = new BuyDiamondAck();
            int diamonds = 0;
            try
            {
                JsonElement order = JsonDocument.Parse(req.payresult ?? "").RootElement;
                int buy = int.Parse(order.GetProperty("buydiamond").GetString());
                string price = order.GetProperty("price").GetString();
                if (recharge.Exists(r => r.Type == 1 && r.Diamonds == buy && price == r.Rmb * 100 + "00")) diamonds = buy;
            }
            catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is FormatException || e is InvalidOperationException) { }
            if (s.Account?.Info == null || diamonds == 0) ack.result = 1;
            else
            {
                if (s.Account.Info.clubdata != null) diamonds += diamonds * ClubBonusPercent / 100;
                ack.buydiamond = diamonds;
                ack.totaldiamond = Purse(s).diamond += diamonds;
                ack.totalticket = (int)Purse(s).ticket;
            }
            s.Send(MsgID.MsgID_BuyDiamondAck, ack);
        }

        // A watched ad gives the diamonds of the recharge config's ad pack (TYPE 0), while views are left.
        void WatchAd(Session s, UserWatchADReq req)
        {
            var ack = new UserWatchADAck();
            if (s.Account?.Info == null || Of(s.Account).AdViewsLeft == 0) ack.result = 1;
            else
            {
                ack.awarddiamond = recharge.Find(r => r.Type == 0).Diamonds;
                ack.totaldiamond = Purse(s).diamond += ack.awarddiamond;
                ack.totalcoin = Purse(s).coin;
                ack.left_watch_ad_count = --Of(s.Account).AdViewsLeft;
            }
            s.Send(MsgID.MsgID_UserWatchADAck, ack);
        }

        // The server's price list for turning diamonds into coins.
        void DiamondToCoinInfo(Session s, QueryDiamondToCoinInfoReq req)
        {
            var ack = new QueryDiamondToCoinInfoAck();
            foreach (int diamond in DiamondToCoin)
                ack.info.Add(new QueryDiamondToCoinInfoAck.DiamondToCoinInfo { diamond = diamond, coin = diamond * 1000 });
            s.Send(MsgID.MsgID_QueryDiamondToCoinInfoAck, ack);
        }

        void ConvertDiamonds(Session s, ConvertDiamondIntoCoinReq req)
        {
            var ack = new ConvertDiamondIntoCoinAck();
            if (s.Account?.Info == null || !DiamondToCoin.Contains(req.diamond) || Purse(s).diamond < req.diamond) ack.result = 1;
            else
            {
                Purse(s).diamond -= req.diamond;
                Purse(s).coin += req.diamond * 1000L;
                ack.successdata = new BuyVipAck.SuccessData
                {
                    paydiamond = req.diamond, leftdiamond = (int)Purse(s).diamond, awardcoin = req.diamond * 1000L, totalcoin = Purse(s).coin,
                };
            }
            s.Send(MsgID.MsgID_ConvertDiamondIntoCoinAck, ack);
        }

        // The VIP config's row "0" holds each level's price in diamonds, "Daily coins" its daily award.
        int VipValue(string row, int vip) { return int.Parse(vipPowers[row][vip - 1]); }

        QueryVipInfoAck VipInfo(Account a)
        {
            var ack = new QueryVipInfoAck { vipdata = a?.Info?.vipdata ?? State.Blank().vipdata };
            if (ack.vipdata.vip > 0)
            {
                ack.allvip.Add(ack.vipdata);
                ack.hastaketodayaward = Of(a).AwardTaken == DateTime.Today;
            }
            return ack;
        }

        void BuyVip(Session s, BuyVipReq req)
        {
            var ack = new BuyVipAck { vip = req.vip, days = VipDays };
            if (s.Account?.Info == null || req.vip < 1 || req.vip > 5) ack.result = 1;
            else if (Purse(s).diamond < VipValue("0", req.vip)) ack.result = 2;
            else
            {
                UserInfo u = s.Account.Info;
                int price = VipValue("0", req.vip);
                u.currencydata.diamond -= price;
                DateTime end = DateTime.Today.AddDays(VipDays);
                u.vipdata = new UserInfo.VipData
                {
                    vip = Math.Max(req.vip, u.vipdata.vip), leftviptime = (long)(end - DateTime.Now).TotalSeconds, endtime = end.ToString("yyyy-MM-dd"),
                };
                ack.successdata = new BuyVipAck.SuccessData
                {
                    paydiamond = price, leftdiamond = (int)u.currencydata.diamond, totalcoin = u.currencydata.coin, totalexp = u.gamedata.exp,
                };
                ack.vipinfo = VipInfo(s.Account);
            }
            s.Send(MsgID.MsgID_BuyVipAck, ack);
        }

        // Results: 2 not a VIP, 3 already taken today.
        void TakeVipAward(Session s, TakeVipEveryDayAwardReq req)
        {
            var ack = new TakeVipEveryDayAwardAck();
            UserInfo u = s.Account?.Info;
            if (u == null || u.vipdata.vip == 0) ack.result = 2;
            else if (Of(s.Account).AwardTaken == DateTime.Today) ack.result = 3;
            else
            {
                Of(s.Account).AwardTaken = DateTime.Today;
                ack.vip = u.vipdata.vip;
                ack.awardcoin = VipValue("Daily coins", u.vipdata.vip);
                ack.totalcoin = u.currencydata.coin += ack.awardcoin;
            }
            s.Send(MsgID.MsgID_TakeVipEveryDayAwardAck, ack);
        }

        void BagList(Session s, GetPackageItemListReq req)
        {
            var ack = new GetPackageItemListAck
            {
                type = req.type, subtype = req.subtype, beginpos = req.beginpos, getitemcount = req.getitemcount, turningtype = req.turningtype,
            };
            if (s.Account?.Info == null) ack.result = 1;
            else
            {
                List<UserInfo.ItemData> all = s.Account.Info.packagedata.items.Where(i => Matches(i.itemid, req.type, req.subtype)).ToList();
                ack.total = all.Count;
                ack.items.AddRange(Page(all, req.beginpos, req.getitemcount, req.turningtype).Select(Left));
            }
            s.Send(MsgID.MsgID_GetPackageItemListAck, ack);
        }

        // Item 0 takes off what is worn at the position; anything else must be clothes for it from the bag. Reason 1: not held.
        void ChangeWear(Session s, ChangeWearItemReq req)
        {
            var ack = new ChangeWearItemAck();
            UserInfo u = s.Account?.Info;
            if (u == null) { ack.result = 1; s.Send(MsgID.MsgID_ChangeWearItemAck, ack); return; }
            List<UserInfo.ImageData.WearItem> worn = u.imagedata.wearitems;
            foreach (ChangeWearItemReq.WearItem w in req.modifyitems)
            {
                UserInfo.ItemData held = Left(InBag(s.Account, w.itemid));
                if (w.itemid != 0 && (held == null || items[w.itemid].WearPos != w.wearpos))
                {
                    ack.failedposes.Add(new ChangeWearItemAck.FailedPos { wearpos = w.wearpos, reason = 1 });
                    continue;
                }
                worn.RemoveAll(i => i.pos == w.wearpos);
                if (w.itemid != 0)
                    worn.Add(new UserInfo.ImageData.WearItem { pos = w.wearpos, direction = w.weardirection, itemid = w.itemid, leftseconds = held.leftseconds });
                ack.successposes.Add(new ChangeWearItemAck.SuccessPos
                {
                    wearpos = w.wearpos, itemid = w.itemid, weardirection = w.weardirection, leftseconds = (int)(held?.leftseconds ?? 0),
                });
            }
            s.Send(MsgID.MsgID_ChangeWearItemAck, ack);
        }

        void UseItem(Session s, UseItemReq req)
        {
            var ack = new UseItemAck { itemid = req.itemid };
            UserInfo.ItemData held = s.Account?.Info == null ? null : InBag(s.Account, req.itemid);
            if (held == null || !items.TryGetValue(req.itemid, out Item item)
                || !PropEffects.TryGetValue(item.SubType, out var effect) && !(Uses.TryGetValue(req.itemid, out var use) && use(s)))
            {
                ack.result = 1;
                s.Send(MsgID.MsgID_UseItemAck, ack);
                return;
            }
            UserInfo u = s.Account.Info;
            if (--held.count == 0) u.packagedata.items.Remove(held);
            ack.itemcount = held.count;
            ack.award = new UseItemAck.Award();
            if (effect.Coin > 0) ack.award.coin = effect.Coin;
            if (effect.Diamond > 0) ack.award.diamond = effect.Diamond;
            if (effect.Ticket > 0) ack.award.ticket = effect.Ticket;
            if (effect.Exp > 0) ack.award.exp = effect.Exp;
            u.currencydata.coin += effect.Coin;
            u.currencydata.diamond += effect.Diamond;
            u.currencydata.ticket += effect.Ticket;
            u.gamedata.exp += effect.Exp;
            ack.currencydata = u.currencydata;
            s.Send(MsgID.MsgID_UseItemAck, ack);
        }
    }
}
