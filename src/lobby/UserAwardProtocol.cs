/*
 * Defines the protobuf-net contracts for the sign-in exchange. An empty UserSignReq is sent, and a
 * UserSignAck comes back with an integer result code and, optionally, an AwardSyncInfo holding a
 * current total and an awarded amount for each of coins, diamonds, tickets and experience. Every
 * class keeps an extension object so that fields it does not declare are kept through a read and a
 * rewrite. Each optional scalar is stored as a nullable and has a Specified flag plus
 * ShouldSerialize and Reset methods, which protobuf-net finds by name, so the value is written
 * only when it was set.
 */
namespace lobby
{
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Text;
  using pb = global::ProtoBuf;
  
  /// <summary>
  /// Declares no fields, so its body is empty apart from any extension data it holds.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"UserSignReq")]
  public class UserSignReq : pb::IExtensible
  {
    /// <summary>
    /// Stays null until the method below is called with createIfMissing true; protobuf-net keeps
    /// unknown wire fields here.
    /// </summary>
    private pb::IExtension extensionObject;

    #region IExtensible members

      /// <summary>
      /// Passes the field by ref so the library helper can allocate it on first demand; with
      /// createIfMissing false, a message that never held extension data gets null.
      /// </summary>
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"UserSignAck")]
  public class UserSignAck : pb::IExtensible
  {
    /// <summary>
    /// Holds a Result code as a plain int, so compare it with (int)UserSignAck.Result.OK; a number
    /// outside the enum is kept as read.
    /// </summary>
    private int _result;
    private lobby.UserSignAck.AwardSyncInfo _signaward = null;
    private pb::IExtension extensionObject;
    
    #region IExtensible members

      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    #endregion

    /// <summary>
    /// Because it is required, protobuf-net writes it even when it is 0; TwosComplement is a plain
    /// varint, in which a negative value takes ten bytes.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Null when field 2 was absent on the wire, so check for null before reading any totals;
    /// DefaultValue(null) with IsRequired false means a null is simply not written.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(2, IsRequired = false, Name=@"signaward", DataFormat = pb::DataFormat.Default)]
    public lobby.UserSignAck.AwardSyncInfo signaward
    {
      get { return _signaward; }
      set { _signaward = value; }
    }
    /// <summary>
    /// Holds each balance next to the amount just granted: coin/awardcoin, diamond/awardiamond,
    /// ticket/awardticket and exps/awardexps, as fields 1 to 8. Every member is optional and reads
    /// as 0 when absent.
    /// </summary>
    [global::System.Serializable, pb::ProtoContract(Name=@"AwardSyncInfo")]
    public class AwardSyncInfo : pb::IExtensible
    {
      /// <summary>
      /// Null means unset; the public getter hides this by returning 0, so only coinSpecified tells
      /// an absent field from a real 0.
      /// </summary>
      private long? _coin;
      private long? _awardcoin;
      private int? _diamond;
      private int? _awardiamond;
      private int? _ticket;
      private int? _awardticket;
      private int? _exps;
      private int? _awardexps;
      private pb::IExtension extensionObject;
      
      #region IExtensible members

        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      #endregion

      [pb::ProtoMember(1, IsRequired = false, Name=@"coin", DataFormat = pb::DataFormat.TwosComplement)]
      public long coin
      {
        get { return _coin ?? default(long); }
        set { _coin = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool coinSpecified
      {
        get { return _coin != null; }
        // Acts only when the flag actually changes. Example: with _coin null, setting true stores
        // this.coin, which is 0, so 0 is then sent; with _coin 5, setting false clears it to null;
        // with _coin 5, setting true leaves 5.
        set { if (value == (_coin == null)) _coin = value ? this.coin : (long?)null; }
      }
      /// <summary>
      /// protobuf-net calls this by name before writing field 1; a false result skips the field.
      /// </summary>
      private bool ShouldSerializecoin() { return coinSpecified; }
      /// <summary>
      /// Clears through the flag, so the field becomes unset instead of holding 0.
      /// </summary>
      private void Resetcoin() { coinSpecified = false; }

      [pb::ProtoMember(2, IsRequired = false, Name=@"awardcoin", DataFormat = pb::DataFormat.TwosComplement)]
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

      /// <summary>
      /// Diamonds, tickets and experience use int while coins use long, so these values are limited
      /// to int range.
      /// </summary>
      [pb::ProtoMember(3, IsRequired = false, Name=@"diamond", DataFormat = pb::DataFormat.TwosComplement)]
      public int diamond
      {
        get { return _diamond ?? default(int); }
        set { _diamond = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool diamondSpecified
      {
        get { return _diamond != null; }
        set { if (value == (_diamond == null)) _diamond = value ? this.diamond : (int?)null; }
      }
      private bool ShouldSerializediamond() { return diamondSpecified; }
      private void Resetdiamond() { diamondSpecified = false; }

      [pb::ProtoMember(4, IsRequired = false, Name=@"awardiamond", DataFormat = pb::DataFormat.TwosComplement)]
      public int awardiamond
      {
        get { return _awardiamond ?? default(int); }
        set { _awardiamond = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool awardiamondSpecified
      {
        get { return _awardiamond != null; }
        set { if (value == (_awardiamond == null)) _awardiamond = value ? this.awardiamond : (int?)null; }
      }
      private bool ShouldSerializeawardiamond() { return awardiamondSpecified; }
      private void Resetawardiamond() { awardiamondSpecified = false; }

      [pb::ProtoMember(5, IsRequired = false, Name=@"ticket", DataFormat = pb::DataFormat.TwosComplement)]
      public int ticket
      {
        get { return _ticket ?? default(int); }
        set { _ticket = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool ticketSpecified
      {
        get { return _ticket != null; }
        set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (int?)null; }
      }
      private bool ShouldSerializeticket() { return ticketSpecified; }
      private void Resetticket() { ticketSpecified = false; }

      [pb::ProtoMember(6, IsRequired = false, Name=@"awardticket", DataFormat = pb::DataFormat.TwosComplement)]
      public int awardticket
      {
        get { return _awardticket ?? default(int); }
        set { _awardticket = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool awardticketSpecified
      {
        get { return _awardticket != null; }
        set { if (value == (_awardticket == null)) _awardticket = value ? this.awardticket : (int?)null; }
      }
      private bool ShouldSerializeawardticket() { return awardticketSpecified; }
      private void Resetawardticket() { awardticketSpecified = false; }

      [pb::ProtoMember(7, IsRequired = false, Name=@"exps", DataFormat = pb::DataFormat.TwosComplement)]
      public int exps
      {
        get { return _exps ?? default(int); }
        set { _exps = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool expsSpecified
      {
        get { return _exps != null; }
        set { if (value == (_exps == null)) _exps = value ? this.exps : (int?)null; }
      }
      private bool ShouldSerializeexps() { return expsSpecified; }
      private void Resetexps() { expsSpecified = false; }

      /// <summary>
      /// Follows the same nullable pattern as coin, as field 8 and the last of the pairs.
      /// </summary>
      [pb::ProtoMember(8, IsRequired = false, Name=@"awardexps", DataFormat = pb::DataFormat.TwosComplement)]
      public int awardexps
      {
        get { return _awardexps ?? default(int); }
        set { _awardexps = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool awardexpsSpecified
      {
        get { return _awardexps != null; }
        set { if (value == (_awardexps == null)) _awardexps = value ? this.awardexps : (int?)null; }
      }
      private bool ShouldSerializeawardexps() { return awardexpsSpecified; }
      private void Resetawardexps() { awardexpsSpecified = false; }
    }
    
    /// <summary>
    /// Gives the codes that result is compared against; ALREADY_SIGNED (2) tells a repeated sign-in
    /// apart from the general FAILED (1).
    /// </summary>
    [pb::ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      [pb::ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
            
      [pb::ProtoEnum(Name=@"FAILED", Value=1)]
      FAILED = 1,
            
      [pb::ProtoEnum(Name=@"ALREADY_SIGNED", Value=2)]
      ALREADY_SIGNED = 2
    }
  
  }

}
