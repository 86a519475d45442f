// Stand-in for the Unity build's scenes and prefabs: the scripts each scene's or prefab's file would carry.
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Global;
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
            EngineHost.RegisterPrefab("kefu_panel", typeof(CustomServicePanel));
            // Prefabs holding items besides their script's fields: the links wake first, so that the panel finds the items.
            EngineHost.RegisterPrefab("girl_rank_panel", typeof(GirlRankLinks), typeof(GirlRankPanel));
            EngineHost.RegisterPrefab("girl_photos_panel", typeof(GirlPhotosLinks), typeof(GirlPhotosPanel));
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
            // The lobby's button to the girls' heart ranking, which calls the scene's script itself.
            var girlRank = new GameObject("GirlRankButton");
            girlRank.transform.parent = panel.transform;
            UIEventListener.Get(girlRank).onClick = go => GetComponent<MainScene>().SwitchGirlRankPanel();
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
}
