// Stand-in for the Unity build's scenes and prefabs: the scripts each scene's or prefab's file would carry.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Scenes.Main.PopWidget.Bag;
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
                EngineHost.RegisterScene(table, typeof(GameSceneAddNodeManager));
            EngineHost.RegisterScene("baccarat", typeof(BaccaratScene));

            // Prefabs whose script is not named after them.
            EngineHost.RegisterPrefab("game_root", typeof(GameSceneControl), typeof(GameUIControl), typeof(GameRootLinks));
            EngineHost.RegisterPrefab("headsup_game_root", typeof(HeadsUpGameControl));
            EngineHost.RegisterPrefab("download_assetbundles_panel", typeof(GlobalDownLoadAssetbundlesPanel));
            EngineHost.RegisterPrefab("create_role_panel", typeof(CreateRolePanel), typeof(CreateRoleLinks));
            EngineHost.RegisterPrefab("register_panel_normal", typeof(RegisterPanel));
            EngineHost.RegisterPrefab("bind_phone_normal_panel", typeof(BindPhonePanel));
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

    // The reference inside the game_root prefab that the engine doesn't wire (a project-script field).
    public class GameRootLinks : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<GameUIControl>().GameSceneControl = GetComponent<GameSceneControl>();
        }
    }

    // What the create_role_panel prefab holds besides its script's fields: each mode's widgets under its widget,
    // the role models with their equipment.
    public class CreateRoleLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<CreateRolePanel>();
            p.NameInput.transform.parent = p.SuijiNameButton.transform.parent = p.SureButton.transform.parent = p.create_widget.transform;
            p.SureButton1.transform.parent = p.create_widget1.transform;
            transform.Find("3d_role_point_boy/Boy").gameObject.AddComponent<RoleEquipment>();
            transform.Find("3d_role_point_girl/Girl").gameObject.AddComponent<RoleEquipment>();
        }
    }

    // The main panel inside MainScene, which the scene's script references (a project-script field) before the panel wakes.
    public class MainSceneLinks : MonoBehaviour
    {
        void Awake()
        {
            var panel = new GameObject("MainPanel");
            panel.SetActive(false);
            panel.transform.parent = transform;
            GetComponent<MainScene>().MainPanelComponent = panel.AddComponent<MainPanel>();
            panel.SetActive(true);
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

        // A pager under the tab whose pages hold perPage clones of the LobbyItem prefab.
        public static PageScrollView Pager(Component tab, string itemPrefab, int perPage)
        {
            var pager = new GameObject("scroll_view").AddComponent<PageScrollView>();
            pager.transform.parent = tab.transform;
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
            foreach (Component part in new Component[] { tiers.ConfirmBtn.transform, tiers.CancelBtn.transform, tiers.vip_sprite })
                part.transform.parent = tiers.vip_tishi_widget.transform;
        }
    }

    // bag_panel: the clothes tab (shown) and the props tab (hidden) with pagers of bag items, the page tabs beside them.
    public class BagLinks : MonoBehaviour
    {
        void Awake()
        {
            var bag = GetComponent<MainSceneBagPanel>();
            bag.ClotWidget.transform.parent.Find("down_widget").gameObject.AddComponent<BagPageTabWidget>();
            bag.PropWidget.SetActive(false);
            var clothes = bag.ClotWidget.AddComponent<BagClothesWidget>();
            clothes.bagPageScrollView = Prefabs.Pager(clothes, "bag_clothes_item", BagCommonManager.ClothItemCountPerPage);
            var props = bag.PropWidget.AddComponent<BagPropWidget>();
            props.bagPageScrollView = Prefabs.Pager(props, "bag_prop_item", BagCommonManager.PropertyItemCountPerPage);
        }
    }
}
