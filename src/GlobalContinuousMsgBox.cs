// Messages that come one after another (expired items, purchases), kept by the global scene.
public class GlobalContinuousMsgBox : GlobalQueueMsgBox<GlobalContinuousMsgBox>
{
    public void AddGlobalContinuousMsgBox(string text, float seconds)
    {
        AddMsg(text, seconds);
    }

    /// <summary>
    /// 停止播放: 清空未显示的消息并隐藏
    /// </summary>
    public void StopGlobalContinuousMsgBox()
    {
        ClearMsgs();
    }
}
