/*
 * A prompt addressed to one seat. It carries a requestid, the allowed actions as PlayerActionType
 * values, a timeout and a minimum raise amount. Every scalar is required and always written.
 * actiontype is a repeated enum field that may be empty and is filled by appending into a readonly
 * list.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"PlayerActiveReq")]
  [global::System.Serializable]
  public partial class PlayerActiveReq : ProtoBuf.IExtensible {
    /// <summary>
    /// requestid is a required int here, unlike the optional requestid on GameStepForwardReq.
    /// </summary>
    private int _requestid;
    private int _seat;
    private readonly global::System.Collections.Generic.List<game.PlayerActionType> _actiontype = new global::System.Collections.Generic.List<game.PlayerActionType>();
    private int _timeout;
    private long _minraisechips;

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int requestid {
      get { return _requestid; }
      set { _requestid = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seat {
      get { return _seat; }
      set { _seat = value; }
    }

    /// <summary>
    /// Each action is written as its enum number in its own tagged varint, and the list keeps the
    /// order in which the values were sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"actiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<game.PlayerActionType> actiontype {
      get { return _actiontype; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeout {
      get { return _timeout; }
      set { _timeout = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"minraisechips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long minraisechips {
      get { return _minraisechips; }
      set { _minraisechips = value; }
    }
  }
}
