/*
 * Plays baccarat through the lobby's room list and the baccarat scene, and also as a second
 * client. A Peer sends requests straight to the server and reads the answers, so tests can add
 * other players' bets and check the server's own acks. Scene tests follow a fixed order:
 * EnterLobby, the baccarat button, RoomList to wait for the first type's rooms, EnterRoom, then
 * Betting to wait for the round. StackDeck sets the cards before a round is dealt, which fixes the
 * points, payouts and coin totals the tests assert. Waits allow for the server's betting, deal and
 * result phases, with longer limits where the round's timers run.
 */
using System.Linq;
using baccarat;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Baccarat as a person plays it (J24-J26): the room list, a round bet and settled, the players, the banker queue, leaving.
    [Collection("Engine")]
    public class BaccaratJobsTests
    {
        /// <summary>
        /// Notice is the scene's tip-box text, where refusals and banker-queue messages show.
        /// </summary>
        const string Lobby = Harness.Lobby, Rooms = Harness.LobbyPop + "baccarat_room/", Scene = "baccarat/",
            Alert = Harness.Alert, TopTip = Harness.TopTip, Notice = Scene + "TipBoxAnimator/text";

        // Waits for the baccarat rooms' list of the first type, which the panel asks for when it opens.
        static void RoomList(Harness game)
        {
            // The first row's name marks the list as loaded. The same wait is used again after
            // leaving a room, once the panel is back.
            game.RunUntil(() => game.Label(Rooms + "RoomRoot/0/name") == "Baccarat 1-1", 10, "the baccarat rooms");
        }

        // Enters the first (open) room of the first type.
        static void EnterRoom(Harness game)
        {
            game.Click(Rooms + "RoomRoot/0");
            game.RunUntil(() => EngineHost.CurrentScene == "baccarat", 10, "the baccarat scene");
            game.Run(Harness.Dt);
        }

        static void Betting(Harness game)
        {
            // The h_p_name label reading House marks the start of the round's betting.
            game.RunUntil(() => game.Label(Scene + "h_p_name") == "House", 10, "the round's betting");
        }

        /// <summary>
        /// Reads the sprite name of the UISprite at a path, for points and digits that the scene
        /// draws as sprites instead of labels.
        /// </summary>
        static string Sprite(string path) { return Commands.Find(path).GetComponent<UISprite>().spriteName; }

        // Another player enters the first room of the first type.
        static void Enter(Peer player)
        {
            // Room type 40 and level 1 are the same first room that EnterRoom opens. The enter ack
            // is read before returning.
            player.Send(lobby.MsgID.MsgID_EnterRoomReq, new lobby.EnterRoomReq { roomtype = 40, roomlevel = 1 });
            player.Next<lobby.EnterRoomAck>(lobby.MsgID.MsgID_EnterRoomAck);
        }

        // Another player's bets, and the server's answer.
        static BettingAck Bet(Peer player, params (BettingArea area, long coin)[] bets)
        {
            var req = new BettingReq();
            // All the bets go in one request, with one BettingCion per area and coin pair. The ack
            // read back is returned so the test can check it.
            req.mybet.AddRange(bets.Select(b => new BettingCion { area = b.area, coin = b.coin }));
            player.Send(baccarat.MsgID.MsgID_BettingReq, req);
            return player.Next<BettingAck>(baccarat.MsgID.MsgID_BettingAck);
        }

        [Fact]
        public void J24_TheRoomListShowsEachTypesRooms_ARoomOpensInsideItsRangeAndALockedOneWithItsPassword()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "BaccaratButton");
                RoomList(game);
                // Row reads a row's name, min, max and aplly_num labels, in that order.
                string[] Row(int i) => new[] { "name", "min", "max", "aplly_num" }.Select(c => game.Label(Rooms + "RoomRoot/" + i + "/" + c)).ToArray();
                Assert.Equal(new[] { "Baccarat 1-1", "1000", "100万", "5万" }, Row(0));
                Assert.False(game.Shows(Rooms + "RoomRoot/0/lock"));
                // The first room is open and the second shows its lock.
                Assert.True(game.Shows(Rooms + "RoomRoot/1/lock"));

                // The high rooms need more coins than the new player's 100,000: the tip tells how many.
                game.Click(Rooms + "HightButton");
                game.RunUntil(() => game.Label(Rooms + "RoomRoot/0/name") == "Baccarat 3-1", 5, "the high rooms");
                // The first high room has no upper limit and a minimum above the new player's
                // coins.
                Assert.Equal(new[] { "Baccarat 3-1", "100万", "Unlimit", "500万" }, Row(0));
                game.Click(Rooms + "RoomRoot/0");
                game.RunUntil(() => game.Label(TopTip) == "You need at least 1000000 coins to enter", 5, "the tip");

                // The locked room asks its password; a wrong one is refused.
                game.Click(Rooms + "lodButton");
                game.RunUntil(() => game.Label(Rooms + "RoomRoot/1/name") == "Baccarat 1-2", 5, "the low rooms");
                game.Click(Rooms + "RoomRoot/1");
                Assert.True(game.Shows(Rooms + "InputPasswordRoot"));
                game.Type(Rooms + "InputPasswordRoot/password", "123");
                game.Click(Rooms + "InputPasswordRoot/ConfirmButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Wrong password", 5, "the refusal");
                game.Click(Alert + "OkButton");
                // The wrong password leaves the player in the lobby, so the password can be typed
                // again.
                Assert.Equal("MainScene", EngineHost.CurrentScene);

                game.Type(Rooms + "InputPasswordRoot/password", "888");
                game.Click(Rooms + "InputPasswordRoot/ConfirmButton");
                game.RunUntil(() => EngineHost.CurrentScene == "baccarat", 10, "the baccarat scene");
                lobby.EnterRoomReq entered = game.Received<lobby.EnterRoomReq>().Last();
                // The request that entered carried the second room's level and the typed password.
                Assert.Equal((40, 2, "888"), (entered.roomtype, entered.roomlevel, entered.password));
            }
        }

        [Fact]
        public void J25_ABetOnTheBankerIsTakenAndPaidByTheDealtCards_TheTrendKeepsTheResult()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                // Player 2 and 3 (5) draws an 8: 3. Banker king and 4 (4) stands on a player's third 8 and wins; had it
                // drawn, the 7 would have given it 1.
                game.Server.StackDeck(1, 25, 2, 16, 33, 45);
                game.Click(Lobby + "BaccaratButton");
                RoomList(game);
                EnterRoom(game);
                // Entering the room sends exactly one query for the game state.
                Assert.IsType<QueryGameStateReq>(game.Received<QueryGameStateReq>().Single());
                Betting(game);
                // The scene shows the new player's coins as a plain number.
                Assert.Equal("100000", game.Label(Scene + "p_glod"));

                // A chip beyond the coins is refused with its notice.
                game.Click(Scene + "Zhu1000000Button");
                game.Click(Scene + "ZhuangButton");
                // The notice is asserted right after the click. The later count of two bet
                // requests shows that none was sent for this chip.
                Assert.Equal("Not enough coins", game.Label(Notice));
                game.Click(Scene + "Zhu1000Button");
                game.Click(Scene + "ZhuangButton");
                // A 1000 chip on the banker takes the coins from 100000 to 99000 once the bet is
                // answered.
                game.RunUntil(() => game.Label(Scene + "p_glod") == "99000", 5, "the bet");
                BettingCion bet = game.Received<BettingReq>().Single().mybet.Single();
                Assert.Equal((BettingArea.HostWin, 1000L), (bet.area, bet.coin));
                Assert.Equal(("1000", "1000"), (game.Label(Scene + "ZhuangButton/pai/num"), game.Label(Scene + "ZhuangButton/total")));
                // Another player's bet shows in its area's total.
                using (var other = new Peer(game, "device-baccarat"))
                {
                    Enter(other);
                    Bet(other, (BettingArea.GuestWin, 5000));
                    // The other player's 5000 on the player area reaches this client through the
                    // server and shows in that area's total.
                    game.RunUntil(() => game.Label(Scene + "XianButton/total") == "5000", 5, "the other player's bet");
                    // Once the countdown is over, a bet is refused before it is sent.
                    game.RunUntil(() => game.Label(Scene + "TimeClock") == "0", 20, "the end of the betting");
                    game.Click(Scene + "ZhuangButton");
                    Assert.Equal("Betting is closed", game.Label(Notice));
                    Assert.Equal(2, game.Received<BettingReq>().Length);   // the player's first and the other player's

                    // The deal: the banker's 4 beats the player's 3; the bet comes back doubled.
                    game.RunUntil(() => game.Shows(Scene + "result_panel/root"), 90, "the result");
                    // GuestPoint shows the player's 3 and PlayerPoint the banker's 4, as the
                    // stacked deck gives.
                    Assert.Equal(("bjl_dsnum03", "bjl_dsnum04"), (Sprite(Scene + "GuestPoint"), Sprite(Scene + "PlayerPoint")));
                    Assert.Equal("Banker wins", game.Label(Scene + "ResultTitleAnimation/text"));
                    // The player nets +1000 on the 1000 bet. The banker side gains +4000, which is
                    // the other player's lost 5000 less the 1000 paid out.
                    Assert.Equal(("+1000", "+4000"), (game.Label(Scene + "ResultAddGoldAnimation/add_num"), game.Label(Scene + "HostResultGoldAnimation/add_num")));
                    // The 99000 left after betting plus the 2000 returned gives 101000. The
                    // server's record of the user agrees with the scene.
                    Assert.Equal("101000", game.Label(Scene + "p_glod"));
                    Assert.Equal(101000, game.Server.User(name).currencydata.coin);
                    string[] won = Enumerable.Range(1, 4).Select(i => Sprite(Scene + "result_panel/root/Player/add_num/" + i)).ToArray();
                    // The win is drawn as four digit sprites, one per place, matching the 1000 in
                    // the result list.
                    Assert.Equal(new[] { "bjl_jsnum01", "bjl_jsnum00", "bjl_jsnum00", "bjl_jsnum00" }, won);
                    Assert.Equal((name, "1000"), (game.Label(Scene + "result_panel/root/PlayerList/0/name"), game.Label(Scene + "result_panel/root/PlayerList/0/income")));
                    game.Click(Scene + "trend/OpenButton");
                    // The trend opened in the result phase already holds this round.
                    Assert.Equal("1", game.Label(Scene + "trend/root/PlayerNum"));
                }

                // Back in the room, which waits for its next round, the trend shows the result history.
                game.Click(Scene + "BackMainButton");
                RoomList(game);
                EnterRoom(game);
                // Rejoining between rounds shows the wait animation instead of the betting.
                game.RunUntil(() => game.Shows(Scene + "WaitStartTimeAnimation"), 5, "the wait for the next round");
                game.Click(Scene + "trend/OpenButton");
                Assert.Equal(("1", "0"), (game.Label(Scene + "trend/root/PlayerNum"), game.Label(Scene + "trend/root/GuestNum")));
                // The result history survives leaving and rejoining: the main trend holds one
                // entry for the one round dealt.
                Assert.Equal(1, Commands.Find(Scene + "trend/MainTrendRoot").transform.childCount);
            }
        }

        [Fact]
        public void J25_TwoBetsMadeBeforeTheirAnswersAreEachCreditedToTheirOwnArea()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Lobby + "BaccaratButton");
                RoomList(game);
                EnterRoom(game);
                Betting(game);
                game.Click(Scene + "Zhu1000Button");
                game.Click(Scene + "XianButton");
                game.Click(Scene + "ZhuangButton");
                // Two 1000 chips placed before either answer take the coins from 100000 to 98000.
                // Each area shows only its own 1000, so each answer is matched to its own bet.
                game.RunUntil(() => game.Label(Scene + "p_glod") == "98000", 5, "both bets");
                Assert.Equal(("1000", "1000"), (game.Label(Scene + "XianButton/total"), game.Label(Scene + "ZhuangButton/total")));
            }
        }

        [Fact]
        public void J26_TheOnlineListShowsWhoIsInTheRoom_TheBankerQueueTakesAndDropsThePlayer_LeavingReturnsToTheRooms()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                using (var other = new Peer(game, "device-baccarat"))
                {
                    Enter(other);
                    game.Click(Lobby + "BaccaratButton");
                RoomList(game);
                    EnterRoom(game);
                    Betting(game);

                    game.Click(Scene + "OnlinePlayerButton");
                    game.RunUntil(() => game.Shows(Scene + "BaccaratPlayerRoot"), 5, "the online players");
                    // The list request asks for the top 100, and both the client and the other
                    // player are in the room.
                    Assert.Equal(100, game.Received<QueryPlayerListReq>().Single().topn);
                    Assert.Equal("2", game.Label(Scene + "BaccaratPlayerRoot/OnlinePlayers"));
                    // Sorting both sides compares the names without depending on the grid's order.
                    string[] names = Enumerable.Range(0, 2).Select(i => game.Label(Scene + "BaccaratPlayerRoot/PlayerGrid/PlayerObj(Clone)[" + i + "]/name")).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { name, other.Name }.OrderBy(n => n), names);
                    game.Click(Scene + "BaccaratPlayerRoot/BaccaratPlayerCloseButton");

                    // Applying with half the way from the room's threshold (50,000) to the coins puts the player in the queue.
                    game.Click(Scene + "ApplyZhuangButton");
                    game.RunUntil(() => game.Shows(Scene + "ApplyHostRoot/ApplyButton/apply"), 5, "the banker queue");
                    game.Click(Scene + "ApplyHostRoot/ApplyButton");
                    // The minimum shown is the room's banker threshold of 50,000.
                    Assert.Equal("50000", game.Label(Scene + "SetGoldRoot/set_gold/enter_min/gold"));
                    game.Type(Scene + "SetGoldRoot/GoldSlider", "0.5");
                    // Slider value 0.5 sets half the way from the threshold to the coins: 50000 +
                    // 0.5 × (100000 − 50000) = 75000.
                    Assert.Equal("75000", game.Label(Scene + "SetGoldRoot/PlayerSetGold"));
                    game.Click(Scene + "SetGoldRoot/SetGoldConfirm");
                    game.RunUntil(() => game.Label(Notice) == "You are in the banker queue", 5, "the application");
                    const string Applicant = Scene + "ApplyHostRoot/ApplyPlayerRoot/ApplyPlayer(Clone)/";
                    Assert.Equal((name, "75000"), (game.Label(Applicant + "name"), game.Label(Applicant + "gold")));
                    Assert.True(game.Shows(Scene + "ApplyHostRoot/ApplyButton/cancel"));

                    // Cancel takes the player out of the queue.
                    game.Click(Scene + "ApplyHostRoot/ApplyButton");
                    game.RunUntil(() => game.Label(Notice) == "You left the banker queue", 5, "the cancel");
                    // Three banker requests were sent, in order: 0 before an amount was chosen,
                    // the chosen 75000 when applying, and -1 for the cancel.
                    Assert.Equal(new[] { 0L, 75000, -1 }, game.Received<ApplyForHostReq>().Select(r => r.coin));
                    game.Click(Scene + "ApplyZhuangButton");
                    game.RunUntil(() => game.Shows(Scene + "ApplyHostRoot/ApplyButton/apply"), 5, "the banker queue");
                    // Reopening the queue shows the apply state with no applicant row left.
                    Assert.False(game.Shows(Applicant));

                    game.Click(Scene + "BackMainButton");
                    RoomList(game);
                    // Leaving sends exactly one leave request. After it, the room's player list as
                    // the other player sees it holds only that player.
                    Assert.IsType<lobby.LeaveRoomReq>(game.Received<lobby.LeaveRoomReq>().Single());
                    other.Send(baccarat.MsgID.MsgID_QueryPlayerListReq, new QueryPlayerListReq { topn = 100 });
                    Assert.Equal(other.Name, other.Next<QueryPlayerListAck>(baccarat.MsgID.MsgID_QueryPlayerListAck).players.Single().displayname);
                }
            }
        }

        [Fact]
        public void ARoundRefusesBetsBeyondTheCoinsOrOutOfTime_ATiePushesBankerAndPlayerAndPaysTieAndPairs()
        {
            using (var game = new Harness())
            using (var player = new Peer(game, "device-baccarat"))
            {
                // Player 4 and 4 against banker 3 and 5: both naturals, no third card; a tie with the player's pair.
                game.Server.StackDeck(3, 28, 16, 43, 1, 2);
                Enter(player);
                player.Send(baccarat.MsgID.MsgID_QueryGameStateReq, new QueryGameStateReq());
                // A fresh server has no results yet, and the start of betting carries the player's
                // 100000 coins.
                Assert.Empty(player.Next<QueryGameResultHistoryNtf>(baccarat.MsgID.MsgID_QueryGameResultHistoryNtf).gameresult);
                Assert.Equal(100000, player.Next<StartBettingNtf>(baccarat.MsgID.MsgID_StartBettingNtf).coin);

                // The 200000 bet is more than the 100000 held, so the ack refuses it and reports
                // the coins unchanged.
                BettingAck refused = Bet(player, (BettingArea.GuestWin, 200000));
                Assert.Equal(((int)BettingAck.Result.NOT_ENOUGH_COIN, 100000L), (refused.result, refused.coin));
                BettingAck taken = Bet(player, (BettingArea.GuestWin, 1000), (BettingArea.DrawGame, 1000), (BettingArea.GuestPair, 1000), (BettingArea.HostPair, 1000));
                // Four bets of 1000 in one request are all taken, leaving 96000 and four bets in
                // the ack.
                Assert.Equal((0, 96000L, 4), (taken.result, taken.coin, taken.mybet.Count));

                // The round deals ten seconds after it starts, beyond one read's wait.
                System.Threading.Thread.Sleep(5000);
                GameResultNtf result = player.Next<GameResultNtf>(baccarat.MsgID.MsgID_GameResultNtf);
                // Both two-card hands leave the last two card slots at 0, since neither side draws
                // a third card.
                Assert.Equal(new[] { 204, 403, 304, 105, 0, 0 }, result.cards);
                Assert.Equal(4 | 16, result.gameresult);
                // The player bet is pushed and returns its 1000, and the tie pays 9000 on 1000.
                // The banker pair loses, and the player's pair pays 12000 on 1000.
                Assert.Equal(new[] { (BettingArea.GuestWin, 1000L), (BettingArea.DrawGame, 9000L), (BettingArea.HostPair, 0L), (BettingArea.GuestPair, 12000L) },
                    result.income.Select(c => (c.area, c.coin)));
                // The coins come to 96000 + 1000 + 9000 + 12000 = 118000. The house took 4000 in
                // bets and paid out 22000, a change of -18000.
                Assert.Equal((118000L, -18000L), (result.coin, result.hostcoindelta));

                // Once the result is out, betting is closed, so a further bet is refused as not
                // open.
                Assert.Equal((int)BettingAck.Result.NOT_OPEN, Bet(player, (BettingArea.GuestWin, 1000)).result);
            }
        }
    }
}
