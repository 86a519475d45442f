/*
 * Plays the lobby's side features through a Harness: the girls' heart ranking and donations, and
 * the prize exchange with its kept contact address. It also covers activities and announcements,
 * server notices, customer service messages and the settings panel. Server-side changes come from
 * operator commands through game.Server.Operate. Checks read labels, visibility and the requests
 * the client sent. Shared helpers open each panel and wait until its contents have loaded before
 * tests click inside it. The settings test resets the SystemSettingManager singleton around a
 * restart, since that singleton outlives each Harness in the test process.
 */
using System.Linq;
using Assets.Scripts.Manager.Common;
using lobby;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // From the lobby as a person plays them: J53 girls' hearts, J54 prize exchange, J55 activities and announcements,
    // J56 server broadcasts, J57 customer service, J58 settings.
    [Collection("Engine")]
    public class GirlPrizeJobsTests
    {
        /// <summary>
        /// ScrollTip is rooted in GlobalScene rather than under the lobby path. The other paths are
        /// prefixes joined with child names, so each ends in "/".
        /// </summary>
        const string Main = Harness.Lobby, Pop = Harness.LobbyPop, Alert = Harness.Alert,
            TopTip = Harness.TopTip, ScrollTip = "GlobalScene/global_scene_ui/GlobalScollMsgBox/MsgLabel",
            Rank = Pop + "girl_rank_panel/", Photos = Rank + "PopPanel/girl_photos_panel/",
            Change = Pop + "change_panel/", Address = Change + "PopPanel/change_address_panel/", Settings = Pop + "setting_panel/";

        [Fact]
        public void J53_SendingHeartsLowersTheCoinsRaisesHerHeartsAndRanksTheDonor()
        {
            using (var game = new Harness())
            {
                string name = game.EnterLobby();
                OpenGirl(game, "2");
                Assert.Equal("Mia", game.Label(Photos + "Name"));
                // Ten times the heart amount costs 200 coins for 20 hearts. The lobby's 100000
                // coins drop to 99800, shown as 9.98万, and a single donation request carries girl
                // 2 and 200 coins.
                game.Click(Photos + "TenMutipleButton");
                game.Click(Photos + "SendHeartButton");
                game.RunUntil(() => game.Label(Photos + "HeartValue") == "20", 5, "her hearts");
                Assert.Equal("9.98万", game.Label(Main + "CoinNumLabel"));
                Assert.Equal("20", game.Label(Rank + "GirlContainer/2/down/heartvalue"));
                Assert.Equal((2, 200), game.Received<DonateCoinToShowGirlReq>().Select(r => (r.girl_id, r.coin)).Single());

                // The heart button opens her donors' ranking, requested with rank type 6. The
                // player tops it with the 20 hearts just sent.
                game.Click(Photos + "HeartButton");
                game.RunUntil(() => game.Label(Photos + "RankContainer/rank1/name") == name, 5, "her donors' ranking");
                Assert.Equal("20", game.Label(Photos + "RankContainer/rank1/value"));
                Assert.Equal(6, game.Received<GetRankListReq>().Single().type);

                // After the page closes, the ranking reorders its child objects so that girl 2
                // becomes the first child.
                game.Click(Photos + "CloseButton");
                Transform girls = Commands.Find(Rank + "GirlContainer").transform;
                game.RunUntil(() => girls.GetChild(0).name == "2", 5, "Mia on top of the heart ranking");
            }
        }

        [Fact]
        public void J53_WithoutTheCoinsTheTipAndTheBuyCoinPanelShowAndNoHeartsAreSent()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Server.Operate("reward -99995 coins"); // the operator takes back all but 5 coins
                game.RunUntil(() => game.Label(Main + "CoinNumLabel") == "5", 5, "the coins taken back");
                // With 5 coins the send is refused in the client: the alert and the buy-coin panel
                // show, and half a second later no donation request has left.
                OpenGirl(game, "1");
                game.Click(Photos + "SendHeartButton");

                Assert.Equal("Not enough coins", game.Label(Alert + "MessageLabel"));
                Assert.True(game.Shows(Photos + "PopPanel/buy_coin_panel"));
                game.Click(Alert + "OkButton");
                game.Run(0.5f);
                Assert.Empty(game.Received<DonateCoinToShowGirlReq>());
            }
        }

        [Fact]
        public void J54_ExchangeAPrizeWithTheKeptAddressSpendsItsTicketsAndListsTheRecord()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                // The operator grants 100 tickets. The lobby and the exchange panel both show them
                // before any exchange.
                game.Server.Operate("reward 100 tickets");
                game.RunUntil(() => game.Label(Main + "CouponNumLabel") == "100", 5, "the tickets");
                OpenPrizes(game);
                Assert.Equal("100", game.Label(Change + "CertificateNumLab"));
                Transform tiles = Commands.Find(Change + "GiftGrid").transform;
                // Each tile's name and price are read in child order, so the check covers both the
                // prizes and their order.
                Assert.Equal(new[] { "Phone charger 25", "Headphones 300", "Tablet 2000" }, Enumerable.Range(0, tiles.childCount).Select(tiles.GetChild)
                    .Select(t => t.Find("name_background_sprite/name_label").GetComponent<UILabel>().text + " " + t.Find("certificate_button/price").GetComponent<UILabel>().text));

                game.Click(Change + "AddressBut");
                string[] contact = { "Lily Brown", "13800001111", "lily01", "1 Main Street", "lily@example.com" };
                // ContactFields lists the address panel's fields in the same order as the contact
                // values, so index i pairs each field with its value.
                for (int i = 0; i < contact.Length; i++) game.Type(Address + ContactFields[i], contact[i]);
                // An email without "@" shows the format tip and is not saved.
                game.Type(Address + "Email", "lily.example.com");
                game.Click(Address + "SaveBut");
                Assert.True(game.Shows(Address + "formate"));
                // With the email fixed the save goes out. The wait needs both the saved tip and
                // the closed panel.
                game.Type(Address + "Email", contact[4]);
                game.Click(Address + "SaveBut");
                game.RunUntil(() => game.Label(TopTip) == "Address saved" && !game.Shows(Address), 5, "the address saved");
                // Reopening the panel brings the kept address back, and all five fields must match
                // what was typed.
                game.Click(Change + "AddressBut");
                game.RunUntil(() => game.Label(Address + "Email") == "lily@example.com", 5, "the kept address");
                Assert.Equal(contact, ContactFields.Select(f => game.Label(Address + f)));
                game.Click(Address + "CloseBut");

                // Confirming the first prize hides the confirm button and opens the address panel,
                // filled with the kept address.
                game.Click(Change + "GiftGrid/ExchangeItem(Clone)/certificate_button");
                Assert.Equal("Phone charger", game.Label(Change + "ConfirmWidget/Name"));
                game.Click(Change + "ConfirmWidget/ConfirmButton");
                Assert.False(game.Shows(Change + "ConfirmWidget/ConfirmButton"));
                game.RunUntil(() => game.Label(Address + "Name") == "Lily Brown", 5, "the address to send the prize to");
                // Sending from the address panel spends the charger's 25 tickets, 100 − 25 = 75.
                // The request carries item 1, count 1 and the kept street address.
                game.Click(Address + "ChangeBut");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Exchange applied. We will contact you soon.", 5, "the exchange");
                Assert.Equal("75", game.Label(Change + "CertificateNumLab"));
                ApplyForExchangeReq sent = game.Received<ApplyForExchangeReq>().Single();
                Assert.Equal((1, 1, "1 Main Street"), (sent.itemid, sent.count, sent.address));

                // The record lists the exchange in its confirming state. The lobby's ticket count
                // shows 75 once the exchange panel is closed.
                game.Click(Alert + "OkButton");
                game.Click(Change + "RecordBut");
                string record = Change + "PopPanel/change_record_panel/RecordGrid/RecordItem(Clone)/";
                game.RunUntil(() => game.Label(record + "name") == "Phone charger", 5, "the exchange record");
                Assert.True(game.Shows(record + "confirming"));
                game.Click(Change + "CloseBut");
                game.RunUntil(() => game.Label(Main + "CouponNumLabel") == "75", 5, "the lobby's tickets");
            }
        }

        [Fact]
        public void J54_TooFewTicketsOrAnEmptyAddressFieldStopTheExchange()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                OpenPrizes(game);
                // With no tickets, the first prize is refused by a tip before the confirm widget
                // opens.
                game.Click(Change + "GiftGrid/ExchangeItem(Clone)/certificate_button");
                Assert.Equal("Not enough tickets", game.Label(TopTip));
                Assert.False(game.Shows(Change + "ConfirmWidget/Name"));

                game.Click(Change + "AddressBut");
                // Waits until the panel has queried the kept address exactly once before typing
                // into it.
                game.RunUntil(() => game.Received<QueryContactInfoReq>().Length == 1, 5, "the address query");
                // Only the name is filled, so saving shows the notice. Half a second later neither
                // an edit nor an exchange request has been sent.
                game.Type(Address + "Name", "Lily Brown");
                game.Click(Address + "SaveBut");
                Assert.True(game.Shows(Address + "notice"));
                game.Run(0.5f);
                Assert.Empty(game.Received<EditContactInfoReq>());
                Assert.Empty(game.Received<ApplyForExchangeReq>());
            }
        }

        [Fact]
        public void J55_TheActivityAnnouncementAndWinnerPanelsShowTheConfigsAndAnActivityJumpsToItsPage()
        {
            using (var game = new Harness())
            {
                const string Activity = Pop + "activity_panel/", Announcement = Pop + "announcement_panel/";
                game.EnterLobby();
                game.Run(1); // a look round the lobby, while the activities' pictures load
                game.Click(Main + "ActivityBtn");
                // The wait is on an entry of the first list, which shows the activities have
                // loaded.
                game.RunUntil(() => game.Shows(Activity + "FirstParentRoot/2"), 5, "the activities");
                // The notice button switches to the announcement, whose new text shows in place of
                // the default label.
                game.Click(Activity + "NoticeButton");
                game.RunUntil(() => game.Label(Announcement + "NewLabel") == "Welcome to the game! Good luck at the tables.", 5, "the announcement");
                Assert.False(game.Shows(Announcement + "DefaultLabel"));

                // The active button returns to the activities. Opening entry 1 fills the winner
                // list, whose rows are named after the winners.
                game.Click(Announcement + "ActiveButton");
                game.RunUntil(() => game.Shows(Activity + "FirstParentRoot/1"), 5, "the activities again");
                game.Click(Activity + "FirstParentRoot/1");
                string winners = Activity + "SecondParentRoot/bigfile/award/ParentRoot/";
                game.RunUntil(() => game.Label(winners + "Lily/player_label") == "Lily", 5, "the award winners");
                Assert.Equal("Jack", game.Label(winners + "Jack/player_label"));

                // Clicking the entry's picture jumps to the prize exchange and closes the activity
                // panel.
                game.Click(Activity + "SecondParentRoot/bigfile");
                game.RunUntil(() => game.Label(Change + "GiftGrid/ExchangeItem(Clone)/name_background_sprite/name_label") == "Phone charger", 5, "the prize exchange");
                Assert.False(game.Shows(Pop + "activity_panel"));
            }
        }

        [Fact]
        public void J56_ServerNoticesScrollOrShowOnTopAndARewardUpdatesTheCurrency()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                // Before any notice, the lobby's red dot stays hidden after the service panel
                // opens and closes.
                game.Click(Main + "CustomServiceButton");
                game.Run(Harness.Dt);
                Assert.False(game.Shows(Main + "RedSpriteGo"));
                game.Click(Pop + "kefu_panel/ExitButton");

                // A scroll command shows its text on the global scrolling bar and lights the red
                // dot. A top command shows its text as the top tip.
                game.Server.Operate("scroll Tournament at 8 pm");
                game.RunUntil(() => game.Label(ScrollTip) == "Tournament at 8 pm", 5, "the scrolling notice");
                Assert.True(game.Shows(Main + "RedSpriteGo"));
                game.Server.Operate("top Server restarts soon");
                game.RunUntil(() => game.Label(TopTip) == "Server restarts soon", 5, "the top notice");

                // One reward of 500 coins and 20 tickets: tickets show 20, coins 100500 as 10.05万,
                // and a top tip names the coins.
                game.Server.Operate("reward 500 coins 20 tickets");
                game.RunUntil(() => game.Label(Main + "CouponNumLabel") == "20", 5, "the tickets");
                Assert.Equal("10.05万", game.Label(Main + "CoinNumLabel"));
                game.RunUntil(() => game.Label(TopTip) == "Reward: 500 coins", 10, "the reward's tip");
            }
        }

        [Fact]
        public void J57_AMessageReachesTheServerAndItsReplyShows_AnEmptyOneOnlyShowsTheAlert()
        {
            using (var game = new Harness())
            {
                const string Service = Pop + "kefu_panel/";
                game.EnterLobby();
                game.Click(Main + "CustomServiceButton");
                game.Run(Harness.Dt);
                // Confirming an empty message shows only the alert. Single further down proves no
                // request was sent for it.
                game.Click(Service + "ConfirmButton");
                Assert.Equal("Please enter your message", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");

                game.Type(Service + "InpufInfo", "Where is my prize?");
                game.Click(Service + "ConfirmButton");
                game.RunUntil(() => game.Label(TopTip) == "Thanks for your message", 5, "the reply");
                Assert.Equal("Where is my prize?", game.Received<UserLeaveMessageReq>().Single().message);
            }
        }

        [Fact]
        public void J58_VibrationQualityAndVolumesAreKeptInSystemSettingsAcrossARestart()
        {
            using (var game = new Harness())
            {
                // The finally block puts the singleton back however the test ends, so later tests
                // in the process start from the same defaults.
                try
                {
                    string name = game.EnterLobby();
                    OpenSettings(game);
                    // The defaults read back as vibration on, quality slider 0 and both volumes 1.
                    Assert.Equal((true, 0f, 1f, 1f), SettingValues());
                    // The click flips vibration off, and Type sets each slider's value.
                    game.Click(Settings + "ZhendongToggle");
                    game.Type(Settings + "HuazhiSlider", "0.4");
                    game.Type(Settings + "YinxiaoSlider", "0.3");
                    game.Type(Settings + "YinLiangSlider", "0.6");
                    game.Click(Settings + "ExitButton");
                    // Leaving the panel writes SystemSettings.xml into the data directory, with
                    // quality level Good for the 0.4 typed.
                    Assert.Contains("<CurrentQualityLevel>Good</CurrentQualityLevel>", System.IO.File.ReadAllText(game.DataDir + "/SystemSettings.xml"));

                    // Resetting the singleton before the restart makes the values read afterwards
                    // come from the file alone.
                    FreshSettings();
                    game.Restart();
                    game.WaitForUpdate();
                    game.Click("LoginScene/StartGameButton");
                    game.RunUntil(() => game.Label(Main + "RoleNameLabel") == name, 10, "the lobby");
                    OpenSettings(game);
                    // Quality reads back as 0.5 rather than the typed 0.4, while vibration and
                    // both volumes come back as set.
                    Assert.Equal((false, 0.5f, 0.3f, 0.6f), SettingValues());

                    // Exiting asks for confirmation first, and OK sets the engine host's quit
                    // flag.
                    game.Click(Settings + "ExitGameButton");
                    Assert.Equal("Exit the game?", game.Label(Alert + "MessageLabel"));
                    game.Click(Alert + "OkButton");
                    Assert.True(EngineHost.QuitRequested);
                }
                finally
                {
                    FreshSettings();
                }
            }
        }

        /// <summary>
        /// Field names of the address panel, in the order the contact values are typed and read
        /// back.
        /// </summary>
        static readonly string[] ContactFields = { "Name", "Mobile", "Account", "Address", "Email" };

        // The girls' heart ranking from the lobby, then the girl's page.
        static void OpenGirl(Harness game, string girlId)
        {
            game.Click(Main + "GirlRankButton");
            // Waiting on her heart value reading "0" shows the ranking has loaded before her entry
            // is clicked. It also means she starts with no hearts.
            game.RunUntil(() => game.Label(Rank + "GirlContainer/" + girlId + "/down/heartvalue") == "0", 5, "the heart ranking");
            game.Click(Rank + "GirlContainer/" + girlId);
            game.Run(Harness.Dt);
        }

        static void OpenPrizes(Harness game)
        {
            game.Click(Main + "DuihuanButton");
            // Waits for the first prize tile, then one more frame before callers click inside the
            // panel.
            game.RunUntil(() => game.Shows(Change + "GiftGrid/ExchangeItem(Clone)"), 5, "the prizes");
            game.Run(Harness.Dt);
        }

        static void OpenSettings(Harness game)
        {
            game.Click(Main + "SettingBtn");
            game.Run(Harness.Dt);
        }

        static (bool, float, float, float) SettingValues()
        {
            // Values are read from the panel's UI components, not from the settings singleton, so
            // they show what the panel displays.
            return (Commands.Find(Settings + "ZhendongToggle").GetComponent<UIToggle>().value, Slider("HuazhiSlider"), Slider("YinxiaoSlider"), Slider("YinLiangSlider"));
        }

        static float Slider(string name)
        {
            return Commands.Find(Settings + name).GetComponent<UISlider>().value;
        }

        // The settings a new start of the program has before it reads SystemSettings.xml (the singleton lives on in the tests' process).
        static void FreshSettings()
        {
            // Sets vibration on, quality named "Fastest" and both volumes 1, which the panel shows
            // as the (true, 0, 1, 1) J58 first expects.
            SystemSettingManager s = SystemSettingManager.Instance;
            s.VibrateInGameTip = true;
            s.CurrentQualityLevel = "Fastest";
            s.YinXiaoVolum = s.BackGroundMusicVolum = 1f;
        }
    }
}
