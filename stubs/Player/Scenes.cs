// Stand-in for the Unity build's scenes and prefabs: the scripts each scene's or prefab's file would carry.
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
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
            EngineHost.RegisterScene("MainScene", typeof(MainScene));
            foreach (string table in new[] { "aomen", "lasvegas", "bahamas", "hawaii" })
                EngineHost.RegisterScene(table, typeof(GameSceneAddNodeManager));
            EngineHost.RegisterScene("baccarat", typeof(BaccaratScene));

            // Prefabs whose script is not named after them.
            EngineHost.RegisterPrefab("game_root", typeof(GameSceneControl), typeof(GameUIControl), typeof(GameRootLinks));
            EngineHost.RegisterPrefab("headsup_game_root", typeof(HeadsUpGameControl));
            EngineHost.RegisterPrefab("download_assetbundles_panel", typeof(GlobalDownLoadAssetbundlesPanel));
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
}
