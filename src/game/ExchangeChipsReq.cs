/*
 * A request carrying one coin amount as required field 1, encoded as a varint. A negative amount
 * is still encoded and takes ten bytes.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"ExchangeChipsReq")]
  [global::System.Serializable]
  public partial class ExchangeChipsReq : ProtoBuf.IExtensible {
    private long _coin;

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long coin {
      get { return _coin; }
      set { _coin = value; }
    }
  }

}
