/*
 * Keeps, as a singleton, the name of the scene being switched to, and opens a loading scene after
 * adjusting the background music volume.
 */
using Framework.OSAbstract;
using Assets.Scripts.Manager.Common;
using UnityEngine;
using Assets.Scripts.EnumDefine;

namespace Framework.Unity
{
    //取得上一个场景名字 进入LOADING场景
    public class ChangeSceneManager : Singleton<ChangeSceneManager>
    {
        public ChangeSceneManager()
        {
            // Target used as the scene being left on the first ChangeToScene call.
            NextSceneName = "GlobalScene";
            SaveType = SceneChangeInfoSaveType.None;
        }

        //下一步将要跳转的场景逻辑名 
        public string NextSceneName
        {
            get;
            set;
        }

        /// <summary>
        /// 保存的数据类型
        /// </summary>
        public SceneChangeInfoSaveType SaveType
        {
            get;
            set;
        }
        public bool NeedToShowVideoPanel = false;

        /// <summary>
        /// NextSceneName still holds the previous target here, which is the scene being left.
        /// Leaving a game scene restores the volume from the settings, and entering one sets it to
        /// 0. When both are game scenes the second call runs last, so the volume ends at 0. The new
        /// target is stored before the loading scene is opened.
        /// </summary>
        public void ChangeToScene(string sceneName, string LodingSceneName)
        {
            if (DefineSceneName.IsGameScene(NextSceneName))
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.BackGroundMusicVolume(Singleton<SystemSettingManager>.Instance.BackGroundMusicVolum);
            }

            if (DefineSceneName.IsGameScene(sceneName))
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.BackGroundMusicVolume(0f);
            }

            NextSceneName = sceneName;
            Application.LoadLevel(LodingSceneName);
        }

    }
}
