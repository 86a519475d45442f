// Stand-in for PureMVC's Notifier, the base of SimpleCommand and MacroCommand.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier : INotifier
    {
    }
}
