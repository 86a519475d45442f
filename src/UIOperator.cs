// Pointer helper of the table scene.
using UnityEngine;

public class UIOperator
{
    /// <summary>
    /// 本帧是否有手指(鼠标)按下
    /// </summary>
    public bool CheckFingerDown()
    {
        return Input.GetMouseButtonDown(0);
    }
}
