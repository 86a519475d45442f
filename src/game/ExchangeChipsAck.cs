/*
 * A reply carrying one result code. The field is a plain int rather than the nested Result enum,
 * so callers compare by casting; for example, (int)Result.NOT_ENOUGH_COIN equals 3. Any other
 * number also decodes into result without error.
 */
namespace game {
  [ProtoBuf.ProtoContract(Name=@"ExchangeChipsAck")]
  [global::System.Serializable]
  public partial class ExchangeChipsAck : ProtoBuf.IExtensible {
    private int _result;

    private ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result {
      
      /// <summary>
      /// The ProtoEnum values equal the C# values 0 to 4, so casting between int and Result keeps
      /// the number unchanged.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
      
      [global::ProtoBuf.ProtoEnum(Name=@"OK_AND_WAIT", Value=1)]
      OK_AND_WAIT = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=2)]
      FAILED = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_COIN", Value=3)]
      NOT_ENOUGH_COIN = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"TOO_MUCH_CHIP", Value=4)]
      TOO_MUCH_CHIP = 4
    }

    // result codes under the names GameUIControl compares result with (same numbers as Result)
    public static class ResultType {
      public const int Success = 0, Exchanged = 1, Failure = 2, NotSatisfied = 3, OverMax = 4;
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
          return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result {
      get { return _result; }
      set { _result = value; }
    }
  }

}
