using System.Linq;
using Player;
using table;
using Xunit;
using TableMsgID = table.MsgID;

namespace Game.Tests
{
    // The custom rooms as a person plays them (J34-J38), beside other players on their own connections.
    [Collection("Engine")]
    public class CustomTableJobsTests
    {
        const string Lobby = Harness.Lobby, Pop = Harness.LobbyPop, Venue = Pop + "game_venue_panel/", List = Pop + "cr_room_list_panel/",
            Aomen = "aomen/game_root/", Setting = Aomen + "PopPanel/cr_room_setting_panel/", Alert = "AlertManager/alert(Clone)/",
            TopTip = "GlobalScene/global_scene_ui/GlobalTopTipsMsgBox/MsgLabel";

        static string Row(int i) { return List + "scroll_view/page_panel/page_000/page_0_item_" + i + "/"; }

        // The Texas menu, its room list, and there the create-room button, which opens the custom rooms' list.
        static void OpenRoomList(Harness game)
        {
            game.Click(Lobby + "TexaspokerSelectBtn");
            game.Run(Harness.Dt);
            game.Click(Pop + "texaspoker_select_panel/SimpleTexasButton");
            game.Run(Harness.Dt);
            game.Click(Venue + "CreateRoomButton");
            game.RunUntil(() => game.Received<QueryCustomTableListReq>().Any(), 5, "the custom room list");
            game.Run(0.5f);
        }

        static void Seated(Harness game, string name)
        {
            game.RunUntil(() => game.Label(Aomen + "SelfPlayerInfoSprite/name_label") == name, 10, "the seat at the custom table");
            game.Run(Harness.Dt);
        }

        // Another player makes a table (the config's first blinds and chip limits, six seats) and sits at it.
        static void Create(Peer p, string table, string password)
        {
            p.Send(TableMsgID.MsgID_CreateCustomTableReq, new CreateCustomTableReq
            {
                tablename = table, password = password, maxuser = 6, sbchips = 50, bbchips = 100, minhold = 2000, maxhold = 20000, sence = 1,
            });
            Assert.Equal(0, p.Next<CreateCustomTableAck>(TableMsgID.MsgID_CreateCustomTableAck).result);
            p.Next<SitDownNtf>(TableMsgID.MsgID_SitDownNtf);
        }

        [Fact]
        public void J34_TheListShowsTheTables_ASearchFindsOne_AJoinAsksForThePassword()
        {
            using (var game = new Harness())
            using (var pirate = new Peer(game, "device-pirate"))
            using (var shark = new Peer(game, "device-shark"))
            {
                string name = game.EnterLobby();
                Create(pirate, "Pirates", "4321");
                Create(shark, "Sharks", "");
                OpenRoomList(game);
                Assert.Equal(("Pirates", "Sharks"), (game.Label(Row(0) + "RoomNameLabel"), game.Label(Row(1) + "RoomNameLabel")));
                Assert.Equal(("001", "50/100", "2000", "1/6"), (game.Label(Row(0) + "RoomNumberLabel"), game.Label(Row(0) + "BlindsLabel"),
                    game.Label(Row(0) + "MinChipsLabel"), game.Label(Row(0) + "PlayerCountLabel")));
                Assert.True(game.Shows(Row(0) + "SuoSprite"));
                Assert.False(game.Shows(Row(1) + "SuoSprite"));

                game.Click(List + "SearchRoomButton");
                game.Run(Harness.Dt);
                game.Type(List + "RoomSearchWidget/search_input", "nobody");
                game.Click(List + "RoomSearchWidget/SearchBtn");
                game.RunUntil(() => game.Shows(List + "NotFoundLabel"), 5, "the not-found label");
                Assert.Equal("Nothing found", game.Label(List + "NotFoundLabel"));
                game.Click(List + "SearchRoomButton");
                game.Type(List + "RoomSearchWidget/search_input", "1");
                game.Click(List + "RoomSearchWidget/SearchBtn");
                game.RunUntil(() => game.Label(Row(0) + "RoomNameLabel") == "Pirates", 5, "the table found");
                Assert.False(game.Shows(Row(1)) || game.Shows(List + "NotFoundLabel"));
                game.Run(Harness.Dt);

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
                Assert.False(game.Shows(Aomen + "RoomSettingButton"));
                Assert.Equal(name, pirate.Next<SitDownNtf>(TableMsgID.MsgID_SitDownNtf).playerlist.Single().displayname);
            }
        }
    }
}
