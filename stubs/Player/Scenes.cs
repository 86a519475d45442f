// Stand-in for the Unity build's scenes and prefabs: the scripts each scene's or prefab's file would carry.
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Game.PopWidget;
using Assets.Scripts.Scenes.Global;
using Assets.Scripts.Scenes.Main.PopWidget.Rank;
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
            EngineHost.RegisterPrefab("game_playerinfo_panel", typeof(GamePlayerInfoWidget));
            EngineHost.RegisterPrefab("paycity_showgirl_panel", typeof(PayCityShowGirlPanel), typeof(ShowGirlPanelLinks));
            EngineHost.RegisterPrefab("task_panel", typeof(ManSceneTaskPanel), typeof(TaskPanelLinks));
            EngineHost.RegisterPrefab("sign_panel", typeof(SignPanel), typeof(SignPanelLinks));
            foreach (string rank in new[] { "rank_panel", "lastweekrank_panel" })
                EngineHost.RegisterPrefab(rank, typeof(RankPanelLinks), typeof(RankPanel));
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

    // The task panel's row prefab, which it spawns for each task.
    public class TaskPanelLinks : MonoBehaviour
    {
        void Awake()
        {
            var p = GetComponent<ManSceneTaskPanel>();
            DestroyImmediate(p.AwardItem);   // the blank the stand-in wired
            p.AwardItem = Resources.Load<GameObject>("Prefab/PopWidget/LobbyItem/task_award_item");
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
}
