/*
 * Supplies heartbeat message bytes and the message id that identifies them.
 */
namespace Framework.OSAbstract
{
    public interface IProtoDelegate
    {
        byte[] GenerateHeartBeatMsg();
        uint GetHeartBeatMsgId();
    }
}
