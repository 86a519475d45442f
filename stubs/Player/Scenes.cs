// Stand-in for the Unity build's scenes and prefabs: the scripts each scene's or prefab's file would carry.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Game.PopWidget;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Scenes.Main.PopWidget.Rank;
using Assets.Scripts.Scenes.Main.PopWidget.Bag;
using Assets.Scripts.Scenes.Main.PopWidget.Club;
using Assets.Scripts.Scenes.Main.PopWidget.Shop;
using Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        public static void Register()
        {
            EngineHost.RegisterScene("GlobalScene", typeof(GlobalScene));
            EngineHost.RegisterScene("LoadingScene", typeof(LoadingScene));
            EngineHost.RegisterScene("LoginScene", typeof(LoginScene));
            EngineHost.RegisterScene("MainScene", typeof(MainScene), typeof(MainSceneLinks));
            foreach (string table in new[] { "aomen", "lasvegas", "bahamas", "hawaii" })
                EngineHost.RegisterScene(table, typeof(TableSceneLinks), typeof(GameSceneAddNodeManager));
            EngineHost.RegisterScene("baccarat", typeof(BaccaratScene), typeof(BaccaratSceneLinks));

            // Prefabs whose script is not named after them.
            EngineHost.RegisterPrefab("game_root", typeof(GameSceneControl), typeof(GameUIControl), typeof(GameRootLinks));
            EngineHost.RegisterPrefab("pokermesh", typeof(PokerFlow), typeof(PokerMeshLinks));
            EngineHost.RegisterPrefab("paycity_game_result_panel", typeof(PayCityGameResultPanel), typeof(PayCityResultLinks));
            foreach (string effect in new[] { "All in_Note", "VIP_Eff_Grp", "emotion_fly_icon" })
                EngineHost.RegisterPrefab(effect, typeof(DeleteSelfWithTime));
            EngineHost.RegisterPrefab("game_chat_panel", typeof(GameChatWidgetNew), typeof(ChatPanelLinks));
            EngineHost.RegisterPrefab("game_playerinfo_panel", typeof(GamePlayerInfoWidget), typeof(PlayerInfoLinks));
            EngineHost.RegisterPrefab("headsup_game_root", typeof(HeadsUpGameControl), typeof(HeadsUpRootLinks));
            EngineHost.RegisterPrefab("game_venue_panel", typeof(LobbyPanel), typeof(LobbyPanelLinks));
            EngineHost.RegisterPrefab("download_assetbundles_panel", typeof(GlobalDownLoadAssetbundlesPanel));
            EngineHost.RegisterPrefab("create_role_panel", typeof(CreateRolePanel), typeof(CreateRoleLinks));
            EngineHost.RegisterPrefab("register_panel_normal", typeof(RegisterPanel));
            EngineHost.RegisterPrefab("bind_phone_normal_panel", typeof(BindPhonePanel));
            EngineHost.RegisterPrefab("paycity_showgirl_panel", typeof(PayCityShowGirlPanel), typeof(ShowGirlPanelLinks));
            EngineHost.RegisterPrefab("task_panel", typeof(ManSceneTaskPanel), typeof(TaskPanelLinks));
            EngineHost.RegisterPrefab("sign_panel", typeof(SignPanel), typeof(SignPanelLinks));
            foreach (string rank in new[] { "rank_panel", "lastweekrank_panel" })
                EngineHost.RegisterPrefab(rank, typeof(RankPanelLinks), typeof(RankPanel));
            EngineHost.RegisterPrefab("kefu_panel", typeof(CustomServicePanel));
            EngineHost.RegisterPrefab("baccarat_room", typeof(BaccaratRoom), typeof(BaccaratRoomLinks));
            EngineHost.RegisterPrefab("change_panel", typeof(ChangePanel), typeof(ChangePanelLinks));
            EngineHost.RegisterPrefab("sng_result_Panel", typeof(SngResultPanel), typeof(SngResultLinks));
            // Prefabs holding items besides their script's fields: the links wake first, so that the panel finds the items.
            EngineHost.RegisterPrefab("girl_rank_panel", typeof(GirlRankLinks), typeof(GirlRankPanel));
            EngineHost.RegisterPrefab("girl_photos_panel", typeof(GirlPhotosLinks), typeof(GirlPhotosPanel));
            EngineHost.RegisterPrefab("sng_panel", typeof(SngPanelLinks), typeof(SNGRoomPanel));
            EngineHost.RegisterPrefab("sng_lobby_item", typeof(SngItemLinks), typeof(SNGItem));
            EngineHost.RegisterPrefab("shop_panel", typeof(MainSceneShopPanel), typeof(TabManagerWidget), typeof(ShopLinks));
            EngineHost.RegisterPrefab("shop_item", typeof(ShopItem), typeof(ShopItemLinks));
            EngineHost.RegisterPrefab("shopping_cart_daojuwidget", typeof(ShoppingCartWidget));
            EngineHost.RegisterPrefab("shop_cart_day_select_panel", typeof(ShoppingCartItemSelectTimePanel));
            foreach (string item in new[] { "shopping_cart_item", "shopping_cart_item_daoju" })
                EngineHost.RegisterPrefab(item, typeof(ShoppingCartItemUI), typeof(CartItemLinks));
            EngineHost.RegisterPrefab("buy_zuanshi_item", typeof(RechargeItem));
            EngineHost.RegisterPrefab("buy_coin_panel", typeof(BuyCoinsPanel));
            EngineHost.RegisterPrefab("member_panel", typeof(MemberPanel), typeof(MemberLinks));
            EngineHost.RegisterPrefab("member_recommend_widget", typeof(MemberRecommendWidget), typeof(VipTiersLinks));
            EngineHost.RegisterPrefab("bag_panel", typeof(MainSceneBagPanel), typeof(BagLinks));
            EngineHost.RegisterPrefab("cr_room_list_panel", typeof(CrRoomListLinks), typeof(CrRoomListPanel));
            EngineHost.RegisterPrefab("cr_create_room_panel", typeof(CrCreateRoomLinks), typeof(CrCreateRoomPanel));
            EngineHost.RegisterPrefab("cr_room_setting_panel", typeof(CrRoomSettingLinks), typeof(CrRoomSettingPanel));
            EngineHost.RegisterPrefab("msg_box_panel", typeof(MsgBoxLinks), typeof(MsgBoxPanel));
            EngineHost.RegisterPrefab("cr_invate_club_panel", typeof(CrInviteClubLinks), typeof(CrInviteClubPanel));
            EngineHost.RegisterPrefab("club_panel", typeof(ClubPanelLinks), typeof(ClubPanel));
            EngineHost.RegisterPrefab("member_list_item", typeof(ClubMemberItem));
            foreach (string manage in new[] { "club_manage_manager_widget", "club_manage_normal_widget" })
                EngineHost.RegisterPrefab(manage, typeof(ClubManageWidget));
            foreach (string list in new[] { "club_member_apply_list", "club_member_manager_widget" })
                EngineHost.RegisterPrefab(list, typeof(ClubMemberManagePanel));
            EngineHost.RegisterPrefab("club_kick_panel", typeof(KickOffClubMember));
            foreach (string role in new[] { "Boy", "Girl" })
                EngineHost.RegisterPrefab(role, typeof(GamePlayer), typeof(RoleAnimationControler), typeof(RoleEquipment), typeof(RoleStyleController));
        }

        // Saves the shipped server list with another port, as the client's saved ConfigServerIPData.xml.
        public static void PointClientAt(int port)
        {
            string shipped = Resources.Load<TextAsset>("Configs/ConfigServerIP").text;
            ConfigServerIPManager.Instance.LoadServerXmlWithText(Regex.Replace(shipped, "Port=\"\\d+\"", "Port=\"" + port + "\""));
        }
    }

    // What a table scene's file holds before its script: the 3D table, the scene root's first child.
    public class TableSceneLinks : MonoBehaviour
    {
        void Awake()
        {
            new GameObject("table").transform.parent = transform;
        }
    }

    // The references inside the game_root prefab that the engine doesn't wire: a project-script field, the lists of
    // seat points (one child each, in seat order from the player's own) and the widgets that the code shows or hides
    // through a child.
    public class GameRootLinks : MonoBehaviour
    {
        void Awake()
        {
            var ui = GetComponent<GameUIControl>();
            var scene = ui.GameSceneControl = GetComponent<GameSceneControl>();
            scene.SixPlayerPoint.AddRange(Held.Children(transform, "SixPlayerPoint", 6));
            scene.SixDealPokerPoint.AddRange(Held.Children(transform, "SixDealPokerPoint", 6));
            scene.SixBetChipsPoint.AddRange(Held.Children(transform, "SixBetChipsPoint", 6));
            scene.SixHandPokerPoint.AddRange(Held.Children(transform, "SixHandPokerPoint", 6));
            scene.CommonPokerList.AddRange(Held.Children(transform, "CommonPokerList", 5));
            scene.CommonPokerList.ForEach(EngineHost.Empty);   // no card on a board slot until one is dealt there
            ui.SixZhuangjiaSprite.AddRange(Held.Children(transform, "SixZhuangjiaSprite", 6));
            ui.SixResultPlayerPoint.AddRange(Held.Children(transform, "SixResultPlayerPoint", 6));
            ui.FivePlayerBoxcolliderBtn.AddRange(Held.Children(transform, "FivePlayerBoxcolliderBtn", 5));
            ui.FiveBetCoinPoint.AddRange(Held.Children(transform, "FiveBetCoinPoint", 5));
            ui.FivePlayerInfoPoint.AddRange(Held.Children(transform, "FivePlayerInfoPoint", 5));
            ui.SelfPaixingList.AddRange(Held.Children(transform, "SelfPaixingList", 5).Select(g => g.GetComponent<UITexture>()));
            ui.PaixingButton.transform.parent = transform.Find("paixing_widget");
            ui.SngExitButton.transform.parent = transform.Find("sng_widget");
            scene.DealPokerBeginPoint.transform.parent = transform.Find("deal_poker_widget");
            scene.DealPokerBeginPoint.transform.Find("pokermesh");
            EngineHost.Empty(ui.PopPanel);
            foreach (UIButton b in new[] { ui.CoverButton, ui.CheckUpCardButton, ui.FollowButton, ui.FillingButton, ui.AllInButton, ui.LiangPaiButton, ui.SureFillingButton })
                b.gameObject.SetActive(false);
            ui.FillingSlider.gameObject.SetActive(false);
            ui.PreOperationWidget.SetActive(false);
        }
    }

    // The five cards inside the paycity_game_result_panel prefab.
    public class PayCityResultLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<PayCityGameResultPanel>();
            p.FivePokerList.AddRange(Held.Children(p.FivePokerWidget.transform, "", 5).Select(g => g.GetComponent<UITexture>()));
        }
    }

    // What a prefab holds in a list: count children named 0, 1, ... of the object at path under the parent.
    static class Held
    {
        public static IEnumerable<GameObject> Children(Transform parent, string path, int count)
        {
            for (int i = 0; i < count; i++) yield return parent.Find(path + "/" + i).gameObject;
        }
    }

    // The tabs inside the game_chat_panel prefab with their scripts (the quick phrases showing), their item templates
    // (an emotion row holds three buttons) and what shows only later, hidden.
    public class ChatPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<GameChatWidgetNew>();
            var quick = p.QuickChatWidget.AddComponent<QuickChatWidget>();
            var emo = p.EmoChatWidget.AddComponent<EmoChatWidgt>();
            var record = p.RecordChatWidget.AddComponent<ChatRecordWidget>();
            record.AudioChatItem.AddComponent<AudioChatItem>();
            for (int i = 0; i < 3; i++) emo.EmoItem.transform.Find(i.ToString()).gameObject.SetActive(false);
            foreach (GameObject hidden in new[] { quick.QuickChatItem, emo.EmoItem, record.TextChatItem, record.AudioChatItem, p.AudioQuanChatSprite, p.BottomInputWidget,
                         p.EmoChatWidget, p.RecordChatWidget })
                hidden.SetActive(false);
        }
    }

    // The headsup_game_root prefab's five board cards.
    public class HeadsUpRootLinks : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<HeadsUpGameControl>().FivePokerList.AddRange(Held.Children(transform, "FivePokerList", 5).Select(g => g.GetComponent<UITexture>()));
        }
    }

    // sng_panel: its sign-up confirm panel, hidden, with the prize rows of the first two places.
    public class SngPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var confirm = Prefabs.Hidden(transform, "ConfirmPanel").AddComponent<SNGConfirmPanel>();
            confirm.AwardParent = Held.Children(confirm.transform, "AwardParent", 2).ToArray();
            GetComponent<SNGRoomPanel>().ConfirmPanel = confirm;
        }
    }

    // An SNG list item's prize rows of the first two places.
    public class SngItemLinks : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<SNGItem>().AwardParent = Held.Children(transform, "AwardParent", 2).ToArray();
        }
    }

    // sng_result_Panel: the place medals, hidden, and where its buttons stand when three or two show.
    public class SngResultLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<SngResultPanel>();
            foreach (GameObject medal in new[] { p.FristSprite, p.SecondSprite, p.ThirdSprite, p.FourthSprite, p.FifthSprite, p.SixthSprite }) medal.SetActive(false);
            p.ThreeBtnPosList = Enumerable.Repeat(Vector3.zero, 3).ToList();
            p.TwoBtnPosList = Enumerable.Repeat(Vector3.zero, 2).ToList();
        }
    }

    // The best hand's five cards inside the game_playerinfo_panel prefab.
    public class PlayerInfoLinks : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<GamePlayerInfoWidget>().PokerTextures.AddRange(Held.Children(transform, "PokerTextures", 5).Select(g => g.GetComponent<UITexture>()));
        }
    }

    // The card's face inside the pokermesh prefab.
    public class PokerMeshLinks : MonoBehaviour
    {
        void Awake()
        {
            new GameObject("poker_flow").transform.parent = transform;
        }
    }

    // The room items inside the game_venue_panel prefab.
    public class LobbyPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var items = GetComponent<LobbyPanel>().chuangguan_item_widget = new GameObject[3];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = transform.Find("chuangguan_item_widget/" + i).gameObject;
                items[i].AddComponent<LobbyRoomItem>();
            }
        }
    }

    // What the create_role_panel prefab holds besides its script's fields: each mode's widgets under its widget,
    // the role models with their equipment.
    public class CreateRoleLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<CreateRolePanel>();
            Prefabs.Nest(p.create_widget, p.NameInput, p.SuijiNameButton.transform, p.SureButton.transform);
            Prefabs.Nest(p.create_widget1, p.SureButton1.transform);
            transform.Find("3d_role_point_boy/Boy").gameObject.AddComponent<RoleEquipment>();
            transform.Find("3d_role_point_girl/Girl").gameObject.AddComponent<RoleEquipment>();
        }
    }

    // The main panel inside MainScene, which the scene's script references (a project-script field) before the panel
    // wakes, beside the pop-up panel under the UI camera's panel.
    public class MainSceneLinks : MonoBehaviour
    {
        void Awake()
        {
            Transform ui = transform.Find("camera/panel");
            var main = new GameObject("main_widget");
            main.SetActive(false);
            main.transform.parent = ui;
            var scene = GetComponent<MainScene>();
            scene.MainPanelComponent = main.AddComponent<MainPanel>();
            scene.PopPanel.transform.parent = ui;
            main.SetActive(true);
            // The lobby's button to the girls' heart ranking, which calls the scene's script itself.
            var girlRank = new GameObject("GirlRankButton");
            girlRank.transform.parent = main.transform;
            UIEventListener.Get(girlRank).onClick = go => scene.SwitchGirlRankPanel();
        }
    }

    // What the rank panels' prefab holds besides its script's fields, set before the script wakes: the paged list of
    // rank_item rows (five a page) and the four tabs (exp, coins, diamonds bought, SNG).
    public class RankPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<RankPanel>();
            p.RankPageScrollViewType = transform.Find("RankPageScrollView").gameObject.AddComponent<PageScrollView>();
            DestroyImmediate(p.RankPageScrollViewType.ItemPrefab);   // the blank the stand-in wired
            p.RankPageScrollViewType.ItemPrefab = Resources.Load<GameObject>("Prefab/PopWidget/LobbyItem/rank_item");
            p.RankPageScrollViewType.ItemPrefabCountPerPage = 5;
            p.RankPageScrollViewType.ColumnLimit = 1;
            p.RankTabGameObject = new[] { "ExpTab", "CoinTab", "DiamondTab", "SngTab" }.Select(t => transform.Find("tabs/" + t).gameObject).ToArray();
        }
    }

    // The show-girl panel's video tile: a hidden child that the panel clones for each video.
    public class ShowGirlPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            GameObject tile = GetComponent<PayCityShowGirlPanel>().VideoItem;
            tile.SetActive(false);
            tile.AddComponent<VideoItem>();
        }
    }

    // The task panel's row prefab, which it spawns for each task, and its tab buttons: toggles of one group, each showing
    // its scroll view, the panel's tab on at the start.
    public class TaskPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<ManSceneTaskPanel>();
            DestroyImmediate(p.AwardItem);   // the blank the stand-in wired
            p.AwardItem = Resources.Load<GameObject>("Prefab/PopWidget/LobbyItem/task_award_item");
            GameObject[] buttons = { p.EveryDayTaskButton, p.EveryWeekTaskButton, p.EspeciallyTaskButton },
                views = { p.EverydayTaskScrollview, p.EveryWeekTaskScrollview, p.EspeciallyTaskScrollview };
            for (int i = 0; i < buttons.Length; i++)
            {
                var toggle = buttons[i].AddComponent<UIToggle>();
                GameObject view = views[i];
                toggle.group = GetHashCode();
                toggle.startsActive = i == ManSceneTaskPanel.WhickPanel;
                EventDelegate.Add(toggle.onChange, () => view.SetActive(toggle.value));
            }
        }
    }

    // The sign panel's seven day cells, each an award label beside its "signed" mark.
    public class SignPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<SignPanel>();
            for (int day = 1; day <= 7; day++) p.AwardItemList.Add(transform.Find("days/day" + day + "/award_label").GetComponent<UILabel>());
        }
    }

    // The girl_rank_panel prefab's girl items: the first three places and the empty item that the panel copies for more.
    public class GirlRankLinks : MonoBehaviour
    {
        void Awake()
        {
            Items(GetComponent<GirlRankPanel>().GirlContainer, "girl1", "girl2", "girl3", "empty");
        }

        // Makes the named items under the container, as the prefab holds them.
        public static void Items(Transform container, params string[] names)
        {
            foreach (string name in names) new GameObject(name).transform.parent = container;
        }
    }

    // The girl_photos_panel prefab's photo item and its donor rows (the first three places and the empty row).
    public class GirlPhotosLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<GirlPhotosPanel>();
            GirlRankLinks.Items(p.PhotoContainer, "photo");
            GirlRankLinks.Items(p.RankContainer, "rank1", "rank2", "rank3", "empty");
        }
    }

    // What the pop-ups' prefabs hold besides their scripts' fields: tabs that their toggles show, pagers of item prefabs.
    static class Prefabs
    {
        // An inactive child.
        public static GameObject Hidden(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.transform.parent = parent;
            return go;
        }

        // An inactive tab under the panel, with T on it; its toggle (a child named name + "_toggle" in the panel's group) shows it.
        public static T Tab<T>(Transform panel, string name, List<UIToggle> toggles) where T : Component
        {
            GameObject tab = Hidden(panel, name);
            var toggle = new GameObject(name + "_toggle").AddComponent<UIToggle>();
            toggle.transform.parent = panel;
            toggle.group = panel.GetHashCode();
            EventDelegate.Add(toggle.onChange, () => tab.SetActive(toggle.value));
            toggles.Add(toggle);
            return tab.AddComponent<T>();
        }

        // Puts the widget in a container of its own, which the code shows or hides (its parent).
        public static void Nest(Component widget, string container)
        {
            var box = new GameObject(container);
            box.transform.parent = widget.transform.parent;
            widget.transform.parent = box.transform;
        }

        // Puts the parts in the box that the code shows or hides.
        public static void Nest(GameObject box, params Component[] parts)
        {
            foreach (Component part in parts) part.transform.parent = box.transform;
        }

        // A pager under the tab whose pages hold perPage clones of the LobbyItem prefab.
        public static PageScrollView Pager(Component tab, string itemPrefab, int perPage)
        {
            var pager = new GameObject("scroll_view").AddComponent<PageScrollView>();
            pager.transform.parent = tab.transform;
            return Items(pager, itemPrefab, perPage);
        }

        // The pager's pages hold perPage clones of the LobbyItem prefab.
        public static PageScrollView Items(PageScrollView pager, string itemPrefab, int perPage)
        {
            Object.DestroyImmediate(pager.ItemPrefab);
            pager.ItemPrefab = (GameObject)Resources.Load("Prefab/PopWidget/LobbyItem/" + itemPrefab);
            pager.ItemPrefabCountPerPage = perPage;
            return pager;
        }
    }

    // shop_panel: its toggles (clothes first, then recommended, then props) over the tabs with pagers of shop items, the dimmed
    // background behind its pop-ups, the props detail panel.
    public class ShopLinks : MonoBehaviour
    {
        void Awake()
        {
            var shop = GetComponent<MainSceneShopPanel>();
            var cloth = Prefabs.Tab<ClothWidget>(transform, "cloth_widget", shop.ToggleBtn);
            cloth.ProductPageScrollView = Prefabs.Pager(cloth, "shop_item", 8);
            var choice = Prefabs.Tab<ChoicenessWidget>(transform, "choiceness_widget", shop.ToggleBtn);
            choice.ProductPageScrollView = Prefabs.Pager(choice, "shop_item", 4);
            var props = Prefabs.Tab<PropertyWidget>(transform, "property_widget", shop.ToggleBtn);
            props.PropPageScrollView = Prefabs.Pager(props, "shop_item", 4);
            Prefabs.Hidden(shop.PopPanel.transform, "panel_backgroud_sprite");
            shop.PropDetailPanel = Prefabs.Hidden(transform, "prop_detail_panel").AddComponent<ShopPropsDetailPanel>();
        }
    }

    // A shop item: the monthly gift's label sits in its own box.
    public class ShopItemLinks : MonoBehaviour
    {
        void Awake()
        {
            Prefabs.Nest(GetComponent<ShopItem>().SendValueLabel, "send_widget");
        }
    }

    // A shopping-cart row: its check box starts ticked; a prop's count sits in its own box.
    public class CartItemLinks : MonoBehaviour
    {
        void Awake()
        {
            var row = GetComponent<ShoppingCartItemUI>();
            row.IsMayCheckBox.startsActive = true;
            Prefabs.Nest(row.PropCountLabel, "count_widget");
        }
    }

    // member_panel: the button that opens the VIP tiers (its click set in the prefab).
    public class MemberLinks : MonoBehaviour
    {
        void Awake()
        {
            var panel = GetComponent<MemberPanel>();
            UIEventListener.Get(transform.Find("BuyVipButton").gameObject).onClick = go => panel.SwitchMemberPanelToVipRecommend();
        }
    }

    // member_recommend_widget: a price label on each tier's button; the confirm box holds its buttons and the tier's sprite.
    public class VipTiersLinks : MonoBehaviour
    {
        void Awake()
        {
            var tiers = GetComponent<MemberRecommendWidget>();
            foreach (GameObject tier in new[] { tiers.zuan_button_1, tiers.zuan_button_2, tiers.zuan_button_3, tiers.zuan_button_4, tiers.zuan_button_5 })
                tier.transform.Find("label").gameObject.AddComponent<UILabel>();
            Prefabs.Nest(tiers.vip_tishi_widget, tiers.ConfirmBtn.transform, tiers.CancelBtn.transform, tiers.vip_sprite);
        }
    }

    // bag_panel: the clothes tab (shown) and the props tab (hidden) with pagers of bag items (a clothes item's permanent mark
    // hidden), the page tabs beside them.
    public class BagLinks : MonoBehaviour
    {
        void Awake()
        {
            var bag = GetComponent<MainSceneBagPanel>();
            bag.ClotWidget.transform.parent.Find("down_widget").gameObject.AddComponent<BagPageTabWidget>();
            bag.PropWidget.SetActive(false);
            var clothes = bag.ClotWidget.AddComponent<BagClothesWidget>();
            clothes.bagPageScrollView = Prefabs.Pager(clothes, "bag_clothes_item", BagCommonManager.ClothItemCountPerPage);
            clothes.bagPageScrollView.ItemPrefab.GetComponent<BagClothesItem>().YongjiuSprite.SetActive(false);
            var props = bag.PropWidget.AddComponent<BagPropWidget>();
            props.bagPageScrollView = Prefabs.Pager(props, "bag_prop_item", BagCommonManager.PropertyItemCountPerPage);
        }
    }

    // cr_room_list_panel: the pager of room rows (five a page) and the search widget's script.
    public class CrRoomListLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<CrRoomListPanel>();
            p.mRoomPageScrollView = Prefabs.Pager(p, "cr_room_list_item", 5);
            p.RoomSearchWidget.AddComponent<CrRoomSearchWidget>();
        }
    }

    // cr_create_room_panel: the seat count's starting text, the most seats.
    public class CrCreateRoomLinks : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<CrCreateRoomPanel>().PlayerCountLabel.text = "6";
        }
    }

    // cr_room_setting_panel: the five other seats' rows; the password input's own label.
    public class CrRoomSettingLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<CrRoomSettingPanel>();
            p.FiveOtherPlayerList.AddRange(Held.Children(transform, "FiveOtherPlayerList", 5));
            DestroyImmediate(p.PasswdLabel.gameObject);   // the blank the stand-in wired
            p.PasswdLabel = p.PasswdInput.GetComponent<UILabel>();
        }
    }

    // cr_invate_club_panel: the hidden member row it copies for each club member, whose invite button is its invite_btn.
    public class CrInviteClubLinks : MonoBehaviour
    {
        void Awake()
        {
            GameObject row = GetComponent<CrInviteClubPanel>().ClubMemberItem;
            row.SetActive(false);
            var item = row.AddComponent<CrMemberItem>();
            DestroyImmediate(item.InvitePlayerButton);   // the blank the stand-in wired
            item.InvitePlayerButton = row.transform.Find("invite_btn").gameObject;
        }
    }

    // msg_box_panel: the invitations' widget inside its scroll view, with the hidden row it copies for each invitation.
    public class MsgBoxLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<MsgBoxPanel>();
            var widget = new GameObject("invite_widget");
            widget.transform.parent = p.InvateScrollView.transform;
            p.InviteWidget = widget.AddComponent<MbInviteWidget>();
            p.InviteWidget.InviteItem.AddComponent<InviteItem>();
            p.InviteWidget.InviteItem.SetActive(false);
        }
    }

    // club_panel: the club list (shown) with its pager of club items, the search, my club and the members (hidden until the
    // panel switches to them), whose pop-up panels hold nothing, and the applications' badges (hidden until applications wait).
    // The search's script is there before the list, which listens to it.
    public class ClubPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            foreach (string widget in new[] { "club_search_widget", "club_mine_widget", "club_memeber_widget" })
                transform.Find(widget).gameObject.SetActive(false);
            transform.Find("club_search_widget").gameObject.AddComponent<ClubSearchWidget>();
            transform.Find("club_mine_widget").gameObject.AddComponent<ClubMineWidget>();
            transform.Find("club_memeber_widget").gameObject.AddComponent<ClubMemberPanel>();
            foreach (string pop in new[] { "club_widget/pop_panel", "club_mine_widget/pop_panel", "club_memeber_widget/pop_panel" })
                EngineHost.Empty(transform.Find(pop).gameObject);
            foreach (string badge in new[] { "club_mine_widget/center/right/club_mine_member_list_btn/club_new_apply_sprite",
                         "club_memeber_widget/right/top/club_member_apply_btn/club_member_new_sprite" })
                transform.Find(badge).gameObject.SetActive(false);
            Prefabs.Items(transform.Find("club_widget/center/center/Scroll View").gameObject.AddComponent<PageScrollView>(), "club_item", 4);
            transform.Find("club_widget").gameObject.AddComponent<ClubWidget>();
        }
    }

    // baccarat_room: the room rows' grid holds one row (its cells, ten player-count marks), which the panel copies for
    // more rooms; the password box, hidden, holds its input and buttons.
    public class BaccaratRoomLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<BaccaratRoom>();
            Transform row = p.RoomRoot.transform.Find("0");
            Held.Children(row, "player_count/green_grid", 10).ToList();
            Prefabs.Nest(p.InputPasswordRoot, p.CancelButton.transform, p.ConfirmButton.transform, p.password);
            p.InputPasswordRoot.SetActive(false);
        }
    }

    // change_panel: the prize's confirmation, hidden, holds its picture, name, price and buttons.
    public class ChangePanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<ChangePanel>();
            Prefabs.Nest(p.ConfirmWidget, p.item_img, p.Name, p.Price, p.ConfirmButton.transform, p.CancelButton.transform);
            p.ConfirmWidget.SetActive(false);
        }
    }

    // What the baccarat scene's file holds besides its script's fields: the trend and the result panel with their
    // scripts, the card animations' scripts, each betting area's chip template, the positions chips fly from and to, the
    // result titles (banker, tie, player), and the pop-ups with their contents, hidden.
    public class BaccaratSceneLinks : MonoBehaviour
    {
        void Awake()
        {
            var scene = GetComponent<BaccaratScene>();
            scene.HomeCardAnimation.gameObject.AddComponent<TurnPokAnimationFunction>().Type = TurnPokAnimationFunction.PlayerType.Player;
            scene.GuestCardAnimation.gameObject.AddComponent<TurnPokAnimationFunction>().Type = TurnPokAnimationFunction.PlayerType.Guest;
            foreach (GameObject area in new[] { scene.ZhuangButton, scene.XianButton, scene.HeButton, scene.ZhuangDuiButton, scene.XianDuiButton })
                Prefabs.Hidden(area.transform.Find("grid"), "chip");
            foreach (List<Vector3> points in new[] { scene.SelfGoldStart, scene.PlayerGoldStart, scene.SettlePlayerPosition, scene.SettleHostPosition, scene.SettleOtherPosition })
                points.AddRange(Enumerable.Repeat(Vector3.zero, 5));
            scene.ResultNotice.AddRange(new[] { "Banker wins", "Tie", "Player wins" });
            Prefabs.Nest(scene.BaccaratPlayerRoot, scene.PlayerGrid, scene.OnlinePlayers, scene.BaccaratPlayerCloseButton.transform, scene.BaccaratPlayerCloseButton2.transform);
            Prefabs.Nest(scene.ApplyHostRoot, scene.ApplyPlayerRoot, scene.ApplyButton.transform, scene.ApplyHostCloseButton.transform, scene.BankerRule.transform);
            Prefabs.Nest(scene.SetGoldRoot, scene.GoldSlider, scene.PlayerOwnGold, scene.PlayerSetGold, scene.SetGoldConfirm.transform, scene.ClostGoldPanelButton.transform);
            Prefabs.Nest(scene.BackerRuleRoot, scene.BankerRuleExit.transform);
            foreach (GameObject hidden in new[] { scene.TrendPanelRoot, scene.BaccaratPlayerRoot, scene.ApplyHostRoot, scene.SetGoldRoot, scene.BackerRuleRoot,
                         scene.PlayerObj, scene.ApplyPlayer, scene.ShowGoldObj, scene.WaitStartTimeAnimation.gameObject, scene.PlayerPoint.gameObject, scene.GuestPoint.gameObject })
                hidden.SetActive(false);

            var trend = new GameObject("trend").AddComponent<BaccaratTrend>();
            trend.transform.parent = transform;
            Transform big = trend.transform.Find("root");
            Prefabs.Nest(big.gameObject, trend.IconRoot, trend.IconCircleRoot, trend.PlayerNum, trend.GuestNum, trend.DrawNum, trend.PlayerPair, trend.GuestPair, trend.CloseButton.transform,
                trend.TrendSelectButton.transform, trend.TrendRuleSelectButton.transform, trend.TrendRoot.transform, trend.RulerRoot.transform);
            big.gameObject.SetActive(false);
            foreach (GameObject icon in new[] { trend.PlayerIcon, trend.GuestIcon, trend.DrawIcon })
            {
                Prefabs.Hidden(icon.transform, "host_pair");
                Prefabs.Hidden(icon.transform, "player_pair");
            }
            foreach (GameObject template in new[] { trend.PlayerIcon, trend.GuestIcon, trend.DrawIcon, trend.PlayerIconCircle, trend.GuestIconCircle, trend.DrawIconCircle, trend.IconCircleEmpty })
                template.SetActive(false);

            var result = new GameObject("result_panel").AddComponent<BaccaratResultPanel>();
            result.transform.parent = transform;
            Held.Children(result.PlayerList, "", 5).ToList();
            Prefabs.Nest(result.root, result.CloseButton.transform, result.Player, result.Hoster, result.PlayerList);
            result.root.SetActive(false);
        }
    }
}
