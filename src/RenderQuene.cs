/*
 * Sets the material's render queue at start; while enabled it shows a camera mask and moves the
 * win effect's materials to 3001, and back to 2999 when disabled, either side of the default queue
 * 3000.
 */
using UnityEngine;

/// <summary>
/// 物品渲染队列升级
/// 控制hold card中的扑克牌的渲染队列
/// 扑克牌显示在倒牌动画的上层
/// </summary>
public class RenderQuene : MonoBehaviour {

	public Material MyMaterial;
	public int RenderQueues  = 3000;
    public GameObject CameraMask;
    public RoleWinEffect WinEffect;
    // Use this for initialization
    void Start () {
		MyMaterial.renderQueue = RenderQueues;
	}

    //移植了“工程二”的土豪弹出遮罩效果
    private void OnEnable()
    {
        CameraMask.SetActive(true);
		if (WinEffect != null) {
			WinEffect.RenderQueue = 3001;
			WinEffect.SetNewQuaue ();
		}
    }

    //移植了“工程二”的土豪弹出遮罩效果
    private void OnDisable()
    {
        CameraMask.SetActive(false);
		if (WinEffect != null) {
			WinEffect.RenderQueue = 2999;
			WinEffect.SetNewQuaue ();
		}
    }
}
