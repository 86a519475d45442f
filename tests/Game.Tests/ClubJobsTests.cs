/*
 * Drives the client's club screens through a Harness that clicks, types and waits on scene paths,
 * while the other players are Peer connections that send club requests straight to the server the
 * harness runs. The helpers build those paths from the shared constants and chain into steps: a
 * peer becomes a master or an applicant by messages alone, while the player opens the club list,
 * creates a club, applies, is accepted or accepts an applicant through the screens. Each test owns
 * a fresh Harness in a using block, and checks both what the screens show (labels, sprites,
 * disabled buttons) and what the server recorded: the requests it received and the users' club,
 * coin and item data. Joining the xunit "Engine" collection keeps these tests from running in
 * parallel with the other tests of that collection.
 */
using System.Linq;
using club;
using common;
using Player;
using UnityEngine;
using Xunit;
using MsgID = club.MsgID;

namespace Game.Tests
{
    // The club jobs as a person plays them (J27-J33), the other members being players on connections of their own.
    [Collection("Engine")]
    public class ClubJobsTests
    {
        /// <summary>
        /// Every path below nests under Club, so the strings must match the scene's object names
        /// exactly, spelling included; renaming or moving a widget in the scene breaks every path
        /// built on it.
        /// </summary>
        internal const string Lobby = Harness.Lobby, Club = Harness.LobbyPop + "club_pannel/", List = Club + "club_widget/", Mine = Club + "club_mine_widget/",
            Members = Club + "club_memeber_widget/", Alert = Harness.Alert, TopTip = Harness.TopTip,
            Create = List + "pop_panel/club_create_widget/", Page = List + "center/center/Scroll View/page_panel/page_00",
            ApplyList = Members + "pop_panel/club_member_apply_list/", Manage = Mine + "center/right/club_mine_member_manage_btn";
        /// <summary>
        /// The item id the server counts as a club card: GiveClubCard adds one to a package, and
        /// J29 checks that creating a club takes it away again.
        /// </summary>
        const int ClubCard = 6;

        /// <summary>
        /// Page ends in "page_00", so the page number is appended to it: ListedClub(1, 0) gives
        /// ".../page_001/page_1_item_0/club_name_label", the first club on the second page.
        /// </summary>
        static string ListedClub(int page, int i) { return Page + page + "/page_" + page + "_item_" + i + "/club_name_label"; }

        static void GiveClubCard(Harness game, string name)
        {
            // Writes straight into the server's copy of the user's package, not through a message,
            // so the card exists only on the server and counts when the create request reaches it.
            game.Server.User(name).packagedata.items.Add(new UserInfo.ItemData { itemid = ClubCard, count = 1 });
        }

        // Another player who creates a club with a club card the server gives.
        internal static Peer Master(Harness game, string device, string club)
        {
            // The card goes onto the peer's own user before the create request, and the ack's
            // result must be 0; the returned peer is later used to accept, kick or dismiss as the
            // club's master.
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
            // Reads the club id from the master's server data, so the named player must already
            // own a club; the ack's result must be 0 for the application to count.
            peer.Send(MsgID.MsgID_ApplyJoinClubReq, new ApplyJoinClubReq { clubid = game.Server.User(master).clubdata.id });
            Assert.Equal(0, peer.Next<ApplyJoinClubAck>(MsgID.MsgID_ApplyJoinClubAck).result);
            return peer;
        }

        // Opens the club list from the lobby, and waits for the first club listed, if one is named.
        static void OpenClubs(Harness game, string first = null)
        {
            game.Click(Lobby + "WanghongButton");
            // One frame lets the list open; with no club named, nothing waits for the server's
            // answer, and callers that need the list filled wait for it themselves.
            game.Run(Harness.Dt);
            // The wait gives up after 5 and reports "the club list", so a first club that never
            // shows fails the test here.
            if (first != null) game.RunUntil(() => game.Label(ListedClub(0, 0)) == first, 5, "the club list");
        }

