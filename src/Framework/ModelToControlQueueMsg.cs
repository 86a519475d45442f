/*
 * Message kinds for connection outcomes, disconnects, received messages and response timeouts.
 */
namespace Framework
{
    public enum ModelToControlQueueMsg
    {
        TCP_CONNECT_FAILURE = 0,
        TCP_CONNECT_TIMEOUT = 1,
        TCP_CONNECT_SUCCESS = 2,
        TCP_DISCONNECT = 3,
        RECV_MESSAGE = 4,
        RESPONSE_TIMEOUT = 5,
    }

}
