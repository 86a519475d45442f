/*
 * Script of the loading scene that every scene change passes through: opens the scene that
 * ChangeSceneManager was asked for.
 */
using Framework.Unity;
using UnityEngine;

namespace Assets.Scripts.Scenes.Global
{
    public class LoadingScene : MonoBehaviour
    {
        void Start()
        {
            Application.LoadLevel(ChangeSceneManager.Instance.NextSceneName);
        }
    }
}
