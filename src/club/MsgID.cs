/*
 * Defines the numeric IDs for club messages as an enum that protobuf-net carries as an integer.
 * Requests and their acks sit on consecutive numbers, such as 13001/13002 and 13003/13004. The
 * push notifications for dismiss, quit, kick and accept take the number right after their ack. The
 * apply push takes 13037, the next free number after the refuse ack. Every named message lies in
 * the 13001–13999 block, which common.MsgID opens with MsgID_Club_Min = 13001.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace club {

  #region Enums
  /// <summary>
  /// 消息ID
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "MsgID")]
  public enum MsgID {
    /// <summary>
    /// MsgID_Min is an alias, not a message of its own. C# allows two members with one value, and
    /// 13001 is also MsgID_GetClubListReq. A range test such as id &gt;= MsgID_Min &amp;&amp; id
    /// &lt;= MsgID_Max therefore includes the list request. Because two names share 13001, turning
    /// the value back into text with ToString or Enum.GetName may give either name, so a log can
    /// show MsgID_Min where the list request was sent.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Min", Value = 13001)] MsgID_Min = 13001,
    /// <summary>
    /// This is the inclusive end of the club block. The last named message is 13037, which leaves
    /// 13038–13999 free for new club IDs. A value above 13999 would leave this block, and
    /// common.MsgID names no block beyond 13001. The attribute's Value repeats the C# constant for
    /// every member here, so keep both equal when adding one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Max", Value = 13999)] MsgID_Max = 13999,
    /// <summary>
    /// 获取俱乐部列表请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubListReq", Value = 13001)] MsgID_GetClubListReq = 13001,
    /// <summary>
    /// 获取俱乐部列表响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubListAck", Value = 13002)] MsgID_GetClubListAck = 13002,
    /// <summary>
    /// 搜索俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_SearchClubReq", Value = 13003)] MsgID_SearchClubReq = 13003,
    /// <summary>
    /// 搜索俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_SearchClubAck", Value = 13004)] MsgID_SearchClubAck = 13004,
    /// <summary>
    /// 创建俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_CreateClubReq", Value = 13005)] MsgID_CreateClubReq = 13005,
    /// <summary>
    /// 创建俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_CreateClubAck", Value = 13006)] MsgID_CreateClubAck = 13006,
    /// <summary>
    /// 申请加入俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ApplyJoinClubReq", Value = 13007)] MsgID_ApplyJoinClubReq = 13007,
    /// <summary>
    /// 申请加入俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ApplyJoinClubAck", Value = 13008)] MsgID_ApplyJoinClubAck = 13008,
    /// <summary>
    /// 获取我的俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetMyClubReq", Value = 13009)] MsgID_GetMyClubReq = 13009,
    /// <summary>
    /// 获取我的俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetMyClubAck", Value = 13010)] MsgID_GetMyClubAck = 13010,
    /// <summary>
    /// 俱乐部签到请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ClubSignReq", Value = 13011)] MsgID_ClubSignReq = 13011,
    /// <summary>
    /// 俱乐部签到响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ClubSignAck", Value = 13012)] MsgID_ClubSignAck = 13012,
    /// <summary>
    /// 俱乐部名称或宣言修改请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ModifyClubInfoReq", Value = 13013)] MsgID_ModifyClubInfoReq = 13013,
    /// <summary>
    /// 俱乐部名称或宣言修改响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ModifyClubInfoAck", Value = 13014)] MsgID_ModifyClubInfoAck = 13014,
    /// <summary>
    /// 解散俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_DismissClubReq", Value = 13015)] MsgID_DismissClubReq = 13015,
    /// <summary>
    /// 解散俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_DismissClubAck", Value = 13016)] MsgID_DismissClubAck = 13016,
    /// <summary>
    /// 俱乐部解散的推送消息
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_DismissClubNtf", Value = 13017)] MsgID_DismissClubNtf = 13017,
    /// <summary>
    /// 退出俱乐部请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_QuitClubReq", Value = 13018)] MsgID_QuitClubReq = 13018,
    /// <summary>
    /// 退出俱乐部响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_QuitClubAck", Value = 13019)] MsgID_QuitClubAck = 13019,
    /// <summary>
    /// 退出俱乐部推送消息
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_QuitClubNtf", Value = 13020)] MsgID_QuitClubNtf = 13020,
    /// <summary>
    /// 获取俱乐部成员列表请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubMemberListReq", Value = 13021)] MsgID_GetClubMemberListReq = 13021,
    /// <summary>
    /// 获取俱乐部成员列表响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubMemberListAck", Value = 13022)] MsgID_GetClubMemberListAck = 13022,
    /// <summary>
    /// 获取俱乐部成员信息请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubMemberInfoReq", Value = 13023)] MsgID_GetClubMemberInfoReq = 13023,
    /// <summary>
    /// 获取俱乐部成员信息响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetClubMemberInfoAck", Value = 13024)] MsgID_GetClubMemberInfoAck = 13024,
    /// <summary>
    /// 踢出俱乐部成员请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_KickoutClubMemberReq", Value = 13025)] MsgID_KickoutClubMemberReq = 13025,
    /// <summary>
    /// 踢出俱乐部成员响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_KickoutClubMemberAck", Value = 13026)] MsgID_KickoutClubMemberAck = 13026,
    /// <summary>
    /// 踢出俱乐部成员推送
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_KickoutClubMemberNtf", Value = 13027)] MsgID_KickoutClubMemberNtf = 13027,
    /// <summary>
    /// 获取申请成员列表请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetApplicationListReq", Value = 13028)] MsgID_GetApplicationListReq = 13028,
    /// <summary>
    /// 获取申请成员列表响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetApplicationListAck", Value = 13029)] MsgID_GetApplicationListAck = 13029,
    /// <summary>
    /// 获取申请者信息请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetApplicationUserInfoReq", Value = 13030)] MsgID_GetApplicationUserInfoReq = 13030,
    /// <summary>
    /// 获取申请者信息响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GetApplicationUserInfoAck", Value = 13031)] MsgID_GetApplicationUserInfoAck = 13031,
    /// <summary>
    /// 同意申请成员加入请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_AcceptClubMemberReq", Value = 13032)] MsgID_AcceptClubMemberReq = 13032,
    /// <summary>
    /// 同意申请成员加入响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_AcceptClubMemberAck", Value = 13033)] MsgID_AcceptClubMemberAck = 13033,
    /// <summary>
    /// 同意申请成员加入推送
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_AcceptClubMemberNtf", Value = 13034)] MsgID_AcceptClubMemberNtf = 13034,
    /// <summary>
    /// 拒绝申请成员加入请求
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_RefuseClubMemberReq", Value = 13035)] MsgID_RefuseClubMemberReq = 13035,
    /// <summary>
    /// 拒绝申请成员加入响应
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_RefuseClubMemberAck", Value = 13036)] MsgID_RefuseClubMemberAck = 13036,
    /// <summary>
    /// 收到俱乐部申请的推送
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ApplyJoinClubNtf", Value = 13037)] MsgID_ApplyJoinClubNtf = 13037,
  }

  #endregion

}

#endregion Designer generated code
