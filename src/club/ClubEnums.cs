/*
 * Protobuf enums for the status of a club application and a member's duty.
 */
using ProtoBuf;

namespace club
{
    [ProtoContract(Name = "ApplyStatus")]
    public enum ApplyStatus
    {
        [ProtoEnum(Name = "NORMAL", Value = 0)]
        NORMAL = 0,
        [ProtoEnum(Name = "ACCEPT", Value = 1)]
        ACCEPT = 1,
        [ProtoEnum(Name = "REFUSE", Value = 2)]
        REFUSE = 2,
        [ProtoEnum(Name = "OTHER", Value = 3)]
        OTHER = 3,
    }

    [ProtoContract(Name = "Duty")]
    public enum Duty
    {
        [ProtoEnum(Name = "MASTER", Value = 1)]
        MASTER = 1,
        [ProtoEnum(Name = "VICE_MASTER", Value = 2)]
        VICE_MASTER = 2,
        /// <summary>
        /// MEMBER is 100, not 3, so code must compare the values shown rather than assume
        /// consecutive numbers.
        /// </summary>
        [ProtoEnum(Name = "MEMBER", Value = 100)]
        MEMBER = 100,
    }
}
