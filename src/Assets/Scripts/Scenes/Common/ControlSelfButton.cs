/*
 * Shows a pressed-look sprite only while the pointer holds this GameObject down, and hides it
 * again on release. Start hides the sprite and registers the press handler with the object's UI
 * event listener; the handler copies the press state onto the sprite's active flag.
 */
using Assets.Scripts.Manager.Common;
using UnityEngine;
namespace Assets.Scripts.Scenes.Common
{
    /// <summary>
    /// 按钮控制
    /// </summary>
    public class ControlSelfButton : MonoBehaviour
    {
        #region field 属性
        /// <summary>
        /// 按下按钮是否显示
        /// </summary>
        public GameObject PressedBtnSpritGo;
        #endregion

        #region unity callback 回调
        private void OnEnable()
        {

        }

        private void OnDisable()
        {
        }

        private void Awake()
        {
        }

        
        // Use this for initialization
        void Start()
        {
            // PressedBtnSpritGo must be assigned in the inspector; if it is null, Start throws
            // here and the press handler is never registered.
            PressedBtnSpritGo.SetActive(false);
            // Plain assignment replaces any onPress handler already set on this object's listener
            // instead of adding to it.
            UIEventListener.Get(gameObject).onPress = OnPressedBtnSpritGoClick;//按钮的按下事件;
            
        }

        void Update()
        {
        }
        #endregion

        #region EventHandler 事件处理

        /// <summary>
        /// 按钮按下响应事件
        /// </summary>
        /// <param name="go">按钮绑定的obj</param>
        /// <param name="state">是否按下</param>
        void OnPressedBtnSpritGoClick(GameObject go, bool state)
        {
            // The listener passes true on press and false on release.
            if (state)
            {
                //如果按钮按下状态，会显示按下精灵为true
                PressedBtnSpritGo.SetActive(true);
            }
            else
            {
                PressedBtnSpritGo.SetActive(false);
            }
        }
        #endregion
    }
}
