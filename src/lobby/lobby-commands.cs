/*
 * Protocol Buffers message contracts for lobby request and acknowledgement pairs, serialized by
 * protobuf-net from the ProtoContract and ProtoMember attributes. Each class implements
 * IExtensible and keeps an extension object, so field numbers it does not declare are held there
 * instead of being dropped. Required fields are plain backing fields. Optional fields are nullable
 * backing fields with a Specified, ShouldSerialize and Reset trio, which keeps a value that was
 * never sent apart from a sent zero. UserShareAck reuses the ShareType and ShareChannel enums
 * nested in UserShareReq, so the request and the reply share one set of values.
 */
using System;

using ProtoBuf;

namespace lobby
{
	#region QueryRoomTicket
	/// <summary>
	/// Two required integers with field numbers 1 and 2. TwosComplement writes them as plain
	/// varints, so small non-negative values take one byte and any negative value takes ten.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryRoomTicketReq")]
	  public class QueryRoomTicketReq : global::ProtoBuf.IExtensible
	  {
	    private int _roomtype;
	    private int _roomlevel;
	    /// <summary>
	    /// Stays null until the serializer or a caller asks for it with createIfMissing set to
	    /// true. It then holds any fields on the wire that this contract does not declare.
	    /// </summary>
	    private global::ProtoBuf.IExtension extensionObject;

	    /// <summary>
	    /// Because IsRequired is true, this field is written even when it holds 0.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int roomtype
	    {
	      get { return _roomtype; }
	      set { _roomtype = value; }
	    }
	    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roomlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int roomlevel
	    {
	      get { return _roomlevel; }
	      set { _roomlevel = value; }
	    }
	    /// <summary>
	    /// The field is passed by ref so that the helper can store a newly created extension object
	    /// back into this instance.
	    /// </summary>
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Here result is declared as int, not as the nested Result type, so any integer decodes as
	  /// is. To test it against an enum member, cast it, as in result == (int)Result.NO_TICKET.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryRoomTicketAck")]
	  public class QueryRoomTicketAck : global::ProtoBuf.IExtensible
	  {
	    /// <summary>
	    /// Names the codes that the int result field carries: 0 is OK, 1 is FAILED and 2 is
	    /// NO_TICKET.
	    /// </summary>
	    [global::ProtoBuf.ProtoContract(Name=@"Result")]
	    public enum Result
	    {
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
	      OK = 0,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
	      FAILED = 1,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"NO_TICKET", Value=2)]
	      NO_TICKET = 2
	    }
	  
