// Stand-in for PureMVC's INotification and INotifier (only what src/PureMVC needs).
namespace PureMVC.Interfaces
{
    public interface INotification
    {
    }

    public interface INotifier
    {
    }
}
