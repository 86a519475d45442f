/*
 * Acknowledgement codes from the network; only OK, zero, is defined.
 */
namespace Assets.Scripts.Network.Cmd.Facade
{
    public enum NetworkAckCode
    {
        OK = 0,
    }
}
