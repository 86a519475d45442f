/*
 * Notifies a chip exchange at one seat. It carries the seat and display name, four long amounts
 * and an int type saying how the exchange came about. All seven fields are required and written as
 * fields 1 to 7. type is stored as an int, and the nested Type enum names its known values, 1 and
 * 2.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"ExchangeChipsNtf")]
  [global::System.Serializable]
  public partial class ExchangeChipsNtf : ProtoBuf.IExtensible {
    private int _seat;
    /// <summary>
    /// chips, coin, totalchips and leftcoin are all long varints. The message enforces no relation
    /// between them, so each value is used exactly as sent.
    /// </summary>
    private long _chips;
    private long _coin;
    private long _totalchips;
    private long _leftcoin;
    private int _type;
    private string _displayname;

    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Numbering starts at 1, so a freshly constructed notification, whose type is 0, matches
    /// neither member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Type")]
    public enum Type {
      
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_AUTO", Value=1)]
      TYPE_AUTO = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_EXCHANGE", Value=2)]
      TYPE_EXCHANGE = 2
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seat {
      get { return _seat; }
      set { _seat = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long chips {
      get { return _chips; }
      set { _chips = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long coin {
      get { return _coin; }
      set { _coin = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"totalchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long totalchips {
      get { return _totalchips; }
      set { _totalchips = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leftcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leftcoin {
      get { return _leftcoin; }
      set { _leftcoin = value; }
    }

    /// <summary>
    /// Compare against (int)Type.TYPE_AUTO or (int)Type.TYPE_EXCHANGE, since protobuf-net accepts
    /// any int here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string displayname {
      get { return _displayname; }
      set { _displayname = value; }
    }
  }


}
