/*
 * Drives the lobby and the Texas tables through a Harness the way a player would, by clicking and
 * typing at object paths and then running the engine until a label or panel shows. Each test then
 * checks both the screen and the messages game.Received reports. The static helpers chain:
 * OpenRoomList opens the simple Texas room list, Level switches its level, Sit takes a room and
 * waits for the seat, and MyTurn waits for the player's turn before table buttons are used.
 * Server-side state such as the user's currency or a stacked deck is changed through game.Server
 * between steps.
 */
using System;
using System.Linq;
using game;
using lobby;
using Player;
using table;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The lobby and the Texas hold'em table as a person plays them (J10-J20), beside the server stand-in's bot.
    [Collection("Engine")]
    public class TableJobsTests
    {
        /// <summary>
        /// Paths are built by concatenation, so each prefix ends with a slash and callers append
        /// the next object's name; Aomen and LasVegas are the roots of the two table layouts, and
        /// Me is the player's own info sprite under either root.
        /// </summary>
        internal const string Lobby = Harness.Lobby, Pop = Harness.LobbyPop, Select = Pop + "texaspoker_select_panel/", Venue = Pop + "game_venue_panel/",
            Alert = Harness.Alert, TopTip = Harness.TopTip,
            Aomen = "aomen/game_root/", LasVegas = "lasvegas/game_root/", Me = "SelfPlayerInfoSprite/";
        // Card ids: spades 1-13, hearts 14-26, clubs 27-39, diamonds 40-52, each from 2 to ace. Dealt in seat order (the
        // bot sits first): the bot's first card, the player's, the bot's second, the player's, then the board.
        internal static readonly int[] PlayerHoldsAces = { 6, 13, 14, 26, 38, 47, 29, 23, 41 }, BotHoldsAces = { 13, 6, 26, 14, 38, 47, 29, 23, 41 };

        /// <summary>
        /// Runs one Harness.Dt step after each click so the panel it opens is in place for the next
        /// click.
        /// </summary>
        internal static void OpenRoomList(Harness game)
        {
            game.Click(Lobby + "TexaspokerSelectBtn");
            game.Run(Harness.Dt);
            game.Click(Select + "SimpleTexasButton");
            game.Run(Harness.Dt);
        }

        /// <summary>
        /// Reads the blinds label of list item number item; Sit and Level poll it, because it holds
        /// nothing, or the previous level's value, until the list is filled.
        /// </summary>
        static string Blinds(Harness game, int item)
        {
            return game.Label(Venue + "chuangguan_item_widget/" + item + "/item_mangzhu_sprite/mangzhu_label");
        }

        // Shows a level's rooms (its button; the blinds of its first room).
        static void Level(Harness game, string button, string blinds)
        {
            game.Run(Harness.Dt);
            game.Click(Venue + button);
            // Waiting on room 0's blinds makes sure the list now holds the requested level, e.g.
            // Blinds 100/200 after NormalLevelButton, and not the list still on screen from
            // before.
            game.RunUntil(() => Blinds(game, 0) == blinds, 5, "the rooms of " + button);
        }

        // Takes a room of the list and waits to be seated at its table; returns the table's root.
        internal static string Sit(Harness game, int item, string root, string name)
        {
            // The click waits for the item's blinds to show, that is, for the list to be filled.
            // The seat counts as taken once the player's own name label under root reads name.
            game.RunUntil(() => !string.IsNullOrEmpty(Blinds(game, item)), 5, "the room list");
            game.Click(Venue + "chuangguan_item_widget/" + item + "/item_button");
            game.RunUntil(() => game.Label(root + Me + "name_label") == name, 10, "the seat at the table");
            game.Run(Harness.Dt);
            return root;
        }

        static void MyTurn(Harness game, string root)
        {
            // CoverButton is the fold button (J15 records PlayerAction_Fold after clicking it),
            // and its showing is taken as the sign of the player's turn.
            game.RunUntil(() => game.Shows(root + "CoverButton"), 20, "the player's turn");
        }

        // Raises with the filling slider at the given position (1: all the chips).
        static void Raise(Harness game, string root, string slider)
        {
            // The slider value is typed as text; at 0 the action reaches the server as
            // PlayerAction_Raise, at 1 as PlayerAction_AllIn (see J15).
            game.Click(root + "FillingButton");
            game.Type(root + "FillingSlider", slider);
            game.Click(root + "SureFillingButton");
        }

        // The bot's name: its seat button is named after it.
        static string Bot(string root)
        {
            Transform seats = Commands.Find(root + "FivePlayerBoxcolliderBtn").transform;
            // Seat buttons whose names start with a digit are treated as not named after a player;
            // Single needs exactly one other name, so this throws when no such seat or several
            // exist.
            return Enumerable.Range(0, seats.childCount).Select(i => seats.GetChild(i).name).Single(n => !char.IsDigit(n[0]));
        }

        /// <summary>
        /// The action types of every PlayerActionNtf received, in arrival order; J15 compares the
        /// whole list and then the part past its first three entries.
        /// </summary>
        static PlayerActionType[] Actions(Harness game) { return game.Received<PlayerActionNtf>().Select(a => a.actiontype).ToArray(); }

        [Fact]
        public void J10_TheLobbyShowsWhatTheServerHoldsAndTheFirstEntryPopupsFollowTheirRule()
        {
            using (var game = new Harness())
            {
                // closeAnnouncement: false leaves the first-entry announcement open so the test
                // can check it and close it here.
                string name = game.EnterLobby(closeAnnouncement: false);
                Assert.True(game.Shows(Pop + "announcement_panel"));
                game.Click(Pop + "announcement_panel/ExitButton");

                // These values change only on the server's user record, so they reach the screen
                // after the logout and login below; 123456 coins then shows as 12.34万, cut off
                // rather than rounded to 12.35.
                common.UserInfo held = game.Server.User(name);
                held.currencydata.coin = 123456;
                held.currencydata.diamond = 77;
                held.currencydata.ticket = 5;
                held.gamedata.level = 3;
                held.vipdata.vip = 2;
                held.maildata.newmail = 4;
                game.Click(Lobby + "SettingBtn");
                game.Run(Harness.Dt);
                game.Click(Pop + "setting_panel/ZhuxiaoButton");
                game.Click(Alert + "OkButton");
                game.RunUntil(() => EngineHost.CurrentScene == "LoginScene", 5, "the login scene");
                // Set on the client before logging in again; the pop-up check at the end of the
                // test relies on it.
                GameInfoManager.Instance.NewEnterLobby = true;
                game.WaitForUpdate();
                game.Click("LoginScene/StartGameButton");
                // Waiting for the diamond count 77 marks the point where the lobby shows the
                // edited user data.
                game.RunUntil(() => game.Label(Lobby + "DiamondNumLabel") == "77", 10, "the lobby");

                Assert.Equal(("12.34万", "5", "3"), (game.Label(Lobby + "CoinNumLabel"), game.Label(Lobby + "CouponNumLabel"), game.Label(Lobby + "LevelLabel")));
                Assert.True(game.Shows(Lobby + "VIPSprite"));
                Assert.Equal("4", game.Label(Lobby + "MailBtn/num_sprite/num_label"));
                // The announcement was seen and an activity is open: the activity panel opens.
                game.RunUntil(() => game.Shows(Pop + "activity_panel"), 5, "the activity panel");
                Assert.False(game.Shows(Pop + "announcement_panel"));
            }
        }

        [Fact]
        public void J11_TheProfileCardShowsThePlayersNameCoinsAndRecord_AtTheTableTheOtherPlayers()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                common.UserInfo.GameData record = game.Server.User(name).gamedata;
                // With 3 wins and 1 loss the card shows 4 games, 3 won and a rate of 3/4 = 75.00%,
                // with two decimals.
                record.win = 3;
                record.loss = 1;
                game.Click(Lobby + "RoleInfoBtn");
                game.RunUntil(() => game.Shows(Pop + "game_playerinfo_panel"), 5, "the profile card");
                string card = Pop + "game_playerinfo_panel/";
                // 10万 is the 100000 coins the user holds here, the same figure J16 and J20 count
                // from.
                Assert.Equal((name, "10万"), (game.Label(card + "RightNameLabel"), game.Label(card + "RightMoneyLabel")));
                Assert.Equal(("4", "3", "75.00%"), (game.Label(card + "GameCountLabel"), game.Label(card + "SuccessCountLabel"), game.Label(card + "SuccessRateLabel")));

                game.Click(card + "CloseButton");
                OpenRoomList(game);
                string root = Sit(game, 0, Aomen, name), bot = Bot(root);
                MyTurn(game, root);   // pop-ups close when the player's turn comes
                // The bot's seat button opens the interaction panel, and its ChakanZiliaoButton
                // opens the bot's card in the table's own PopPanel.
                game.Click(root + "FivePlayerBoxcolliderBtn/" + bot);
                game.Run(Harness.Dt);
                game.Click(root + "PopPanel/biaoqing_hudong_panel/ChakanZiliaoButton");
                game.RunUntil(() => game.Label(root + "PopPanel/game_playerinfo_panel/RightNameLabel") == bot, 5, "the bot's profile card");
                Assert.Equal("10万", game.Label(root + "PopPanel/game_playerinfo_panel/RightMoneyLabel"));
            }
        }

        [Fact]
        public void J12_TheTexasMenuOffersItsModesAndPlayNowSeatsThePlayer()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                game.Click(Lobby + "TexaspokerSelectBtn");
                game.Run(Harness.Dt);
                Assert.All(new[] { "PlayNowButton", "SimpleTexasButton", "SngButton", "ClubButton" }, b => Assert.True(game.Shows(Select + b)));

                game.Click(Select + "PlayNowButton");
                // 10万 coins: the lowest room whose buy-in range holds them is the intermediate one, at Las Vegas.
                game.RunUntil(() => game.Label(LasVegas + Me + "name_label") == name, 10, "the seat");
                // The single EnterRoomReq carries type 0 and level 0, so the request itself names
                // no room even though the seat comes up at Las Vegas.
                EnterRoomReq req = game.Received<EnterRoomReq>().Single();
                Assert.Equal((0, 0), (req.roomtype, req.roomlevel));
            }
        }

        [Fact]
        public void J13_TheRoomListShowsEachLevelsRoomsWithTheirBlindsAndPlayers()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                OpenRoomList(game);
                // Beginner rooms show first: items 0 to 2 have blinds 10/20, 25/50 and 50/100, and
                // room 0 a maximum buy-in of 1万 (10000) and no players.
                game.RunUntil(() => Blinds(game, 0) == "Blinds 10/20", 5, "the beginner rooms");
                Assert.Equal(new[] { "Blinds 10/20", "Blinds 25/50", "Blinds 50/100" }, Enumerable.Range(0, 3).Select(i => Blinds(game, i)));
                Assert.Equal(("1万", "0"), (game.Label(Venue + "chuangguan_item_widget/0/item_zuidadairu_label"), game.Label(Venue + "chuangguan_item_widget/0/item_renshu_label")));

                Level(game, "NormalLevelButton", "Blinds 100/200");
                Level(game, "HardLevelButton", "Blinds 1000/2000");
                // From 10000 up, amounts use the 万 unit: 5000/1万 means blinds of 5000 and 10000.
                Assert.Equal("Blinds 5000/1万", Blinds(game, 2));
                // Room-list requests of type above 0 come as 1, 2, 3 in order: the opened list,
                // then the normal and the hard level; any type 0 request is filtered out.
                Assert.Equal(new[] { 1, 2, 3 }, game.Received<GetRoomListReq>().Select(r => r.roomtype).Where(t => t > 0));
            }
        }

        [Fact]
        public void J14_ARoomOfTheListSeatsThePlayerAtItsTable_WithoutTheCoinsTheTipShows()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                Level(game, "HardLevelButton", "Blinds 1000/2000");
                // Room 2 of the hard level (blinds 5000/1万) needs more than the player's 10万
                // coins, so an alert comes back instead of a seat.
                game.Click(Venue + "chuangguan_item_widget/2/item_button");
                game.RunUntil(() => game.Shows(Alert + "MessageLabel"), 5, "the tip");
                Assert.Equal("Not enough coins: you need 100000 more", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.Run(2);   // the list takes one click every 2 s

                Level(game, "NormalLevelButton", "Blinds 100/200");
                string root = Sit(game, 0, LasVegas, name);
                // Sitting at room 0 of the normal level puts 5万 (50000) chips in front of the
                // player at the Las Vegas root.
                Assert.Equal("5万", game.Label(root + Me + "coin_num_label"));
                Assert.StartsWith("Bot", Bot(root));
                // Item 0 of the normal level becomes roomtype 2 and roomlevel 1: list indices
                // start at 0, room levels at 1.
                Assert.Equal(1, game.Received<EnterRoomReq>().Count(r => r.roomtype == 2 && r.roomlevel == 1));
            }
        }

        [Fact]
        public void J15_PlayTwoHands_EachActionReachesTheServerAndTheBetterHandTakesThePot()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                // Stacked before sitting, so the first hand deals the player the aces of spades
                // and hearts.
                game.Server.StackDeck(PlayerHoldsAces);
                OpenRoomList(game);
                string root = Sit(game, 0, Aomen, name);
                MyTurn(game, root);                          // the bot, small blind, called
                Raise(game, root, "0");                      // the least raise
                MyTurn(game, root);                          // the flop
                // On a king, nine and four flop, the player's two aces make one pair, which the
                // hand-type label reads as 一对.
                Assert.Equal("一对", game.Label(root + "paixing_widget/PaixingButton/pai_name_label"));
                game.Click(root + "CheckUpCardButton");
                MyTurn(game, root);                          // the turn
                Raise(game, root, "1");                      // all in; the bot calls
                // The player's chips reach 1万 (10000) once the showdown pot is paid.
                game.RunUntil(() => game.Label(root + Me + "coin_num_label") == "1万", 20, "the pot won at the showdown");
                // The list holds only the player's actions; the bot's blind and call are not part
                // of it.
                Assert.Equal(new[] { PlayerActionType.PlayerAction_Raise, PlayerActionType.PlayerAction_Check, PlayerActionType.PlayerAction_AllIn }, Actions(game));

                MyTurn(game, root);                          // the next hand: the player is the small blind
                game.Click(root + "FollowButton");
                MyTurn(game, root);                          // the flop, after the bot checked
                // Clicking CoverButton folds the second hand, so it ends without a showdown, and
                // then the show-cards button appears.
                game.Click(root + "CoverButton");
                game.RunUntil(() => game.Shows(root + "LiangPaiButton"), 20, "the show-cards button");
                game.Click(root + "LiangPaiButton");
                game.RunUntil(() => game.Shows(root + Me + "hands_poker"), 5, "the player's cards face up");
                Assert.Equal(new[] { PlayerActionType.PlayerAction_Call, PlayerActionType.PlayerAction_Fold }, Actions(game).Skip(3));
                Assert.Single(game.Received<ShowHandCardsReq>());

                // A third player who sits down during the hand's result shows at the table once the result is over.
                using (var third = new Peer(game, "device-third"))
                {
                    // The player's only EnterRoomReq gives the room's type and level, so the peer
                    // asks for the same room.
                    EnterRoomReq room = game.Received<EnterRoomReq>().Single();
                    third.Send(lobby.MsgID.MsgID_EnterRoomReq, new EnterRoomReq { roomtype = room.roomtype, roomlevel = room.roomlevel });
                    game.RunUntil(() => game.Shows(root + "FivePlayerBoxcolliderBtn/" + third.Name), 10, "the third player at the table");
                }
            }
        }

        [Fact]
        public void J16_TopUpChipsFromCoins_BeyondTheTablesMaximumIsRefusedWithItsTip()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                // widget is the chip top-up pop-up under the table's PopPanel.
                string root = Sit(game, 0, Aomen, name), widget = root + "PopPanel/game_supplement_widget/";
                MyTurn(game, root);   // pop-ups close when the player's turn comes
                game.Click(root + "SupplementButton");
                game.Run(Harness.Dt);
                // The slider is moved to 0 and then to 1, its end, so the top-up asks for as much
                // as the slider allows.
                game.Type(widget + "main_sprite/supplement_slider", "0");
                game.Type(widget + "main_sprite/supplement_slider", "1");
                game.Click(widget + "SupplementButton");
                // The room's maximum is 1万 (10000), the same maximum buy-in J13 shows for beginner
                // room 0.
                game.RunUntil(() => game.Label(root + Me + "coin_num_label") == "1万", 5, "the chips topped up to the room's maximum");
                long coin = game.Received<ExchangeChipsReq>().Single().coin;
                // Coins drop by the 5000 taken at sitting plus the coin of the single
                // ExchangeChipsReq, so the test reads that amount from the request.
                Assert.Equal(100000 - 5000 - coin, game.Server.User(name).currencydata.coin);

                // The widget opens again as it was: more chips than the table takes now.
                game.Click(root + "SupplementButton");
                // No slider move this time: it stays at 1 while the chips are already at the
                // maximum, and the attempt ends in the tip.
                game.Click(widget + "SupplementButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You can take at most 10000 chips", 5, "the refusal");
            }
        }

        [Fact]
        public void J17_ChangeTableWhenOutOfTheHand_SeatsThePlayerAtAnotherTable()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                // first keeps the bot's name so the wait below can tell the new table by its
                // different bot.
                string root = Sit(game, 0, Aomen, name), first = Bot(root);
                MyTurn(game, root);
                game.Click(root + "CoverButton");
                // The change-table button is polled through its UIButton's isEnabled, after the
                // fold has taken the player out of the hand.
                game.RunUntil(() => Commands.Find(root + "ChangeTableButton").GetComponent<UIButton>().isEnabled, 5, "the change-table button");
                game.Click(root + "ChangeTableButton");
                game.Click(Alert + "OkButton");
                // Both checks are needed: the player's name shows at the new table too, so only
                // the bot's different name proves the table changed.
                game.RunUntil(() => game.Label(root + Me + "name_label") == name && Bot(root) != first, 15, "the other table");
                Assert.Single(game.Received<ChangeTableReq>());
            }
        }

        [Fact]
        public void J18_LeaveBackToTheRoomList_OutOfCoinsTheServerSendsThePlayerToRecharge()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                string root = Sit(game, 0, Aomen, name);
                MyTurn(game, root);
                game.Click(root + "ExitRoomButton");
                // The confirmation is read right after the click, with no engine step in between.
                Assert.Equal("You are in a hand. Leave anyway?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Shows(Venue + "chuangguan_item_widget"), 10, "the room list again");
                Assert.Single(game.Received<LeaveRoomReq>());

                // All 10万 coins at an advanced table, lost all in to the bot's aces.
                game.Server.StackDeck(BotHoldsAces);
                Level(game, "HardLevelButton", "Blinds 1000/2000");
                root = Sit(game, 0, Aomen, name);
                MyTurn(game, root);
                Raise(game, root, "1");
                // After the lost all-in the player has no coins left, and this tip's OK leads to
                // the recharge panel.
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Not enough coins. Recharge now?", 20, "the tip");
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Shows(Pop + "recharge_panel"), 10, "the recharge panel");
            }
        }

        [Fact]
        public void J19_TableChat_PhraseTextEmojiAndVoiceComeBackThroughTheServer()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                // chat is the table's chat panel and bubble the chat sprite over the player's own
                // seat, where each message shows once it comes back.
                string root = Sit(game, 0, Aomen, name), chat = root + "PopPanel/game_chat_panel/", bubble = root + Me + "chat_sprite/";
                MyTurn(game, root);   // pop-ups close when the player's turn comes
                // Open first waits up to 2 for the panel to close after the last message, then
                // opens it again and runs 0.2 so its widgets are in place.
                void Open()
                {
                    game.RunUntil(() => !game.Shows(chat), 2, "the chat panel closing");
                    game.Click(root + "ChatButton");
                    game.Run(0.2f);
                }

                Open();
                // The phrase is read from the list before clicking, so the check does not depend
                // on the phrase's text.
                string phrase = game.Label(chat + "QuickChatWidget/GridParentGo/1/label");
                game.Click(chat + "QuickChatWidget/GridParentGo/1");
                game.RunUntil(() => game.Label(bubble + "label") == phrase, 5, "the phrase in the bubble");

                Open();
                game.Click(chat + "TextChatbtn");
                game.Type(chat + "TextChatInput", "nice hand");
                game.Click(chat + "SendChatBtn");
                game.RunUntil(() => game.Label(bubble + "label") == "nice hand", 5, "the text in the bubble");

                Open();
                game.Click(chat + "EmoChatSelectBtn");
                game.Run(Harness.Dt);
                // The emoji is found at run time as the first child of the grid's first row.
                Transform row = Commands.Find(chat + "EmoChatWidget/GridParent").transform.GetChild(0);
                game.Click(chat + "EmoChatWidget/GridParent/" + row.name + "/" + row.GetChild(0).name);
                game.RunUntil(() => game.Shows(bubble + "emo_sprite"), 5, "the emoji in the bubble");

                Open();
                // Holding the audio button for 1.5 and releasing it sends a voice message, which
                // arrives as ChatNtf type 2.
                game.Press(chat + "AudioChatBtn", true);
                game.Run(1.5f);
                game.Press(chat + "AudioChatBtn", false);
                game.RunUntil(() => game.Received<ChatNtf>().Any(c => c.type == 2), 5, "the voice message");
                game.Run(0.5f);
                Open();
                game.Click(chat + "ChatRecordSelectBtn");
                Transform record = Commands.Find(chat + "RecordChatWidget/TableParentGo").transform;
                // The record holds 2 entries, the text and the voice; the quick phrase and the
                // emoji are not kept in it.
                game.RunUntil(() => record.childCount == 2, 2, "the chat record's text and voice");
                string[] lines = Enumerable.Range(0, record.childCount).Select(i => game.Label(chat + "RecordChatWidget/TableParentGo/" + record.GetChild(i).name)).ToArray();
                // A text line ends with the sender's name, the [-] markup closing it, then " : "
                // and the text.
                Assert.Contains(lines, l => l != null && l.EndsWith(name + "[-] : nice hand"));
                Assert.Contains(Enumerable.Range(0, record.childCount), i => record.GetChild(i).GetComponent<AudioChatItem>() != null);
                // Types come in sending order: phrase 1, text 3, emoji 4, voice 2.
                Assert.Equal(new[] { 1, 3, 4, 2 }, game.Received<ChatNtf>().Select(c => c.type));
            }
        }

        [Fact]
        public void J20_AnEmoteAndAChipGiftReachTheOtherSeat_AnEmoteWithoutTheCoinsIsRefused()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                string root = Sit(game, 0, Aomen, name), bot = Bot(root), panel = root + "PopPanel/biaoqing_hudong_panel/";
                MyTurn(game, root);   // pop-ups close when the player's turn comes
                // Choose opens the interaction panel on the bot's seat; each action below starts
                // from it again.
                void Choose() { game.Click(root + "FivePlayerBoxcolliderBtn/" + bot); game.Run(Harness.Dt); }

                Choose();
                string emote = Commands.Find(panel + "BiaoqingGrid").transform.GetChild(0).name;
                game.Click(panel + "BiaoqingGrid/" + emote);
                // The emote's effect sits under the bot's object at one of the six seat points, so
                // points 0 to 5 are all searched.
                game.RunUntil(() => Enumerable.Range(0, 6).Any(i => game.Shows(root + "SixPlayerPoint/" + i + "/" + bot + "/effect_" + emote)), 5, "the emote on the bot");
                // The emote cost 20 coins on top of the 5000 taken at sitting: 100000 - 5000 - 20
                // = 94980.
                Assert.Equal(100000 - 5000 - 20, game.Server.User(name).currencydata.coin);
                game.Run(1);

                Choose();
                Transform seats = Commands.Find(root + "FivePlayerBoxcolliderBtn").transform;
                // The bot's index among the five seat buttons also picks its info point, where its
                // chip label is; Single fails if the name is not among the first five.
                string botChips = root + "FivePlayerInfoPoint/" + Enumerable.Range(0, 5).Single(i => seats.GetChild(i).name == bot) + "/player_info_sprite/coin_num_label";
                long before = long.Parse(game.Label(botChips));
                game.Click(panel + "ZengsongChipButton");
                // The label is compared as text with before + 200, the gift's amount.
                game.RunUntil(() => game.Label(botChips) == (before + 200).ToString(), 10, "the gift at the bot's seat");

                // With the server's coins at 0, the next emote can't be paid; running 5 covers the
                // cool-down, so the refusal below comes from the coins.
                game.Server.User(name).currencydata.coin = 0;
                game.Run(5);   // the emote's cool-down
                Choose();
                game.Click(panel + "BiaoqingGrid/" + emote);
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Not enough coins for this emote.\r\nRecharge to go on.", 5, "the refusal");
            }
        }
    }
}
