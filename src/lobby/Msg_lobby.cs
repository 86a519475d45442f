/*
 * Declares the numeric message identifiers for the lobby protocol, along with two small enums for
 * page turning and task categories. Every member carries a protobuf-net attribute, so each is
 * written as its integer value. Identifiers start at 10001 and rise by one in declaration order.
 * Most come as a Req followed by its Ack, with one-way Ntf members mixed in. MsgID_Min and
 * MsgID_Max bracket the block without naming messages of their own. Nothing here holds state or
 * runs logic. The values matter only as numbers that every peer exchanging these messages must
 * agree on, so changing one breaks compatibility with peers built against the old number.
 */
using ProtoBuf;

namespace lobby
{
    /// <summary>
    /// In each ProtoEnum attribute, Value repeats the C# constant beside it. Keep the two equal:
    /// the attribute fixes the number protobuf-net puts on the wire, while C# comparisons and casts
    /// use the constant, so a mismatch would make the same member mean different numbers in each
    /// place.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
        /// <summary>
        /// MsgID_Min is an alias of MsgID_LoginReq, since both are 10001. A range check such as id
        /// &gt;= MsgID_Min therefore accepts the first lobby message. Because two names share one
        /// value, Enum.ToString, a switch label list or a debugger may show either name for 10001,
        /// and a switch cannot list both as separate cases.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_Min", Value=10001)]
        MsgID_Min = 10001,
            
        /// <summary>
        /// MsgID_Max is an upper bound, not a message. The block from 10001 to 10999 holds 999
        /// numbers, of which 120 (10001 through 10120) are used below. Giving a new member the next
        /// free number below this bound keeps the block contiguous and leaves existing values
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_Max", Value=10999)]
        MsgID_Max = 10999,
                
        /// <summary>
        /// From here each member is one higher than the one before it. A request is usually
        /// followed at once by its reply, for example LoginReq 10001 and LoginAck 10002, but the
        /// exceptions further down mean the pairing has to be looked up by name, not computed as
        /// Req plus one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LoginReq", Value=10001)]
        MsgID_LoginReq = 10001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LoginAck", Value=10002)]
        MsgID_LoginAck = 10002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRoomListReq", Value=10003)]
        MsgID_GetRoomListReq = 10003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRoomListAck", Value=10004)]
        MsgID_GetRoomListAck = 10004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EnterRoomReq", Value=10005)]
        MsgID_EnterRoomReq = 10005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EnterRoomAck", Value=10006)]
        MsgID_EnterRoomAck = 10006,
            
        /// <summary>
        /// HeartBeatNtf at 10007 and KickOutNtf at 10008 have no Req or Ack partner. Like most Ntf
        /// members in this list, they stand alone as single identifiers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_HeartBeatNtf", Value=10007)]
        MsgID_HeartBeatNtf = 10007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_KickOutNtf", Value=10008)]
        MsgID_KickOutNtf = 10008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRoomDynamicDataReq", Value=10009)]
        MsgID_GetRoomDynamicDataReq = 10009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRoomDynamicDataAck", Value=10010)]
        MsgID_GetRoomDynamicDataAck = 10010,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LeaveRoomReq", Value=10011)]
        MsgID_LeaveRoomReq = 10011,
            
        /// <summary>
        /// LeaveRoomReq is followed by a member named Ntf rather than Ack. Code that pairs
        /// identifiers by their suffix must not assume that every Req has an Ack.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LeaveRoomNtf", Value=10012)]
        MsgID_LeaveRoomNtf = 10012,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_RegisterTempUserReq", Value=10013)]
        MsgID_RegisterTempUserReq = 10013,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_RegisterTempUserAck", Value=10014)]
        MsgID_RegisterTempUserAck = 10014,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BindUserReq", Value=10015)]
        MsgID_BindUserReq = 10015,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BindUserAck", Value=10016)]
        MsgID_BindUserAck = 10016,
            
