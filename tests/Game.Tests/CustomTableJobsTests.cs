/*
 * Drives the client through the custom table screens with a Harness, while Peer objects act as
 * other players on their own connections and talk to the server directly. Each test makes its own
 * Harness and peers in using blocks and enters the lobby. It then mixes UI clicks with RunUntil
 * waits on labels, visibility or the messages the client sent. Private helpers cover the repeated
 * paths: reaching the room list, creating a table from the UI or from a peer, entering by id,
 * inviting, and waiting to be seated. Peer helpers read replies with Next, so each helper also
 * takes off the queue the notices that would otherwise stand before later checks. Table ids "1"
 * and number "001" rely on the first table made in each test getting that id.
 */
using System.Linq;
using table;
using UnityEngine;
using Xunit;
using TableMsgID = table.MsgID;

namespace Game.Tests
{
    // The custom rooms as a person plays them (J34-J38), beside other players on their own connections.
    [Collection("Engine")]
    public class CustomTableJobsTests
    {
        /// <summary>
        /// Paths into the scene's object tree are built by concatenation, so each prefix ends in
        /// "/" before a child name is appended. Lobby, LobbyPop, Alert and TopTip come from the
        /// Harness, so these paths share the same roots as the other test classes.
        /// </summary>
        const string Lobby = Harness.Lobby, Pop = Harness.LobbyPop, Venue = Pop + "game_venue_panel/", List = Pop + "cr_room_list_panel/",
            CreatePanel = List + "PopPanel/cr_create_room_panel/",
            Aomen = "aomen/game_root/", Setting = Aomen + "PopPanel/cr_room_setting_panel/", Alert = Harness.Alert,
            InvitePanel = Aomen + "PopPanel/cr_invite_player_panel/",
            Invitation = Pop + "msg_box_panel/InvateScrollView/invite_widget/GridParentGo/InviteItem(Clone)/",
            TopTip = Harness.TopTip;

        /// <summary>
        /// Path of the i-th row on the list's first page. Rows are named page_0_item_i, so Row(0)
        /// is the first table listed and only the first page is reached this way.
        /// </summary>
        static string Row(int i) { return List + "scroll_view/page_panel/page_000/page_0_item_" + i + "/"; }

        // The Texas menu, its room list, and there the create-room button, which opens the custom rooms' list.
        static void OpenRoomList(Harness game)
        {
            game.Click(Lobby + "TexaspokerSelectBtn");
            game.Run(Harness.Dt);
            game.Click(Pop + "texaspoker_select_panel/SimpleTexasButton");
            game.Run(Harness.Dt);
            game.Click(Venue + "CreateRoomButton");
            // This waits only until the list request has left the client, not for its reply. The
            // half second after it lets the reply arrive and fill the rows before callers read
            // them.
            game.RunUntil(() => game.Received<QueryCustomTableListReq>().Any(), 5, "the custom room list");
            game.Run(0.5f);
        }

        static void Seated(Harness game, string name)
        {
            // Being seated is judged by the own-seat name label showing the player's name. It
            // allows up to ten seconds for the enter or create round trip and the scene change,
            // then one more frame step before the caller acts.
            game.RunUntil(() => game.Label(Aomen + "SelfPlayerInfoSprite/name_label") == name, 10, "the seat at the custom table");
            game.Run(Harness.Dt);
        }

        // Another player, at its table, invites the named player.
        static void Invite(Peer p, string name)
        {
            p.Send(TableMsgID.MsgID_InviteUserReq, new InviteUserReq { displayname = name });
            // The server must answer with result 0, so a refused invite fails the test here rather
            // than later, when the notification never arrives.
            Assert.Equal(0, p.Next<InviteUserAck>(TableMsgID.MsgID_InviteUserAck).result);
        }

        // Another player makes a table (the config's first blinds and chip limits, six seats) and sits at it.
        static void Create(Peer p, string table, string password)
        {
            // Sends what the create panel sends with its first config entry, per the class's own
            // note: blinds 50/100, 2000 to 20000 chips, six seats.
            p.Send(TableMsgID.MsgID_CreateCustomTableReq, new CreateCustomTableReq
            {
                tablename = table, password = password, maxuser = 6, sbchips = 50, bbchips = 100, minhold = 2000, maxhold = 20000, sence = 1,
            });
            Assert.Equal(0, p.Next<CreateCustomTableAck>(TableMsgID.MsgID_CreateCustomTableAck).result);
            // Takes the creator's own sit-down notice off the peer's queue. That way a later
            // Next<SitDownNtf> returns the next player to sit, as J34 and J38 expect.
            p.Next<SitDownNtf>(TableMsgID.MsgID_SitDownNtf);
        }

