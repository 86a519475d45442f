/*
 * Debug panel whose buttons each build a hard-coded table or game message. Most messages go to the
 * matching NetworkAccessFacade handler, and the login request goes through NetMsgManager instead.
 * All buttons share OnButtonDown, which tells them apart by comparing the clicked object with each
 * button field. Where a message needs a seat number or a display name, the text typed into
 * InputSprite supplies it. The close button turns off the pop panel's collider widget and destroys
 * this panel.
 */
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;
using common;
using System;
using Framework;
using game;
using lobby;
using table;

public class SendTestMsgWidget : MonoBehaviour {

	public GameObject send_assignseat_msg_button;
    public GameObject send_sitdown_msg_button;
    public GameObject close_widget_button;
    public GameObject send_leave_table_msg_button;
    public GameObject send_game_start_msg_button;
    public GameObject send_board_card_msg_button;
    public GameObject send_player_action_msg_button;
    public GameObject send_game_pot_ntf_msg_button;
    public GameObject send_player_active_msg_button;
    public GameObject send_login_req_msg_button;
    public GameObject send_game_result_msg_button;

    public UIInput InputSprite;

    void OnEnable()
    {
        // Assigning onClick replaces any earlier delegate, so enabling the widget again does not
        // register OnButtonDown twice.
        UIEventListener.Get(send_assignseat_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(close_widget_button).onClick = OnButtonDown;
        UIEventListener.Get(send_sitdown_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_leave_table_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_game_start_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_board_card_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_player_action_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_game_pot_ntf_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_player_active_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_login_req_msg_button).onClick = OnButtonDown;
        UIEventListener.Get(send_game_result_msg_button).onClick = OnButtonDown;

    }

    void OnDisable()
    {

    }

    void OnButtonDown(GameObject go)
    {
        // The text is read once per click. The seat branches parse it with Int32.Parse, which
        // throws FormatException on empty or non-numeric text, so no message is sent in that case.
        string input = InputSprite.value.ToString();
        if (go == send_assignseat_msg_button)
        {
            int seatId = Int32.Parse(input);
            AssignSeat assignSeat = new AssignSeat();
            assignSeat.seat = seatId;
            assignSeat.asplayer = true; //默认自己都是玩家身份
            Singleton<NetworkAccessFacade>.Instance.DoAssignSeatNtf(assignSeat);
        }
        else if (go == send_sitdown_msg_button)
        {
            SitDownNtf sitDown = new SitDownNtf();//坐下
            //hard code create six player
            PlayerInfo playerInfo = null;
            // Builds six players on seats 0 to 5, named by index, each with 300 chips and vip 4.
            // The local player's seat is set to the typed number before the message is handed
            // over.
            for (int i = 0; i < 6; i++)
            {
                int seatId = Int32.Parse(input);
                Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat = seatId;
                playerInfo = new PlayerInfo();
                playerInfo.seat = i;
                playerInfo.displayname = "测试玩家" + i;
                playerInfo.chips = 300L;
                playerInfo.vip = 4;
                sitDown.playerlist.Add(playerInfo);
            }
            Singleton<NetworkAccessFacade>.Instance.DoSitDownNtf(sitDown);
        }
        //玩家离开桌子
        else if (go == send_leave_table_msg_button)
        {
            LeaveTableNtf leaveTable = new LeaveTableNtf();
            // The typed text is used unparsed as the leaving player's display name.
            leaveTable.displayname = input;
            Singleton<NetworkAccessFacade>.Instance.DoLeaveTableNtf(leaveTable);
        }
        //开始
        else if (go == send_game_start_msg_button)
        {
            GameStartNtf gameStart = new GameStartNtf();
            // Puts the dealer on seat 1 and the blinds on seats 2 and 3 with 50 and 100 chips. The
            // local hand gets two starting cards, and six players take seats 0 to 5.
            gameStart.dealer = 1;
            gameStart.sbseat = 2;
            gameStart.bbseat = 3;
            gameStart.sbchips = 50;
            gameStart.bbchips = 100;
            gameStart.startinghand.Add(23);
            gameStart.startinghand.Add(12);
            GameStartNtf.Player player1 = new GameStartNtf.Player();
            player1.seat = 0;
            GameStartNtf.Player player2 = new GameStartNtf.Player();
            player2.seat = 1;
            GameStartNtf.Player player3 = new GameStartNtf.Player();
            player3.seat = 2;
            GameStartNtf.Player player4 = new GameStartNtf.Player();
            player4.seat = 3;
            GameStartNtf.Player player5 = new GameStartNtf.Player();
            player5.seat = 4;
            GameStartNtf.Player player6 = new GameStartNtf.Player();
            player6.seat = 5;
            gameStart.playerlist.Add(player1);
            gameStart.playerlist.Add(player2);
            gameStart.playerlist.Add(player3);
            gameStart.playerlist.Add(player4);
            gameStart.playerlist.Add(player5);
            gameStart.playerlist.Add(player6);
            Singleton<NetworkAccessFacade>.Instance.DoGameStartNtf(gameStart);
        }
        //发公共牌
        else if (go == send_board_card_msg_button)
        {
            BoardCardsNtf boardCards = new BoardCardsNtf();
            // Three board cards with IDs 1, 2 and 3.
            boardCards.cards.Add(1);
            boardCards.cards.Add(2);
            boardCards.cards.Add(3);
            Singleton<NetworkAccessFacade>.Instance.DoBoardCardsNtf(boardCards);
        }
        //执行动作
        else if (go == send_player_action_msg_button)
        {
            // Whatever seat is typed, the action is always a raise of 10000 chips.
            int seatId = Int32.Parse(input);
            PlayerActionNtf playerActionNtf = new PlayerActionNtf();
            playerActionNtf.seat = seatId;
            playerActionNtf.actiontype = PlayerActionType.PlayerAction_Raise;
            playerActionNtf.chips = 10000;
            Singleton<NetworkAccessFacade>.Instance.DoPlayerActionNtf(playerActionNtf);
        }
        //返回底池信息
        else if (go == send_game_pot_ntf_msg_button)
        {
            GamePotNtf gamePotNtf = new GamePotNtf();
            // The pot figures agree: side pots 10000 + 12000 + 7000 + 11000 = 40000, plus the main
            // pot of 450000, give the total of 490000.
            gamePotNtf.totalchips = 490000;
            gamePotNtf.mainpot = 450000;
            gamePotNtf.sidepot.Add(10000);
            gamePotNtf.sidepot.Add(12000);
            gamePotNtf.sidepot.Add(7000);
            gamePotNtf.sidepot.Add(11000);
            Singleton<NetworkAccessFacade>.Instance.DoGamePotNtf(gamePotNtf);
        }
        //轮到玩家
        else if (go == send_player_active_msg_button)
        {
            int seatId = Int32.Parse(input);
            PlayerActiveReq playerActiveReq = new PlayerActiveReq();
            // Request 1 gives the typed seat its turn with a timeout of 10.
            playerActiveReq.requestid = 1;
            playerActiveReq.seat = seatId;
            playerActiveReq.timeout = 10;
            Singleton<NetworkAccessFacade>.Instance.DoPlayerActiveReq(playerActiveReq);
        }
        //登录请求
        else if (go == send_login_req_msg_button)
        {
            LoginReq loginReq = new LoginReq();
            loginReq.logintype = "udd.tempuser";
            loginReq.loginname = "Environment.deviceid";
            // Both deviceid and imsi are filled from GetMacAddress.
            string mac = UtilGetSystemInfo.GetMacAddress();
            loginReq.env = new LoginReq.Environment();
            loginReq.env.deviceid = mac;
            loginReq.env.imsi = UtilGetSystemInfo.GetMacAddress();
            loginReq.env.phonenumber = "10000000000";
            loginReq.env.packagename = "com.calderia.texaspoker";
            loginReq.env.channel = "udd";
            loginReq.env.version = "0.0.5";
            // The language is fixed to English by casting the LanguageID value to int.
            loginReq.env.language = (int)LanguageID.Language_English;
            loginReq.cert = new LoginReq.Cert();
            loginReq.cert.type = (int)LoginReq.CertType.CERTTYPE_UDD;
            loginReq.cert.content = "udd.testCert";
            Singleton<NetMsgManager>.Instance.SendLoginReq(loginReq);
        }
        //游戏结束
        else if (go == send_game_result_msg_button)
        {
            GameResultNtf gameResultNtf = new GameResultNtf();
            gameResultNtf.type = 1;
            // Two players on seats 0 and 1, each winning 1000 with 2500 total. Hand cards are i+18
            // and i+26, so seat 0 holds 18 and 26 and seat 1 holds 19 and 27.
            for (int i = 0; i < 2; i++)
            {
                GameResultNtf.PlayerData playerData = new GameResultNtf.PlayerData();
                playerData.seat = i;
                playerData.winchips = 1000;
                playerData.totalchips = 2500;
                playerData.handcards.Add(i + 18);
                playerData.handcards.Add(i + 26);
                gameResultNtf.players.Add(playerData);
            }
           
            Singleton<NetworkAccessFacade>.Instance.DoGameResultNtf(gameResultNtf);
        }
        //关闭窗口
        else if(go == close_widget_button)
        {
            // Expects this widget's grandparent to be the pop panel carrying GameUIControl. Its
            // collider widget is turned off before the widget destroys itself.
            Transform popPanel = transform.parent.parent;
            GameUIControl gameUIControl = popPanel.GetComponent<GameUIControl>();
            gameUIControl.SetPopPanelBoxColliderWidgetActive(false);
            
            DestroyImmediate(gameObject);
        }
    }
}
