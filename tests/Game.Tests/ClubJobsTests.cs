using System.Linq;
using club;
using common;
using Player;
using MsgID = club.MsgID;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The club jobs as a person plays them (J27-J33), the other members being players on connections of their own.
    [Collection("Engine")]
    public class ClubJobsTests
    {
        const string Lobby = Harness.Lobby, Club = Harness.LobbyPop + "club_pannel/", List = Club + "club_widget/", Mine = Club + "club_mine_widget/",
            Members = Club + "club_memeber_widget/", Alert = "AlertManager/alert(Clone)/", TopTip = "GlobalScene/global_scene_ui/GlobalTopTipsMsgBox/MsgLabel",
            Create = List + "pop_panel/club_create_widget/", Page = List + "center/center/Scroll View/page_panel/page_00";
        const int ClubCard = 6;

        static string ListedClub(int page, int i) { return Page + page + "/page_" + page + "_item_" + i + "/club_name_label"; }

        static void GiveClubCard(Harness game, string name)
        {
            game.Server.User(name).packagedata.items.Add(new UserInfo.ItemData { itemid = ClubCard, count = 1 });
        }

        // Another player who creates a club with a club card the server gives.
        static Peer Master(Harness game, string device, string club)
        {
            var peer = new Peer(game, device);
            GiveClubCard(game, peer.Name);
            peer.Send(MsgID.MsgID_CreateClubReq, new CreateClubReq { clubname = club, clubimage = 1 });
            Assert.Equal(0, peer.Next<CreateClubAck>(MsgID.MsgID_CreateClubAck).result);
            return peer;
        }

        // Another player who applies to the named player's club.
        static Peer Applicant(Harness game, string device, string master)
        {
            var peer = new Peer(game, device);
            peer.Send(MsgID.MsgID_ApplyJoinClubReq, new ApplyJoinClubReq { clubid = game.Server.User(master).clubdata.id });
            Assert.Equal(0, peer.Next<ApplyJoinClubAck>(MsgID.MsgID_ApplyJoinClubAck).result);
            return peer;
        }

        static void OpenClubs(Harness game)
        {
            game.Click(Lobby + "WanghongButton");
            game.Run(Harness.Dt);
        }

        // Creates the player's club from the club list with a club card, its logo the next after the first; my club shows.
        static void CreateClub(Harness game, string me, string name)
        {
            GiveClubCard(game, me);
            game.Click(List + "bottom/center/club_creat_btn");
            game.Run(Harness.Dt);
            game.Type(Create + "center/club_name_content_label", name);
            game.Click(Create + "center/club_creat_next_btn");
            game.Click(Create + "club_creat_confirm_btn");
            game.RunUntil(() => game.Label(Mine + "center/left/club_mine_name_label") == name, 5, "my club");
        }

        static string Sprite(string path) { return Commands.Find(path).GetComponent<UISprite>().spriteName; }

        [Fact]
        public void J27_TheClubButtonListsTheServersClubsPageByPage_ASearchFindsOneByName_NoMatchShowsNotFound()
        {
            using (var game = new Harness())
            {
                string[] clubs = { "Spades", "Hearts", "Diamonds", "Clubs", "Jokers" };
                for (int i = 0; i < clubs.Length; i++) Master(game, "master-" + i, clubs[i]);
                game.EnterLobby();
                OpenClubs(game);
                game.RunUntil(() => game.Label(ListedClub(1, 0)) == "Jokers", 5, "the second page");
                Assert.Equal(clubs.Take(4), Enumerable.Range(0, 4).Select(i => game.Label(ListedClub(0, i))));
                Assert.Equal(new[] { (1, 4), (5, 4) }, game.Received<GetClubListReq>().Select(r => (r.beginpos, r.count)));
                Assert.Equal("Spades", game.Label(List + "left/top/club_logo/club_title_label"));

                game.Click(List + "bottom/right/club_search");
                game.Type(Club + "club_search_widget/club_search_input", "heart");
                game.Click(Club + "club_search_widget/club_search_btn");
                game.RunUntil(() => game.Label(ListedClub(0, 0)) == "Hearts", 5, "the club found");
                Assert.False(game.Shows(ListedClub(0, 1)));
                Assert.Equal("heart", game.Received<SearchClubReq>().Single().name);

                game.Click(List + "bottom/right/club_search");
                game.Type(Club + "club_search_widget/club_search_input", "queens");
                game.Click(Club + "club_search_widget/club_search_btn");
                game.RunUntil(() => game.Label(List + "center/center/club_not_found_label") == "Nothing found", 5, "not found");
                Assert.False(game.Shows(ListedClub(0, 0)));
            }
        }

        [Fact]
        public void J28_AnApplicationReachesTheMasterAndDisablesTheButton_AcceptedItBecomesMyClub()
        {
            using (var game = new Harness())
            {
                Peer master = Master(game, "master", "Spades");
                string me = game.EnterLobby();
                OpenClubs(game);
                game.RunUntil(() => game.Label(ListedClub(0, 0)) == "Spades", 5, "the club list");
                game.Click(List + "bottom/left/club_apply_btn");
                game.RunUntil(() => game.Label(TopTip) == "Application sent", 5, "the application sent");
                Assert.Equal("disabled: " + List + "bottom/left/club_apply_btn", Commands.Click(List + "bottom/left/club_apply_btn"));
                master.Next<ApplyJoinClubNtf>(MsgID.MsgID_ApplyJoinClubNtf);
                Assert.Equal(game.Server.User(master.Name).clubdata.id, game.Received<ApplyJoinClubReq>().Single().clubid);

                master.Send(MsgID.MsgID_AcceptClubMemberReq, new AcceptClubMemberReq { userid = game.Server.User(me).userid });
                game.RunUntil(() => game.Shows(List + "bottom/center/club_mine_btn"), 5, "the my-club button");
                Assert.False(game.Shows(List + "bottom/center/club_creat_btn"));
                Assert.Equal("Your club application was accepted", game.Label(Alert + "MessageLabel"));
                Assert.Equal(me, master.Next<AcceptClubMemberNtf>(MsgID.MsgID_AcceptClubMemberNtf).displayname);
                game.Click(Alert + "OkButton");

                game.Click(List + "bottom/center/club_mine_btn");
                game.RunUntil(() => game.Label(Mine + "bottom/top/club_mine_member_content_label") == "2/50", 5, "my club");
                Assert.Equal(("Spades", "Member"), (game.Label(Mine + "center/left/club_mine_name_label"), game.Label(Mine + "bottom/bottom/club_my_title_content_label")));
            }
        }

        [Fact]
        public void J29_ANamedClubWithItsLogoIsCreatedAsTheirsWithOneMember_ANameOver16IsRefused()
        {
            using (var game = new Harness())
            {
                string me = game.EnterLobby();
                GiveClubCard(game, me);
                game.Click(Lobby + "TexaspokerSelectBtn");
                game.Run(Harness.Dt);
                game.Click(Harness.LobbyPop + "texaspoker_select_panel/ClubButton");
                game.Run(Harness.Dt);
                game.Click(List + "bottom/center/club_creat_btn");
                game.Run(Harness.Dt);
                Assert.Equal("Creating a club needs [ffff33]1 club card[ffffff]", game.Label(Create + "club_creat_rule_label"));
                game.Type(Create + "center/club_name_content_label", "TheSeventeenChars");
                game.Click(Create + "club_creat_confirm_btn");
                Assert.Equal("A club name has 1 to 16 characters.\r\nPlease try another.", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                Assert.Empty(game.Received<CreateClubReq>());

                game.Type(Create + "center/club_name_content_label", "SixteenCharsLong");
                game.Click(Create + "center/club_creat_next_btn");
                game.Click(Create + "center/club_creat_next_btn");
                Assert.Equal("club_icon_3", Sprite(Create + "center/club_logo_sprite"));
                game.Click(Create + "club_creat_confirm_btn");
                game.RunUntil(() => game.Label(Mine + "bottom/top/club_mine_member_content_label") == "1/50", 5, "my club");
                Assert.Equal("Club created!", game.Label(TopTip));
                Assert.Equal(("SixteenCharsLong", "President", me), (game.Label(Mine + "center/left/club_mine_name_label"),
                    game.Label(Mine + "bottom/bottom/club_my_title_content_label"), game.Label(Mine + "bottom/top/club_mine_founder_content_label")));
                Assert.Equal("club_icon_3", Sprite(Mine + "center/left/club_mine_logo_sprite"));
                Assert.Equal(3, game.Received<CreateClubReq>().Single().clubimage);
                Assert.Empty(game.Server.User(me).packagedata.items.Where(i => i.itemid == ClubCard));
            }
        }
    }
}
