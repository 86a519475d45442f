/*
 * A command acts on the notification passed to Execute.
 */
namespace PureMVC.Interfaces
{
    public interface ICommand
    {
        void Execute(INotification notification);
    }
}
