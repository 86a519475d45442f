/*
 * Start-of-hand notice. It lists each player's seat and chip total and names the dealer, the seat
 * and amount of each blind, and startinghand as a list of ints. The two repeated fields, 1 and 3,
 * are filled by protobuf-net appending into readonly lists, so they are empty, never null, when
 * nothing was sent. Declaration order differs from field order; only the ProtoMember numbers
 * decide the wire layout.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"GameStartNtf")]
  [global::System.Serializable]
  public partial class GameStartNtf : ProtoBuf.IExtensible {
    private int _dealer;
    private int _sbseat;
    private long _sbchips;
    private int _bbseat;
    private long _bbchips;

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"Player")]
    [global::System.Serializable]
    public partial class Player : ProtoBuf.IExtensible {
      /// <summary>
      /// One entry of playerlist. Both of its fields are required.
      /// </summary>
      private int _seat;
      private long _totalchips;

      private ProtoBuf.IExtension extensionObject;

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int seat {
        get { return _seat; }
        set { _seat = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totalchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long totalchips {
        get { return _totalchips; }
        set { _totalchips = value; }
      }
    }

    /// <summary>
    /// A read-only list created with the object. Merging a second message into the same instance
    /// appends to the old entries rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<game.GameStartNtf.Player> _playerlist = new global::System.Collections.Generic.List<game.GameStartNtf.Player>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<game.GameStartNtf.Player> playerlist {
      get { return _playerlist; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dealer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dealer {
      get { return _dealer; }
      set { _dealer = value; }
    }

    /// <summary>
    /// Repeated ints without packing: each element is written with its own tag, in list order, and
    /// a negative value still costs ten bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _startinghand = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"startinghand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> startinghand {
      get { return _startinghand; }
    }

    /// <summary>
    /// The blind seats and amounts are required, so every start notice carries all four, even when
    /// they are zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sbseat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sbseat {
      get { return _sbseat; }
      set { _sbseat = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sbchips {
      get { return _sbchips; }
      set { _sbchips = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bbseat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bbseat {
      get { return _bbseat; }
      set { _bbseat = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"bbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long bbchips {
      get { return _bbchips; }
      set { _bbchips = value; }
    }
  }

}
