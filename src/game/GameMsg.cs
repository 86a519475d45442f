/*
 * Defines three game enums that protobuf-net carries as integers. HandType numbers hand categories
 * from TypeNull (0) to TypeRoyalStraightFlush (10) in rising strength, so comparing the numbers
 * compares categories: a flush (6) is above a straight (5). MsgID numbers the game messages inside
 * the 12001–12999 block. PlayerActionType gives every action except PlayerAction_Null its own bit
 * (1, 2, 4, 8, 16), so several can be joined with bitwise OR into one value; for example, Check |
 * Call | Raise = 14. Such sums are not named members, and the enum has no Flags attribute.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace game {

  #region Enums
  /// <summary>
  /// 牌型
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "HandType")]
  public enum HandType {
    /// <summary>
    /// 无牌
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeNull", Value = 0)] TypeNull = 0,
    /// <summary>
    /// 散牌（基本没用）
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeHighCard", Value = 1)] TypeHighCard = 1,
    /// <summary>
    /// 成对
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeOnePair", Value = 2)] TypeOnePair = 2,
    /// <summary>
    /// 两对
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeTwoPair", Value = 3)] TypeTwoPair = 3,
    /// <summary>
    /// 三条，又名set/trips
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeThreeKind", Value = 4)] TypeThreeKind = 4,
    /// <summary>
    /// 顺子
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeStraight", Value = 5)] TypeStraight = 5,
    /// <summary>
    /// 同花，5张只有花色相同
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeFlush", Value = 6)] TypeFlush = 6,
    /// <summary>
    /// 葫芦，两张3条。又名boat
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeFullHouse", Value = 7)] TypeFullHouse = 7,
    /// <summary>
    /// 炸弹，又名quad,poker
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeFourKind", Value = 8)] TypeFourKind = 8,
    /// <summary>
    /// 同花顺
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeStraightFlush", Value = 9)] TypeStraightFlush = 9,
    /// <summary>
    /// 皇家同花顺
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "TypeRoyalStraightFlush", Value = 10)] TypeRoyalStraightFlush = 10,
  }

  /// <summary>
  /// 消息ID
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "MsgID")]
  public enum MsgID {
    /// <summary>
    /// MsgID_Min shares 12001 with MsgID_ExchangeChipsReq, so it marks the start of the block
    /// rather than a separate message. Because two names share the value, ToString on 12001 may
    /// print either one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Min", Value = 12001)] MsgID_Min = 12001,
    /// <summary>
    /// This is the inclusive end of the game block. Named messages stop at 12036, so 12037–12999
    /// remain free. 13001 already belongs to club.MsgID.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_Max", Value = 12999)] MsgID_Max = 12999,
    /// <summary>
    /// Chip exchange takes three consecutive numbers: the request, its ack, and a notification at
    /// 12003.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ExchangeChipsReq", Value = 12001)] MsgID_ExchangeChipsReq = 12001,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ExchangeChipsAck", Value = 12002)] MsgID_ExchangeChipsAck = 12002,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ExchangeChipsNtf", Value = 12003)] MsgID_ExchangeChipsNtf = 12003,
    /// <summary>
    /// From 12004 to 12012, most names end in Ntf. MsgID_GameStepForward at 12005 carries no Req,
    /// Ack, Ntf or Err suffix, so its direction can't be read from the name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GameStartNtf", Value = 12004)] MsgID_GameStartNtf = 12004,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GameStepForward", Value = 12005)] MsgID_GameStepForward = 12005,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GamePotNtf", Value = 12006)] MsgID_GamePotNtf = 12006,
    /// <summary>
    /// The player action messages use Req, Ntf and Err suffixes on 12007–12009 and have no Ack
    /// member. Emotion (12021–12023) and present chip (12024–12026) follow the same Req, Err, Ntf
    /// grouping in that order.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PlayerActiveReq", Value = 12007)] MsgID_PlayerActiveReq = 12007,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PlayerActionNtf", Value = 12008)] MsgID_PlayerActionNtf = 12008,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PlayerActionErr", Value = 12009)] MsgID_PlayerActionErr = 12009,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_BoardCardsNtf", Value = 12010)] MsgID_BoardCardsNtf = 12010,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GameResultNtf", Value = 12011)] MsgID_GameResultNtf = 12011,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_GameSnapshotNtf", Value = 12012)] MsgID_GameSnapshotNtf = 12012,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ShowHandCardsReq", Value = 12013)] MsgID_ShowHandCardsReq = 12013,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ShowHandCardsNtf", Value = 12014)] MsgID_ShowHandCardsNtf = 12014,
    /// <summary>
    /// Chat has its notification at 12015 and its error at 12028. These are not adjacent, so the
    /// chat IDs do not form one contiguous range.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ChatNtf", Value = 12015)] MsgID_ChatNtf = 12015,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ControllerSetBoardCardReq", Value = 12016)] MsgID_ControllerSetBoardCardReq = 12016,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ControllerSetBoardCardAck", Value = 12016)] MsgID_ControllerSetBoardCardAck = 12016,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ControllerSetUserHandCardReq", Value = 12017)] MsgID_ControllerSetUserHandCardReq = 12017,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ControllerSetUserHandCardAck", Value = 12017)] MsgID_ControllerSetUserHandCardAck = 12017,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_AddBlindsByTimeNtf", Value = 12018)] MsgID_AddBlindsByTimeNtf = 12018,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PlayerRankResultNtf", Value = 12019)] MsgID_PlayerRankResultNtf = 12019,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_SNGGameEndNtf", Value = 12020)] MsgID_SNGGameEndNtf = 12020,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_EmotionReq", Value = 12021)] MsgID_EmotionReq = 12021,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_EmotionErr", Value = 12022)] MsgID_EmotionErr = 12022,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_EmotionNtf", Value = 12023)] MsgID_EmotionNtf = 12023,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PresentChipReq", Value = 12024)] MsgID_PresentChipReq = 12024,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PresentChipErr", Value = 12025)] MsgID_PresentChipErr = 12025,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_PresentChipNtf", Value = 12026)] MsgID_PresentChipNtf = 12026,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_NoticeHandTypeNtf", Value = 12027)] MsgID_NoticeHandTypeNtf = 12027,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ChatErr", Value = 12028)] MsgID_ChatErr = 12028,
    /// <summary>
    /// The heads-up group runs from 12029 to 12035. It holds a query with its ack, four requests
    /// without ack members, and a result notification.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_QueryHeadsUpInfoReq", Value = 12029)] MsgID_QueryHeadsUpInfoReq = 12029,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_QueryHeadsUpInfoAck", Value = 12030)] MsgID_QueryHeadsUpInfoAck = 12030,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_BeginHeadsUpReq", Value = 12031)] MsgID_BeginHeadsUpReq = 12031,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ReHeadsUpReq", Value = 12032)] MsgID_ReHeadsUpReq = 12032,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_ContinueHeadsUpReq", Value = 12033)] MsgID_ContinueHeadsUpReq = 12033,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_EndHeadsUpReq", Value = 12034)] MsgID_EndHeadsUpReq = 12034,
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_HeadsUpResultNtf", Value = 12035)] MsgID_HeadsUpResultNtf = 12035,
    /// <summary>
    /// 12036 is the highest game ID. A new game message would take 12037, the first free number
    /// below MsgID_Max.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "MsgID_RobotAIDataNtf", Value = 12036)] MsgID_RobotAIDataNtf = 12036,
  }

  /// <summary>
  /// 玩家动作类型
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "PlayerActionType")]
  public enum PlayerActionType {
    /// <summary>
    /// 空动作
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_Null", Value = 0)] PlayerAction_Null = 0,
    /// <summary>
    /// 弃牌
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_Fold", Value = 1)] PlayerAction_Fold = 1,
    /// <summary>
    /// 看牌
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_Check", Value = 2)] PlayerAction_Check = 2,
    /// <summary>
    /// 跟注
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_Call", Value = 4)] PlayerAction_Call = 4,
    /// <summary>
    /// 加注
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_Raise", Value = 8)] PlayerAction_Raise = 8,
    /// <summary>
    /// 全下
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "PlayerAction_AllIn", Value = 16)] PlayerAction_AllIn = 16,
  }

  #endregion

}

#endregion Designer generated code
