/*
 * Result codes for socket operations; zero means success in both enums, and CreatSocket returns
 * the ENetError values.
 */
namespace Framework.OSAbstract
{
    /// <summary>
    /// UDP套接字操作结果
    /// </summary>
    public enum SocketErrorRet
    {
        SOCK_OK = 0,
        SOCK_ERR = 1,
        SOCK_NOT_EXIST = 2,
        SOCK_PARA_ERR = 3,
    }

    /// <summary>
    /// TCP客户端创建套接字的结果
    /// </summary>
    public enum ENetError
    {
        NONE = 0,
        PARA_ERR = 1,
        SOCKET_ERR = 2,
    }
}
