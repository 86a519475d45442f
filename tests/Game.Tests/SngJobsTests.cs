/*
 * Plays the SNG tournament menu and the heads-up challenge through the Harness, stacking the test
 * server's deck so that each hand's winner is known. Helpers reach the SNG list or a ring table,
 * sign up, wait for the seat and the player's turn, and fold or go all in. Tests then check
 * labels, the requests the client sent, and the coins, points and items the server holds.
 */
using System;
using System.Linq;
using game;
using lobby;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // SNG tournaments (J21, J22) from the Texas menu, and the heads-up challenge against a show girl (J23) from a ring table.
    [Collection("Engine")]
    public class SngJobsTests
    {
        /// <summary>
        /// Root is the table's scene root; Me is relative and is put after Root to reach the
        /// player's own seat.
        /// </summary>
        const string Lobby = Harness.Lobby, Pop = Harness.LobbyPop, Sng = Pop + "sng_panel/", Confirm = Sng + "ConfirmPanel/",
            Alert = Harness.Alert, TopTip = Harness.TopTip,
            Root = "aomen/game_root/", Me = "SelfPlayerInfoSprite/", Result = Root + "PopPanel/sng_result_Panel/",
            Girls = Root + "PopPanel/headsup_select_girl_panel/", HeadsUp = "aomen/headsup_game_root/PopPanel/";
        // Card ids: spades 1-13, hearts 14-26, clubs 27-39, diamonds 40-52, each from 2 to ace. The five bots sit before
        // the player (seats 0-4, the player 5); each seat's first card in seat order, then the second, then the board.
        // The first bot holds aces, the others kings, queens, eights and sixes, the player 3-5; or the player the aces.
        static readonly int[] FirstBotHoldsAces = { 13, 12, 11, 7, 5, 2, 26, 25, 24, 20, 18, 17, 27, 45, 21, 10, 29 },
            PlayerHoldsAces = { 2, 12, 11, 7, 5, 13, 17, 25, 24, 20, 18, 26, 27, 45, 21, 10, 29 };
        // Heads-up: the player's first card, the girl's, the player's second, the girl's, then the board.
        static readonly int[] GirlHoldsAces = { 1, 13, 19, 26, 34, 49, 16, 38, 44 }, PlayerBeatsHer = { 13, 1, 26, 19, 34, 49, 16, 38, 44 };

        /// <summary>
        /// The i-th cloned entry of the SNG list, in list order.
        /// </summary>
        static string Item(int i) { return Sng + "Grid/sng_lobby_item(Clone)[" + i + "]/"; }

        static void OpenSng(Harness game)
        {
            game.Click(Lobby + "TexaspokerSelectBtn");
            game.Run(Harness.Dt);
            game.Click(Pop + "texaspoker_select_panel/SngButton");
            // The list counts as loaded once the first entry's fee label has text.
            game.RunUntil(() => !string.IsNullOrEmpty(game.Label(Item(0) + "PayCount")), 5, "the SNG list");
        }

        // Signs up for the first tournament of the list.
        static void SignUp(Harness game)
        {
            game.Click(Item(0) + "OpenSignUpBtn");
            game.Run(Harness.Dt);
            game.Click(Confirm + "SignUpBtn");
        }

        static void Seated(Harness game, string name)
        {
            // The player's own name on its seat marks it as seated, which may take up to 10 s of
            // game time.
            game.RunUntil(() => game.Label(Root + Me + "name_label") == name, 10, "the seat at the table");
            game.Run(Harness.Dt);
        }

        // A new player signed up for the first tournament, the next hand dealing the cards given first; returns its name.
        static string AtSngTable(Harness game, params int[] deck)
        {
            string name = game.EnterLobby();
            // The deck is stacked before signing up, so the first hand at the table deals it.
            game.Server.StackDeck(deck);
            OpenSng(game);
            SignUp(game);
            Seated(game, name);
            return name;
        }

        static void MyTurn(Harness game)
        {
            // CoverButton showing marks the player's turn; clicking it folds, as Folding does.
            game.RunUntil(() => game.Shows(Root + "CoverButton"), 30, "the player's turn");
        }

        // A new player at a beginner ring table, at its turn (when the table's pop-ups have closed); returns its name.
        static string SitAtRingTable(Harness game)
        {
            string name = game.EnterLobby();
            game.Click(Lobby + "TexaspokerSelectBtn");
            game.Run(Harness.Dt);
            game.Click(Pop + "texaspoker_select_panel/SimpleTexasButton");
            // The room list counts as loaded once the first beginner room's blind label has text.
            game.RunUntil(() => !string.IsNullOrEmpty(game.Label(Pop + "game_venue_panel/chuangguan_item_widget/0/item_mangzhu_sprite/mangzhu_label")), 5, "the room list");
            game.Click(Pop + "game_venue_panel/chuangguan_item_widget/0/item_button");
            Seated(game, name);
            MyTurn(game);
            return name;
        }

        // Runs until done, folding whenever the player's turn comes.
        static void Folding(Harness game, Func<bool> done, string what)
        {
            game.RunUntil(() =>
            {
                if (game.Shows(Root + "CoverButton")) game.Click(Root + "CoverButton");
                return done();
            }, 300, what);   // game time; the blinds rise by the server's clock
        }

        static void AllIn(Harness game)
        {
            // Opens the raise slider, sets it to 1 and confirms; the tests treat this as going all
            // in.
            game.Click(Root + "FillingButton");
            game.Type(Root + "FillingSlider", "1");
            game.Click(Root + "SureFillingButton");
        }

        [Fact]
        public void J21_TheSngListShowsFeesAndPrizes_SigningUpPaysTheFeesAndSeatsThePlayerAmongFiveBots()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenSng(game);
                // Entry fee plus service fee for each of the first three tournaments.
                Assert.Equal(new[] { "1000+100", "1万+1000", "5万+5000" }, Enumerable.Range(0, 3).Select(i => game.Label(Item(i) + "PayCount")));
                // First place pays 4200 coins and 10 points; second place pays 1800.
                Assert.Equal(("4200", "/10 pts", "1800"), (game.Label(Item(0) + "AwardParent/0/award_sprite/award_label"),
                    game.Label(Item(0) + "AwardParent/0/coin_sprite/coin_label"), game.Label(Item(0) + "AwardParent/1/award_sprite/award_label")));

                game.Click(Item(0) + "OpenSignUpBtn");
                game.Run(Harness.Dt);
                Assert.Equal(("1000", "100", "4200"), (game.Label(Confirm + "EntryFeeLabel"), game.Label(Confirm + "ServiceFeeLabel"), game.Label(Confirm + "AwardParent/0/sng_coin_label")));
                game.Click(Confirm + "SignUpBtn");
                Seated(game, name);
                // The table chips are the 1000 entry fee, not the coins held.
                Assert.Equal("1000", game.Label(Root + Me + "coin_num_label"));
                Assert.Equal(5, Enumerable.Range(0, 5).Count(i => game.Label(Root + "FivePlayerInfoPoint/" + i + "/player_info_sprite/name_label").StartsWith("Bot")));
                Assert.True(game.Shows(Root + "sng_widget/SngExitButton"));
                // Signing up took 1000 plus 100 from the 100000 starting coins.
                Assert.Equal(100000 - 1100, game.Server.User(name).currencydata.coin);
                // The first tournament is room type 10, level 1, in both the ticket query and the
                // entry.
                Assert.Equal((10, 1), game.Received<QueryRoomTicketReq>().Select(r => (r.roomtype, r.roomlevel)).Single());
                Assert.Equal((10, 1), game.Received<EnterRoomReq>().Select(r => (r.roomtype, r.roomlevel)).Single());
            }
        }

        [Fact]
        public void SignUp_WithoutTheCoinsTheTipSaysSo_ATicketInTheBagPaysTheEntryInstead()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                common.UserInfo held = game.Server.User(name);
                // 500 coins against the 1100 sign-up leaves 600 short, as the tip says.
                held.currencydata.coin = 500;
                OpenSng(game);
                SignUp(game);
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Not enough coins: you need 600 more", 5, "the tip");
                game.Click(Alert + "OkButton");

                // With item 5 in the bag, the sign-up asks to use the ticket, and the entry then
                // takes the ticket instead of the coins.
                held.packagedata.items.Add(new common.UserInfo.ItemData { itemid = 5, count = 1 });
                game.Run(2);   // the sign-up takes one click every 2 s
                game.Click(Confirm + "SignUpBtn");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Use your ticket to enter?", 5, "the ticket's question");
                game.Click(Alert + "OkButton");
                Seated(game, name);
                Assert.Equal(5, game.Received<UseItemReq>().Single().itemid);
                Assert.Equal(500, held.currencydata.coin);
                Assert.Empty(held.packagedata.items);
            }
        }

        [Fact]
        public void J22_PlayAnSngMatch_KnockedOutThePlayerSeesItsPlaceThenTheEnd_AndLeavesToTheSngList()
        {
            using (var game = new Harness())
            {
                string name = AtSngTable(game, FirstBotHoldsAces);
                MyTurn(game);
                game.Click(Root + "SngPlayerSaikuangButton");
                game.Run(Harness.Dt);
                string standings = Root + "PopPanel/sng_saikuang_panel/";
                // Six players left, blinds now 10/20 and next 20/40, and a first prize of 4200.
                Assert.Equal(("6", "10/20", "20/40", "4200"), (game.Label(standings + "ShengyuPlayerLabel"), game.Label(standings + "NowMangZhuLabel"),
                    game.Label(standings + "NextMangZhuLabel"), game.Label(standings + "FristAwardCoinLanel")));
                game.Click(standings + "BackgroundButton");

                AllIn(game);   // every bot calls; the first bot's aces take all: the others are out at once, the player last
                game.RunUntil(() => game.Label(Result + "HuodeLabel") == "Better luck next time!", 30, "the player's place");
                // Sixth place is out of the prizes, so the end panel follows.
                Assert.True(game.Shows(Result + "SixthSprite"));
                game.RunUntil(() => game.Shows(Root + "PopPanel/sng_end_Panel"), 5, "the end of the match");
                game.Run(Harness.Dt);
                game.Click(Root + "PopPanel/sng_end_Panel/ExitButton");
                game.RunUntil(() => game.Shows(Item(0) + "OpenSignUpBtn"), 10, "the SNG list again");
                Assert.Single(game.Received<LeaveRoomReq>());
                // No prize, so the coins stay at the starting 100000 less the 1100 sign-up.
                Assert.Equal(100000 - 1100, game.Server.User(name).currencydata.coin);
            }
        }

        [Fact]
        public void TheWinnerGetsThePrizeAndPoints_AgainOpensTheSignUpOnceMore()
        {
            using (var game = new Harness())
            {
                // PlayerHoldsAces is FirstBotHoldsAces with the first bot's cards and the player's
                // cards swapped, so the aces are the player's.
                string name = AtSngTable(game, PlayerHoldsAces);
                MyTurn(game);
                AllIn(game);
                game.RunUntil(() => game.Label(Result + "HuodeLabel") == "Rank 1: you won 4200 coins and 10 points", 30, "the player's prize");
                common.UserInfo held = game.Server.User(name);
                // 100000 less 1100 plus 4200 is 103100 coins, with 10 weekly points and one first
                // place.
                Assert.Equal((100000 - 1100 + 4200, 10, 1), (held.currencydata.coin, held.snggamedata.weekpoint, held.snggamedata.totalwin1));
                game.Run(1);
                Assert.False(game.Shows(Root + "PopPanel/sng_end_Panel"));   // the end panel is for those out of the prizes

                // ZailaiButton leads back to the same tournament's sign-up panel.
                game.Click(Result + "ZailaiButton");
                game.RunUntil(() => game.Shows(Confirm + "SignUpBtn"), 10, "the sign-up again");
                Assert.Equal("1000", game.Label(Confirm + "EntryFeeLabel"));
            }
        }

        [Fact]
        public void TheBlindsRiseWithTime_LeavingMidMatchForfeitsTheChips()
        {
            using (var game = new Harness())
            {
                // No deck is given, so hands are dealt by the server; folding at every turn keeps
                // the player in while the clock raises the blinds.
                string name = AtSngTable(game);
                Folding(game, () => game.Label(TopTip) == "Blinds raised to 20/40", "the blinds rising");
                // Waits for a hand started at the new blinds before leaving mid-hand.
                Folding(game, () => game.Label(Root + "RoomInfoLabel").EndsWith("Blinds 20/40"), "a hand at the new blinds");

                MyTurn(game);
                game.Click(Root + "sng_widget/SngExitButton");
                Assert.Equal("You are in a hand. Leave anyway?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Shows(Item(0) + "OpenSignUpBtn"), 10, "the SNG list again");
                // Leaving forfeits the chips: the coins stay at 100000 less the 1100 sign-up, with
                // nothing paid back.
                Assert.Equal(100000 - 1100, game.Server.User(name).currencydata.coin);
            }
        }

        [Fact]
        public void J23_HeadsUpFromARingTable_LoseThenAgainWithCoinsAndWin_ThenLeave()
        {
            using (var game = new Harness())
            {
                string name = SitAtRingTable(game);
                game.Click(Root + "HeadsupButton");
                // The first girl shows 1/3 videos; the second, reached with RightSelectButton,
                // shows 1/2.
                game.RunUntil(() => game.Label(Girls + "VideoCountLabel") == "1/3", 5, "the first girl's videos");
                Assert.Equal(("Lily", "10000", "3 tries left today"), (game.Label(Girls + "GirlNameLabel"), game.Label(Girls + "ChallengeButton/count_label"), game.Label(Girls + "ExplainLabel")));
                game.RunUntil(() => Commands.Find(Girls + "GirlInfoTexture").GetComponent<UITexture>().mainTexture != null, 5, "her photo");
                game.Click(Girls + "RightSelectButton");
                game.RunUntil(() => game.Label(Girls + "VideoCountLabel") == "1/2", 5, "the second girl");
                Assert.Equal("Mia", game.Label(Girls + "GirlNameLabel"));

                // The player holds the 2 of spades and 7 of hearts against her aces of spades and
                // hearts, so she wins.
                game.Server.StackDeck(GirlHoldsAces);
                game.Click(Girls + "ChallengeButton");
                Assert.Equal("Challenge her?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Label(HeadsUp + "headsup_lose_panel/InfoLabel") == "You lost to Mia. Try again?", 30, "the lost hand");
                game.Run(Harness.Dt);
                // Mia, the second girl, is girl_id 2.
                Assert.Equal(2, game.Received<BeginHeadsUpReq>().Single().girl_id);
                Assert.Equal("10000", game.Label(HeadsUp + "headsup_lose_panel/AgainWithCoinButton/coin_count_label"));
                Assert.False(game.Shows(HeadsUp + "headsup_lose_panel/WatchAdButton"));
                Assert.Equal(100000 - 20 - 10000, game.Server.User(name).currencydata.coin);   // the chips came back but the big blind

                // The same deck with the two hands swapped: now the player holds the aces.
                game.Server.StackDeck(PlayerBeatsHer);
                game.Click(HeadsUp + "headsup_lose_panel/AgainWithCoinButton");
                game.RunUntil(() => game.Shows(HeadsUp + "headsup_win_panel"), 30, "the won hand");
                // Mode 1 is the retry paid with coins, and the count label still shows 1/3.
                Assert.Equal(1, game.Received<ReHeadsUpReq>().Single().mode);
                Assert.Equal("1/3", game.Label("aomen/headsup_game_root/HeadsupCountLabel"));
                // Another 10000 paid and 20000 won: 100000 − 20 − 10000 − 10000 + 20000 = 99970.
                Assert.Equal(100000 - 20 - 10000 - 10000 + 20000, game.Server.User(name).currencydata.coin);

                game.Run(Harness.Dt);
                game.Click(HeadsUp + "headsup_win_panel/BackButton");
                game.RunUntil(() => game.Shows(Lobby + "TexaspokerSelectBtn"), 10, "the lobby");
                // Leaving from the win panel ends the heads-up, with one EndHeadsUpReq, and
                // returns to the lobby.
                Assert.Single(game.Received<EndHeadsUpReq>());
            }
        }

        [Fact]
        public void HeadsUpWithoutTheCoins_TheTipSaysTheChallengeFailed_AndThePlayerStaysAtTheTable()
        {
            using (var game = new Harness())
            {
                string name = SitAtRingTable(game);
                // With no coins the 10000 challenge fails; the player stays seated and the coins
                // stay at 0.
                game.Server.User(name).currencydata.coin = 0;
                game.Click(Root + "HeadsupButton");
                game.Run(Harness.Dt);
                game.Click(Girls + "ChallengeButton");
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "The challenge failed", 5, "the tip");
                game.Click(Alert + "OkButton");
                game.Run(1);
                Assert.True(game.Shows(Root + Me + "name_label"));
                Assert.Equal(0, game.Server.User(name).currencydata.coin);
            }
        }
    }
}