        /// <summary>
        /// GetVerifyCodeReq is 10017, but GetVerifyCodeAck is 10066, and BuyItemReq takes the next
        /// number, 10018. This is the clearest case where the matching reply is not the request
        /// number plus one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetVerifyCodeReq", Value=10017)]
        MsgID_GetVerifyCodeReq = 10017,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyItemReq", Value=10018)]
        MsgID_BuyItemReq = 10018,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyItemAck", Value=10019)]
        MsgID_BuyItemAck = 10019,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeWearItemReq", Value=10020)]
        MsgID_ChangeWearItemReq = 10020,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ChangeWearItemAck", Value=10021)]
        MsgID_ChangeWearItemAck = 10021,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetShopItemListReq", Value=10022)]
        MsgID_GetShopItemListReq = 10022,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetShopItemListAck", Value=10023)]
        MsgID_GetShopItemListAck = 10023,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetPackageItemListReq", Value=10024)]
        MsgID_GetPackageItemListReq = 10024,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetPackageItemListAck", Value=10025)]
        MsgID_GetPackageItemListAck = 10025,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QuerySignsReq", Value=10026)]
        MsgID_QuerySignsReq = 10026,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QuerySignsAck", Value=10027)]
        MsgID_QuerySignsAck = 10027,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserSignReq", Value=10028)]
        MsgID_UserSignReq = 10028,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserSignAck", Value=10029)]
        MsgID_UserSignAck = 10029,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryVipInfoReq", Value=10030)]
        MsgID_QueryVipInfoReq = 10030,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryVipInfoAck", Value=10031)]
        MsgID_QueryVipInfoAck = 10031,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyVipReq", Value=10032)]
        MsgID_BuyVipReq = 10032,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyVipAck", Value=10033)]
        MsgID_BuyVipAck = 10033,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_TakeVipEveryDayAwardReq", Value=10034)]
        MsgID_TakeVipEveryDayAwardReq = 10034,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_TakeVipEveryDayAwardAck", Value=10035)]
        MsgID_TakeVipEveryDayAwardAck = 10035,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyDiamondReq", Value=10036)]
        MsgID_BuyDiamondReq = 10036,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyDiamondAck", Value=10037)]
        MsgID_BuyDiamondAck = 10037,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MaillistReq", Value=10038)]
        MsgID_MaillistReq = 10038,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MaillistAck", Value=10039)]
        MsgID_MaillistAck = 10039,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MailReq", Value=10040)]
        MsgID_MailReq = 10040,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MailAck", Value=10041)]
        MsgID_MailAck = 10041,
            
        /// <summary>
        /// UserLevelUpNtf sits between the mail pair and the task pair, with no request of its own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserLevelUpNtf", Value=10042)]
        MsgID_UserLevelUpNtf = 10042,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryTaskInfoReq", Value=10043)]
        MsgID_QueryTaskInfoReq = 10043,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryTaskInfoAck", Value=10044)]
        MsgID_QueryTaskInfoAck = 10044,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_TakeTaskAwardReq", Value=10045)]
        MsgID_TakeTaskAwardReq = 10045,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_TakeTaskAwardAck", Value=10046)]
        MsgID_TakeTaskAwardAck = 10046,
            
        /// <summary>
        /// NewmailNtf at 10047 is separate from the NewmailNum pair at 10052 and 10053. Only the
        /// shared name prefix ties them together.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_NewmailNtf", Value=10047)]
        MsgID_NewmailNtf = 10047,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MailGetAttachmentsReq", Value=10048)]
        MsgID_MailGetAttachmentsReq = 10048,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_MailGetAttachmentsAck", Value=10049)]
        MsgID_MailGetAttachmentsAck = 10049,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ClearOldMailReq", Value=10050)]
        MsgID_ClearOldMailReq = 10050,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ClearOldMailAck", Value=10051)]
        MsgID_ClearOldMailAck = 10051,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_NewmailNumReq", Value=10052)]
        MsgID_NewmailNumReq = 10052,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_NewmailNumAck", Value=10053)]
        MsgID_NewmailNumAck = 10053,
            
        /// <summary>
        /// TaskCompletedNtf stands alone at 10054, after the mail messages rather than next to the
        /// task messages at 10043 through 10046.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_TaskCompletedNtf", Value=10054)]
        MsgID_TaskCompletedNtf = 10054,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CheckUserBuyItemReq", Value=10055)]
        MsgID_CheckUserBuyItemReq = 10055,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CheckUserBuyItemAck", Value=10056)]
        MsgID_CheckUserBuyItemAck = 10056,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryUserInfoReq", Value=10057)]
        MsgID_QueryUserInfoReq = 10057,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryUserInfoAck", Value=10058)]
        MsgID_QueryUserInfoAck = 10058,
            
