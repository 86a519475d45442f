// Tip bar at the top of the screen, kept by the global scene: tips queue up, each shown for its own seconds.
public class GlobalTopTipsMsgBox : GlobalQueueMsgBox<GlobalTopTipsMsgBox>
{
    public void AddGlobalTopTipsMsgBox(string text, float staySeconds)
    {
        AddMsg(text, staySeconds);
    }
}
