/*
 * Broadcasts a message object synchronously to every handler attached to EvtNotify, in the order
 * the handlers were attached.
 */
using Framework.OSAbstract;

//
// 通知消息中心
// 所有的消息通过增加观察者方式通知
// 
namespace Framework
{
    public delegate void NotifyDelegate(CMsgBase msg);

    /// <summary>
    /// 通知消息类
    /// </summary>
    public class UtilNotificationCenter
    {
        // 事件通知
        public event NotifyDelegate EvtNotify;

        /// <summary>
        /// 通知观察者
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public void NotifyObserver(CMsgBase msg)
        {
            // The event is null while no handler is attached, so this check turns a notification
            // with no listeners into a no-op.
            if (EvtNotify != null)
            {
                // If one handler throws, the later handlers are skipped and the exception passes
                // to the caller.
                EvtNotify(msg);
            }
        }
    }
}