        /// <summary>
        /// AppPauseReq at 10059 has no Ack, while AppResumeReq at 10060 is followed by AppResumeAck
        /// at 10061. So pause and resume are not symmetric in this list.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_AppPauseReq", Value=10059)]
        MsgID_AppPauseReq = 10059,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_AppResumeReq", Value=10060)]
        MsgID_AppResumeReq = 10060,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_AppResumeAck", Value=10061)]
        MsgID_AppResumeAck = 10061,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRankListReq", Value=10062)]
        MsgID_GetRankListReq = 10062,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRankListAck", Value=10063)]
        MsgID_GetRankListAck = 10063,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRankListUserInfoReq", Value=10064)]
        MsgID_GetRankListUserInfoReq = 10064,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetRankListUserInfoAck", Value=10065)]
        MsgID_GetRankListUserInfoAck = 10065,
            
        /// <summary>
        /// This Ack answers GetVerifyCodeReq at 10017. It was given the next free number at this
        /// point in the sequence, not a number next to its request.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_GetVerifyCodeAck", Value=10066)]
        MsgID_GetVerifyCodeAck = 10066,
            
        /// <summary>
        /// RegisterUserReq is distinct from RegisterTempUserReq at 10013; each has its own Ack.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_RegisterUserReq", Value=10067)]
        MsgID_RegisterUserReq = 10067,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_RegisterUserAck", Value=10068)]
        MsgID_RegisterUserAck = 10068,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CreateRoleReq", Value=10069)]
        MsgID_CreateRoleReq = 10069,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_CreateRoleAck", Value=10070)]
        MsgID_CreateRoleAck = 10070,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_FindPasswordReq", Value=10071)]
        MsgID_FindPasswordReq = 10071,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_FindPasswordAck", Value=10072)]
        MsgID_FindPasswordAck = 10072,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ModifyPasswordReq", Value=10073)]
        MsgID_ModifyPasswordReq = 10073,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ModifyPasswordAck", Value=10074)]
        MsgID_ModifyPasswordAck = 10074,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UseItemReq", Value=10075)]
        MsgID_UseItemReq = 10075,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UseItemAck", Value=10076)]
        MsgID_UseItemAck = 10076,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserChangeNameReq", Value=10077)]
        MsgID_UserChangeNameReq = 10077,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserChangeNameAck", Value=10078)]
        MsgID_UserChangeNameAck = 10078,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryRoomTicketReq", Value=10079)]
        MsgID_QueryRoomTicketReq = 10079,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryRoomTicketAck", Value=10080)]
        MsgID_QueryRoomTicketAck = 10080,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyDiamondPrivilegeReq", Value=10081)]
        MsgID_BuyDiamondPrivilegeReq = 10081,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_BuyDiamondPrivilegeAck", Value=10082)]
        MsgID_BuyDiamondPrivilegeAck = 10082,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShareCountReq", Value=10083)]
        MsgID_QueryShareCountReq = 10083,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShareCountAck", Value=10084)]
        MsgID_QueryShareCountAck = 10084,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserShareReq", Value=10085)]
        MsgID_UserShareReq = 10085,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserShareAck", Value=10086)]
        MsgID_UserShareAck = 10086,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryWatchADCountReq", Value=10087)]
        MsgID_QueryWatchADCountReq = 10087,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryWatchADCountAck", Value=10088)]
        MsgID_QueryWatchADCountAck = 10088,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserWatchADReq", Value=10089)]
        MsgID_UserWatchADReq = 10089,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserWatchADAck", Value=10090)]
        MsgID_UserWatchADAck = 10090,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryDiamondToCoinInfoReq", Value=10091)]
        MsgID_QueryDiamondToCoinInfoReq = 10091,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryDiamondToCoinInfoAck", Value=10092)]
        MsgID_QueryDiamondToCoinInfoAck = 10092,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ConvertDiamondIntoCoinReq", Value=10093)]
        MsgID_ConvertDiamondIntoCoinReq = 10093,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ConvertDiamondIntoCoinAck", Value=10094)]
        MsgID_ConvertDiamondIntoCoinAck = 10094,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserLeaveMessageReq", Value=10095)]
        MsgID_UserLeaveMessageReq = 10095,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UserLeaveMessageAck", Value=10096)]
        MsgID_UserLeaveMessageAck = 10096,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlIDReq", Value=10097)]
        MsgID_QueryShowGirlIDReq = 10097,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlIDAck", Value=10098)]
        MsgID_QueryShowGirlIDAck = 10098,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlVideoReq", Value=10099)]
        MsgID_QueryShowGirlVideoReq = 10099,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlVideoAck", Value=10100)]
        MsgID_QueryShowGirlVideoAck = 10100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UnlockShowGirlVideoReq", Value=10101)]
        MsgID_UnlockShowGirlVideoReq = 10101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_UnlockShowGirlVideoAck", Value=10102)]
        MsgID_UnlockShowGirlVideoAck = 10102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlCoinReq", Value=10103)]
        MsgID_QueryShowGirlCoinReq = 10103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryShowGirlCoinAck", Value=10104)]
        MsgID_QueryShowGirlCoinAck = 10104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_DonateCoinToShowGirlReq", Value=10105)]
        MsgID_DonateCoinToShowGirlReq = 10105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_DonateCoinToShowGirlAck", Value=10106)]
        MsgID_DonateCoinToShowGirlAck = 10106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryExchangePrizeReq", Value=10107)]
        MsgID_QueryExchangePrizeReq = 10107,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryExchangePrizeAck", Value=10108)]
        MsgID_QueryExchangePrizeAck = 10108,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryContactInfoReq", Value=10109)]
        MsgID_QueryContactInfoReq = 10109,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryContactInfoAck", Value=10110)]
        MsgID_QueryContactInfoAck = 10110,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EditContactInfoReq", Value=10111)]
        MsgID_EditContactInfoReq = 10111,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_EditContactInfoAck", Value=10112)]
        MsgID_EditContactInfoAck = 10112,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ApplyForExchangeReq", Value=10113)]
        MsgID_ApplyForExchangeReq = 10113,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_ApplyForExchangeAck", Value=10114)]
        MsgID_ApplyForExchangeAck = 10114,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryExchangeHistoryReq", Value=10115)]
        MsgID_QueryExchangeHistoryReq = 10115,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_QueryExchangeHistoryAck", Value=10116)]
        MsgID_QueryExchangeHistoryAck = 10116,
            
