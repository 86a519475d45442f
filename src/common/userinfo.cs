/*
 * Defines the profile message exchanged with the server as a protobuf-net contract. UserInfo is
 * the root message, and each nested class is its own sub-message, reached through UserInfo fields
 * 7 to 14 and 17. ItemData is shared through PackageData.items. Members marked IsRequired are
 * written on every serialize, even when they hold 0 or false. Optional scalars keep a nullable
 * backing field plus a Specified flag and a ShouldSerialize hook, so that "not sent" stays
 * distinct from a sent default. Every class also keeps an extension object, so fields it does not
 * know survive a read-and-write round trip.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

namespace common
{
  /// <summary>
  /// The number in each ProtoMember is what goes on the wire and what the server matches against. A
  /// property can be renamed freely, but changing or reusing a number stops the two sides from
  /// decoding each other. IsRequired members are written even at their default value, so a 0 userid
  /// or a false ismale is still sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
  public class UserInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// TwosComplement writes a plain varint with no zigzag step. Small non-negative values take one
    /// or two bytes, but any negative value takes ten.
    /// </summary>
    private int _userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    /// <summary>
    /// The required strings have no initializer, so a fresh UserInfo holds null in each of them
    /// until it is assigned or filled by deserialization.
    /// </summary>
    private string _logintype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"logintype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string logintype
    {
      get { return _logintype; }
      set { _logintype = value; }
    }
    private string _loginname;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"loginname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string loginname
    {
      get { return _loginname; }
      set { _loginname = value; }
    }
    private string _displayname;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string displayname
    {
      get { return _displayname; }
      set { _displayname = value; }
    }
    private bool _ismale;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ismale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ismale
    {
      get { return _ismale; }
      set { _ismale = value; }
    }
    /// <summary>
    /// A long encoded as a varint, so any 64-bit value round-trips unchanged. The unit of the
    /// stored time is not fixed here.
    /// </summary>
    private long _lastsigntime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lastsigntime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastsigntime
    {
      get { return _lastsigntime; }
      set { _lastsigntime = value; }
    }
    /// <summary>
    /// The required sub-messages in fields 7 to 13 have no initializer either. A UserInfo built
    /// with new has vipdata, currencydata and the rest null, and each must be assigned before its
    /// members are read or the object is sent.
    /// </summary>
    private UserInfo.VipData _vipdata;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"vipdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.VipData vipdata
    {
      get { return _vipdata; }
      set { _vipdata = value; }
    }
    private UserInfo.CurrencyData _currencydata;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"currencydata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.CurrencyData currencydata
    {
      get { return _currencydata; }
      set { _currencydata = value; }
    }
    private UserInfo.GameData _gamedata;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"gamedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.GameData gamedata
    {
      get { return _gamedata; }
      set { _gamedata = value; }
    }
    private UserInfo.SNGGameData _snggamedata;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"snggamedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.SNGGameData snggamedata
    {
      get { return _snggamedata; }
      set { _snggamedata = value; }
    }
    private UserInfo.ImageData _imagedata;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"imagedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.ImageData imagedata
    {
      get { return _imagedata; }
      set { _imagedata = value; }
    }
    private UserInfo.PackageData _packagedata;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"packagedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.PackageData packagedata
    {
      get { return _packagedata; }
      set { _packagedata = value; }
    }
    private UserInfo.MailData _maildata;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"maildata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UserInfo.MailData maildata
    {
      get { return _maildata; }
      set { _maildata = value; }
    }
    /// <summary>
    /// This sub-message is optional, and DefaultValue(null) marks null as its default. A null here
    /// means the field is absent on the wire, so readers must null-check ranklistdata before use.
    /// </summary>
    private UserInfo.RankListData _ranklistdata;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"ranklistdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfo.RankListData ranklistdata
    {
      get { return _ranklistdata; }
      set { _ranklistdata = value; }
    }
    /// <summary>
    /// The nullable backing field is what tracks presence: null means channelid was never set or
    /// was received absent.
    /// </summary>
    private int? _channelid;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"channelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channelid
    {
      // When channelid is absent the getter returns 0, so a received 0 and a missing field look
      // the same through this property. Use channelidSpecified to tell them apart.
      get { return _channelid ?? default(int); }
      // Any assignment, including 0, fills the backing field and so marks channelid present, and
      // it will then be written.
      set { _channelid = value; }
    }
    /// <summary>
    /// Hidden from XmlSerializer and from property grids, so the flag shows up neither as an XML
    /// element nor as an editable property.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channelidSpecified
    {
      get { return _channelid != null; }
      // The setter only acts when the requested state differs from the current one. Example: while
      // absent, setting true stores this.channelid, which is 0, so it becomes present with 0.
      // While holding 5, setting false resets it to null. Setting true while holding 5 changes
      // nothing.
      set { if (value == (_channelid == null)) _channelid = value ? this.channelid : (int?)null; }
    }
    /// <summary>
    /// protobuf-net and System.ComponentModel find ShouldSerialize and Reset methods by their name
    /// pattern. When the hook returns false the field is left out, and Reset clears presence by
    /// setting the flag to false.
    /// </summary>
    private bool ShouldSerializechannelid() { return channelidSpecified; }
    private void Resetchannelid() { channelidSpecified = false; }

    private string _thirdtoken;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"thirdtoken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string thirdtoken
    {
      // The getter turns an absent token into an empty string, so callers never see null.
      // Assigning null clears presence, while assigning an empty string marks it present.
      get { return _thirdtoken ?? ""; }
      set { _thirdtoken = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool thirdtokenSpecified
    {
      get { return _thirdtoken != null; }
      // Example: with _thirdtoken null, setting thirdtokenSpecified to true stores the getter's
      // empty string, so an empty thirdtoken is then sent. Setting false drops any token back to
      // absent.
      set { if (value == (_thirdtoken == null)) _thirdtoken = value ? this.thirdtoken : null; }
    }
    private bool ShouldSerializethirdtoken() { return thirdtokenSpecified; }
    private void Resetthirdtoken() { thirdtokenSpecified = false; }

    /// <summary>
    /// An optional sub-message, like ranklistdata. A null value means no club data was sent, so it
    /// must be null-checked before its members are read.
    /// </summary>
    private UserInfo.ClubData _clubdata;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"clubdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserInfo.ClubData clubdata
    {
      get { return _clubdata; }
      set { _clubdata = value; }
    }
    private bool? _isIDcardVerified;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isIDcardVerified", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isIDcardVerified
    {
      // false is returned both when the flag was sent as false and when it was absent.
      // isIDcardVerifiedSpecified separates the two cases.
      get { return _isIDcardVerified ?? default(bool); }
      set { _isIDcardVerified = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isIDcardVerifiedSpecified
    {
      get { return _isIDcardVerified != null; }
      set { if (value == (_isIDcardVerified == null)) _isIDcardVerified = value ? this.isIDcardVerified : (bool?)null; }
    }
    private bool ShouldSerializeisIDcardVerified() { return isIDcardVerifiedSpecified; }
    private void ResetisIDcardVerified() { isIDcardVerifiedSpecified = false; }

    /// <summary>
    /// Holds fields whose numbers this class does not declare, read from the wire, so that
    /// re-serializing the object writes them back.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reached only through IExtensible. With createIfMissing
    /// false it can return null when nothing unknown was ever read; with true the store is created
    /// lazily on first need.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Each of the three balances is required and so is always written. coin and diamond are
    /// 64-bit, while ticket is 32-bit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CurrencyData")]
    public class CurrencyData : global::ProtoBuf.IExtensible
    {
      private long _coin;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long coin
      {
        get { return _coin; }
        set { _coin = value; }
      }
      private long _diamond;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long diamond
      {
        get { return _diamond; }
        set { _diamond = value; }
      }
      private int _ticket;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int ticket
      {
        get { return _ticket; }
        set { _ticket = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Match statistics and level progress. Fields 1 to 9 are required, 10 is repeated, and 11 and
    /// 12 are optional with presence flags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameData")]
    public class GameData : global::ProtoBuf.IExtensible
    {
      private int _win;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int win
      {
        get { return _win; }
        set { _win = value; }
      }
      private int _loss;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int loss
      {
        get { return _loss; }
        set { _loss = value; }
      }
      private int _draw;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"draw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int draw
      {
        get { return _draw; }
        set { _draw = value; }
      }
      private int _exp;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int exp
      {
        get { return _exp; }
        set { _exp = value; }
      }
      private int _level;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      /// <summary>
      /// Required like the numbers around it, but as a reference type it starts as null on a new
      /// instance.
      /// </summary>
      private string _maxhandname;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxhandname", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string maxhandname
      {
        get { return _maxhandname; }
        set { _maxhandname = value; }
      }
      private long _maxwincoin;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxwincoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long maxwincoin
      {
        get { return _maxwincoin; }
        set { _maxwincoin = value; }
      }
      private int _rank;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private int _nextlevelexp;
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"nextlevelexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nextlevelexp
      {
        get { return _nextlevelexp; }
        set { _nextlevelexp = value; }
      }
      /// <summary>
      /// The list is readonly and has no setter, so protobuf-net adds decoded values into this
      /// existing instance. Deserializing into an object that already holds cards appends to them,
      /// so clear the list before reuse. The list is never null; empty means nothing is written.
      /// </summary>
      private readonly List<int> _maxhandcards = new List<int>();
      /// <summary>
      /// Not packed, so each int is written with its own field tag. Any change to packing must
      /// match the server, or the cards will not decode.
      /// </summary>
      [global::ProtoBuf.ProtoMember(10, Name=@"maxhandcards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public List<int> maxhandcards
      {
        get { return _maxhandcards; }
      }
  
      /// <summary>
      /// Optional with the same presence pattern as channelid. The getter reports 0 when absent,
      /// and doubleexptimeSpecified says whether a value actually arrived.
      /// </summary>
      private long? _doubleexptime;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"doubleexptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long doubleexptime
      {
        get { return _doubleexptime ?? default(long); }
        set { _doubleexptime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool doubleexptimeSpecified
      {
        get { return _doubleexptime != null; }
        // Example: with _doubleexptime null, setting the flag true stores 0L and the field is
        // written. With a stored value, setting it false clears it and the field is skipped.
        set { if (value == (_doubleexptime == null)) _doubleexptime = value ? this.doubleexptime : (long?)null; }
      }
      private bool ShouldSerializedoubleexptime() { return doubleexptimeSpecified; }
      private void Resetdoubleexptime() { doubleexptimeSpecified = false; }
  
      /// <summary>
      /// A second optional long with the same pattern. Assigning 0 still marks it present, so clear
      /// it through banchattimeSpecified rather than by assigning 0.
      /// </summary>
      private long? _banchattime;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"banchattime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long banchattime
      {
        get { return _banchattime ?? default(long); }
        set { _banchattime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool banchattimeSpecified
      {
        get { return _banchattime != null; }
        set { if (value == (_banchattime == null)) _banchattime = value ? this.banchattime : (long?)null; }
      }
      private bool ShouldSerializebanchattime() { return banchattimeSpecified; }
      private void Resetbanchattime() { banchattimeSpecified = false; }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Three required ints, so each one is sent even when it is zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SNGGameData")]
    public class SNGGameData : global::ProtoBuf.IExtensible
    {
      private int _weekpoint;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weekpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int weekpoint
      {
        get { return _weekpoint; }
        set { _weekpoint = value; }
      }
      private int _weekrank;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"weekrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int weekrank
      {
        get { return _weekrank; }
        set { _weekrank = value; }
      }
      private int _totalwin1;
      /// <summary>
      /// Declared in the same way as its neighbours despite the different spacing inside the
      /// attribute. Its tag is 3.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"totalwin1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int totalwin1
      {
        get { return _totalwin1; }
        set { _totalwin1 = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Appearance data: a required model number and head image string, plus a repeated list of worn
    /// items.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ImageData")]
    public class ImageData : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Carried as an int, not as the ModelType enum below. Values other than 0 and 1 pass through
      /// unchecked, and code that wants a name must cast.
      /// </summary>
      private int _modeltype;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modeltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int modeltype
      {
        get { return _modeltype; }
        set { _modeltype = value; }
      }
      private string _headimage;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"headimage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headimage
      {
        get { return _headimage; }
        set { _headimage = value; }
      }
      /// <summary>
      /// A repeated sub-message list that is readonly and created once. Decoded WearItem entries
      /// are appended, so reusing an instance for a second decode doubles the list unless it is
      /// cleared first.
      /// </summary>
      private readonly List<UserInfo.ImageData.WearItem> _wearitems = new List<UserInfo.ImageData.WearItem>();
      [global::ProtoBuf.ProtoMember(3, Name=@"wearitems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<UserInfo.ImageData.WearItem> wearitems
      {
        get { return _wearitems; }
      }
  
      /// <summary>
      /// Each entry is one worn item: its slot, its direction, its item id and a remaining-seconds
      /// count, all required.
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WearItem")]
      public class WearItem : global::ProtoBuf.IExtensible
      {
        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
          get { return _pos; }
          set { _pos = value; }
        }
        /// <summary>
        /// A plain int on the wire. The WearPosDirection values are the named ones, but any int is
        /// accepted and kept.
        /// </summary>
        private int _direction;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int direction
        {
          get { return _direction; }
          set { _direction = value; }
        }
        private int _itemid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
          get { return _itemid; }
          set { _itemid = value; }
        }
        private long _leftseconds;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leftseconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leftseconds
        {
          get { return _leftseconds; }
          set { _leftseconds = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  
      /// <summary>
      /// The Value in each ProtoEnum fixes the number used on the wire. No member in this class has
      /// this enum type, so it matters only to code that casts modeltype.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"ModelType")]
      public enum ModelType
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FEMALE_DEFAULT", Value=0)]
        FEMALE_DEFAULT = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"MALE_DEFAULT", Value=1)]
        MALE_DEFAULT = 1
      }
      /// <summary>
      /// Named values for WearItem.direction, pinned to 0 through 4 by their ProtoEnum values.
      /// Renumbering them would change what an existing int means.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"WearPosDirection")]
      public enum WearPosDirection
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"DIRECTION_NULL", Value=0)]
        DIRECTION_NULL = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"DIRECTION_NOTCARE", Value=1)]
        DIRECTION_NOTCARE = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"DIRECTION_LEFT", Value=2)]
        DIRECTION_LEFT = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"DIRECTION_RIGHT", Value=3)]
        DIRECTION_RIGHT = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"DIRECTION_BOTH", Value=4)]
        DIRECTION_BOTH = 4
      }
  
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Declared on UserInfo rather than inside PackageData, and used as the element type of
    /// PackageData.items. Every field is required, so each entry always carries all three values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemData")]
    public class ItemData : global::ProtoBuf.IExtensible
    {
      private int _itemid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemid
      {
        get { return _itemid; }
        set { _itemid = value; }
      }
      private int _count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int count
      {
        get { return _count; }
        set { _count = value; }
      }
      private long _leftseconds;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftseconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long leftseconds
      {
        get { return _leftseconds; }
        set { _leftseconds = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// The only content is a repeated list. An empty inventory serializes with no fields at all,
    /// and deserializes back to an empty list, not null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PackageData")]
    public class PackageData : global::ProtoBuf.IExtensible
    {
      private readonly List<UserInfo.ItemData> _items = new List<UserInfo.ItemData>();
      [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<UserInfo.ItemData> items
      {
        get { return _items; }
      }
  
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// A single required count, written even when it is zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailData")]
    public class MailData : global::ProtoBuf.IExtensible
    {
      private int _newmail;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"newmail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int newmail
      {
        get { return _newmail; }
        set { _newmail = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// endtime is carried as a string, while leftviptime is a long. The two values are stored
    /// independently, and nothing here keeps them consistent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipData")]
    public class VipData : global::ProtoBuf.IExtensible
    {
      private int _vip;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int vip
      {
        get { return _vip; }
        set { _vip = value; }
      }
      private long _leftviptime;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftviptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long leftviptime
      {
        get { return _leftviptime; }
        set { _leftviptime = value; }
      }
      private string _endtime;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string endtime
      {
        get { return _endtime; }
        set { _endtime = value; }
      }
  
      /// <summary>
      /// Optional, using the same presence pattern as the other nullable fields. A missing discount
      /// reads as 0, so check discountSpecified to tell it from a sent 0.
      /// </summary>
      private int? _discount;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int discount
      {
        get { return _discount ?? default(int); }
        set { _discount = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool discountSpecified
      {
        get { return _discount != null; }
        // Example: while absent, setting discountSpecified true stores 0. While holding 20,
        // setting it false returns it to absent.
        set { if (value == (_discount == null)) _discount = value ? this.discount : (int?)null; }
      }
      private bool ShouldSerializediscount() { return discountSpecified; }
      private void Resetdiscount() { discountSpecified = false; }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// This week's and last week's values for the same three measures, plus coins and exp. All are
    /// required, so every one is sent even at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankListData")]
    public class RankListData : global::ProtoBuf.IExtensible
    {
      private long _coins;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long coins
      {
        get { return _coins; }
        set { _coins = value; }
      }
      private int _exp;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int exp
      {
        get { return _exp; }
        set { _exp = value; }
      }
      private int _thisweekbuydiamond;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"thisweekbuydiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int thisweekbuydiamond
      {
        get { return _thisweekbuydiamond; }
        set { _thisweekbuydiamond = value; }
      }
      private int _thisweeksngpoint;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"thisweeksngpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int thisweeksngpoint
      {
        get { return _thisweeksngpoint; }
        set { _thisweeksngpoint = value; }
      }
      private int _thisweekmttpoint;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"thisweekmttpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int thisweekmttpoint
      {
        get { return _thisweekmttpoint; }
        set { _thisweekmttpoint = value; }
      }
      private int _lastweekbuydiamond;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lastweekbuydiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastweekbuydiamond
      {
        get { return _lastweekbuydiamond; }
        set { _lastweekbuydiamond = value; }
      }
      private int _lastweeksngpoint;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"lastweeksngpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastweeksngpoint
      {
        get { return _lastweeksngpoint; }
        set { _lastweeksngpoint = value; }
      }
      private int _lastweekmttpoint;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lastweekmttpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastweekmttpoint
      {
        get { return _lastweekmttpoint; }
        set { _lastweekmttpoint = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Club membership data. All fields are required except imageurl.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClubData")]
    public class ClubData : global::ProtoBuf.IExtensible
    {
      private int _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private string _name;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _image;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int image
      {
        get { return _image; }
        set { _image = value; }
      }
  
      /// <summary>
      /// An optional field placed between required ones. On the wire it is identified only by tag
      /// 4, so its position in the declaration has no effect on encoding.
      /// </summary>
      private string _imageurl;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"imageurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string imageurl
      {
        // Returns an empty string when no URL was sent. imageurlSpecified tells an absent URL from
        // one sent empty.
        get { return _imageurl ?? ""; }
        set { _imageurl = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool imageurlSpecified
      {
        get { return _imageurl != null; }
        set { if (value == (_imageurl == null)) _imageurl = value ? this.imageurl : null; }
      }
      private bool ShouldSerializeimageurl() { return imageurlSpecified; }
      private void Resetimageurl() { imageurlSpecified = false; }
      /// <summary>
      /// A required int with tag 5, declared after the optional imageurl members.
      /// </summary>
      private int _duty;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"duty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int duty
      {
        get { return _duty; }
        set { _duty = value; }
      }
      /// <summary>
      /// A long, unlike the int fields around it, so the whole 64-bit range round-trips.
      /// </summary>
      private long _honor;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long honor
      {
        get { return _honor; }
        set { _honor = value; }
      }

      /// <summary>
      /// ClubData's own store for unknown fields, separate from UserInfo's. Each message level
      /// keeps what it cannot read.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }
}
