/*
 * xUnit tests that drive UI classes through a reset engine host: stacking pop widgets on a panel,
 * opening and confirming alert boxes, and updating a player seat from action notifications. Each
 * test builds its objects directly and checks the resulting hierarchy, components and label texts.
 */
using System;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.UI;
using Framework.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UiClassTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so the reset runs
        /// before and after every test.
        /// </summary>
        public UiClassTests() { EngineHost.Reset(); }
        public void Dispose() { EngineHost.Reset(); }

        [Fact]
        public void PopWidgetsStackAsNewCopiesOnTopOfThePopPanel()
        {
            var panel = new GameObject("pop_panel");
            // The same prefab path and name are added twice to show that a repeat adds a new copy.
            GameObject first = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/mail_panel", "mail_panel", panel);
            GameObject second = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/mail_panel", "mail_panel", panel);

            Assert.NotSame(first, second);
            Assert.Equal(2, panel.transform.childCount);
            Assert.Same(second, panel.transform.GetChild(1).gameObject);     // the newest is topmost
            Assert.Equal("mail_panel", second.name);
            Assert.NotNull(second.GetComponent<MailPanel>());                // the prefab carries its script
        }

        [Fact]
        public void AlertClosesBeforeItsActionAndOffersCancelOnlyWithACancelAction()
        {
            int oks = 0, openWhenOk = -1;
            Singleton<AlertManager>.Instance.ShowAlert("first", () => { });
            // Null as the cancel action should hide the cancel button. The OK action records how
            // many boxes are still open when it runs.
            Singleton<AlertManager>.Instance.ShowAlert("second", () => { oks++; openWhenOk = Singleton<GameInfoManager>.Instance.AlertMsgBox.Count; }, null);
            var boxes = Singleton<GameInfoManager>.Instance.AlertMsgBox;
            Assert.Equal(2, boxes.Count);
            Alert top = boxes[1].GetComponent<Alert>();
            Assert.Equal("second", top.MessageLabel.text);
            Assert.False(top.CancelButton.activeSelf);

            // Calls the click delegate directly, standing in for a real button press.
            UIEventListener.Get(top.OkButton).onClick(top.OkButton);

            Assert.Equal(1, oks);
            // The count is 1, not 2, so the box was removed before its action ran.
            Assert.Equal(1, openWhenOk);
            // After the OK press one box is left, so this new alert is again at index 1.
            Singleton<AlertManager>.Instance.ShowAlert("confirm", () => { }, () => { });
            Assert.True(boxes[1].GetComponent<Alert>().CancelButton.activeSelf);
            Singleton<GameInfoManager>.Instance.AlertMsgBox.Clear();
        }

        [Fact]
        public void SeatAddsEachCallOrRaiseToItsBetAndShowsTheChipsLeft()
        {
            // Supplies the texts that the name label shows for a call or a raise.
            Singleton<ConfigTxtManager>.Instance.LoadServerXmlWithText("<TxtList><Txt Id=\"28\" Txt=\"Call\"/><Txt Id=\"29\" Txt=\"Raise\"/></TxtList>");
            var seat = new GameObject("seat").AddComponent<GamePlayer>();
            seat.InitDatas(new common.PlayerInfo { displayname = "bob", chips = 1000 });
            seat.InitOtherPlayerUIComponents(new GameObject("info_point"), new GameObject("bet_point"));

            seat.PlayerDoUIAction(new game.PlayerActionNtf { actiontype = game.PlayerActionType.PlayerAction_Call, chips = 200, lefttotalchips = 800 });
            seat.PlayerDoUIAction(new game.PlayerActionNtf { actiontype = game.PlayerActionType.PlayerAction_Raise, chips = 300, lefttotalchips = 500 });

            // The bet adds up as 200 + 300 = 500. The chips come from the last notification's 500
            // left, not from 1000 − 500.
            Assert.Equal(500, seat.CurrentBetChips);
            Assert.Equal(500, seat.PlayerInfo.chips);
            Assert.Equal("500", seat.GetPlayerChipLabelGo().GetComponent<UILabel>().text);
            // The name label sits next to the chip label and shows the text for the last action.
            Assert.Equal("Raise", seat.GetPlayerChipLabelGo().transform.parent.Find("name_label").GetComponent<UILabel>().text);
        }
    }
}
