/*
 * Declares the numeric message identifiers for table actions, in the block 11001 to 11999, with
 * the same protobuf-net attribute scheme as the lobby identifiers. The enum shares both the C#
 * name MsgID and the contract name with the lobby enum but lives in namespace table. The two
 * numeric blocks do not overlap, so a raw number on its own shows which enum it belongs to.
 * Members rise by one in declaration order, mostly as Req followed by Ack, Err or Ntf.
 */
using ProtoBuf;

namespace table
{
    /// <summary>
    /// A file that imports both the lobby and table namespaces must qualify MsgID, because the
    /// simple name becomes ambiguous there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
        /// <summary>
        /// MsgID_Min aliases MsgID_EnterTableReq at 11001. This is the lobby pattern shifted up by
        /// 1000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_Min", Value=11001)]
        MsgID_Min = 11001,
            
        /// <summary>
        /// This is the upper bound of the block, not a message. Of its 999 numbers, 28 (11001
        /// through 11028) are used.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_Max", Value=11999)]
        MsgID_Max = 11999,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EnterTableReq", Value=11001)]
        MsgID_EnterTableReq = 11001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EnterTableAck", Value=11002)]
        MsgID_EnterTableAck = 11002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_AssignSeatNtf", Value=11003)]
        MsgID_AssignSeatNtf = 11003,
            
        /// <summary>
        /// SitDown, StandUp and LeaveTable each take three consecutive numbers for Req, Err and
        /// Ntf, with no Ack. For example, SitDownReq is 11004, SitDownErr 11005 and SitDownNtf
        /// 11006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_SitDownReq", Value=11004)]
        MsgID_SitDownReq = 11004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_SitDownErr", Value=11005)]
        MsgID_SitDownErr = 11005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_SitDownNtf", Value=11006)]
        MsgID_SitDownNtf = 11006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_StandUpReq", Value=11007)]
        MsgID_StandUpReq = 11007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_StandUpErr", Value=11008)]
        MsgID_StandUpErr = 11008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_StandUpNtf", Value=11009)]
        MsgID_StandUpNtf = 11009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LeaveTableReq", Value=11010)]
        MsgID_LeaveTableReq = 11010,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LeaveTableErr", Value=11011)]
        MsgID_LeaveTableErr = 11011,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LeaveTableNtf", Value=11012)]
        MsgID_LeaveTableNtf = 11012,
            
        /// <summary>
        /// ChangeTableReq is followed only by ChangeTableErr at 11014; it has no Ack or Ntf of its
        /// own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeTableReq", Value=11013)]
        MsgID_ChangeTableReq = 11013,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeTableErr", Value=11014)]
        MsgID_ChangeTableErr = 11014,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryCustomTableListReq", Value=11015)]
        MsgID_QueryCustomTableListReq = 11015,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryCustomTableListAck", Value=11016)]
        MsgID_QueryCustomTableListAck = 11016,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CreateCustomTableReq", Value=11017)]
        MsgID_CreateCustomTableReq = 11017,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CreateCustomTableAck", Value=11018)]
        MsgID_CreateCustomTableAck = 11018,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_SearchCustomTableReq", Value=11019)]
        MsgID_SearchCustomTableReq = 11019,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_SearchCustomTableAck", Value=11020)]
        MsgID_SearchCustomTableAck = 11020,
            
        /// <summary>
        /// ChangeTableMasterNtf stands alone, with no request.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeTableMasterNtf", Value=11021)]
        MsgID_ChangeTableMasterNtf = 11021,
            
        /// <summary>
        /// InviteUser takes three numbers, 11022 to 11024, for Req, Ack and Ntf.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_InviteUserReq", Value=11022)]
        MsgID_InviteUserReq = 11022,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_InviteUserAck", Value=11023)]
        MsgID_InviteUserAck = 11023,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_InviteUserNtf", Value=11024)]
        MsgID_InviteUserNtf = 11024,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_KickOutUserReq", Value=11025)]
        MsgID_KickOutUserReq = 11025,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_KickOutUserAck", Value=11026)]
        MsgID_KickOutUserAck = 11026,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeTablePasswordReq", Value=11027)]
        MsgID_ChangeTablePasswordReq = 11027,
            
        /// <summary>
        /// This is the highest number in use. A new member would take 11029 and needs a comma added
        /// after this line.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeTablePasswordAck", Value=11028)]
        MsgID_ChangeTablePasswordAck = 11028
    }
}