        /// <summary>
        /// Returns the server's result code instead of asserting it, so callers can check both a
        /// refusal and a success (0) with the same helper.
        /// </summary>
        static int Enter(Peer p, string tableId, string password)
        {
            p.Send(TableMsgID.MsgID_EnterTableReq, new EnterTableReq { tableid = tableId, password = password });
            return p.Next<EnterTableAck>(TableMsgID.MsgID_EnterTableAck).result;
        }

        // Creates a table from the room list as its owner would: its name and password, the config's first blinds, six seats.
        static void CreateRoom(Harness game, string table, string password)
        {
            // Leaves the other fields at the panel's defaults and returns right after confirming.
            // Callers follow with Seated to wait for the table.
            OpenRoomList(game);
            game.Click(List + "CreateButton");
            game.Run(Harness.Dt);
            game.Type(CreatePanel + "RoomNameLabel", table);
            game.Type(CreatePanel + "RoomPasswdLabel", password);
            game.Click(CreatePanel + "ConfirmButton");
        }

        // The owner's invite panel for players by name, from the room settings.
        static void OpenInvitePanel(Harness game)
        {
            // Each button opens the next panel, so a frame step follows every click before the
            // next panel's button is clicked.
            game.Click(Aomen + "RoomSettingButton");
            game.Run(Harness.Dt);
            game.Click(Setting + "InviteButton");
            game.Run(Harness.Dt);
            game.Click(Aomen + "PopPanel/cr_invite_select_panel/PlayersButoon");
            game.Run(Harness.Dt);
        }

        [Fact]
        public void J34_TheListShowsTheTables_ASearchFindsOne_AJoinAsksForThePassword()
        {
            using (var game = new Harness())
            using (var pirate = new Peer(game, "device-pirate"))
            using (var shark = new Peer(game, "device-shark"))
            {
                // EnterLobby returns the player's display name. Later checks compare it with seat
                // labels and with the peers' notifications.
                string name = game.EnterLobby();
                // Both tables exist before the list opens, so the list's query sees them in
                // creation order: the password table first, numbered 001, with one of six seats
                // taken.
                Create(pirate, "Pirates", "4321");
                Create(shark, "Sharks", "");
                OpenRoomList(game);
                Assert.Equal(("Pirates", "Sharks"), (game.Label(Row(0) + "RoomNameLabel"), game.Label(Row(1) + "RoomNameLabel")));
                Assert.Equal(("001", "50/100", "2000", "1/6"), (game.Label(Row(0) + "RoomNumberLabel"), game.Label(Row(0) + "BlindsLabel"),
                    game.Label(Row(0) + "MinChipsLabel"), game.Label(Row(0) + "PlayerCountLabel")));
                // The lock sprite shows for the table with a password and stays hidden for the one
                // made with an empty password.
                Assert.True(game.Shows(Row(0) + "SuoSprite"));
                Assert.False(game.Shows(Row(1) + "SuoSprite"));

                // A search text that matches no table shows the not-found label in place of rows.
                game.Click(List + "SearchRoomButton");
                game.Run(Harness.Dt);
                game.Type(List + "RoomSearchWidget/search_input", "nobody");
                game.Click(List + "RoomSearchWidget/SearchBtn");
                game.RunUntil(() => game.Shows(List + "NotFoundLabel"), 5, "the not-found label");
                Assert.Equal("Nothing found", game.Label(List + "NotFoundLabel"));
                // Searching "1" brings back only the table numbered 001: its row is alone and the
                // not-found label has gone.
                game.Click(List + "SearchRoomButton");
                game.Type(List + "RoomSearchWidget/search_input", "1");
                game.Click(List + "RoomSearchWidget/SearchBtn");
                game.RunUntil(() => game.Label(Row(0) + "RoomNameLabel") == "Pirates", 5, "the table found");
                Assert.False(game.Shows(Row(1)) || game.Shows(List + "NotFoundLabel"));
                game.Run(Harness.Dt);

                // A wrong password, 1234, keeps the player on the password panel with the tip
                // shown. Only the table's own 4321 then seats them.
                game.Click(Row(0) + "JoinButton");
                game.Run(Harness.Dt);
                string password = List + "PopPanel/cr_password_panel/";
                game.Type(password + "PasswordLabel", "1234");
                game.Click(password + "ConfirmButton");
                game.RunUntil(() => game.Shows(password + "WrongTipLabel"), 5, "the wrong-password label");
                Assert.Equal("Wrong password", game.Label(password + "WrongTipLabel"));
                game.Type(password + "PasswordLabel", "4321");
                game.Click(password + "ConfirmButton");
                Seated(game, name);
                // Joining someone else's table shows no settings button, since only the owner gets
                // one (see J35).
                Assert.False(game.Shows(Aomen + "RoomSettingButton"));
                // The pirate's queue now holds this player's sit-down notice listing one player,
                // because Create already took the pirate's own notice.
                Assert.Equal(name, pirate.Next<SitDownNtf>(TableMsgID.MsgID_SitDownNtf).playerlist.Single().displayname);
            }
        }

