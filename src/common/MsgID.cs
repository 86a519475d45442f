/*
 * Lists the first ID of each message block, mostly one thousand numbers apart. Module enums start
 * at these bases: club.MsgID begins at 13001 and game.MsgID at 12001, matching MsgID_Club_Min and
 * MsgID_Game_Min here.
 */
#pragma warning disable 1591, 0612, 0618, 3021
#region Designer generated code

namespace common {

  #region Enums
  /// <summary>
  /// 消息ID
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "MsgID")]
  public enum MsgID {
    /// <summary>
    ///同一ID底下，应该不属于同一模块。需要不同模块使用的，拆分开即可
    /// 框架消息定义
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Framework_Min", Value = 1001)] MsgID_Service_Framework_Min = 1001,
    /// <summary>
    /// 控制服
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Controller_Min", Value = 2001)] MsgID_Service_Controller_Min = 2001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Data_Min", Value = 3001)] MsgID_Service_Data_Min = 3001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Game_Min", Value = 4001)] MsgID_Service_Game_Min = 4001,
    /// <summary>
    /// The step from 4001 to 6001 leaves 5001–5999 without a named block.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Pos_Min", Value = 6001)] MsgID_Service_Pos_Min = 6001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Service_Other_Min", Value = 7001)] MsgID_Service_Other_Min = 7001,
    /// <summary>
    /// The lobby, table, game and club blocks follow in steps of 1000, from 10001 to 13001.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Lobby_Min", Value = 10001)] MsgID_Lobby_Min = 10001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Table_Min", Value = 11001)] MsgID_Table_Min = 11001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Game_Min", Value = 12001)] MsgID_Game_Min = 12001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Club_Min", Value = 13001)] MsgID_Club_Min = 13001,
  }

  #endregion

}

#endregion Designer generated code