        /// <summary>
        /// RealTimeMessageNtf at 10117 is another standalone Ntf, placed between two Req/Ack pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_RealTimeMessageNtf", Value=10117)]
        MsgID_RealTimeMessageNtf = 10117,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_VerifyIDcardReq", Value=10118)]
        MsgID_VerifyIDcardReq = 10118,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_VerifyIDcardAck", Value=10119)]
        MsgID_VerifyIDcardAck = 10119,
            
        /// <summary>
        /// LogoutNtf at 10120 is the highest identifier in use. It has no trailing comma, so a
        /// member added after it needs a comma added on this line.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MsgID_LogoutNtf", Value=10120)]
        MsgID_LogoutNtf = 10120
    }
    
    /// <summary>
    /// Page-turn directions numbered 0 to 4. An unset field of a C# enum holds 0, so a
    /// PageTurningType that was never assigned reads as PageTurningType_Normal.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PageTurningType")]
    public enum PageTurningType
    {
            
        /// <summary>
        /// Zero is the default value. Giving Normal a different number would change what an
        /// unassigned field means.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"PageTurningType_Normal", Value=0)]
        PageTurningType_Normal = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PageTurningType_Previous", Value=1)]
        PageTurningType_Previous = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PageTurningType_Next", Value=2)]
        PageTurningType_Next = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PageTurningType_First", Value=3)]
        PageTurningType_First = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PageTurningType_Last", Value=4)]
        PageTurningType_Last = 4
    }
    
    /// <summary>
    /// Task categories numbered 0 to 3. As with any C# enum, an unset field holds 0, which here is
    /// TaskType_Null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TaskType")]
    public enum TaskType
    {
            
        /// <summary>
        /// Because an unassigned TaskType is 0, this member is what a value that was never set
        /// looks like. A real category should not be given 0.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TaskType_Null", Value=0)]
        TaskType_Null = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TaskType_EveryDay", Value=1)]
        TaskType_EveryDay = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TaskType_EveryWeek", Value=2)]
        TaskType_EveryWeek = 2,
            
        /// <summary>
        /// TaskType_Special is the highest category. The trailing comma after it is legal in C# and
        /// has no effect.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TaskType_Special", Value=3)]
        TaskType_Special = 3,
    }
}
