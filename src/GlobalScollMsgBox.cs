// Scrolling system-notice bar, kept by the global scene; the lobby places it over its notice area.
using UnityEngine;

public class GlobalScollMsgBox : GlobalQueueMsgBox<GlobalScollMsgBox>
{
    private const float ScrollSeconds = 10f;

    public void AddGlobalScollMsgBox(string text)
    {
        AddMsg(text, ScrollSeconds);
    }

    public void SetPosition(Vector3 worldPos)
    {
        transform.position = worldPos;
    }
}
