/*
 * Describes one player at a table: display name, gender flag, vip level, seat and chips, plus five
 * nested records typed from UserInfo. Fields 1 to 9 are required; clubdata alone is optional and
 * may be null. protobuf-net matches each property by its field number. The extension object keeps
 * any fields this client does not know.
 */
namespace common {
  [ProtoBuf.ProtoContract(Name=@"PlayerInfo")]
  [global::System.Serializable]
  public partial class PlayerInfo : ProtoBuf.IExtensible {
    private string _displayname;
    private bool _ismale;
    private int _vip;
    private int _seat;
    private long _chips;
    /// <summary>
    /// These members embed UserInfo's nested types directly, so any change to those types also
    /// changes the layout of this message.
    /// </summary>
    private common.UserInfo.CurrencyData _currencydata;
    private common.UserInfo.GameData _gamedata;
    private common.UserInfo.ImageData _imagedata;
    private common.UserInfo.SNGGameData _snggamedata;
    private common.UserInfo.ClubData _clubdata;

    /// <summary>
    /// Filled lazily by protobuf-net through the ref argument below, and only when unknown fields
    /// are read or an extension is requested.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string displayname {
      get { return _displayname; }
      set { _displayname = value; }
    }

    /// <summary>
    /// A bool with the Default format travels as a varint 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ismale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ismale {
      get { return _ismale; }
      set { _ismale = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip {
      get { return _vip; }
      set { _vip = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seat {
      get { return _seat; }
      set { _seat = value; }
    }

    /// <summary>
    /// chips is a long varint, unlike seat and vip, which are int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"chips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long chips {
      get { return _chips; }
      set { _chips = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"currencydata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.UserInfo.CurrencyData currencydata {
      get { return _currencydata; }
      set { _currencydata = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gamedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.UserInfo.GameData gamedata {
      get { return _gamedata; }
      set { _gamedata = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"imagedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.UserInfo.ImageData imagedata {
      get { return _imagedata; }
      set { _imagedata = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"snggamedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.UserInfo.SNGGameData snggamedata {
      get { return _snggamedata; }
      set { _snggamedata = value; }
    }

    /// <summary>
    /// Optional: null means no club data was sent, and a null value is skipped when writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"clubdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.UserInfo.ClubData clubdata {
      get { return _clubdata; }
      set { _clubdata = value; }
    }
  }

}
