/*
 * Defines the protobuf-net contracts for leaving a table. The client sends an empty request, and
 * the server can answer with a failure reply carrying an integer result. The server also
 * broadcasts a notice naming the player who left and the reason. The integer fields are read
 * against the nested enums, and each class keeps unread wire fields through its extension object.
 */
using System;
using ProtoBuf;

namespace table
{
    [Serializable, ProtoContract(Name = @"LeaveTableReq")]
	//离开桌子请求
    public class LeaveTableReq : IExtensible
    {

        /// <summary>
        /// Holds fields read from the wire that match no member, so they are written again if the
        /// message is re-serialized; protobuf-net creates it only when it asks with createIfMissing
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name = @"LeaveTableErr")]
	//离开桌子失败返回消息
    public class LeaveTableErr : IExtensible
    {
		//请求结果
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// result travels as a plain int, so callers compare by casting, e.g. (Result)err.result ==
        /// Result.FAILED for 1; values other than 0 and 1 still decode unchanged.
        /// </summary>
        [ProtoContract(Name = @"Result")]
        public enum Result
        {
            
            [ProtoEnum(Name = @"OK", Value = 0)]
            OK = 0,
            [ProtoEnum(Name = @"FAILED", Value = 1)]
            FAILED = 1
        }
    }
    
  
    [Serializable, ProtoContract(Name = @"LeaveTableNtf")]
	//离开桌子广播
    public class LeaveTableNtf : IExtensible
    {
		//玩家昵称
        [ProtoMember(1, IsRequired = true, Name = @"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get; set; }
        /// <summary>
        /// IsRequired makes protobuf-net always write this field, even for 0 (LEAVE_TABLE_NORMAL);
        /// TwosComplement stores it as a varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"reason", DataFormat = DataFormat.TwosComplement)]
        public int reason { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Codes for reason; the int field is never checked against them, so a value past 4 arrives
        /// as is.
        /// </summary>
        [ProtoContract(Name = @"Reason")]
        public enum Reason
        {
            
            [ProtoEnum(Name = @"LEAVE_TABLE_NORMAL", Value = 0)]
            LEAVE_TABLE_NORMAL = 0,
            [ProtoEnum(Name = @"LEAVE_TABLE_UNKNOWN", Value = 1)]
            LEAVE_TABLE_UNKNOWN = 1,
            [ProtoEnum(Name = @"LEAVE_TABLE_NOT_ENOUGH_COIN", Value = 2)]
            LEAVE_TABLE_NOT_ENOUGH_COIN = 2,
            [ProtoEnum(Name = @"LEAVE_TABLE_BREAK", Value = 3)]
			LEAVE_TABLE_BREAK = 3,
            [ProtoEnum(Name = @"LEAVE_TABLE_KICKOUT", Value = 4)]
			LEAVE_TABLE_KICKOUT = 4
        }
    }
}
