/*
 * A request naming one notification kind through its nested Type enum, with an optional requestid.
 * type is enum-typed and required, so it is always written; a fresh instance holds 0, which is not
 * among the members 1 to 5. requestid uses a nullable backing field with a Specified flag, so
 * "absent" and "0" stay distinct.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"GameStepForwardReq")]
  [global::System.Serializable]
  public partial class GameStepForwardReq : ProtoBuf.IExtensible {
    private game.GameStepForwardReq.Type _type;
    /// <summary>
    /// Null means requestid was not set and will not be written.
    /// </summary>
    private int? _requestid;

    private ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name=@"Type")]
    public enum Type {
      
      [global::ProtoBuf.ProtoEnum(Name=@"TypeGameStartNtf", Value=1)]
      TypeGameStartNtf = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TypePlayerActionNtf", Value=2)]
      TypePlayerActionNtf = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TypeGamePotNtf", Value=3)]
      TypeGamePotNtf = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TypeBoardCardsNtf", Value=4)]
      TypeBoardCardsNtf = 4,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TypeGameResultNtf", Value=5)]
      TypeGameResultNtf = 5
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public game.GameStepForwardReq.Type type {
      get { return _type; }
      set { _type = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int requestid {
      // An absent value reads as 0, the same as an explicit 0; requestidSpecified tells the two
      // apart.
      get { return _requestid ?? default(int); }
      set { _requestid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestidSpecified {
      get { return _requestid != null; }
      set {
        // Setting true while the field is absent stores 0, the getter's default. Setting false
        // clears it. Example: after requestid = 7, setting requestidSpecified = false makes
        // requestid read 0 and stops field 2 from being written.
        if (value == (_requestid == null)) _requestid = value ? requestid : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net uses these by naming convention to decide whether to write field 2 and how to
    /// reset it.
    /// </summary>
    private bool ShouldSerializerequestid() { return requestidSpecified; }
    private void Resetrequestid() { requestidSpecified = false; }
  }

}
