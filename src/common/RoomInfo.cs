/*
 * Describes a room as three nested protocol-buffer messages: fixed settings in BaseData, changing
 * occupancy in DynamicData and, only for rooms that carry it, SNGData with entry costs and a prize
 * table. protobuf-net reads and writes each class through its ProtoMember properties, matching
 * them by field number, and the C# nesting mirrors the nested message names on the wire. basedata
 * and dynamicdata are marked required, while sngdata may stay null and is then left out of the
 * output. Every class keeps an extension object so fields this client does not know survive a
 * read-then-write round trip.
 */
namespace common {
  [ProtoBuf.ProtoContract(Name=@"RoomInfo")]
  [global::System.Serializable]
  public partial class RoomInfo : ProtoBuf.IExtensible {
    private common.RoomInfo.BaseData _basedata;
    private common.RoomInfo.DynamicData _dynamicdata;
    private common.RoomInfo.SNGData _sngdata;

    /// <summary>
    /// Holds unknown fields met while reading. protobuf-net reaches it only through the explicit
    /// GetExtensionObject at the end of the class, which fills it lazily through the ref argument.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name=@"BaseData")]
    [global::System.Serializable]
    public partial class BaseData : ProtoBuf.IExtensible {
      private int _roomtype;
      private int _roomlevel;
      private string _roomname;
      private int _servicefee;
      private int _sbchips;
      private int _bbchips;
      /// <summary>
      /// The buy-in limits are long while the blind amounts are int, so only these two can hold
      /// values beyond the int range.
      /// </summary>
      private long _mintakechips;
      private long _maxtakechips;

      private ProtoBuf.IExtension extensionObject;

      /// <summary>
      /// Explicit interface member, so it is hidden from ordinary callers and used by protobuf-net.
      /// With createIfMissing false it can return null when nothing unknown was read.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }

      /// <summary>
      /// IsRequired makes protobuf-net write this field even when it holds 0. TwosComplement is
      /// plain varint encoding, so a negative value costs ten bytes on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int roomtype {
        get { return _roomtype; }
        set { _roomtype = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roomlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int roomlevel {
        get { return _roomlevel; }
        set { _roomlevel = value; }
      }

      /// <summary>
      /// Strings travel as length-prefixed UTF-8 bytes under field 3.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roomname", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string roomname {
        get { return _roomname; }
        set { _roomname = value; }
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"servicefee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int servicefee {
        get { return _servicefee; }
        set { _servicefee = value; }
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sbchips {
        get { return _sbchips; }
        set { _sbchips = value; }
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bbchips {
        get { return _bbchips; }
        set { _bbchips = value; }
      }

      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"mintakechips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long mintakechips {
        get { return _mintakechips; }
        set { _mintakechips = value; }
      }

      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"maxtakechips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long maxtakechips {
        get { return _maxtakechips; }
        set { _maxtakechips = value; }
      }
    }

    [global::ProtoBuf.ProtoContract(Name=@"DynamicData")]
    [global::System.Serializable]
    public partial class DynamicData : ProtoBuf.IExtensible {
      private int _usercount;
      /// <summary>
      /// Nullable so that "not sent" stays distinct from "sent as false": null means the optional
      /// field was absent.
      /// </summary>
      private bool? _needpassword;

      private ProtoBuf.IExtension extensionObject;

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"usercount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int usercount {
        get { return _usercount; }
        set { _usercount = value; }
      }

      /// <summary>
      /// Reading through this property turns an absent value into false, so only
      /// needpasswordSpecified can tell the two cases apart.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"needpassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool needpassword {
        get { return _needpassword ?? default(bool); }
        set { _needpassword = value; }
      }
      /// <summary>
      /// The setter only acts when the requested state differs from the current one. Setting true
      /// while absent stores the getter's value, which is false. Setting false clears the field
      /// back to null. Example: after needpassword = true, setting needpasswordSpecified = false
      /// makes the field absent again, and the getter then returns false.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool needpasswordSpecified {
        get { return _needpassword != null; }
        set {
          if (value == (_needpassword == null)) _needpassword = value
            ? needpassword
            : (bool?)null;
        }
      }
      /// <summary>
      /// protobuf-net finds these two methods by their name pattern. ShouldSerialize decides
      /// whether field 2 is written, and Reset clears it.
      /// </summary>
      private bool ShouldSerializeneedpassword() { return needpasswordSpecified; }
      private void Resetneedpassword() { needpasswordSpecified = false; }
    }

    [global::ProtoBuf.ProtoContract(Name=@"SNGData")]
    [global::System.Serializable]
    public partial class SNGData : ProtoBuf.IExtensible {
      private long _entryfee;
      private long _servicefee;
      private int _ticket;
      /// <summary>
      /// Readonly and created with the object, so the list is never null. protobuf-net appends
      /// decoded Award entries to it, and an empty list writes nothing.
      /// </summary>
      private readonly global::System.Collections.Generic.List<common.RoomInfo.SNGData.Award> _award = new global::System.Collections.Generic.List<common.RoomInfo.SNGData.Award>();

      private ProtoBuf.IExtension extensionObject;

      [global::ProtoBuf.ProtoContract(Name=@"Award")]
      [global::System.Serializable]
      public partial class Award : ProtoBuf.IExtensible {
        /// <summary>
        /// One row of the prize table, pairing a rank with its coin and sngpoint amounts. All three
        /// fields are required, so each row always carries all of them.
        /// </summary>
        private int _rank;
        private long _coin;
        private int _sngpoint;

        private ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
              return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank {
          get { return _rank; }
          set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin {
          get { return _coin; }
          set { _coin = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sngpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sngpoint {
          get { return _sngpoint; }
          set { _sngpoint = value; }
        }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entryfee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long entryfee {
        get { return _entryfee; }
        set { _entryfee = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"servicefee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long servicefee {
        get { return _servicefee; }
        set { _servicefee = value; }
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int ticket {
        get { return _ticket; }
        set { _ticket = value; }
      }

      /// <summary>
      /// There is no setter, so callers edit the list in place. This is repeated field 4: each
      /// entry is one length-delimited Award, written in list order.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<common.RoomInfo.SNGData.Award> award {
        get { return _award; }
      }
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"basedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.RoomInfo.BaseData basedata {
      get { return _basedata; }
      set { _basedata = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dynamicdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.RoomInfo.DynamicData dynamicdata {
      get { return _dynamicdata; }
      set { _dynamicdata = value; }
    }

    /// <summary>
    /// Optional nested message. When it is null it is omitted from the output, and
    /// DefaultValue(null) marks null as its unset state.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sngdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.RoomInfo.SNGData sngdata {
      get { return _sngdata; }
      set { _sngdata = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
