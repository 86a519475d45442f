/*
 * Help screen whose close button plays a sound, turns off the pop-panel collider on the
 * GameUIControl found two levels up, and destroys the widget.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Common;

/*
 * 游戏帮助界面
 */
public class GameHelpWidget : MonoBehaviour
{
    public GameObject CloseHelpWidgetButton = null;
    /// <summary>
    /// The close handler is reassigned on every enable. Because assignment replaces the handler, it
    /// never stacks.
    /// </summary>
    void OnEnable()
    {
        InitComponents();
        AddEvents();
    }

    void OnDisable()
    {
       
    }

    void Awake()
    {
    }

    void Start()
    {
       
    }

    void Update()
    {
    
    }

    private void InitComponents()
    {
        
    }

    private void AddEvents()
    {
        UIEventListener.Get(CloseHelpWidgetButton).onClick = OnCloseHelpWidgetButtonClick;
    }

    void OnCloseHelpWidgetButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // The widget must sit exactly two levels below the GameUIControl object; any other nesting
        // makes this lookup fail.
        Transform parentTransform = this.transform.parent.parent;
        GameUIControl  gameUIControl = parentTransform.GetComponent<GameUIControl>();
        gameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(this.gameObject);
    }

}
