/*
 * Protobuf enums for baccarat betting areas and protocol message ids; each ProtoEnum value equals
 * its member's value, so the numbers sent on the wire stay fixed.
 */
using ProtoBuf;

namespace baccarat
{
    [ProtoContract(Name = "BettingArea")]
    public enum BettingArea
    {
        /// <summary>
        /// Values 0 to 4 are what gets serialized, so renumbering a member changes how existing
        /// data and peers read it.
        /// </summary>
        [ProtoEnum(Name = "HostWin", Value = 0)]
        HostWin = 0,
        [ProtoEnum(Name = "GuestWin", Value = 1)]
        GuestWin = 1,
        [ProtoEnum(Name = "DrawGame", Value = 2)]
        DrawGame = 2,
        [ProtoEnum(Name = "HostPair", Value = 3)]
        HostPair = 3,
        [ProtoEnum(Name = "GuestPair", Value = 4)]
        GuestPair = 4,
    }

    [ProtoContract(Name = "MsgID")]
    public enum MsgID
    {
        /// <summary>
        /// Min and Max mark the range 14001 to 14999; the defined ids use 14001 to 14013. Min
        /// shares 14001 with MsgID_StartBettingNtf, so turning 14001 back into a name may yield
        /// either member.
        /// </summary>
        [ProtoEnum(Name = "MsgID_Min", Value = 14001)]
        MsgID_Min = 14001,
        [ProtoEnum(Name = "MsgID_Max", Value = 14999)]
        MsgID_Max = 14999,
        [ProtoEnum(Name = "MsgID_StartBettingNtf", Value = 14001)]
        MsgID_StartBettingNtf = 14001,
        [ProtoEnum(Name = "MsgID_WaitforBettingNtf", Value = 14002)]
        MsgID_WaitforBettingNtf = 14002,
        /// <summary>
        /// A request and its reply take consecutive ids, e.g. BettingReq 14003 and BettingAck
        /// 14004.
        /// </summary>
        [ProtoEnum(Name = "MsgID_BettingReq", Value = 14003)]
        MsgID_BettingReq = 14003,
        [ProtoEnum(Name = "MsgID_BettingAck", Value = 14004)]
        MsgID_BettingAck = 14004,
        [ProtoEnum(Name = "MsgID_OthersBettingNtf", Value = 14005)]
        MsgID_OthersBettingNtf = 14005,
        [ProtoEnum(Name = "MsgID_GameResultNtf", Value = 14006)]
        MsgID_GameResultNtf = 14006,
        [ProtoEnum(Name = "MsgID_ApplyForHostReq", Value = 14007)]
        MsgID_ApplyForHostReq = 14007,
        [ProtoEnum(Name = "MsgID_ApplyForHostNtf", Value = 14008)]
        MsgID_ApplyForHostNtf = 14008,
        [ProtoEnum(Name = "MsgID_QueryPlayerListReq", Value = 14009)]
        MsgID_QueryPlayerListReq = 14009,
        [ProtoEnum(Name = "MsgID_QueryPlayerListAck", Value = 14010)]
        MsgID_QueryPlayerListAck = 14010,
        [ProtoEnum(Name = "MsgID_QueryGameResultHistoryReq", Value = 14011)]
        MsgID_QueryGameResultHistoryReq = 14011,
        [ProtoEnum(Name = "MsgID_QueryGameResultHistoryNtf", Value = 14012)]
        MsgID_QueryGameResultHistoryNtf = 14012,
        [ProtoEnum(Name = "MsgID_QueryGameStateReq", Value = 14013)]
        MsgID_QueryGameStateReq = 14013,
    }
}
