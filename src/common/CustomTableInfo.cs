/*
 * Describes a user-created table: identity, blind amounts, hold limits, owner, occupancy and an
 * optional password. Every field except password is required and always written. Password uses a
 * nullable backing field with a Specified flag, so an absent value is kept apart from an empty
 * one. Field numbers come from the ProtoMember attributes, not from declaration order; maxhold is
 * field 12, after password at 11.
 */
namespace common {
  [ProtoBuf.ProtoContract(Name=@"CustomTableInfo")]
  [global::System.Serializable]
  public partial class CustomTableInfo : ProtoBuf.IExtensible {
    private int _tableno;
    private string _tablename;
    private string _tableid;
    private long _sbchips;
    private long _bbchips;
    private long _minhold;
    private string _master;
    /// <summary>
    /// haspassword is a separate required flag, and nothing in this class keeps it in step with the
    /// password field.
    /// </summary>
    private bool _haspassword;
    private int _curuser;
    private int _maxuser;
    /// <summary>
    /// Null means the password field was not sent; the getter hides this by returning an empty
    /// string.
    /// </summary>
    private string _password;
    private long _maxhold;

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tableno {
      get { return _tableno; }
      set { _tableno = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tablename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tablename {
      get { return _tablename; }
      set { _tablename = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tableid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tableid {
      get { return _tableid; }
      set { _tableid = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sbchips {
      get { return _sbchips; }
      set { _sbchips = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bbchips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long bbchips {
      get { return _bbchips; }
      set { _bbchips = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minhold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long minhold {
      get { return _minhold; }
      set { _minhold = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string master {
      get { return _master; }
      set { _master = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"haspassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool haspassword {
      get { return _haspassword; }
      set { _haspassword = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"curuser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curuser {
      get { return _curuser; }
      set { _curuser = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"maxuser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxuser {
      get { return _maxuser; }
      set { _maxuser = value; }
    }

    /// <summary>
    /// Returns string.Empty when absent, so an empty result can mean either "not sent" or "sent
    /// empty". Only passwordSpecified tells the two apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password {
      get { return _password ?? string.Empty; }
      set { _password = value; }
    }
    /// <summary>
    /// Setting true while the field is null stores the getter's value, an empty string, so the
    /// field is then written as empty. Setting false while it is set drops the stored text back to
    /// null. A request that matches the current state changes nothing.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passwordSpecified {
      get { return _password != null; }
      set {
        if (value == (_password == null)) _password = value ? password : null;
      }
    }
    /// <summary>
    /// protobuf-net calls these by naming convention, so field 11 is written only while
    /// passwordSpecified is true.
    /// </summary>
    private bool ShouldSerializepassword() { return passwordSpecified; }
    private void Resetpassword() { passwordSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"maxhold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long maxhold {
      get { return _maxhold; }
      set { _maxhold = value; }
    }
  }

}
