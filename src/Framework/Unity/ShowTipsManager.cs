// Shows short texts through the global message widgets.
namespace Framework.Unity
{
    public class ShowTipsManager : Singleton<ShowTipsManager>
    {
        /// <summary>
        /// Every top tip stays up for this many seconds, while ShowContinousMsgBox takes its time
        /// from the caller.
        /// </summary>
        private const float TopTipsSeconds = 2f;

        private ShowTipsManager()
        {
        }

        public void ShowTopTipsMsgBox(string msg)
        {
            MonoSingleton<GlobalTopTipsMsgBox>.Instance.AddGlobalTopTipsMsgBox(msg, TopTipsSeconds);
        }

        public void ShowContinousMsgBox(string msg, float seconds)
        {
            // The text joins the queue of GlobalContinuousMsgBox and shows for its seconds only
            // after earlier queued texts have had theirs.
            MonoSingleton<GlobalContinuousMsgBox>.Instance.AddGlobalContinuousMsgBox(msg, seconds);
        }

        public void ShowScrollMsgBox(string msg)
        {
            MonoSingleton<GlobalScollMsgBox>.Instance.AddGlobalScollMsgBox(msg);
        }
    }
}
