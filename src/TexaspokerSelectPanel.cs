/*
 * Game-mode selection panel. Start wires five buttons, finds the MainScene above this object and
 * the MainPanel at a fixed child path, and slides the SNG button's parent to local X 344. Every
 * handler plays the same sound effect first. Quick play leaves the panel open, while the other
 * choices switch MainScene to another panel and then destroy this one. Destroying the panel
 * disables it, so OnDisable turns the main panel's centre buttons back on.
 */
using DG.Tweening;
using UnityEngine;
using Assets.Scripts.Manager.Common;

public class TexaspokerSelectPanel : MonoBehaviour
{
    public GameObject ExitButton;
    public GameObject PlayNowButton;
    public GameObject SimpleTexasButton;
    public GameObject SngButton;
    public GameObject ClubButton;

    private MainScene mMainScene;
    private MainPanel mMainPanel;

    // Use this for initialization
    void OnEnable()
    {

    }
    void Awake()
    {

    }
    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(PlayNowButton).onClick = OnPlayNowButtonClick;
        UIEventListener.Get(SimpleTexasButton).onClick = OnSimpleTexasButtonClick;
        UIEventListener.Get(SngButton).onClick = OnSngButtonClick;
        UIEventListener.Get(ClubButton).onClick = OnClubButtonClick;
        mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
        // The path is resolved once here; OnDisable relies on this cached MainPanel.
        mMainPanel = mMainScene.gameObject.transform.Find("camera/panel/main_widget").transform.GetComponent<MainPanel>();
        SngButton.transform.parent.DOLocalMoveX(344, 0.5f);
    }
    void Update()
    {
    }
    void OnDisable()
    {
        mMainPanel.ControlCenterButtonActive(true);
    }

    #region 按钮事件
    private void OnExitButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // DestroyImmediate removes the panel at once, so OnDisable runs within this call.
        DestroyImmediate(gameObject);
    }
    private void OnPlayNowButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        Framework.Singleton<CommonFuncManager>.Instance.QucikEnterRoom();
    }
    
    private void OnSimpleTexasButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // The switch is requested before the panel is destroyed, so OnDisable re-enables the
        // centre buttons after the new panel has already been asked for.
        mMainScene.SwitchLobbyPanel();
        DestroyImmediate(gameObject);
    }
    private void OnSngButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.SwitchSNGPanel();
        DestroyImmediate(gameObject);
    }
    private void OnClubButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        mMainScene.SwitchClubPanel();
        DestroyImmediate(gameObject);
    }
    #endregion
}
