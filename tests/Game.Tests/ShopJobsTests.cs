/*
 * Plays the lobby's economy screens through the Harness, which runs the game against a test
 * server. It clicks UI paths, runs game time until a label or widget changes, and reads both what
 * the client sent (Received) and what the server holds (Server.User). Helpers open the shop, put
 * the role's top in the cart and pay for it, and fill the props cart. Each test then checks
 * labels, the requests sent and the server's data after one job.
 */
using System;
using System.Linq;
using Framework;
using lobby;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The economy jobs from the lobby as a person plays them: J39 shop, J40 buy, J41 recharge, J42 ads, J43 diamonds to coins,
    // J44 VIP, J45 bag and wearing clothes, J46 using an item.
    [Collection("Engine")]
    public class ShopJobsTests
    {
        /// <summary>
        /// Widget paths: Cart is relative and is put after Shop or Bag, as both panels carry their
        /// own shopping cart; PropsCart is the shop's separate cart for props.
        /// </summary>
        const string Lobby = Harness.Lobby, Pop = Harness.LobbyPop, Shop = Pop + "shop_panel/", Bag = Pop + "bag_panel/",
            Cart = "PopPanel/shopping_cart_widget/", PropsCart = Shop + "PopPanel/shopping_cart_daojuwidget/", Alert = Harness.Alert,
            Recharge = Pop + "recharge_panel/BuyZuanshiGrid/buy_zuanshi_item(Clone)", Member = Pop + "member_panel/";

        /// <summary>
        /// Path of the i-th tile on the first page of a shop tab; only page_000 is used, so i
        /// counts within one page.
        /// </summary>
        static string Tile(string tab, int i) { return Shop + tab + "/scroll_view/page_panel/page_000/page_0_item_" + i + "/"; }
        /// <summary>
        /// Always the first tile on the first page of the bag tab.
        /// </summary>
        static string BagItem(string tab) { return Bag + tab + "/scroll_view/page_panel/page_000/page_0_item_0/"; }
        static string Diamonds(Harness game) { return game.Label(Lobby + "DiamondNumLabel"); }

        // The shop's top for the role's sex: its tile among the clothes, its item id.
        static (int Tile, int Id) Top()
        {
            // The male role's top is tile 1, item 100005; any other role's top is tile 5, item
            // 130005. It reads the live user info, so it must run after login.
            return PlayerInfoManager.Instance.UserInfo.ismale ? (1, 100005) : (5, 130005);
        }

        static int Worn(EnumWearPosition pos)
        {
            // Reads the item id the role object wears at pos from its RoleEquipment, so a try-on
            // shows here before anything is bought.
            return Commands.Find("MainScene/RolePoint/role_parent/role").GetComponent<RoleEquipment>().WearEquipments[pos].Id;
        }

        static void OpenShop(Harness game)
        {
            game.Click(Lobby + "ShopBtn");
            // The first clothes tile's buy button showing marks the server's clothes list as
            // loaded.
            game.RunUntil(() => game.Shows(Tile("cloth_widget", 0) + "MayButton"), 5, "the clothes");
            game.Run(Harness.Dt);
        }

        // Puts the role's top in the cart, picks its validity and pays.
        static void BuyTop(Harness game, string validity)
        {
            OpenShop(game);
            game.Click(Tile("cloth_widget", Top().Tile) + "MayButton");
            game.RunUntil(() => game.Shows(Shop + Cart + "SettleAccountsButton"), 5, "the cart");
            game.Run(Harness.Dt);
            game.Click(Shop + Cart + "ShoppingCartGrid/shopping_cart_item_0/PopupListButton");
            game.Click(Shop + "PopPanel/shop_cart_day_select_panel/ParentGrid/" + validity);
            game.Click(Shop + Cart + "SettleAccountsButton");
            // The settle button hiding marks the cart as closed after paying; checks on coins and
            // the bag are left to the caller.
            game.RunUntil(() => !game.Shows(Shop + Cart + "SettleAccountsButton"), 5, "the purchase");
        }

        // Puts the open shop's prop of that tile (0 the coin bag, 2 the exp card) in the props cart, count times.
        static void CartProps(Harness game, int tile, int count)
        {
            game.Click(Shop + "property_widget_toggle");
            // The props tab is ready once its first tile shows the coin bag's name.
            game.RunUntil(() => game.Label(Tile("property_widget", 0) + "ShopName") == "Coin bag", 5, "the props");
            game.Run(Harness.Dt);
            game.Click(Tile("property_widget", tile) + "MayButton");
            game.Run(Harness.Dt);
            // The first click on the tile puts one in the cart and each further click raises the
            // count by one, so a count of 17 makes 16 extra clicks.
            for (int i = 1; i < count; i++) game.Click(PropsCart + "ShoppingCartGrid/shopping_cart_item_daoju_0/IncPropCountButton");
        }

        // The billing answering paid, as only a test may make it: Google Play takes the order it was handed.
        class PaidBilling : AndroidDevice
        {
            /// <summary>
            /// Only OpenGooglePay is answered here: it calls OnGooglePaySuccess on the
            /// AndroidCallBack object with the first argument, the order, as if it were paid; every
            /// other call goes to the default device.
            /// </summary>
            public override object Call(string className, string method, object[] args)
            {
                if (method != "OpenGooglePay") return base.Call(className, method, args);
                EngineHost.SendMessage("AndroidCallBack", "OnGooglePaySuccess", (string)args[0]);
                return null;
            }
        }

        [Fact]
        public void J39_TheShopListsTheServersItemsByTab_TryingOnClothesDressesTheRoleUntilRestored()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                OpenShop(game);
                Assert.Equal(("Spiky hair", "2000"), (game.Label(Tile("cloth_widget", 0) + "ShopName"), game.Label(Tile("cloth_widget", 0) + "MoneyValue")));
                game.Click(Shop + "property_widget_toggle");
                game.RunUntil(() => game.Label(Tile("property_widget", 0) + "ShopName") == "Coin bag", 5, "the props");
                game.Run(Harness.Dt);
                // The coin bag costs 10 diamonds: the cart test shows 110 for 11, and one bought
                // takes 100 diamonds to 90.
                Assert.Equal("10", game.Label(Tile("property_widget", 0) + "MoneyValue"));
                Assert.False(game.Shows(Shop + "cloth_widget"));
                // One list request per tab, in the order they were opened: type 1 for the clothes,
                // then type 2 for the props.
                Assert.Equal(new[] { 1, 2 }, game.Received<GetShopItemListReq>().Select(r => r.type));

                game.Click(Shop + "cloth_widget_toggle");
                game.RunUntil(() => game.Shows(Tile("cloth_widget", Top().Tile)), 5, "the clothes again");
                game.Run(Harness.Dt);
                // Clicking the tile itself, not its MayButton, tries the top on; RestoreButton
                // puts back what was worn before.
                int own = Worn(EnumWearPosition.WEAR_POS_CLOTH_UP);
                game.Click(Tile("cloth_widget", Top().Tile));
                Assert.Equal(Top().Id, Worn(EnumWearPosition.WEAR_POS_CLOTH_UP));
                game.Click(Shop + "RestoreButton");
                Assert.Equal(own, Worn(EnumWearPosition.WEAR_POS_CLOTH_UP));
            }
        }

        [Fact]
        public void J40_BuyingClothesForeverPaysTheirCoins_BuyingThemAgainShowsTheOwnedTip_PropsBeyondTheCoinsHeldAreRefused_TheClothesAreInTheBag()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                BuyTop(game, "Permanent");
                // 8万 is 80000 coins: the 100000 a new player starts with, less the top bought
                // forever.
                game.RunUntil(() => game.Label(Lobby + "CoinNumLabel") == "8万", 5, "the coins paid");
                BuyItemReq.BuyItem bought = game.Received<BuyItemReq>().Single().items.Single();
                // Validity 0 is what the Permanent choice sends.
                Assert.Equal((Top().Id, 0), (bought.itemid, bought.validity));

                // Clicking buy on a permanent item already owned shows a tip and sends no second
                // BuyItemReq.
                game.Click(Tile("cloth_widget", Top().Tile) + "MayButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You already own this item", 5, "the owned tip");
                game.Click(Alert + "OkButton");
                Assert.Single(game.Received<BuyItemReq>());
                // 17 exp cards, which the refusal counts as 85000 coins, more than the 80000 left.
                CartProps(game, 2, 17);
                game.Click(PropsCart + "SettleAccountsButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Not enough coins", 5, "the 85000 coins refused");
                game.Click(Alert + "OkButton");

                game.Click(Shop + "BagButton");
                // The permanent sprite shows on the bought top, and no renew button is offered for
                // it.
                game.RunUntil(() => game.Shows(BagItem("ClotWidget") + "YongjiuSprite"), 5, "the bag");
                Assert.False(game.Shows(BagItem("ClotWidget") + "BuyButton"));
            }
        }

        [Fact]
        public void BuyingBeyondTheDiamondsHeldShowsWhatTheCartCostsAndBuysNothing()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                OpenShop(game);
                // 11 coin bags at 10 diamonds each make the 110 shown, more than the 100 held.
                CartProps(game, 0, 11);
                Assert.Equal("110", game.Label(PropsCart + "TotalDiamond"));
                game.Click(PropsCart + "SettleAccountsButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Not enough diamonds: 110 more needed", 5, "the failure");
                game.Click(Alert + "OkButton");
                // The request still goes to the server with a count of 11; after the refusal the
                // diamonds stay at 100 and the cart stays open.
                Assert.Equal(11, game.Received<BuyItemReq>().Single().items.Single().count);
                Assert.Equal("100", Diamonds(game));
                Assert.True(game.Shows(PropsCart + "SettleAccountsButton"));
            }
        }

        [Fact]
        public void J41_ThePackGoesToBillingWhichAnswersUnpaid_APaidAnswerBuysItsDiamonds()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "SupplementDiamondButton");
                // Pack [1] is the 60-diamond pack, priced at 6; pack [0] is the ad pack used in
                // J42.
                string pack = Recharge + "[1]/";
                game.RunUntil(() => game.Label(pack + "ZuanshiNumLabel") == "60", 5, "the packs");
                Assert.Equal("6", game.Label(pack + "PriceLabel"));
                game.Click(pack + "BuyButton");
                // With the default device the billing never answers paid, so no BuyDiamondReq is
                // sent and the diamonds stay at 100.
                game.Run(1);
                Assert.Empty(game.Received<BuyDiamondReq>());
                Assert.Equal("100", Diamonds(game));

                AndroidDevice unpaid = AndroidDevice.Current;
                // Swapped in for one click and restored in finally, as AndroidDevice.Current is
                // static and would otherwise carry into later tests.
                AndroidDevice.Current = new PaidBilling();
                try
                {
                    game.Click(pack + "BuyButton");
                    // The 100 held plus the pack's 60 gives 160.
                    game.RunUntil(() => Diamonds(game) == "160", 5, "the diamonds bought");
                }
                finally { AndroidDevice.Current = unpaid; }
                // Paychannel 3 is what the client sends for this Google Play purchase.
                Assert.Equal(3, game.Received<BuyDiamondReq>().Single().paychannel);
            }
        }

        [Fact]
        public void AClubMembersPacksShowTheClubsExtraDiamonds()
        {
            using (var game = new Harness())
            using (Peer master = ClubJobsTests.Master(game, "device-master", "Aces"))
            {
                // A second peer has made a club named Aces, which this player joins, so the
                // recharge panel can show the club's privilege.
                ClubJobsTests.EnterAsMember(game, master, "Aces");
                game.Click(ClubJobsTests.List + "top/club_back_btn");
                game.Run(Harness.Dt);
                game.Click(Lobby + "SupplementDiamondButton");
                // The extra label needs the privilege answer, which is asked for once with
                // BuyDiamondPrivilegeReq.
                game.RunUntil(() => game.Label(Recharge + "[1]/buy_right_up_corner/extra_number_label") == "+6", 5, "the club's 10% on the 60-diamond pack");
                Assert.Single(game.Received<BuyDiamondPrivilegeReq>());
            }
        }

        [Fact]
        public void J42_TheAdPackPlaysAnAdWhoseRewardIsClaimed_WithNoViewsLeftItIsDisabled()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "SupplementDiamondButton");
                string ad = Recharge + "[0]/BuyButton";
                // The remaining views are asked for when the panel opens, before the first click.
                game.RunUntil(() => game.Received<QueryWatchADCountReq>().Any(), 5, "the views asked");
                for (int views = 1; views <= 3; views++)
                {
                    game.Click(ad);
                    game.RunUntil(() => game.Shows(Alert + "OkButton"), 5, "the reward");
                    Assert.Equal("You got 10 Diamonds", game.Label(Alert + "MessageLabel"));
                    game.Click(Alert + "OkButton");
                    // Each view adds 10 diamonds: 110, then 120, then 130.
                    Assert.Equal((100 + 10 * views).ToString(), Diamonds(game));
                }
                Assert.Equal(3, game.Received<UserWatchADReq>().Length);

                game.Click(Pop + "recharge_panel/ExitButton");
                game.Click(Lobby + "SupplementDiamondButton");
                // Reopening the panel asks for the views again; with none left, Commands.Click
                // returns the disabled text instead of clicking.
                game.RunUntil(() => Commands.Click(ad) == "disabled: " + ad, 5, "the ad pack disabled");
            }
        }

        [Fact]
        public void J43_APackTurnsDiamondsIntoCoins_MoreDiamondsThanHeldIsRefused()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "SupplementCoinButton");
                string packs = Pop + "buy_coin_panel/BuyZuanshiGrid/buy_coin_item(Clone)";
                // Pack [0] costs 10 diamonds for 1万, that is 10000 coins.
                game.RunUntil(() => game.Label(packs + "[0]/DiamondNeedLabel") == "10", 5, "the packs");
                game.Run(Harness.Dt);
                game.Click(packs + "[0]/BuyButton");
                Assert.Equal("Are you sure to spend 10 diamonds to buy 1万 gold coins", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => Diamonds(game) == "90", 5, "the exchange");
                // 10万 plus 1万 gives 11万, and 100 diamonds less 10 give 90.
                Assert.Equal("11万", game.Label(Lobby + "CoinNumLabel"));

                // Pack [2] needs 100 diamonds but only 90 remain, so the exchange fails and the
                // diamonds stay at 90.
                Assert.Equal("100", game.Label(packs + "[2]/DiamondNeedLabel"));
                game.Click(packs + "[2]/BuyButton");
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Exchange failed", 5, "the refusal");
                game.Click(Alert + "OkButton");
                Assert.Equal("90", Diamonds(game));
            }
        }

        [Fact]
        public void J44_BuyingVipSpendsDiamondsAndShowsItsExpiry_TheDailyAwardIsTakenOnce()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "MenberBtn");
                game.RunUntil(() => game.Shows(Member + "UnMemberTipParent"), 5, "the member panel");
                game.Click(Member + "BuyVipButton");
                const string Tiers = Member + "Pop_panel/member_recommend_widget/";
                // The first tier's button shows its price of 100 diamonds once the tiers have
                // loaded.
                game.RunUntil(() => game.Label(Tiers + "zuan_button_1/label") == "100", 5, "the tiers");
                Assert.Equal(("Daily coins", "1000"), (game.Label(Tiers + "grid/member_info_item/title_info_label"), game.Label(Tiers + "grid/member_info_item/tongpai_info_label")));
                game.Click(Tiers + "zuan_button_1");
                game.Click(Tiers + "vip_tishi_widget/ConfirmBtn");
                // All 100 diamonds held go on the tier.
                game.RunUntil(() => Diamonds(game) == "0", 5, "the diamonds paid");
                game.Click(Alert + "OkButton");
                // The expiry is 30 days from the local date, in yyyy-MM-dd form.
                Assert.Equal(DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), game.Label(Member + "MemberTimeOutLabel"));
                Assert.True(game.Shows(Member + "MemberTipParent") && game.Shows(Lobby + "VIPSprite"));

                // Clicks wait until the award button's BoxCollider is enabled.
                game.RunUntil(() => Commands.Find(Member + "ReceiveTodayAwardButton").GetComponent<BoxCollider>().enabled, 5, "the award button");
                game.Click(Member + "ReceiveTodayAwardButton");
                // The second click is refused with the tip, so only one award of 1000 coins is
                // added: 100000 plus 1000 shows as 10.10万.
                game.Click(Member + "ReceiveTodayAwardButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You have already claimed today's award", 5, "the second claim refused");
                game.Click(Alert + "OkButton");
                Assert.Equal("10.10万", game.Label(Lobby + "CoinNumLabel"));
                Assert.True(game.Shows(Member + "ReceiveOverTodayAwardButton"));
            }
        }

        [Fact]
        public void J45_TheBagListsBoughtClothes_WearingThemIsSavedAndRenewingAnExpiredOneBuysItAgain()
        {
            using (var game = new Harness())
            {
                // EnterLobby returns the new player's name, which is used to reach its data on the
                // server.
                string name = game.EnterLobby();
                BuyTop(game, "7 days");
                game.RunUntil(() => game.Server.User(name).packagedata.items.Any(i => i.itemid == Top().Id), 5, "the top in the server's bag");
                game.Server.RunOut(name, Top().Id);   // its 7 days have passed, which a person would wait
                game.Click(Shop + "BagButton");
                string item = BagItem("ClotWidget");
                // An expired item shows 0 min left and no permanent sprite, yet it can still be
                // worn.
                game.RunUntil(() => game.Label(item + "CountLabel") == "0 min left", 5, "the bag with the expired top");
                Assert.False(game.Shows(item + "YongjiuSprite"));
                game.Run(Harness.Dt);
                game.Click(item + "BackGroundSprite");
                Assert.Equal(Top().Id, Worn(EnumWearPosition.WEAR_POS_CLOTH_UP));

                // BuyButton on the bag item renews it through the bag's own cart.
                game.Click(item + "BuyButton");
                game.RunUntil(() => game.Shows(Bag + Cart + "SettleAccountsButton"), 5, "the renewal cart");
                game.Run(Harness.Dt);
                game.Click(Bag + Cart + "SettleAccountsButton");
                game.RunUntil(() => game.Label(item + "CountLabel") == "7 days left", 5, "the renewal");
                // Two 7-day buys of the top leave 96000 of the 100000 coins, shown as 9.60万.
                Assert.Equal("9.60万", game.Label(Lobby + "CoinNumLabel"));

                game.Click(Bag + "closeBtn");
                // Closing the bag sends the outfit change: exactly one ChangeWearItemReq, holding
                // only the top at its wear position.
                game.RunUntil(() => game.Received<ChangeWearItemReq>().Any(), 5, "the outfit saved");
                Assert.Equal(((int)EnumWearPosition.WEAR_POS_CLOTH_UP, Top().Id), game.Received<ChangeWearItemReq>().Single().modifyitems.Select(w => (w.wearpos, w.itemid)).Single());
                game.Click(Lobby + "SettingBtn");
                game.Run(Harness.Dt);
                // The logout leads back to the login scene, and logging in again must show the
                // saved top still worn.
                game.Click(Pop + "setting_panel/ZhuxiaoButton");
                game.Click(Alert + "OkButton");
                game.WaitForUpdate();
                game.Click("LoginScene/StartGameButton");
                game.RunUntil(() => game.Shows(Lobby + "ShopBtn"), 10, "the lobby again");
                Assert.Equal(Top().Id, Worn(EnumWearPosition.WEAR_POS_CLOTH_UP));
            }
        }

        [Fact]
        public void J46_UsingACoinBagTakesItFromTheBagAndAddsItsCoins()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                OpenShop(game);
                CartProps(game, 0, 1);
                game.Click(PropsCart + "SettleAccountsButton");
                // One coin bag at 10 diamonds takes 100 diamonds to 90.
                game.RunUntil(() => Diamonds(game) == "90", 5, "the coin bag bought");
                game.Click(Shop + "BagButton");
                game.Run(Harness.Dt);
                game.Click(Bag + "propsBtn");
                string item = BagItem("PropWidget");
                game.RunUntil(() => game.Label(item + "NameLabel") == "Coin bag", 5, "the props in the bag");
                game.Run(Harness.Dt);
                game.Click(item + "UseProBtn");
                Assert.Equal("Gives 10000 coins", game.Label(Bag + "PopPanel/prop_use_panel/RightBigLabel"));
                game.Click(Bag + "PopPanel/prop_use_panel/UseBtn");
                game.RunUntil(() => game.Label(Bag + "PopPanel/receive_award_panel/FristGridParent/award_item/wupin_label") == "x10000", 5, "the award");
                // The bag's 10000 coins take 10万 to 11万, and the used bag leaves the list.
                Assert.Equal("11万", game.Label(Lobby + "CoinNumLabel"));
                Assert.False(game.Shows(item));
            }
        }
    }
}
