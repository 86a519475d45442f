/*
 * Dialog for leaving a message to customer service. Exit plays a sound effect and destroys the
 * panel immediately. Confirm sends the typed text as a leave-message request, or shows alert text
 * 806 when the input is empty. The panel stays open after sending, and the input is not cleared.
 */
using UnityEngine; 
using Framework;
using Framework.Unity;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

public class CustomServicePanel : MonoBehaviour
{
    /// <summary>
    /// 退出按钮游戏对象
    /// </summary>
    public GameObject ExitButton;

    /// <summary>
    /// 确认按钮按钮对象
    /// </summary>
    public GameObject ConfirmButton;

    /// <summary>
    /// 留言数据
    /// </summary>
    public UIInput InpufInfo;

    /// <summary>
    /// Start事件
    /// </summary>
    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(ConfirmButton).onClick = OnConfirmButtonClick;
    }

    /// <summary>
    /// Update事件
    /// </summary>
    void Update()
    {

    }
    /// <summary>
    /// 当此界面不可用时触发
    /// </summary>
    void OnDisable()
    {
       
    }

    /// <summary>
    /// 退出界面
    /// </summary>
    /// <param name="go">点击的退出按钮对象</param>
    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// 确认发送按钮按下
    /// </summary>
    /// <param name="go">点击的按钮对象</param>
    private void OnConfirmButtonClick(GameObject go)
    {
        // Only null or empty input is rejected, so text made only of spaces is still sent.
        if (string.IsNullOrEmpty(InpufInfo.value))
        {
            Singleton<AlertManager>.Instance.ShowAlert(Singleton<ConfigTxtManager>.Instance.getTxtById(806));
            return;
        }
        lobby.UserLeaveMessageReq req = new lobby.UserLeaveMessageReq();
        req.message = InpufInfo.value;
        Singleton<NetworkAccessFacade>.Instance.SendUserLeaveMessageReq(req);
    }

   
}