        // Creates the player's club from the club list with a club card, its logo the next after the first; my club shows.
        static void CreateClub(Harness game, string me, string name)
        {
            // The card is given only now, so a player who never creates a club through this helper
            // has no card.
            GiveClubCard(game, me);
            game.Click(List + "bottom/center/club_creat_btn");
            game.Run(Harness.Dt);
            game.Type(Create + "center/club_name_content_label", name);
            // One click on next moves the logo from the first to the second, so the club is
            // created with club_icon_2, as J31 later checks.
            game.Click(Create + "center/club_creat_next_btn");
            game.Click(Create + "club_creat_confirm_btn");
            // The name on my club's screen only appears once the server has answered the create,
            // so this wait covers the round trip.
            game.RunUntil(() => game.Label(Mine + "center/left/club_mine_name_label") == name, 5, "my club");
        }

        // A new player who creates the club "Aces" from the lobby, and is in my club; returns the player's name.
        static string EnterWithAClub(Harness game)
        {
            string me = game.EnterLobby();
            OpenClubs(game);
            CreateClub(game, me, "Aces");
            return me;
        }

        /// <summary>
        /// Returns the sprite name the UISprite at that path currently shows, which is how the
        /// tests read a club logo.
        /// </summary>
        static string Sprite(string path) { return Commands.Find(path).GetComponent<UISprite>().spriteName; }

        /// <summary>
        /// The bracketed index picks among the cloned rows that share one name, 0 being the first;
        /// in J32 row 0 is the master and row 1 the member.
        /// </summary>
        static string MemberRow(int i) { return Members + "right/center/scrollview_widget/grid/member_list_item(Clone)[" + i + "]/"; }
        static string ApplicantRow(int i) { return ApplyList + "scrollview_widget/grid/member_list_item(Clone)[" + i + "]/"; }

        // Applies to the club the list shows first.
        static void Apply(Harness game)
        {
            game.Click(List + "bottom/left/club_apply_btn");
            // The top tip is the client's own confirmation; waiting for it means the application
            // has gone out before the caller goes on.
            game.RunUntil(() => game.Label(TopTip) == "Application sent", 5, "the application sent");
        }

        // The club's master accepts the player's application: the list's button to my club shows.
        static void Accepted(Harness game, Peer master, string me)
        {
            // The master accepts over its own connection, and the player's client only learns of
            // it from the server, so the wait is on the my-club button in the list.
            master.Send(MsgID.MsgID_AcceptClubMemberReq, new AcceptClubMemberReq { userid = game.Server.User(me).userid });
            // The acceptance also opens an alert that stays up; callers click its OK before
            // touching the list again.
            game.RunUntil(() => game.Shows(List + "bottom/center/club_mine_btn"), 5, "the my-club button");
        }

        // A new player who applies to the first club listed, the master's, and is accepted; returns the player's name.
        internal static string EnterAsMember(Harness game, Peer master, string club)
        {
            string me = game.EnterLobby();
            OpenClubs(game, club);
            // Apply targets the first club listed, which OpenClubs has just waited for by name.
            Apply(game);
            // Leaves the acceptance alert open, which J31 and the last test dismiss right after
            // calling this.
            Accepted(game, master, me);
            return me;
        }

        // From my club, the master opens the members and their applicants.
        static void OpenApplicants(Harness game)
        {
            game.Click(Mine + "center/right/club_mine_member_list_btn");
            // The members must show before the apply button is clicked, or the click would land on
            // a list still loading.
            game.RunUntil(() => game.Shows(MemberRow(0)), 5, "the members");
            game.Click(Members + "right/top/club_member_apply_btn");
            // Waits for applicant row 0, so at least one application must be pending, or this wait
            // fails.
            game.RunUntil(() => game.Shows(ApplicantRow(0)), 5, "the applicants");
        }

        // The master accepts the one applicant from the members' applicant list, and goes back to my club.
        static void AcceptTheApplicant(Harness game)
        {
            // Assumes exactly one applicant, in row 0, and a club of one member before the accept.
            OpenApplicants(game);
            game.Click(ApplicantRow(0) + "accept_btn");
            // Member row 1 showing means the club went from one member to two.
            game.RunUntil(() => game.Shows(MemberRow(1)), 5, "the new member");
            // The applicant list is closed before going back, so the back button is clicked on the
            // members widget again.
            game.Click(ApplyList + "close_btn");
            game.Click(Members + "club_mine_back_btn");
            game.Run(Harness.Dt);
        }