        [Fact]
        public void J35_CreateARoom_TheServerMakesTheTableAndSeatsItsCreatorAsOwner()
        {
            using (var game = new Harness())
            using (var other = new Peer(game, "device-other"))
            {
                string name = game.EnterLobby();
                OpenRoomList(game);
                game.Click(List + "CreateButton");
                game.Run(Harness.Dt);
                // The create panel starts with the player's name as the table name and the first
                // blinds, whose 2万 maximum is 20000 chips.
                Assert.Equal((name, "50/100(2万)"), (game.Label(CreatePanel + "RoomNameLabel"), game.Label(CreatePanel + "BlindsMaxChipsLabel")));
                game.Type(CreatePanel + "RoomNameLabel", "High rollers");
                game.Type(CreatePanel + "RoomPasswdLabel", "2468");
                // With the config's second blinds offering a single minimum, the first blinds' third minimum falls back to it.
                ConfigCustomRoomManager.Instance.GetCustomRoomDataByID("2").MinChips = "4000";
                game.Click(CreatePanel + "RightSelectMinChipsButton");
                game.Click(CreatePanel + "RightSelectMinChipsButton");
                game.Click(CreatePanel + "RightSelectBlindsMaxChipsButton");
                Assert.Equal(("100/200(4万)", "4000"), (game.Label(CreatePanel + "BlindsMaxChipsLabel"), game.Label(CreatePanel + "MinChipsLabel")));
                game.Click(CreatePanel + "LeftSelectBlindsMaxChipsButton");
                // Back from the first blinds to the last of the config, its second minimum, three seats.
                game.Click(CreatePanel + "LeftSelectBlindsMaxChipsButton");
                Assert.Equal("500/1000(20万)", game.Label(CreatePanel + "BlindsMaxChipsLabel"));
                // One right step gives that blinds' second minimum, 50000 chips, shown as 5万 and
                // sent below as minhold.
                game.Click(CreatePanel + "RightSelectMinChipsButton");
                Assert.Equal("5万", game.Label(CreatePanel + "MinChipsLabel"));
                // Two right steps on seats take the default six down to three, the maxuser the
                // request carries.
                game.Click(CreatePanel + "RightSelectPlayersButton");
                game.Click(CreatePanel + "RightSelectPlayersButton");
                game.Click(CreatePanel + "ConfirmButton");
                // Creating seats the creator as owner, so the settings button shows and the create
                // panel has closed.
                Seated(game, name);
                Assert.True(game.Shows(Aomen + "RoomSettingButton"));
                Assert.False(game.Shows(CreatePanel));

                // Single proves exactly one create request went out. It carries every choice from
                // the panel: 500/1000 blinds, 50000 to 200000 chips, three seats.
                CreateCustomTableReq req = game.Received<CreateCustomTableReq>().Single();
                Assert.Equal(("High rollers", "2468", 3, 500, 1000, 50000, 200000, 1), (req.tablename, req.password, req.maxuser, req.sbchips, req.bbchips, req.minhold, req.maxhold, req.sence));
                // A separate connection's list shows the new table with the creator as master and
                // one of three seats taken. The password flag is set, while the password field
                // itself comes back empty.
                other.Send(TableMsgID.MsgID_QueryCustomTableListReq, new QueryCustomTableListReq());
                common.CustomTableInfo row = other.Next<QueryCustomTableListAck>(TableMsgID.MsgID_QueryCustomTableListAck).tables.Single();
                Assert.Equal(("High rollers", name, true, 1, 3), (row.tablename, row.master, row.haspassword, row.curuser, row.maxuser));
                Assert.Equal("", row.password);
            }
        }

