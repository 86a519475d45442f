/*
 * RegiterFunc runs inside the base constructor, before the subclass constructor body executes.
 */
namespace Framework.SocketMsgHandle
{
    /// <summary>
    /// 消息处理注册类的基类: 构造时注册本类的处理函数
    /// </summary>
    public abstract class CmdMsgHandleBase
    {
        protected CmdMsgHandleBase()
        {
            RegiterFunc();
        }

        public abstract void RegiterFunc();
    }
}