        [Fact]
        public void J27_TheClubButtonListsTheServersClubsPageByPage_ASearchFindsOneByName_NoMatchShowsNotFound()
        {
            using (var game = new Harness())
            {
                string[] clubs = { "Spades", "Hearts", "Diamonds", "Clubs", "Jokers" };
                // Five masters each create one club, in this order, so the list holds five clubs.
                for (int i = 0; i < clubs.Length; i++) Master(game, "master-" + i, clubs[i]);
                game.EnterLobby();
                OpenClubs(game);
                // Pages hold four clubs each, so the fifth, "Jokers", is the first item of the
                // second page.
                game.RunUntil(() => game.Label(ListedClub(1, 0)) == "Jokers", 5, "the second page");
                // The first page lists the first four clubs in the order they were created.
                Assert.Equal(clubs.Take(4), Enumerable.Range(0, 4).Select(i => game.Label(ListedClub(0, i))));
                // The client asked for the list in two pages, from positions 1 and 5, four clubs
                // each.
                Assert.Equal(new[] { (1, 4), (5, 4) }, game.Received<GetClubListReq>().Select(r => (r.beginpos, r.count)));
                // The panel on the left shows the first club listed, "Spades", until another is
                // picked.
                Assert.Equal("Spades", game.Label(List + "left/top/club_logo/club_title_label"));

                game.Click(List + "bottom/right/club_search");
                game.Type(Club + "club_search_widget/club_search_input", "heart");
                game.Click(Club + "club_search_widget/club_search_btn");
                // The search text "heart" is lower case, and still finds the single club "Hearts".
                game.RunUntil(() => game.Label(ListedClub(0, 0)) == "Hearts", 5, "the club found");
                Assert.False(game.Shows(ListedClub(0, 1)));
                // The request carries the text exactly as typed.
                Assert.Equal("heart", game.Received<SearchClubReq>().Single().name);

                game.Click(List + "bottom/right/club_search");
                game.Type(Club + "club_search_widget/club_search_input", "queens");
                game.Click(Club + "club_search_widget/club_search_btn");
                // A name matching no club replaces the list with the not-found label and leaves no
                // row shown.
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
                OpenClubs(game, "Spades");
                Apply(game);
                // Commands.Click answers "disabled: " and the path for a button that cannot be
                // clicked, so the application turned the apply button off.
                Assert.Equal("disabled: " + List + "bottom/left/club_apply_btn", Commands.Click(List + "bottom/left/club_apply_btn"));
                // The master's connection must be told of the application.
                master.Next<ApplyJoinClubNtf>(MsgID.MsgID_ApplyJoinClubNtf);
                // Exactly one application went out, and to the master's club.
                Assert.Equal(game.Server.User(master.Name).clubdata.id, game.Received<ApplyJoinClubReq>().Single().clubid);

                Accepted(game, master, me);
                // Once the player is in a club, the list hides the create button.
                Assert.False(game.Shows(List + "bottom/center/club_creat_btn"));
                Assert.Equal("Your club application was accepted", game.Label(Alert + "MessageLabel"));
                // The master is told the new member's display name.
                Assert.Equal(me, master.Next<AcceptClubMemberNtf>(MsgID.MsgID_AcceptClubMemberNtf).displayname);
                game.Click(Alert + "OkButton");

                game.Click(List + "bottom/center/club_mine_btn");
                // The member count reads "2/50": the master and the player.
                game.RunUntil(() => game.Label(Mine + "bottom/top/club_mine_member_content_label") == "2/50", 5, "my club");
                // The player's title in the club is "Member", not the master's.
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
                // A second way in: the club button on the Texas poker selection panel opens the
                // same club list.
                game.Click(Harness.LobbyPop + "texaspoker_select_panel/ClubButton");
                game.Run(Harness.Dt);
                game.Click(List + "bottom/center/club_creat_btn");
                game.Run(Harness.Dt);
                Assert.Equal("Creating a club needs [ffff33]1 club card[ffffff]", game.Label(Create + "club_creat_rule_label"));
                // "TheSeventeenChars" has 17 characters, one over the limit.
                game.Type(Create + "center/club_name_content_label", "TheSeventeenChars");
                game.Click(Create + "club_creat_confirm_btn");
                Assert.Equal("A club name has 1 to 16 characters.\r\nPlease try another.", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                // The long name is refused by the client before any create request is sent.
                Assert.Empty(game.Received<CreateClubReq>());

                // "SixteenCharsLong" has exactly 16 characters, so the limit itself is allowed.
                game.Type(Create + "center/club_name_content_label", "SixteenCharsLong");
                game.Click(Create + "center/club_creat_next_btn");
                // Two clicks on next move the logo from club_icon_1 to club_icon_3.
                game.Click(Create + "center/club_creat_next_btn");
                Assert.Equal("club_icon_3", Sprite(Create + "center/club_logo_sprite"));
                game.Click(Create + "club_creat_confirm_btn");
                // Member count "1/50": the creator alone.
                game.RunUntil(() => game.Label(Mine + "bottom/top/club_mine_member_content_label") == "1/50", 5, "my club");
                Assert.Equal("Club created!", game.Label(TopTip));
                Assert.Equal(("SixteenCharsLong", "President", me), (game.Label(Mine + "center/left/club_mine_name_label"),
                    game.Label(Mine + "bottom/bottom/club_my_title_content_label"), game.Label(Mine + "bottom/top/club_mine_founder_content_label")));
                Assert.Equal("club_icon_3", Sprite(Mine + "center/left/club_mine_logo_sprite"));
                // The logo chosen is sent as its number, 3.
                Assert.Equal(3, game.Received<CreateClubReq>().Single().clubimage);
                // Creating the club took the one card from the server's package.
                Assert.DoesNotContain(game.Server.User(me).packagedata.items, i => i.itemid == ClubCard);
            }
        }

        [Fact]
        public void J30_MyClubShowsItsInfoAndTheApplicationsBadge_ItsSignInAwardsOnceADay()
        {
            // The badge sits on the member list button and shows only while an application waits.
            const string Badge = Mine + "center/right/club_mine_member_list_btn/club_new_apply_sprite", SignIn = Mine + "center/right/club_mine_sign_btn";
            using (var game = new Harness())
            {
                string me = EnterWithAClub(game);
                Assert.False(game.Shows(Badge));
                Assert.Equal(("1/50", "No notice yet", ""), (game.Label(Mine + "bottom/top/club_mine_member_content_label"),
                    game.Label(Mine + "center/center/club_no_notice_label"), game.Label(Mine + "center/center/club_mine_notice_content_label")));
                // The application comes from another connection, and the server's notice to the
                // player turns the badge on.
                Applicant(game, "applicant", me);
                game.RunUntil(() => game.Shows(Badge), 5, "the badge");

                game.Click(SignIn);
                game.RunUntil(() => game.Label(TopTip) == "Signed in to the club", 5, "the sign-in");
                // The sign-in awards 1000 coins, shown as "x1000" in the award panel.
                Assert.Equal("x1000", game.Label(Mine + "pop_panel/receive_award_panel/FristGridParent/award_item/wupin_label"));
                // The server's coin count grows by the 1000: 101000.
                Assert.Equal(101000, game.Server.User(me).currencydata.coin);
                // One sign-in a day, so the button is disabled straight after.
                Assert.Equal("disabled: " + SignIn, Commands.Click(SignIn));
                game.Click(Mine + "pop_panel/receive_award_panel/SureButton");

                // Back in the lobby and in again the same day: a sign-in before my club's answer came is refused.
                game.Click(Mine + "top/club_mine_back_btn");
                game.Click(List + "top/club_back_btn");
                game.Run(Harness.Dt);
                // The lobby shows the coins in units of 万, ten thousand each: 101000 / 10000 =
                // 10.1, shown as "10.10万".
                Assert.Equal("10.10万", game.Label(Lobby + "CoinNumLabel"));
                OpenClubs(game);
                game.Click(List + "bottom/center/club_mine_btn");
                game.Click(SignIn);
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Club sign-in failed", 5, "the refusal");
                game.Click(Alert + "OkButton");
                // The refused sign-in gave no coins: still 101000.
                Assert.Equal(101000, game.Server.User(me).currencydata.coin);
                Assert.Equal("disabled: " + SignIn, Commands.Click(SignIn));
                // The application is still waiting, so the badge shows again once my club's answer
                // arrives.
                game.RunUntil(() => game.Shows(Badge), 5, "the badge of the application waiting");
            }
        }

        [Fact]
        public void J31_AMemberQuits_TheMasterEditsTheBulletinAndLogoThenDismisses_TheOthersAreToldAndTheListsShowIt()
        {
            // A plain member's manage button opens the normal widget, with only a way out; the
            // master's opens the manager widget, with the bulletin, the logo and the dismissal.
            const string Normal = Mine + "pop_panel/club_manage_normal_widget/", Manager = Mine + "pop_panel/club_manage_manager_widget/";
            using (var game = new Harness())
            {
                Peer master = Master(game, "master", "Spades");
                string me = EnterAsMember(game, master, "Spades");
                // Dismisses the acceptance alert EnterAsMember left open.
                game.Click(Alert + "OkButton");
                game.Click(List + "bottom/center/club_mine_btn");
                game.RunUntil(() => game.Label(Mine + "bottom/top/club_mine_member_content_label") == "2/50", 5, "my club");
                game.Click(Manage);
                game.Click(Normal + "club_manage_exit_btn");
                // Leaving asks first; nothing is sent until OK is clicked.
                Assert.Equal("Leave the club?\r\nYou can join another club later.", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You left the club", 5, "the quit");
                game.Click(Alert + "OkButton");
                // The master is told which member left.
                Assert.Equal(me, master.Next<QuitClubNtf>(MsgID.MsgID_QuitClubNtf).displayname);
                // Back in the list, Spades has one member again: "1/50".
                game.RunUntil(() => game.Label(Page + "0/page_0_item_0/club_member_num_label") == "1/50", 5, "the list after quitting");
                // Out of a club, the player may create one again.
                Assert.True(game.Shows(List + "bottom/center/club_creat_btn"));

                // CreateClub gives the card, and its single next click picks club_icon_2, which
                // the manager widget shows below.
                CreateClub(game, me, "Aces");
                Peer member = Applicant(game, "member", me);
                AcceptTheApplicant(game);
                game.Click(Manage);
                // The manager widget opens on the club's logo, club_icon_2.
                Assert.Equal("club_icon_2", Sprite(Manager + "right/club_logo_sprite"));
                game.Type(Manager + "right/scrollview/club_notice_label", "Games on Friday");
                // One next click moves it to club_icon_3.
                game.Click(Manager + "right/club_manage_next_btn");
                game.Click(Manager + "club_manage_confirm_btn");
                // The bulletin replaces the "No notice yet" label once the server has answered.
                game.RunUntil(() => game.Label(Mine + "center/center/club_mine_notice_content_label") == "Games on Friday", 5, "the new bulletin");
                Assert.False(game.Shows(Mine + "center/center/club_no_notice_label"));
                Assert.Equal("club_icon_3", Sprite(Mine + "center/left/club_mine_logo_sprite"));
                // The member asks the server for the club over its own connection, so the check is
                // on what the server kept, not on the master's screen.
                member.Send(MsgID.MsgID_GetMyClubReq, new GetMyClubReq());
                ClubData seen = member.Next<GetMyClubAck>(MsgID.MsgID_GetMyClubAck).club.club;
                Assert.Equal(("Games on Friday", 3), (seen.bulletin, seen.image));

                game.Click(Manage);
                game.Click(Manager + "right/club_manage_exit_btn");
                // Dismissing asks first; nothing is sent until OK is clicked.
                Assert.Equal("Dismiss the club?\r\nThis cannot be undone.", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                // The dismissed club "Aces" leaves the list, leaving only "Spades".
                game.RunUntil(() => game.Label(ListedClub(0, 0)) == "Spades" && !game.Shows(ListedClub(0, 1)), 5, "the list after dismissing");
                // The member is told of the dismissal.
                member.Next<DismissClubNtf>(MsgID.MsgID_DismissClubNtf);
                Assert.True(game.Shows(List + "bottom/center/club_creat_btn"));
            }
        }

        [Fact]
        public void J32_TheMembersWithTheirDuties_AMembersDetailsAndOutfitBought_TheMasterKicksThemAndTheyAreTold()
        {
            // Kick is the confirmation panel that opens from a row's kick button; Cart is the
            // widget that opens to buy the member's outfit.
            const string Kick = Members + "pop_panel/club_kick_panel/receive_award_widget/", Cart = Members + "pop_panel/shopping_cart_widget/";
            using (var game = new Harness())
            {
                string me = EnterWithAClub(game);
                Peer member = Applicant(game, "member", me);
                AcceptTheApplicant(game);
                int top = PlayerInfoManager.Instance.UserInfo.ismale ? 100005 : 130005;   // the shop's top for the player's sex
                // The member wears the top in the server's data, so the member's details show an
                // outfit with something to buy.
                game.Server.User(member.Name).imagedata.wearitems.Add(new UserInfo.ImageData.WearItem { pos = 12, direction = 1, itemid = top, leftseconds = -1 });

                game.Click(Mine + "center/right/club_mine_member_list_btn");
                // The details panel opens on the master, and the second member row must be filled
                // before the rows are read.
                game.RunUntil(() => game.Label(MemberRow(1) + "name_label") == member.Name && game.Label(Members + "left_bottom/member_name_label") == me,
                    5, "the members and the master's details");
                // Rows list the members with their duties, the master first as "President".
                Assert.Equal(new[] { (me, "President"), (member.Name, "Member") },
                    new[] { 0, 1 }.Select(i => (game.Label(MemberRow(i) + "name_label"), game.Label(MemberRow(i) + "duty_label"))));
                Assert.Equal("President", game.Label(Members + "left_bottom/member_title_label"));
                game.Click(MemberRow(1));
                game.RunUntil(() => game.Label(Members + "left_bottom/member_name_label") == member.Name, 5, "the member's details");
                Assert.Equal("Member", game.Label(Members + "left_bottom/member_title_label"));
                // Member info was asked for more than once, first for the master then for the
                // member clicked, so the last request must name the member.
                Assert.Equal(game.Server.User(member.Name).userid, game.Received<GetClubMemberInfoReq>().Last().userid);

                game.Click(Members + "left/one_key_buy_btn");
                game.RunUntil(() => game.Shows(Cart + "SettleAccountsButton"), 5, "the cart");
                game.Run(Harness.Dt);
                game.Click(Cart + "SettleAccountsButton");
                // The player starts with 100000 coins, so a count below that means the purchase
                // went through.
                game.RunUntil(() => game.Server.User(me).currencydata.coin < 100000, 5, "the outfit bought");
                // The client checks the purchase for the member's top alone before buying it.
                Assert.Equal(new[] { top }, game.Received<lobby.CheckUserBuyItemReq>().Single().items);
                Assert.Equal(top, game.Received<lobby.BuyItemReq>().Single().items.Single().itemid);

                game.Click(Members + "right/top/club_member_manage_btn");
                game.Run(Harness.Dt);
                // Row 1 of the manage list is the member; row 0 is the master.
                game.Click(Members + "pop_panel/club_member_manager_widget/scrollview_widget/grid/member_list_item(Clone)[1]/kick_btn");
                // The confirmation names the member to be kicked.
                Assert.Equal(member.Name, game.Label(Kick + "center_widget/name_label"));
                game.Click(Kick + "down_widget/ok_btn");
                // The member is told, with the member's own user id.
                Assert.Equal(game.Server.User(member.Name).userid, member.Next<KickoutClubMemberNtf>(MsgID.MsgID_KickoutClubMemberNtf).userid);
                // The server no longer has a club for the member.
                Assert.Null(game.Server.User(member.Name).clubdata);
            }
        }

        [Fact]
        public void J33_TheMasterSeesTheApplicantsAndTheirDetails_AcceptingAddsAMember_RefusingRemovesTheApplication()
        {
            // Badge is the counter of new applications on the members' apply button; Info is the
            // player-details panel that clicking an applicant opens.
            const string Badge = Members + "right/top/club_member_apply_btn/club_member_new_sprite/", Info = Members + "pop_panel/game_playerinfo_panel/";
            using (var game = new Harness())
            {
                string me = EnterWithAClub(game);
                // Two applications, first and then second, listed in that order.
                Peer first = Applicant(game, "first", me), second = Applicant(game, "second", me);
                OpenApplicants(game);
                game.RunUntil(() => game.Label(ApplicantRow(1) + "name_label") == second.Name, 5, "both applicants");
                Assert.Equal(first.Name, game.Label(ApplicantRow(0) + "name_label"));
                // The badge counts the two applications waiting.
                Assert.Equal("2", game.Label(Badge + "club_member_new_label"));

                game.Click(ApplicantRow(0));
                game.RunUntil(() => game.Label(Info + "RightNameLabel") == first.Name, 5, "the applicant's details");
                // Clicking an applicant asked the server once for that applicant's details.
                Assert.Equal(game.Server.User(first.Name).userid, game.Received<GetApplicationUserInfoReq>().Single().userid);
                game.Click(Info + "CloseButton");

                game.Click(ApplicantRow(0) + "accept_btn");
                // The accepted applicant becomes member row 1, after the master.
                game.RunUntil(() => game.Label(MemberRow(1) + "name_label") == first.Name, 5, "the new member");
                // The accepted applicant leaves the applicant list, moving the second up to row 0.
                game.RunUntil(() => game.Label(ApplicantRow(0) + "name_label") == second.Name && !game.Shows(ApplicantRow(1)), 5, "one applicant left");
                // The accepted player is told the club's name.
                Assert.Equal("Aces", first.Next<AcceptClubMemberNtf>(MsgID.MsgID_AcceptClubMemberNtf).clubname);
                Assert.Equal("Member", game.Label(MemberRow(1) + "duty_label"));

                game.Click(ApplicantRow(0) + "refuse_btn");
                // With the last application refused, both the applicant rows and the badge go.
                game.RunUntil(() => !game.Shows(ApplicantRow(0)) && !game.Shows(Badge), 5, "no applicant left");
                Assert.Equal(game.Server.User(second.Name).userid, game.Received<RefuseClubMemberReq>().Single().userid);
                // The refused player has no club on the server.
                Assert.Null(game.Server.User(second.Name).clubdata);
                // Asks for the first four clubs as the refused player; the answer's userclubs list
                // must be empty.
                second.Send(MsgID.MsgID_GetClubListReq, new GetClubListReq { beginpos = 1, count = 4 });
                Assert.Empty(second.Next<GetClubListAck>(MsgID.MsgID_GetClubListAck).userclubs);
            }
        }

        [Fact]
        public void WithoutAClubCardNoClubIsCreated_AClubAppliedToCannotBeAppliedToAgain()
        {
            using (var game = new Harness())
            {
                // Another player's club, so the list has a club to apply to.
                Master(game, "master", "Spades");
                string me = game.EnterLobby();
                OpenClubs(game, "Spades");
                // The player has no club card, as no card was given.
                game.Click(List + "bottom/center/club_creat_btn");
                game.Run(Harness.Dt);
                game.Type(Create + "center/club_name_content_label", "Aces");
                game.Click(Create + "club_creat_confirm_btn");
                // Without the card the create is refused, and the player stays without a club.
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You need a club card", 5, "the refusal");
                game.Click(Alert + "OkButton");
                Assert.Null(game.Server.User(me).clubdata);
                Assert.True(game.Shows(List + "bottom/center/club_creat_btn"));

                // Applies to Spades, the first club listed.
                Apply(game);
                game.Click(List + "top/club_back_btn");
                game.Run(Harness.Dt);
                // Leaving the list and opening it again must not enable the apply button again.
                OpenClubs(game, "Spades");
                Assert.Equal("disabled: " + List + "bottom/left/club_apply_btn", Commands.Click(List + "bottom/left/club_apply_btn"));
                // Only one application was ever sent.
                Assert.Single(game.Received<ApplyJoinClubReq>());
            }
        }

        [Fact]
        public void AMemberKickedOutOrWhoseClubIsDismissedGoesBackToTheClubList_AnotherMemberKickedOutLeavesThemInTheirClub()
        {
            using (var game = new Harness())
            {
                // Two clubs, Spades listed first and Hearts second.
                Peer spades = Master(game, "spades", "Spades"), hearts = Master(game, "hearts", "Hearts");
                string me = game.EnterLobby();
                int spadesId = game.Server.User(spades.Name).clubdata.id;
                OpenClubs(game);
                // Waits for both clubs, since the player later selects Hearts from the second
                // item.
                game.RunUntil(() => game.Label(ListedClub(0, 1)) == "Hearts", 5, "the club list");
                Apply(game);
                Accepted(game, spades, me);
                game.Click(Alert + "OkButton");
                Peer other = Applicant(game, "other", spades.Name);
                // The other member is accepted and then kicked at once, by the master's
                // connection.
                spades.Send(MsgID.MsgID_AcceptClubMemberReq, new AcceptClubMemberReq { userid = game.Server.User(other.Name).userid });
                spades.Send(MsgID.MsgID_KickoutClubMemberReq, new KickoutClubMemberReq { userid = game.Server.User(other.Name).userid, clubid = spadesId });
                // The limit is 10 here, as the player's client gets both the other member's
                // joining and kick-out; the kick of another member is only a tip.
                game.RunUntil(() => game.Label(TopTip) == other.Name + " was removed from the club", 10, "the other member's kick-out");
                // Another member's kick-out leaves the player in the club.
                Assert.True(game.Shows(List + "bottom/center/club_mine_btn"));

                game.Click(List + "bottom/center/club_mine_btn");
                game.RunUntil(() => game.Label(Mine + "center/left/club_mine_name_label") == "Spades", 5, "my club");
                // This time the player is kicked, while on my club's screen.
                spades.Send(MsgID.MsgID_KickoutClubMemberReq, new KickoutClubMemberReq { userid = game.Server.User(me).userid, clubid = spadesId });
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "You were removed from the club", 5, "the kick-out");
                game.Click(Alert + "OkButton");
                // Out of the club, the create button returns.
                Assert.True(game.Shows(List + "bottom/center/club_creat_btn"));
                game.RunUntil(() => game.Label(ListedClub(0, 1)) == "Hearts", 5, "the club list again");

                // Clicking the second item selects Hearts, so the application goes to Hearts and
                // not to the first club listed.
                game.Click(Page + "0/page_0_item_1");
                Apply(game);
                Accepted(game, hearts, me);
                game.Click(Alert + "OkButton");
                game.Click(List + "bottom/center/club_mine_btn");
                game.RunUntil(() => game.Label(Mine + "center/left/club_mine_name_label") == "Hearts", 5, "my new club");
                // The master dismisses the club over its own connection while the player is in it.
                hearts.Send(MsgID.MsgID_DismissClubReq, new DismissClubReq { clubid = game.Server.User(hearts.Name).clubdata.id });
                game.RunUntil(() => game.Label(Alert + "MessageLabel") == "Your club has been dismissed.\r\nYou can join another club.", 5, "the dismissal");
                game.Click(Alert + "OkButton");
                Assert.True(game.Shows(List + "bottom/center/club_creat_btn"));
                // The dismissed Hearts leaves the list, leaving only Spades.
                game.RunUntil(() => game.Label(ListedClub(0, 0)) == "Spades" && !game.Shows(ListedClub(0, 1)), 5, "the list without the dismissed club");
            }
        }
    }
}
