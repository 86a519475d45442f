/*
 * Defines the protobuf-net contracts for membership tiers and diamond purchases. An empty
 * QueryVipInfoReq is answered by QueryVipInfoAck with the player's current VipData, the list of
 * all tiers and whether today's reward was taken. BuyVipReq names a tier, and BuyVipAck returns a
 * result code, the tier, optional spending and reward totals, an embedded QueryVipInfoAck snapshot
 * and a day count. An empty TakeVipEveryDayAwardReq claims the daily reward and its ack reports
 * coins, while BuyDiamondReq sends a payment channel number with that channel's result string.
 * Result codes travel as ints, with the matching nested enums declared beside them.
 */
namespace lobby
{
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Text;
  using pb = global::ProtoBuf;
  
  [global::System.Serializable, pb::ProtoContract(Name=@"QueryVipInfoReq")]
  public class QueryVipInfoReq : pb::IExtensible
  {
    /// <summary>
    /// Stays null until the library asks for it with createIfMissing true; unknown wire fields are
    /// kept here.
    /// </summary>
    private pb::IExtension extensionObject;

    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"QueryVipInfoAck")]
  public class QueryVipInfoAck : pb::IExtensible
  {
    /// <summary>
    /// Has no initialiser, so it is null on a new instance until it is assigned or read from the
    /// wire.
    /// </summary>
    private common.UserInfo.VipData _vipdata;
    /// <summary>
    /// Readonly and created up front, so allvip is never null; protobuf-net fills a repeated field
    /// by adding to the list it gets from the getter, and callers must use Add because there is no
    /// setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.UserInfo.VipData> _allvip = new global::System.Collections.Generic.List<common.UserInfo.VipData>();
    private bool _hastaketodayaward;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    [pb::ProtoMember(1, IsRequired = true, Name=@"vipdata", DataFormat = pb::DataFormat.Default)]
    public common.UserInfo.VipData vipdata
    {
      get { return _vipdata; }
      set { _vipdata = value; }
    }

    /// <summary>
    /// No IsRequired here; an empty list writes nothing and reads back as an empty list, not null.
    /// </summary>
    [pb::ProtoMember(2, Name=@"allvip", DataFormat = pb::DataFormat.Default)]
    public List<common.UserInfo.VipData> allvip
    {
      get { return _allvip; }
    }

    /// <summary>
    /// Because it is required, the flag is always written, false included, so the receiver always
    /// has a definite answer.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"hastaketodayaward", DataFormat = pb::DataFormat.Default)]
    public bool hastaketodayaward
    {
      get { return _hastaketodayaward; }
      set { _hastaketodayaward = value; }
    }
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"BuyVipReq")]
  public class BuyVipReq : pb::IExtensible
  {
    private int _vip;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    /// <summary>
    /// Required, so 0 is sent when no tier was assigned.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"vip", DataFormat = pb::DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"BuyVipAck")]
  public class BuyVipAck : pb::IExtensible
  {
    /// <summary>
    /// Holds a BuyVipAck.Result code as a plain int; cast the enum to compare it.
    /// </summary>
    private int _result;
    private int _vip;
    /// <summary>
    /// Null unless field 3 arrived; read the spending and reward totals only after a null check.
    /// </summary>
    private lobby.BuyVipAck.SuccessData _successdata = null;
    /// <summary>
    /// Reuses the query reply as a nested message, so one purchase answer can also carry the
    /// refreshed tier data and list; null when field 4 is absent.
    /// </summary>
    private lobby.QueryVipInfoAck _vipinfo = null;
    private int _days;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"vip", DataFormat = pb::DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(3, IsRequired = false, Name=@"successdata", DataFormat = pb::DataFormat.Default)]
    public lobby.BuyVipAck.SuccessData successdata
    {
      get { return _successdata; }
      set { _successdata = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(4, IsRequired = false, Name=@"vipinfo", DataFormat = pb::DataFormat.Default)]
    public lobby.QueryVipInfoAck vipinfo
    {
      get { return _vipinfo; }
      set { _vipinfo = value; }
    }

    /// <summary>
    /// Required int, written even when it is 0.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"days", DataFormat = pb::DataFormat.TwosComplement)]
    public int days
    {
      get { return _days; }
      set { _days = value; }
    }
    /// <summary>
    /// Holds the diamonds spent and left, the coins awarded and the new coin total, and the
    /// experience awarded and the new total. All six are plain required values with no Specified
    /// flags, so a new instance holds 0 in each and writes all of them.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"SuccessData")]
    public class SuccessData : pb::IExtensible
    {
      private int _paydiamond;
      private int _leftdiamond;
      private long _awardcoin;
      private long _totalcoin;
      private int _awardexp;
      private int _totalexp;
      private pb::IExtension extensionObject;
      
      #region IExtensible members

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      #endregion

      [pb::ProtoMember(1, IsRequired = true, Name=@"paydiamond", DataFormat = pb::DataFormat.TwosComplement)]
      public int paydiamond
      {
        get { return _paydiamond; }
        set { _paydiamond = value; }
      }

      [pb::ProtoMember(2, IsRequired = true, Name=@"leftdiamond", DataFormat = pb::DataFormat.TwosComplement)]
      public int leftdiamond
      {
        get { return _leftdiamond; }
        set { _leftdiamond = value; }
      }

      [pb::ProtoMember(3, IsRequired = true, Name=@"awardcoin", DataFormat = pb::DataFormat.TwosComplement)]
      public long awardcoin
      {
        get { return _awardcoin; }
        set { _awardcoin = value; }
      }

      [pb::ProtoMember(4, IsRequired = true, Name=@"totalcoin", DataFormat = pb::DataFormat.TwosComplement)]
      public long totalcoin
      {
        get { return _totalcoin; }
        set { _totalcoin = value; }
      }

      [pb::ProtoMember(5, IsRequired = true, Name=@"awardexp", DataFormat = pb::DataFormat.TwosComplement)]
      public int awardexp
      {
        get { return _awardexp; }
        set { _awardexp = value; }
      }

      [pb::ProtoMember(6, IsRequired = true, Name=@"totalexp", DataFormat = pb::DataFormat.TwosComplement)]
      public int totalexp
      {
        get { return _totalexp; }
        set { _totalexp = value; }
      }
    }
    
    /// <summary>
    /// NOT_ENOUGH_DIAMOND (2) separates a balance shortfall from the general FAILED (1); the result
    /// field stores these as ints.
    /// </summary>
    [pb::ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      [pb::ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
            
      [pb::ProtoEnum(Name=@"FAILED", Value=1)]
      FAILED = 1,
            
      [pb::ProtoEnum(Name=@"NOT_ENOUGH_DIAMOND", Value=2)]
      NOT_ENOUGH_DIAMOND = 2
    }
  
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"TakeVipEveryDayAwardReq")]
  public class TakeVipEveryDayAwardReq : pb::IExtensible
  {
    private pb::IExtension extensionObject;

    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"TakeVipEveryDayAwardAck")]
  public class TakeVipEveryDayAwardAck : pb::IExtensible
  {
    /// <summary>
    /// Only result is required; vip and both coin fields are nullable and are written only when
    /// set.
    /// </summary>
    private int _result;
    private int? _vip;
    private long? _awardcoin;
    private long? _totalcoin;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = false, Name=@"vip", DataFormat = pb::DataFormat.TwosComplement)]
    public int vip
    {
      // Returns 0 when field 2 was absent, so use vipSpecified to tell an absent tier from a tier
      // of 0.
      get { return _vip ?? default(int); }
      set { _vip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipSpecified
    {
      get { return _vip != null; }
      // Changes only on a real switch: with _vip null, setting true stores 0 and marks it as sent;
      // with _vip 3, setting false clears it; setting the current state again does nothing.
      set { if (value == (_vip == null)) _vip = value ? this.vip : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name before writing field 2.
    /// </summary>
    private bool ShouldSerializevip() { return vipSpecified; }
    private void Resetvip() { vipSpecified = false; }

    [pb::ProtoMember(3, IsRequired = false, Name=@"awardcoin", DataFormat = pb::DataFormat.TwosComplement)]
    public long awardcoin
    {
      get { return _awardcoin ?? default(long); }
      set { _awardcoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool awardcoinSpecified
    {
      get { return _awardcoin != null; }
      set { if (value == (_awardcoin == null)) _awardcoin = value ? this.awardcoin : (long?)null; }
    }
    private bool ShouldSerializeawardcoin() { return awardcoinSpecified; }
    private void Resetawardcoin() { awardcoinSpecified = false; }

    [pb::ProtoMember(4, IsRequired = false, Name=@"totalcoin", DataFormat = pb::DataFormat.TwosComplement)]
    public long totalcoin
    {
      // Reads 0 when absent; check totalcoinSpecified before treating it as the new balance.
      get { return _totalcoin ?? default(long); }
      set { _totalcoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalcoinSpecified
    {
      get { return _totalcoin != null; }
      set { if (value == (_totalcoin == null)) _totalcoin = value ? this.totalcoin : (long?)null; }
    }
    private bool ShouldSerializetotalcoin() { return totalcoinSpecified; }
    private void Resettotalcoin() { totalcoinSpecified = false; }
  
    /// <summary>
    /// NOT_VIP (2) and HAS_TAKE_TODAY (3) separate the two refusal reasons from the general FAILED
    /// (1).
    /// </summary>
    [pb::ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      [pb::ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
            
      [pb::ProtoEnum(Name=@"FAILED", Value=1)]
      FAILED = 1,
            
      [pb::ProtoEnum(Name=@"NOT_VIP", Value=2)]
      NOT_VIP = 2,
            
      [pb::ProtoEnum(Name=@"HAS_TAKE_TODAY", Value=3)]
      HAS_TAKE_TODAY = 3
    }
  
  }

  
  [global::System.Serializable, pb::ProtoContract(Name=@"BuyDiamondReq")]
  public class BuyDiamondReq : pb::IExtensible
  {
    /// <summary>
    /// Holds a PayChannel value as an int; that enum runs from 1 to 4 with no 0 member, so a
    /// request sent without setting it carries 0, which matches no channel.
    /// </summary>
    private int _paychannel;
    /// <summary>
    /// Required string with no initialiser, so it stays null until assigned.
    /// </summary>
    private string _payresult;
    /// <summary>
    /// Starts null, so the optional field 3 is unset on a new request.
    /// </summary>
    private string _appstoreenv = null;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    [pb::ProtoMember(1, IsRequired = true, Name=@"paychannel", DataFormat = pb::DataFormat.TwosComplement)]
    public int paychannel
    {
      get { return _paychannel; }
      set { _paychannel = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"payresult", DataFormat = pb::DataFormat.Default)]
    public string payresult
    {
      get { return _payresult; }
      set { _payresult = value; }
    }

    [pb::ProtoMember(3, IsRequired = false, Name=@"appstoreenv", DataFormat = pb::DataFormat.Default)]
    public string appstoreenv
    {
      // Never returns null because it falls back to an empty string; appstoreenvSpecified is the
      // only way to tell unset from set.
      get { return _appstoreenv ?? ""; }
      set { _appstoreenv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appstoreenvSpecified
    {
      get { return _appstoreenv != null; }
      // Setting true on an unset field stores the getter's fallback, so an empty string is then
      // written; setting false puts it back to null.
      set { if (value == (_appstoreenv == null)) _appstoreenv = value ? this.appstoreenv : (string)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name, so field 3 is written only when the backing field is
    /// non-null.
    /// </summary>
    private bool ShouldSerializeappstoreenv() { return appstoreenvSpecified; }
    private void Resetappstoreenv() { appstoreenvSpecified = false; }
  
    /// <summary>
    /// Cast a member to int to fill paychannel; the numbering starts at 1.
    /// </summary>
    [pb::ProtoContract(Name=@"PayChannel")]
    public enum PayChannel
    {
            
      [pb::ProtoEnum(Name=@"CHANNEL_WEIXIN", Value=1)]
      CHANNEL_WEIXIN = 1,
            
      [pb::ProtoEnum(Name=@"CHANNEL_APPSTORE", Value=2)]
      CHANNEL_APPSTORE = 2,
            
      [pb::ProtoEnum(Name=@"CHANNEL_GOOGLEPAY", Value=3)]
      CHANNEL_GOOGLEPAY = 3,
            
      [pb::ProtoEnum(Name=@"CHANNEL_ZHIFUBAO", Value=4)]
      CHANNEL_ZHIFUBAO = 4
    }
  
  }

}