	    private int _result;
	    private int _itemid;
	    /// <summary>
	    /// Null means field 3 was absent. This is kept apart from a ticket count of 0.
	    /// </summary>
	    private int? _ticketnum;
	    private global::ProtoBuf.IExtension extensionObject;

	    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int result
	    {
	      get { return _result; }
	      set { _result = value; }
	    }
	    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int itemid
	    {
	      get { return _itemid; }
	      set { _itemid = value; }
	    }
	    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ticketnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int ticketnum
	    {
	      // Returns 0 when the field is absent, so only ticketnumSpecified can tell an absent
	      // count from a zero count.
	      get { return _ticketnum ?? default(int); }
	      set { _ticketnum = value; }
	    }
	    [global::System.Xml.Serialization.XmlIgnore]
	    [global::System.ComponentModel.Browsable(false)]
	    public bool ticketnumSpecified
	    {
	      get { return _ticketnum != null; }
	      // Acts only when the requested state differs from the current one. Setting it true while
	      // null stores this.ticketnum, which is then 0. Setting it false while holding 5 clears
	      // it to null. Setting it true while holding 5 leaves the 5 in place.
	      set { if (value == (_ticketnum == null)) _ticketnum = value ? this.ticketnum : (int?)null; }
	    }
	    /// <summary>
	    /// ShouldSerializeticketnum decides whether field 3 is written, and Resetticketnum clears
	    /// it back to absent. Both go through ticketnumSpecified.
	    /// </summary>
	    private bool ShouldSerializeticketnum() { return ticketnumSpecified; }
	    private void Resetticketnum() { ticketnumSpecified = false; }

	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }

	  #endregion

	  #region BuyDiamondPrivilege

	  /// <summary>
	  /// Declares no fields, so an instance with no extension data serializes to an empty byte
	  /// sequence.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyDiamondPrivilegeReq")]
	  public class BuyDiamondPrivilegeReq : global::ProtoBuf.IExtensible
	  {
	    private global::ProtoBuf.IExtension extensionObject;
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Both fields are required plain ints. Unlike the other acks, this one has no optional
	  /// fields.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyDiamondPrivilegeAck")]
	  public class BuyDiamondPrivilegeAck : global::ProtoBuf.IExtensible
	  {
	    [global::ProtoBuf.ProtoContract(Name=@"Result")]
	    public enum Result
	    {
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
	      OK = 0,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
	      FAILED = 1
	    }
	  
	    private int _result;
	    private int _club_extraaward;
	    private global::ProtoBuf.IExtension extensionObject;

	    /// <summary>
	    /// The int value is read through the nested Result codes: 0 is OK and 1 is FAILED.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int result
	    {
	      get { return _result; }
	      set { _result = value; }
	    }
	    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"club_extraaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int club_extraaward
	    {
	      get { return _club_extraaward; }
	      set { _club_extraaward = value; }
	    }
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  #endregion

	  #region QueryShareCount
	  /// <summary>
	  /// An empty request. The message type alone carries the query.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryShareCountReq")]
	  public class QueryShareCountReq : global::ProtoBuf.IExtensible
	  {
	    private global::ProtoBuf.IExtension extensionObject;
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }

	  /// <summary>
	  /// After result, the four counters take field numbers 2 to 5 in the same order as
	  /// UserShareReq.ShareType values 1 to 4. Each field number is one more than the matching
	  /// share type value.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryShareCountAck")]
	  public class QueryShareCountAck : global::ProtoBuf.IExtensible
	  {
	    [global::ProtoBuf.ProtoContract(Name=@"Result")]
	    public enum Result
	    {

	      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
	      OK = 0,

	      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
	      FAILED = 1
	    }

	    /// <summary>
	    /// All five fields are required, so each is written even when it is 0.
	    /// </summary>
	    private int _result;
	    private int _left_share_sng_result;
	    private int _left_share_game_result;
	    private int _left_share_user_info;
	    private int _left_share_headsup_result;
	    private global::ProtoBuf.IExtension extensionObject;



	    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int result
	    {
	      get { return _result; }
	      set { _result = value; }
	    }
	    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_share_sng_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int left_share_sng_result
	    {
	      get { return _left_share_sng_result; }
	      set { _left_share_sng_result = value; }
	    }

	    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_share_game_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int left_share_game_result
	    {
	      get { return _left_share_game_result; }
	      set { _left_share_game_result = value; }
	    }
	    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_share_user_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int left_share_user_info
	    {
	      get { return _left_share_user_info; }
	      set { _left_share_user_info = value; }
	    }
	    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_share_headsup_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int left_share_headsup_result
	    {
	      get { return _left_share_headsup_result; }
	      set { _left_share_headsup_result = value; }
	    }

	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }

	  #endregion

	  #region UserShare

	  /// <summary>
	  /// Both fields are typed as the nested enums. Encoding therefore goes through each enum's
	  /// ProtoEnum value mapping and is not a raw int.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserShareReq")]
	  public class UserShareReq : global::ProtoBuf.IExtensible {
	    [global::ProtoBuf.ProtoContract(Name=@"ShareType")]
	    public enum ShareType
	    {
	      /// <summary>
	      /// Value 0 is the default of an enum field. A new UserShareReq therefore carries
	      /// ShareType_Null and ShareChannel_Null until the caller sets type and channel.
	      /// </summary>
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareType_Null", Value=0)]
	      ShareType_Null = 0,
	      
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareType_SNG_Result", Value=1)]
	      ShareType_SNG_Result = 1,
	      
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareType_Game_Result", Value=2)]
	      ShareType_Game_Result = 2,
	      
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareType_User_Info", Value=3)]
	      ShareType_User_Info = 3,
	      
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareType_HeadsUp_Result", Value=4)]
	      ShareType_HeadsUp_Result = 4
	    }
	    /// <summary>
	    /// Each channel's wire value is the number given in its ProtoEnum attribute, from 0 to 5.
	    /// </summary>
	    [global::ProtoBuf.ProtoContract(Name=@"ShareChannel")]
	    public enum ShareChannel
	    {
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_Null", Value=0)]
	      ShareChannel_Null = 0,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_Facebook", Value=1)]
	      ShareChannel_Facebook = 1,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_Twitter", Value=2)]
	      ShareChannel_Twitter = 2,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_WeiXin", Value=3)]
	      ShareChannel_WeiXin = 3,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_QQ_Zone", Value=4)]
	      ShareChannel_QQ_Zone = 4,
	            
	      [global::ProtoBuf.ProtoEnum(Name=@"ShareChannel_ZhiFuBao", Value=5)]
	      ShareChannel_ZhiFuBao = 5
	    }
	  
	    /// <summary>
	    /// Both start at their zero members, and both are required, so they are written even while
	    /// they hold those defaults.
	    /// </summary>
	    private UserShareReq.ShareType _type;
	    private UserShareReq.ShareChannel _channel;
	    private global::ProtoBuf.IExtension extensionObject;

	    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public UserShareReq.ShareType type
	    {
	      get { return _type; }
	      set { _type = value; }
	    }
	    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public UserShareReq.ShareChannel channel
	    {
	      get { return _channel; }
	      set { _channel = value; }
	    }
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Carries type and channel as required fields 2 and 3, using UserShareReq's enums, then
	  /// three optional counts in fields 4 to 6.
	  /// </summary>
	  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UserShareAck")]
	  public class UserShareAck : ProtoBuf.IExtensible {
	    [ProtoBuf.ProtoContract(Name=@"Result")]
	    public enum Result {
	            
	      [ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
	      OK = 0,
	            
	      [ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
	      FAILED = 1
	    }
	  
	    private int _result;
	    private UserShareReq.ShareType _type;
	    private UserShareReq.ShareChannel _channel;
	    /// <summary>
	    /// These three nullable fields stay null until they are set or decoded. A null one is left
	    /// out of the output.
	    /// </summary>
	    private int? _left_sharecount;
	    private int? _awarddiamond;
        private int? _totaldiamond;

	    private ProtoBuf.IExtension extensionObject;

	    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int result {
	      get { return _result; }
	      set { _result = value; }
	    }
	    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public UserShareReq.ShareType type {
	      get { return _type; }
	      set { _type = value; }
	    }
	    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public UserShareReq.ShareChannel channel {
	      get { return _channel; }
	      set { _channel = value; }
	    }

	    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_sharecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int left_sharecount {
	      // Returns 0 when field 4 is absent. Check left_sharecountSpecified to tell the two cases
	      // apart.
	      get { return _left_sharecount ?? default(int); }
	      set { _left_sharecount = value; }
	    }

	    [global::System.Xml.Serialization.XmlIgnore]
	    [global::System.ComponentModel.Browsable(false)]
	    public bool left_sharecountSpecified {
	      get { return _left_sharecount != null; }
	      // Uses the same guarded toggle as the other Specified setters. It turns on at the
	      // current getter value, which is 0 when unset, and turns off by clearing to null.
	      set { if (value == (_left_sharecount == null)) _left_sharecount = value ? this.left_sharecount : (int?)null; }
	    }
	    private bool ShouldSerializeleft_sharecount() { return left_sharecountSpecified; }
	    private void Resetleft_sharecount() { left_sharecountSpecified = false; }

        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awarddiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awarddiamond {
          // Reads 0 when field 5 was not sent.
          get { return _awarddiamond ?? default(int); }
          set { _awarddiamond = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool awarddiamondSpecified {
          get { return _awarddiamond != null; }
          // Setting true on an absent value stores 0. Setting false discards any stored amount.
          set { if (value == (_awarddiamond == null)) _awarddiamond = value ? this.awarddiamond : (int?)null; }
        }
        private bool ShouldSerializeawarddiamond() { return awarddiamondSpecified; }
        private void Resetawarddiamond() { awarddiamondSpecified = false; }

        [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"totaldiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totaldiamond {
          // Reads 0 when field 6 was not sent.
          get { return _totaldiamond ?? default(int); }
          set { _totaldiamond = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totaldiamondSpecified {
          get { return _totaldiamond != null; }
          // Follows the same rule: it changes the field only when the requested state differs from
          // whether a value is present.
          set { if (value == (_totaldiamond == null)) _totaldiamond = value ? this.totaldiamond : (int?)null; }
        }
        private bool ShouldSerializetotaldiamond() { return totaldiamondSpecified; }
        private void Resettotaldiamond() { totaldiamondSpecified = false; }

	    /// <summary>
	    /// Written with braces around the body, but it works the same way as the single-line forms
	    /// in the other classes.
	    /// </summary>
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
	      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	    }
	  }
	  #endregion
	  #region QueryWatchADCount
	  /// <summary>
	  /// An empty request, and the only type in its region.
	  /// </summary>
	  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryWatchADCountReq")]
	  public class QueryWatchADCountReq : global::ProtoBuf.IExtensible
	  {
	    private global::ProtoBuf.IExtension extensionObject;
	    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  #endregion
}
