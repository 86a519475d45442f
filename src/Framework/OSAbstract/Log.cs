/*
 * protobuf-net message that carries one log entry for UDP output. Field 1 is a required signed int
 * level and field 2 the required text; the IExtensible member keeps any fields this class does not
 * declare.
 */
using System;
using ProtoBuf;

namespace Framework.OSAbstract{
    /// <summary>
    /// UDP套接字模式的log类
    /// </summary>
    [Serializable, ProtoContract(Name=@"Log")]
    public class Log : IExtensible
    {
        /// <summary>
        /// log级别
        /// </summary>
        private int _loglevel;
        /// <summary>
        /// TwosComplement encodes the level as a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"loglevel", DataFormat = DataFormat.TwosComplement)]
        public int loglevel
        {
            get { return _loglevel; }
            set { _loglevel = value; }
        }

        /// <summary>
        /// log信息
        /// </summary>
        string _loginfo;
        [ProtoMember(2, IsRequired = true, Name=@"loginfo", DataFormat = DataFormat.Default)]
        public string loginfo
        {
            get { return _loginfo; }
            set { _loginfo = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
