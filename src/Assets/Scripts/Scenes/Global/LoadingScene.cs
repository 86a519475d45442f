/*
 * Script of the loading scene that every scene change passes through: starts loading the
 * activities' pictures from their asset bundles (as the quality change in the settings reloads
 * them), so that the lobby's activity panel finds them, and opens the scene that
 * ChangeSceneManager was asked for.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Framework.Unity;
using UnityEngine;

namespace Assets.Scripts.Scenes.Global
{
    public class LoadingScene : MonoBehaviour
    {
        void Start()
        {
            foreach (ActivityData data in ConfigActivityManager.Instance.ActivityDataList)
            {
                ConfigActivityManager.Instance.LoadItemGoToMap(data.ID);
                AssetBundleManager.Instance.GetGameObjectDataByID(data.BigItemServerResID);
            }
            Application.LoadLevel(ChangeSceneManager.Instance.NextSceneName);
        }
    }
}
