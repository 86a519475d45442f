/*
 * Defines the protobuf-net contracts for changing tables and for asking for the list of custom
 * tables. There are two empty requests, identified only by their type, and a failure reply whose
 * integer result maps to the nested Result enum.
 */
using System;
using ProtoBuf;

namespace table
{
    [Serializable, ProtoContract(Name = @"ChangeTableReq")]
	//换桌请求
    public class ChangeTableReq : IExtensible
    {

        /// <summary>
        /// With no members, this request serializes to an empty body unless extensionObject holds
        /// kept unknown fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name = @"ChangeTableErr")]
	//换桌失败返回消息
    public class ChangeTableErr : IExtensible
    {
		//请求结果
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Same values as LeaveTableErr.Result but a separate type, so comparing the two needs a
        /// cast.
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
    
  
    [Serializable, ProtoContract(Name = @"QueryCustomTableListReq")]
	//查询自定义牌桌请求
    public class QueryCustomTableListReq : IExtensible
    {

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
