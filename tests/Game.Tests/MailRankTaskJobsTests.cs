/*
 * Plays the lobby's reward features end to end: mail, rank lists, daily sign-in, tasks, sharing
 * and the gallery, plus a test that each reward is paid only once. Each test enters the lobby as a
 * new player and drives the server through its operator commands or extra peer connections. It
 * then clicks through the panels and waits with Until, which adds one frame after each condition
 * so that newly shown widgets have started. Labels reads the rows of a grid, and ExpectTip closes
 * every copy of an alert.
 */
using System;
using System.IO;
using System.Linq;
using Framework;
using Framework.OSAbstract;
using lobby;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J47 mail, J48 ranks, J49 daily sign-in, J50 tasks and level-up, J51 share, J52 show girls: from the lobby's buttons.
    [Collection("Engine")]
    public class MailRankTaskJobsTests
    {
        /// <summary>
        /// These are path prefixes for Commands lookups. Tasks is the daily task grid without a
        /// trailing slash, so child paths under it are built with a leading "/".
        /// </summary>
        const string Main = Harness.Lobby, Pop = Harness.LobbyPop, Alert = Harness.Alert,
            TopTip = Harness.TopTip,
            Mail = Pop + "mail_panel/", Detail = Mail + "Pop_panel/mail_detail_widget/", Rank = Pop + "rank_panel/",
            Info = Rank + "PopPanel/game_playerinfo_panel/", ShareBtn = Info + "right_widget/player_info_widget/Scroll View/Grid/info_widget/share_btn",
            Share = Info + "PopPanel/share_widget/", Sign = Pop + "sign_panel/", Tasks = Pop + "task_panel/EverydayTaskScrollview/grid",
            Girls = Pop + "paycity_showgirl_panel/";

        [Fact]
        public void J47_MailListTextAttachmentAndClearingOldMail_ANewMailAddsARowAndMarksTheButton()
        {
            using (var game = new Harness())
            {
                string me = game.EnterLobby();
                game.Run(1);   // the lobby's own mail count comes back first
                // The operator mail command takes the recipient, title, text and attachments
                // separated by "|". It is sent only after a second of clock, so the lobby's first
                // mail count is already in and cannot overwrite the new one.
                game.Server.Operate($"mail {me} | Welcome | Here are some coins | 5000 coins 10 diamonds 2 tickets");
                Until(game, () => game.Label(Main + "MailBtn/num_sprite/num_label") == "1", "the mail button's count");
                game.Click(Main + "MailBtn");
                Until(game, () => Labels(Mail + "MailGrid", "TitleLable").Length == 1, "the mail list");
                game.Server.Operate("mail all | Notice | Just text");
                // The second mail is addressed to all players and still reaches this one. It
                // arrives while the list is open and adds a row without the panel being reopened,
                // and the new row comes after the first.
                Until(game, () => Labels(Mail + "MailGrid", "TitleLable").Length == 2, "the new mail's row");
                Assert.Equal(new[] { "Welcome", "Notice" }, Labels(Mail + "MailGrid", "TitleLable"));
                Assert.Equal("2", game.Label(Main + "MailBtn/num_sprite/num_label"));

                game.Click(Mail + "MailGrid/mail_item");
                Until(game, () => game.Label(Detail + "mail_widget/top_award_widget/top_widget/award_context_label") == "Here are some coins", "the mail");
                // The attachment counts appear in the order the command listed them: coins,
                // diamonds, then tickets.
                Assert.Equal(new[] { "x5000", "x10", "x2" }, Labels(Detail + "mail_widget/top_award_widget/down_widget/award_scrollview/mail_attch_grid", "ItemCounts"));
                game.Click(Detail + "GetAttachmentButton");
                // Coin labels show units of ten thousand with two decimals. The starting 100,000
                // coins plus the 5,000 attached give 105,000, shown as 10.50万. The diamonds go
                // from 100 to 110 and the coupons from 0 to 2.
                Until(game, () => game.Label(Main + "CoinNumLabel") == "10.50万", "the coins");
                Assert.Equal(("110", "2"), (game.Label(Main + "DiamondNumLabel"), game.Label(Main + "CouponNumLabel")));
                // Opening and collecting the first mail leaves only the Notice counted as new.
                Until(game, () => game.Label(Main + "MailBtn/num_sprite/num_label") == "1", "one new mail left");

                game.Click(Detail + "ExitButton");
                // Clearing removes the collected Welcome mail and keeps the unread Notice, as the
                // list check after the tip shows.
                game.Click(Mail + "ClearButton");
                Until(game, () => game.Label(TopTip) == "Old mail cleared", "the clearing");
                Assert.Equal(new[] { "Notice" }, Labels(Mail + "MailGrid", "TitleLable"));
            }
        }

        [Fact]
        public void J48_RankListsShowTheKnownPlayersInTheServersOrder_OneClickedShows_TheSngListShowsTheConfigsRewards()
        {
            using (var game = new Harness())
            using (OtherPlayer(game, "device-a", false))
            using (OtherPlayer(game, "device-b", true))
            {
                // The two peers registered before this player, so they hold the first guest names
                // in order and this player ranks third.
                string me = game.EnterLobby();
                OpenRanks(game, "Guest10001");
                Assert.Equal(new[] { "Guest10001", "Guest10002", me }, RankNames());   // no exp yet: the earlier player first
                Assert.Equal("3", game.Label(Rank + "MyRankLabel"));

                game.Click(Rank + "tabs/CoinTab");
                Until(game, () => game.Label(Rank + "left_topwidget/playername_label") == "Guest10002", "the coin list");
                Assert.Equal(new[] { "Guest10002", "Guest10001", me }, RankNames());      // signed in: 1000 coins more
                // device-b's sign-in added 1,000 coins: 100,000 + 1,000 = 101,000, shown as
                // 10.10万.
                Assert.Equal("10.10万", game.Label(Row(0) + "dianshu_label"));

                // On the coin list, the second row is Guest10001. Clicking it moves the top-left
                // name label to that player and asks the server for the player's image info.
                game.Click(Row(1));
                Until(game, () => game.Label(Rank + "left_topwidget/playername_label") == "Guest10001", "the player clicked");
                Assert.Equal(GetRankListUserInfoReq.Type.USER_IMAGE, game.Received<GetRankListUserInfoReq>().Last().type);

                game.Click(Rank + "tabs/SngTab");
                Until(game, () => game.Shows(Row(0) + "lingjiang_button"), "the SNG list");
                game.Click(Row(0) + "lingjiang_button");
                game.Run(Harness.Dt);
                string top = Rank + "PopPanel/rank_award_panel/rank_award_background/center_wiget/top_wiget/item_panel/item_grid";
                // The first item in the award grid is left out by Skip(1), and only the four
                // counts after it are compared with the rewards from the config.
                Assert.Equal(new[] { "x100000", "x5", "x50", "x1000" }, Labels(top, "item_icon/item_count_label").Skip(1));
            }
        }

        [Fact]
        public void J49_SigningGivesTheDaysAwardFromTheSignConfig_TheSignPanelShowsTheDaysSigned()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                // A new player has signed no days, so the panel asks for seven more.
                OpenSignPanel(game, 7);
                Assert.Equal("1000 coins", game.Label(Sign + "days/day1/award_label"));
                game.Click(Sign + "SignButton");
                Until(game, () => game.Label(TopTip) == "Signed in", "the sign");
                Assert.Equal("10.10万", game.Label(Main + "CoinNumLabel"));
                Assert.Equal("x1000", game.Label(Sign + "Pop_panel/receive_award_panel/FristGridParent/award_item/wupin_label"));
                // After one sign, six days remain, and only day 1 shows its signed mark.
                Assert.Equal("Sign in 6 more days for the big prize", game.Label(Sign + "Notice1"));
                Assert.True(game.Shows(Sign + "days/day1/award_state_sprite"));
                Assert.False(game.Shows(Sign + "days/day2/award_state_sprite"));

                game.Click(Sign + "ExitButton");
                OpenSignPanel(game, 6);
                Assert.True(game.Shows(Sign + "days/day1/award_state_sprite"));
                // Reopening keeps day 1 marked and hides the sign button, because today has
                // already been signed.
                Assert.False(game.Shows(Sign + "SignButton"));
            }
        }

        [Fact]
        public void J50_HandsPlayedAtATableMoveTheTasks_EachTabShowsItsOwn_AFinishedTasksAwardIsTaken_ItsExpLevelsThePlayerUp()
        {
            using (var game = new Harness())
            {
                string me = game.EnterLobby();
                game.Click(Main + "TaskBtn");
                Until(game, () => Labels(Tasks, "InfoLabel").Length == 2, "the tasks");
                game.Click(Pop + "task_panel/EveryWeekTaskButton");
                // Switching to the weekly tab shows its single task and hides the daily grid's
                // rows, so the daily Labels call finds none.
                Assert.Equal(new[] { "Play 50 hands this week" }, Labels(Pop + "task_panel/EveryWeekTaskScrollview/grid", "InfoLabel"));
                Assert.Empty(Labels(Tasks, "InfoLabel"));
                game.Click(Pop + "task_panel/EveryDayTaskButton");
                game.Click(Pop + "task_panel/ExitButton");

                // Five hands at a beginner table, checked or called to the river (four turns a hand): the first won with aces, the
                // others lost to the bot's; then back to the lobby at the sixth.
                game.Server.StackDeck(TableJobsTests.PlayerHoldsAces);
                TableJobsTests.OpenRoomList(game);
                string root = TableJobsTests.Sit(game, 0, TableJobsTests.Aomen, me);
                // Each hand takes four of the player's turns, because the player checks or calls
                // through to the river. Twenty turns therefore make five hands.
                for (int turn = 0; turn < 20; turn++)
                {
                    game.RunUntil(() => game.Shows(root + "CoverButton"), 40, "the player's turn");
                    game.Click(root + (game.Shows(root + "FollowButton") ? "FollowButton" : "CheckUpCardButton"));
                    // After the last turn of each hand, the bot's aces are stacked for the next
                    // deal. Only the first hand uses the player's aces, which gives one win and
                    // four losses.
                    if (turn % 4 == 3) game.Server.StackDeck(TableJobsTests.BotHoldsAces);
                }
                // The sixth hand is entered and left at its first turn, which accounts for the 10
                // coins lost there.
                game.RunUntil(() => game.Shows(root + "CoverButton"), 40, "the player's turn");
                game.Click(root + "ExitRoomButton");
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Shows(Pop + "game_venue_panel/ExitButton"), 10, "the room list");
                // One frame lets the room list's exit button start before it is clicked.
                game.Run(Harness.Dt);
                game.Click(Pop + "game_venue_panel/ExitButton");
                Until(game, () => game.Label(Main + "TaskBtn/num_sprite/num_label") == "1", "the finished task's mark");
                game.Click(Main + "TaskBtn");
                Until(game, () => Labels(Tasks, "InfoLabel").Length == 2, "the tasks");
                Assert.Equal(new[] { "Play 5 hands", "Win 3 hands" }, Labels(Tasks, "InfoLabel"));
                // Labels skips inactive labels, so only one progress label is read: "Win 3 hands"
                // at 1/3, from the single won hand.
                Assert.Equal(new[] { "1/3" }, Labels(Tasks, "TaskProgress/progress_label"));

                game.Click(Tasks + "/task_award_item(Clone)/ReceiveAwardButton");
                Until(game, () => game.Label(Main + "LevelLabel") == "2", "the level-up");
                Assert.True(game.Shows("GlobalScene/global_scene_ui/LevelUp(Clone)"));
                // 100,000 + 20 − 80 − 10 + 1,000 = 100,930, shown as 10.09万.
                Assert.Equal("10.09万", game.Label(Main + "CoinNumLabel"));   // 20 won, 80 lost, 10 left in the sixth hand, 1000 awarded
                Assert.Equal(new[] { "x1000", "x100" }, Labels(Pop + "task_panel/receive_award_panel/FristGridParent", "wupin_label"));
                Assert.Equal(new[] { "Win 3 hands" }, Labels(Tasks, "InfoLabel"));
                // With the only finished task claimed, the task button's mark is hidden.
                Assert.False(game.Shows(Main + "TaskBtn/num_sprite"));
            }
        }

        [Fact]
        public void J51_ShareTheOwnInfoScreenshot_TheDeviceSaysSharedAndTheRewardDiamondsShow()
        {
            using (var game = new Harness())
            {
                OpenOwnInfo(game, game.EnterLobby());
                game.Click(ShareBtn);
                Until(game, () => game.Shows(Share + "diamond_sprite"), "the share with a reward left");
                // The info screenshot is written into the harness's data folder before any share
                // is chosen.
                Assert.True(File.Exists(Path.Combine(game.DataDir, "local_userinfo_pic0.png")));

                game.Click(Share + "bg_sprite/fb_btn");
                Until(game, () => game.Label(Alert + "MessageLabel") == "Shared! You got 10 diamonds.", "the reward");
                // The share reward raises the starting 100 diamonds to 110.
                Assert.Equal("110", game.Label(Main + "DiamondNumLabel"));
                UserShareReq share = game.Received<UserShareReq>().Single();
                Assert.Equal((UserShareReq.ShareType.ShareType_User_Info, UserShareReq.ShareChannel.ShareChannel_Facebook), (share.type, share.channel));
                // After the reward is taken, the diamond mark on the share button is hidden.
                Assert.False(game.Shows(ShareBtn + "/diamond_sprite"));
                game.Click(Alert + "OkButton");
            }
        }

        [Fact]
        public void J52_TheGalleryShowsEachGirlWithHerPhotoAndVideos_ALockedVideoShowsItsAlert()
        {
            using (var game = new Harness())
            {
                game.EnterLobby();
                game.Click(Main + "PaycityShowGirlButton");
                Until(game, () => game.Label(Girls + "GirlVideoCountLabel") == "1/3", "the first girl's videos");
                Assert.Equal(("Lily", "22", "Canada"), (game.Label(Girls + "GirlNameLabel"), game.Label(Girls + "GirlAgeLabel"), game.Label(Girls + "GirlAcountryLabel")));
                Assert.Equal("Loves poker nights and jazz.", game.Label(Girls + "GirlInfoLabel"));
                Assert.Equal(new[] { "Hello from Lily", "Lily at the beach", "Lily's dance" }, Labels(Girls + "VideoGridParent", "VideoInfoLabel"));
                Assert.Equal("gallery_background_yijiesuo", Commands.Find(Girls + "VideoGridParent/101/PlayOrLockSprite").GetComponent<UISprite>().spriteName);
                Until(game, () => Commands.Find(Girls + "GirlTexture").GetComponent<UITexture>().mainTexture != null, "the photo");

                game.Click(Girls + "VideoGridParent/101/PlayOrLockSprite");
                // Video 101 is checked by its sprite name, and clicking it raises no alert.
                Assert.False(game.Shows(Alert + "OkButton"));
                game.Click(Girls + "VideoGridParent/102/PlayOrLockSprite");
                // The locked video's alert is read straight after the click, with no frame
                // stepped, so the alert shows within the click itself.
                Assert.Equal("Not enough bottles to unlock this video", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");

                game.Click(Girls + "RightChooseButton");
                Until(game, () => game.Label(Girls + "GirlVideoCountLabel") == "1/2", "the next girl's videos");
                Assert.Equal("Mia", game.Label(Girls + "GirlNameLabel"));
                // Moving to the next girl sends no second id query; one request covers the
                // gallery.
                Assert.Single(game.Received<QueryShowGirlIDReq>());
            }
        }

        // The server gives each reward once: a second sign, task award or attachment taken on a double click gets its
        // refusal tip and nothing more, and a second share of the same kind gets no diamonds.
        [Fact]
        public void EachRewardIsGivenOnce_ASecondClaimGetsItsRefusal()
        {
            using (var game = new Harness())
            {
                string me = game.EnterLobby();
                OpenSignPanel(game, 7);
                game.Click(Sign + "SignButton");
                // Both clicks land in the same frame, before the server's reply, so the second
                // claim reaches the server and is refused there.
                game.Click(Sign + "SignButton");
                ExpectTip(game, "You have already signed in today");
                game.Click(Sign + "ExitButton");

                // Task progress is raised on the server directly, in place of played hands, and
                // the test waits until the task button's mark shows.
                game.Server.AddTaskProgress(me, 1, 5);
                Until(game, () => game.Shows(Main + "TaskBtn/num_sprite"), "the finished task");
                game.Click(Main + "TaskBtn");
                Until(game, () => Labels(Tasks, "InfoLabel").Length == 2, "the tasks");
                game.Click(Tasks + "/task_award_item(Clone)/ReceiveAwardButton");
                game.Click(Tasks + "/task_award_item(Clone)/ReceiveAwardButton");
                ExpectTip(game, "Award already claimed");
                game.Click(Pop + "task_panel/ExitButton");

                game.Server.Operate($"mail {me} | Welcome | Here are some coins | 5000 coins");
                Until(game, () => game.Shows(Main + "MailBtn/num_sprite"), "the new mail");
                game.Click(Main + "MailBtn");
                Until(game, () => game.Shows(Mail + "MailGrid/mail_item"), "the mail list");
                game.Click(Mail + "MailGrid/mail_item");
                // Any text in the mail's content label is enough to show that the detail has
                // loaded.
                Until(game, () => game.Label(Detail + "mail_widget/top_award_widget/top_widget/award_context_label") != null, "the mail");
                game.Click(Detail + "GetAttachmentButton");
                game.Click(Detail + "GetAttachmentButton");
                ExpectTip(game, "Failed to get the attachment");
                Assert.Equal("10.70万", game.Label(Main + "CoinNumLabel"));   // 1000 signed, 1000 for the task, 5000 by mail
                game.Click(Detail + "ExitButton");
                game.Click(Mail + "ExitButton");

                OpenOwnInfo(game, me);
                game.Click(ShareBtn);
                Until(game, () => game.Shows(Share + "bg_sprite/fb_btn"), "the share");
                game.Click(Share + "bg_sprite/fb_btn");
                Until(game, () => game.Label(Alert + "MessageLabel") == "Shared! You got 10 diamonds.", "the reward");
                game.Click(Alert + "OkButton");
                game.Click(Share + "bg_sprite/fb_btn");
                // A second share of the same kind is answered with the bare "Shared!" tip, and the
                // diamonds stay at 110.
                ExpectTip(game, "Shared!");
                Assert.Equal("110", game.Label(Main + "DiamondNumLabel"));
            }
        }

        // Waits for what the server's answer shows, and a frame more for new widgets to start.
        static void Until(Harness game, Func<bool> done, string what)
        {
            // Every wait here has a 5-second limit on the stepped clock, and then one frame more.
            game.RunUntil(done, 5, what);
            game.Run(Harness.Dt);
        }

        // Waits for the tip and closes it (a task award's refusal shows twice: the task panel and the lobby's handler each show it).
        static void ExpectTip(Harness game, string tip)
        {
            Until(game, () => game.Label(Alert + "MessageLabel") == tip, "the tip");
            // While the alert still shows the same text, the loop clicks OK and steps a frame.
            // Each copy of the tip is closed, and the loop stops at the first frame that shows
            // another message or none.
            for (; game.Label(Alert + "MessageLabel") == tip; game.Run(Harness.Dt)) game.Click(Alert + "OkButton");
        }

        // Another player on a connection of its own: a new guest, who signs in today if asked.
        static Peer OtherPlayer(Harness game, string device, bool signs)
        {
            var peer = new Peer(game, device);
            // The sign request is sent without reading its reply. It only has to reach the server
            // before the rank lists are fetched.
            if (signs) peer.Send(MsgID.MsgID_UserSignReq, new UserSignReq());
            return peer;
        }

        /// <summary>
        /// Rows are read from the first page of the rank list only.
        /// </summary>
        static string Row(int i) { return Rank + "RankPageScrollView/page_panel/page_000/page_0_item_" + i + "/"; }

        static string[] RankNames()
        {
            return Labels(Rank + "RankPageScrollView/page_panel/page_000", "player_name_label");
        }

        // The text of the active label at PATH under each active child of the object at PARENT.
        static string[] Labels(string parent, string path)
        {
            Transform t = Commands.Find(parent)?.transform;
            // A missing parent gives an empty array, so Length checks simply keep waiting while a
            // panel is still loading. Inactive children and inactive labels are both skipped.
            return t == null ? new string[0] : Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i)).Where(c => c.gameObject.activeInHierarchy)
                .Select(c => c.Find(path)).Where(l => l.gameObject.activeInHierarchy).Select(l => l.GetComponent<UILabel>().text).ToArray();
        }

        // Opens the sign panel from the task panel; it shows how many days are left to sign.
        static void OpenSignPanel(Harness game, int daysLeft)
        {
            game.Click(Main + "TaskBtn");
            game.Run(Harness.Dt);
            game.Click(Pop + "task_panel/SignButton");
            // Waiting on the days-left text confirms both that the panel is open and that the
            // server's sign state has arrived.
            Until(game, () => game.Label(Sign + "Notice1") == $"Sign in {daysLeft} more days for the big prize", "the sign panel");
        }

        // Opens the rank list and waits, as a person would, for its first player to show.
        static void OpenRanks(Harness game, string first)
        {
            game.Click(Main + "RankBtn");
            // The top-left name label shows the player selected on the list, so waiting for the
            // first player's name proves the list has loaded.
            Until(game, () => game.Label(Rank + "left_topwidget/playername_label") == first, "the rank list");
        }

        // The player's own row of the rank list (the only player) opens the player's info, with the share button.
        static void OpenOwnInfo(Harness game, string me)
        {
            OpenRanks(game, me);
            // When this player is the only one ranked, the first row is their own, and its view
            // button opens the info screen that carries the share button.
            game.Click(Row(0) + "chakanziliao_button");
            Until(game, () => game.Shows(ShareBtn), "the player's info");
        }
    }
}
