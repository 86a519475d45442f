/*
 * Log levels and output choices; LogLevel is a protobuf enum, so its wire values must stay 1 and
 * 2.
 */
using ProtoBuf;

namespace Framework.OSAbstract
{
    [ProtoContract(Name = "LogLevel")]
    public enum LogLevel
    {
        [ProtoEnum(Name = "NORMAL", Value = 1)]
        NORMAL = 1,
        [ProtoEnum(Name = "EXCEPTION", Value = 2)]
        EXCEPTION = 2,
    }

    public enum LogMode
    {
        FILE_MODE = 0,
        UNITY_LOG_MODE = 1,
        SOCKET_MODE = 2,
    }

    public enum SysLogLevel
    {
        INVALID = -1,
        DEBUG = 0,
        INFO = 1,
        NOTICE = 2,
        WARNING = 3,
        ERR = 4,
        EMERG = 5,
        EXCEPTION = 6,
        /// <summary>
        /// Equals the count of real levels, 0 to 6, so it can size per-level arrays; INVALID, -1,
        /// falls outside that range.
        /// </summary>
        SYSLOG_NUM_PRIORITIES = 7,
    }

    public enum SysLogSubType
    {
        OUTPUT_UNITY_LOG = 0,
        OUTPUT_FILE = 1,
        OUTPUT_UDP_SOCKET_FILE = 2,
        WRITE_FILE = 3,
    }
}
