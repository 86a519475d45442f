/*
 * A pot update holding a total, a main pot and a list of side pots of varying length. The two
 * scalars are required. sidepot is a repeated field that may be empty; it is written as one tagged
 * varint per entry and read by appending into a list that is created with the object and never
 * replaced.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"GamePotNtf")]
  [global::System.Serializable]
  public partial class GamePotNtf : ProtoBuf.IExtensible {
    private long _totalchips;
    private long _mainpot;
    private readonly global::System.Collections.Generic.List<long> _sidepot = new global::System.Collections.Generic.List<long>();

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"totalchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long totalchips {
      get { return _totalchips; }
      set { _totalchips = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mainpot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mainpot {
      get { return _mainpot; }
      set { _mainpot = value; }
    }

    /// <summary>
    /// There is no setter. The list keeps the order in which entries were written, and an empty
    /// list sends nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"sidepot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> sidepot {
      get { return _sidepot; }
    }
  }

}
