/*
 * Defines lobby enums that protobuf-net carries as integers: the language choice, the item tabs,
 * and the sub-categories within them. The two category enums add Min and Max aliases that share
 * values with real members.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace lobby {

  #region Enums
  /// <summary>
  /// LanguageID has no member for 0. A fresh field or default(LanguageID) holds 0, which matches no
  /// named language until a value is set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "LanguageID")]
  public enum LanguageID {
    [global::ProtoBuf.ProtoEnum(Name = "Language_Chinese", Value = 1)] Language_Chinese = 1,
    [global::ProtoBuf.ProtoEnum(Name = "Language_Chinese_Big5", Value = 2)] Language_Chinese_Big5 = 2,
    [global::ProtoBuf.ProtoEnum(Name = "Language_English", Value = 3)] Language_English = 3,
    [global::ProtoBuf.ProtoEnum(Name = "Language_Vietnam", Value = 4)] Language_Vietnam = 4,
  }

  /// <summary>
  /// 组件分类类型
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "ItemTabType")]
  public enum ItemTabType {
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabType_Min", Value = 0)] ItemTabType_Min = 0,
    /// <summary>
    /// Max is 3, but the last tab, ItemTabType_Item, is 2, so Max works only as an exclusive bound:
    /// counting from Min while below Max visits 0, 1 and 2. Min shares 0 with ItemTabType_Advise.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabType_Max", Value = 3)] ItemTabType_Max = 3,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabType_Advise", Value = 0)] ItemTabType_Advise = 0,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabType_Cloth", Value = 1)] ItemTabType_Cloth = 1,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabType_Item", Value = 2)] ItemTabType_Item = 2,
  }

  /// <summary>
  /// 组件细分类类型
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "ItemTabSubType")]
  public enum ItemTabSubType {
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Min", Value = 0)] ItemTabSubType_Min = 0,
    /// <summary>
    /// Here Max is 8 and equals ItemTabSubType_GiftPackage, which makes it an inclusive bound,
    /// unlike ItemTabType_Max. All shares 0 with Min.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Max", Value = 8)] ItemTabSubType_Max = 8,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_All", Value = 0)] ItemTabSubType_All = 0,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Hair", Value = 1)] ItemTabSubType_Hair = 1,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_UpperGarment", Value = 2)] ItemTabSubType_UpperGarment = 2,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_LowerGarment", Value = 3)] ItemTabSubType_LowerGarment = 3,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Suit", Value = 4)] ItemTabSubType_Suit = 4,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Dress", Value = 5)] ItemTabSubType_Dress = 5,
    /// <summary>
    /// Values 1–5 are reused. Coin, Diamond, Rose, Exp and BUFF take the same numbers as Hair,
    /// UpperGarment, LowerGarment, Suit and Dress, so 3 is both LowerGarment and Rose, and the
    /// number alone can't tell them apart. ToString on such a value may return either name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Coin", Value = 1)] ItemTabSubType_Coin = 1,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Diamond", Value = 2)] ItemTabSubType_Diamond = 2,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Rose", Value = 3)] ItemTabSubType_Rose = 3,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Exp", Value = 4)] ItemTabSubType_Exp = 4,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_BUFF", Value = 5)] ItemTabSubType_BUFF = 5,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Pet", Value = 6)] ItemTabSubType_Pet = 6,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_Special", Value = 7)] ItemTabSubType_Special = 7,
    [global::ProtoBuf.ProtoEnum(Name = "ItemTabSubType_GiftPackage", Value = 8)] ItemTabSubType_GiftPackage = 8,
  }

  #endregion

}

#endregion Designer generated code
