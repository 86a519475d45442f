/*
 * Thread pool load states and a callback taking one untyped argument.
 */
namespace Framework.OSAbstract
{
    internal enum CThreadPoolStatus
    {
        IDLE = 0,
        NORMAL = 1,
        BUSY = 2,
    }

    public delegate void ThreadPoolCallBack(object data);
}
