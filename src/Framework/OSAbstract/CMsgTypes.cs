/*
 * Main and maintenance subtypes for framework messages, a timer subclass, and the signature of a
 * callback that takes a message.
 */
namespace Framework.OSAbstract
{
    public enum CMsgMainType
    {
        NONE = 0,
        MAINTENANCE = 1,
        SYSLOG = 2,
        STATEMACHINETIMER = 3,
        USER = 4,
    }

    public enum CMsgMaintenanceSubType
    {
        NONE = 0,
        SHUTDOWN = 1,
        TIMEOUT = 2,
    }

    public enum StateChartSubClass
    {
        CTimer = 1,
    }

    public delegate void HandleMessage(CMsgBase msg);
}