        [Fact]
        public void J36_TheOwnerChangesThePasswordForTheNextJoiner_AndKicksAPlayer()
        {
            using (var game = new Harness())
            using (var guest = new Peer(game, "device-guest"))
            {
                string name = game.EnterLobby();
                // The table is created with an empty password, so the guest can enter table "1"
                // without one.
                CreateRoom(game, "Home game", "");
                Seated(game, name);
                Assert.Equal(0, Enter(guest, "1", ""));
                // Waits until the guest's seat object, which is named after the guest, appears in
                // the table view.
                game.RunUntil(() => game.Shows(Aomen + "FivePlayerBoxcolliderBtn/" + guest.Name), 10, "the guest at the table");
                game.Click(Aomen + "RoomSettingButton");
                game.Run(Harness.Dt);
                // The settings panel lists the other players by index, and row 0 is the guest, the
                // only other player.
                Assert.Equal(guest.Name, game.Label(Setting + "FiveOtherPlayerList/0/name_label"));

                // The password changes while the guest is already seated, so it only affects later
                // entries.
                game.Type(Setting + "PasswdInput", "8642");
                game.Click(Setting + "PasswdSubmitButton");
                game.RunUntil(() => game.Label(TopTip) == "Password set", 5, "the password set");
                // The row's handle button asks for confirmation before kicking, and OK is what
                // sends the kick request.
                game.Click(Setting + "FiveOtherPlayerList/0/handle_btn");
                game.Run(Harness.Dt);
                Assert.Equal("Kick " + guest.Name + " out of the table?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                // The kicked guest gets a leave notice naming them, with reason 4.
                LeaveTableNtf kicked = guest.Next<LeaveTableNtf>(TableMsgID.MsgID_LeaveTableNtf);
                Assert.Equal((guest.Name, 4), (kicked.displayname, kicked.reason));
                game.RunUntil(() => !game.Shows(Setting + "FiveOtherPlayerList/0/handle_btn"), 5, "the guest's row gone");
                Assert.Equal(guest.Name, game.Received<KickOutUserReq>().Single().kickout_displayname);

                // Re-entering without a password now gets result 4, while the new 8642 lets the
                // guest in with 0.
                Assert.Equal(4, Enter(guest, "1", ""));
                Assert.Equal(0, Enter(guest, "1", "8642"));
            }
        }

        [Fact]
        public void J37_TheOwnerInvitesAPlayerByName_TheInvitationReachesThem()
        {
            using (var game = new Harness())
            using (var friend = new Peer(game, "device-friend"))
            {
                string name = game.EnterLobby();
                CreateRoom(game, "Friday game", "1357");
                Seated(game, name);
                OpenInvitePanel(game);
                // The player is invited by typing their name. After the server accepts, the top
                // tip confirms and the invite panel closes.
                game.Type(InvitePanel + "Namelabel", friend.Name);
                game.Click(InvitePanel + "ConfirmButton");
                game.RunUntil(() => game.Label(TopTip) == "Invitation sent", 5, "the invitation sent");
                Assert.False(game.Shows(InvitePanel));

                // The friend's notification carries the table's summary: name, owner, the password
                // flag and id "1".
                InviteUserNtf ntf = friend.Next<InviteUserNtf>(TableMsgID.MsgID_InviteUserNtf);
                Assert.Equal(("Friday game", name, true, "1"), (ntf.table.tablename, ntf.table.master, ntf.table.haspassword, ntf.table.tableid));
                Assert.Equal(friend.Name, game.Received<InviteUserReq>().Single().displayname);
            }
        }

        [Fact]
        public void J37_FromTheirClubsRoomTheOwnerInvitesAClubMember_TheInvitationReachesThem()
        {
            using (var game = new Harness())
            using (Peer master = ClubJobsTests.Master(game, "device-master", "Aces"))
            {
                // EnterAsMember returns the game player's name, which the seat check below
                // compares against.
                string name = ClubJobsTests.EnterAsMember(game, master, "Aces");
                game.Click(ClubJobsTests.List + "bottom/center/club_mine_btn");
                game.Run(Harness.Dt);
                // The club's room list is a clone of the room list panel under the club page, so
                // its paths are built here rather than from List.
                string clubRooms = ClubJobsTests.Mine + "pop_panel/cr_room_list_panel(Clone)/", create = clubRooms + "PopPanel/cr_create_room_panel/";
                game.Click(ClubJobsTests.Mine + "center/right/create_room_btn");
                game.Run(Harness.Dt);
                game.Click(clubRooms + "CreateButton");
                game.Run(Harness.Dt);
                game.Type(create + "RoomNameLabel", "Aces night");
                // Only the name is typed, and every other field keeps the panel's default.
                game.Click(create + "ConfirmButton");
                Seated(game, name);

                game.Click(Aomen + "RoomSettingButton");
                game.Run(Harness.Dt);
                game.Click(Setting + "InviteButton");
                game.Run(Harness.Dt);
                // Choosing club members loads the member list. The wait ends when the first member
                // item shows the master peer's name.
                game.Click(Aomen + "PopPanel/cr_invite_select_panel/ClubMemberButton");
                string row = Aomen + "PopPanel/cr_invate_club_panel/ItemGridParent/ClubMemberItem(Clone)/";
                game.RunUntil(() => game.Label(row + "NameLabel") == master.Name, 5, "the club's members");
                game.Click(row + "invite_btn");
                // That row's invite button sends the invitation without any name being typed, and
                // the master peer receives it with the club table's name.
                Assert.Equal("Aces night", master.Next<InviteUserNtf>(TableMsgID.MsgID_InviteUserNtf).table.tablename);
            }
        }

        [Fact]
        public void J38_AnInvitationShowsInTheMessageBox_JoinAsksForThePasswordAndSeatsThePlayer()
        {
            using (var game = new Harness())
            using (var host = new Peer(game, "device-host"))
            {
                string name = game.EnterLobby();
                Create(host, "Poker night", "9753");
                // The lobby's red dot is hidden before any invitation, so its showing later proves
                // the invitation arrived.
                Assert.False(game.Shows(Lobby + "MessageBoxButton/new_sprite"));
                Invite(host, name);
                game.RunUntil(() => game.Shows(Lobby + "MessageBoxButton/new_sprite"), 5, "the red dot");
                // Opening the message box clears the red dot again.
                game.Click(Lobby + "MessageBoxButton");
                game.Run(Harness.Dt);
                Assert.False(game.Shows(Lobby + "MessageBoxButton/new_sprite"));
                // The invitation row shows the inviter's table, its owner, blinds and minimum
                // chips, from the values Create sent.
                Assert.Equal(("Poker night", host.Name, "50/100", "2000"), (game.Label(Invitation + "RoomNameLabel"), game.Label(Invitation + "PlayerNameLabel"),
                    game.Label(Invitation + "BlindsLabel"), game.Label(Invitation + "MinChipsLabel")));

                game.Run(Harness.Dt);
                game.Click(Invitation + "JoinButton");
                // The game starts with a room of its own (GameInfoManager's first RoomInfo), so it asks first.
                Assert.Equal("You are at a table. Leave it and join this one?", game.Label(Alert + "MessageLabel"));
                game.Click(Alert + "OkButton");
                game.Run(Harness.Dt);
                // Confirming with no password shows the tip and sends nothing.
                game.Click(Pop + "cr_password_panel/ConfirmButton");
                Assert.True(game.Shows(Pop + "cr_password_panel/WrongTipLabel"));
                game.Type(Pop + "cr_password_panel/PasswordLabel", "9753");
                game.Click(Pop + "cr_password_panel/ConfirmButton");
                // Single on the client's enter requests proves the empty confirm sent nothing. The
                // one request sent carried table "1" and the typed password.
                Seated(game, name);
                Assert.Equal(name, host.Next<SitDownNtf>(TableMsgID.MsgID_SitDownNtf).playerlist.Single().displayname);
                Assert.Equal(("1", "9753"), (game.Received<EnterTableReq>().Single().tableid, game.Received<EnterTableReq>().Single().password));

                // Seated there, an invitation to another table, joined from the table's message box: its seats show.
                using (var other = new Peer(game, "device-other"))
                {
                    // This second table has no password, so after the leave-and-join alert the
                    // player goes straight to it with no password panel.
                    Create(other, "Late game", "");
                    Invite(other, name);
                    game.RunUntil(() => game.Shows(Aomen + "MessageBoxButton/new_sprite"), 5, "the red dot at the table");
                    game.Click(Aomen + "MessageBoxButton");
                    game.Run(Harness.Dt);
                    game.Run(Harness.Dt);
                    game.Click(Aomen + "PopPanel/msg_box_panel/InvateScrollView/invite_widget/GridParentGo/InviteItem(Clone)/JoinButton");
                    game.Click(Alert + "OkButton");
                    // Waits until the other table's owner appears in the table view. The own-seat
                    // label then shows the player seated at that table.
                    game.RunUntil(() => game.Shows(Aomen + "FivePlayerBoxcolliderBtn/" + other.Name), 10, "the other table's owner");
                    Assert.Equal(name, game.Label(Aomen + "SelfPlayerInfoSprite/name_label"));
                }
            }
        }

        // The invite panel's refusals: oneself (the panel's own check), and the server's: no such player, one already at this
        // table, one offline.
        [Fact]
        public void AnInvitationIsRefusedWithItsReason()
        {
            using (var game = new Harness())
            using (var guest = new Peer(game, "device-guest"))
            {
                string name = game.EnterLobby();
                string gone;
                // The peer is disposed as soon as its name is read, so the name belongs to a known
                // player who is no longer connected.
                using (var away = new Peer(game, "device-away")) gone = away.Name;
                CreateRoom(game, "Refusals", "");
                Seated(game, name);
                // The guest sits at this table, so inviting them hits the already-at-a-table
                // refusal.
                Assert.Equal(0, Enter(guest, "1", ""));
                OpenInvitePanel(game);
                // The name and expected tip of each pair are tried in turn, and the wait ends on
                // that refusal's tip. The self check happens in the panel, so only the other three
                // names reach the server.
                foreach (var (who, why) in new[] { (name, "You cannot invite yourself"), ("Nobody", "The player does not exist"),
                             (guest.Name, "The player is already at a table"), (gone, "The player is offline") })
                {
                    game.Type(InvitePanel + "Namelabel", who);
                    game.Click(InvitePanel + "ConfirmButton");
                    game.RunUntil(() => game.Label(InvitePanel + "WrongTipLabel") == why, 5, "the refusal for " + who);
                }
                // Four names are tried and the panel stops one of them, so 4 − 1 = 3 invite
                // requests went out.
                Assert.Equal(3, game.Received<InviteUserReq>().Length);
            }
        }

        // With the setting that refuses invitations, an invitation doesn't reach the message box.
        [Fact]
        public void ARefusedInvitationStaysOutOfTheMessageBox()
        {
            using (var game = new Harness())
            using (var host = new Peer(game, "device-host"))
            {
                string name = game.EnterLobby();
                // The refusal is set on the settings singleton before the invite, so it is in
                // force when the notification arrives.
                Assets.Scripts.Manager.Common.SystemSettingManager.Instance.RefuseInvitation = true;
                Create(host, "Not tonight", "");
                Invite(host, name);
                // Gives the notification half a second to arrive before the message box is opened.
                game.Run(0.5f);
                game.Click(Lobby + "MessageBoxButton");
                game.Run(2 * Harness.Dt);
                // The invitation grid shows but holds no invitation item.
                Assert.True(game.Shows(Pop + "msg_box_panel/InvateScrollView/invite_widget/GridParentGo"));
                Assert.False(game.Shows(Invitation));
            }
        }

        // A kicked player goes back to the lobby, where the custom room list opens again; when the owner leaves, the next
        // player owns the table and gets its settings button.
        [Fact]
        public void AKickedPlayerReturnsToTheLobby_TheOwnerLeavingPassesTheTableOn()
        {
            using (var game = new Harness())
            using (var host = new Peer(game, "device-host"))
            {
                string name = game.EnterLobby();
                Create(host, "Strict host", "");
                OpenRoomList(game);
                game.Click(Row(0) + "JoinButton");
                Seated(game, name);
                // The host kicks through the server directly, and result 0 means the server
                // accepted the kick.
                host.Send(TableMsgID.MsgID_KickOutUserReq, new KickOutUserReq { kickout_displayname = name });
                Assert.Equal(0, host.Next<KickOutUserAck>(TableMsgID.MsgID_KickOutUserAck).result);
                // The kicked player lands back in MainScene with the custom list open again, its
                // first row the same table.
                game.RunUntil(() => EngineHost.CurrentScene == "MainScene" && game.Label(Row(0) + "RoomNameLabel") == "Strict host", 10, "the custom room list again");
                game.Run(Harness.Dt);

                game.Click(Row(0) + "JoinButton");
                Seated(game, name);
                Assert.False(game.Shows(Aomen + "RoomSettingButton"));
                // When the host leaves, ownership passes to this player, the only one left, and
                // the settings button appears.
                host.Send(TableMsgID.MsgID_LeaveTableReq, new LeaveTableReq());
                game.RunUntil(() => game.Shows(Aomen + "RoomSettingButton"), 5, "the settings button");
            }
        }
    }
}
