/*
 * A named data holder told when it is registered or removed.
 */
namespace PureMVC.Interfaces
{
    public interface IProxy
    {
        string ProxyName { get; }

        object Data { get; set; }

        void OnRegister();

        void OnRemove();
    }
}
