// The table protocol messages that the callers use (protobuf-net, generated-code style).
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace table
{
    /// <summary>
    /// The bytes on the wire for each class here are set by the ProtoMember tag numbers, not by
    /// property or field names. Renaming a C# property leaves the encoding unchanged. Changing a
    /// tag number or a DataFormat breaks agreement with any peer that still uses the old value.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AssignSeat")]
    public class AssignSeat : IExtensible
    {
        /// <summary>
        /// Each backing field starts at its type default (0, false or an empty string), so a new
        /// message already has a value for every required member before a caller sets anything.
        /// </summary>
        private int _seat;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it holds the default 0,
        /// so tag 1 is always present in the output. TwosComplement encodes the int as a plain
        /// varint: a seat of 5 takes one byte, but any negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private bool _asplayer;
        /// <summary>
        /// The bool goes out as a varint of 0 or 1 under tag 2. Because the field is required,
        /// false is written out rather than left out.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"asplayer", DataFormat = DataFormat.Default)]
        public bool asplayer { get { return _asplayer; } set { _asplayer = value; } }
        private int _scene;
        [ProtoMember(3, IsRequired = true, Name=@"scene", DataFormat = DataFormat.TwosComplement)]
        public int scene { get { return _scene; } set { _scene = value; } }
        /// <summary>
        /// This field holds any field from the incoming stream whose tag this class does not
        /// declare, so the field survives a read and is written back on the next serialization. It
        /// stays null until protobuf-net or a caller asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The method is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. Extensible.GetExtensionObject creates the store on demand and
        /// assigns it back through the ref parameter.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"ChangeTableMasterNtf")]
    public class ChangeTableMasterNtf : IExtensible
    {
        /// <summary>
        /// This is an optional nested message. While it is null, nothing is written for tag 1. On
        /// read it stays null if the sender left it out, so code that uses it must check for null
        /// first.
        /// </summary>
        private common.CustomTableInfo _table;
        [ProtoMember(1, IsRequired = false, Name=@"table", DataFormat = DataFormat.Default)]
        public common.CustomTableInfo table { get { return _table; } set { _table = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"ChangeTablePasswordAck")]
    public class ChangeTablePasswordAck : IExtensible
    {
        /// <summary>
        /// The result code is required, so a 0 is sent explicitly and cannot be told apart from a
        /// missing value on the wire.
        /// </summary>
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"ChangeTablePasswordReq")]
    public class ChangeTablePasswordReq : IExtensible
    {
        /// <summary>
        /// The field starts as an empty string rather than null so the required field always has
        /// something to write. An empty password is sent as tag 1 with a length of zero.
        /// </summary>
        private string _password = "";
        [ProtoMember(1, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password { get { return _password; } set { _password = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"CreateCustomTableAck")]
    public class CreateCustomTableAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"CreateCustomTableReq")]
    public class CreateCustomTableReq : IExtensible
    {
        /// <summary>
        /// All eight fields of this request are required, so every instance carries each of them,
        /// zeros included. Tags 1 through 8 follow declaration order, and each must stay unique
        /// within the class.
        /// </summary>
        private string _tablename = "";
        [ProtoMember(1, IsRequired = true, Name=@"tablename", DataFormat = DataFormat.Default)]
        public string tablename { get { return _tablename; } set { _tablename = value; } }
        private string _password = "";
        [ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password { get { return _password; } set { _password = value; } }
        private int _maxuser;
        [ProtoMember(3, IsRequired = true, Name=@"maxuser", DataFormat = DataFormat.TwosComplement)]
        public int maxuser { get { return _maxuser; } set { _maxuser = value; } }
        private int _sbchips;
        [ProtoMember(4, IsRequired = true, Name=@"sbchips", DataFormat = DataFormat.TwosComplement)]
        public int sbchips { get { return _sbchips; } set { _sbchips = value; } }
        private int _bbchips;
        [ProtoMember(5, IsRequired = true, Name=@"bbchips", DataFormat = DataFormat.TwosComplement)]
        public int bbchips { get { return _bbchips; } set { _bbchips = value; } }
        /// <summary>
        /// Nothing here checks minhold against maxhold or sbchips against bbchips. Any pair of ints
        /// is accepted and serialized as given, including a minimum larger than its maximum.
        /// </summary>
        private int _minhold;
        [ProtoMember(6, IsRequired = true, Name=@"minhold", DataFormat = DataFormat.TwosComplement)]
        public int minhold { get { return _minhold; } set { _minhold = value; } }
        private int _maxhold;
        [ProtoMember(7, IsRequired = true, Name=@"maxhold", DataFormat = DataFormat.TwosComplement)]
        public int maxhold { get { return _maxhold; } set { _maxhold = value; } }
        /// <summary>
        /// The field keeps the spelling sence at tag 8. The receiver matches on the tag, so a name
        /// that differs from the scene field in AssignSeat does not matter on the wire.
        /// </summary>
        private int _sence;
        [ProtoMember(8, IsRequired = true, Name=@"sence", DataFormat = DataFormat.TwosComplement)]
        public int sence { get { return _sence; } set { _sence = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"EnterTableAck")]
    public class EnterTableAck : IExtensible
    {
        /// <summary>
        /// The result, tableno and maxseat fields at tags 1 to 3 are always written. The table
        /// field at tag 4 is optional and may arrive as null.
        /// </summary>
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _tableno;
        [ProtoMember(2, IsRequired = true, Name=@"tableno", DataFormat = DataFormat.TwosComplement)]
        public int tableno { get { return _tableno; } set { _tableno = value; } }
        private int _maxseat;
        [ProtoMember(3, IsRequired = true, Name=@"maxseat", DataFormat = DataFormat.TwosComplement)]
        public int maxseat { get { return _maxseat; } set { _maxseat = value; } }
        /// <summary>
        /// Like the table field in ChangeTableMasterNtf, this reference is left out of the output
        /// when null.
        /// </summary>
        private common.CustomTableInfo _table;
        [ProtoMember(4, IsRequired = false, Name=@"table", DataFormat = DataFormat.Default)]
        public common.CustomTableInfo table { get { return _table; } set { _table = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"EnterTableReq")]
    public class EnterTableReq : IExtensible
    {
        /// <summary>
        /// The tableid field here is a string, while EnterTableAck reports tableno as an int.
        /// Nothing in these classes converts between the two.
        /// </summary>
        private string _tableid = "";
        [ProtoMember(1, IsRequired = true, Name=@"tableid", DataFormat = DataFormat.Default)]
        public string tableid { get { return _tableid; } set { _tableid = value; } }
        private string _password = "";
        [ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password { get { return _password; } set { _password = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"InviteUserAck")]
    public class InviteUserAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"InviteUserNtf")]
    public class InviteUserNtf : IExtensible
    {
        private common.CustomTableInfo _table;
        [ProtoMember(1, IsRequired = false, Name=@"table", DataFormat = DataFormat.Default)]
        public common.CustomTableInfo table { get { return _table; } set { _table = value; } }
        /// <summary>
        /// The time value is carried as free text. No format is parsed or checked here, and an
        /// empty string is still written because the field is required.
        /// </summary>
        private string _time = "";
        [ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = DataFormat.Default)]
        public string time { get { return _time; } set { _time = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"InviteUserReq")]
    public class InviteUserReq : IExtensible
    {
        /// <summary>
        /// The target of the invitation is given only as display name text at tag 1.
        /// </summary>
        private string _displayname = "";
        [ProtoMember(1, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"KickOutUserAck")]
    public class KickOutUserAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private string _kickout_displayname = "";
        /// <summary>
        /// In this reply kickout_displayname sits at tag 2, after result. In KickOutUserReq the
        /// same name uses tag 1, so tag numbers do not carry over between message classes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"kickout_displayname", DataFormat = DataFormat.Default)]
        public string kickout_displayname { get { return _kickout_displayname; } set { _kickout_displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"KickOutUserReq")]
    public class KickOutUserReq : IExtensible
    {
        private string _kickout_displayname = "";
        [ProtoMember(1, IsRequired = true, Name=@"kickout_displayname", DataFormat = DataFormat.Default)]
        public string kickout_displayname { get { return _kickout_displayname; } set { _kickout_displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"QueryCustomTableListAck")]
    public class QueryCustomTableListAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// The list is get-only and created once per instance. Protobuf-net adds each decoded
        /// element to this existing list rather than replacing it, so deserializing into an
        /// instance that already holds tables appends to them. After a read the list is empty,
        /// never null, when the sender sent no tables.
        /// </summary>
        private readonly List<common.CustomTableInfo> _tables = new List<common.CustomTableInfo>();
        /// <summary>
        /// Repeated fields take no IsRequired. Each CustomTableInfo is written as its own
        /// length-delimited tag 2 entry, so a list of three tables produces three tag 2 records,
        /// and an empty list produces none.
        /// </summary>
        [ProtoMember(2, Name=@"tables", DataFormat = DataFormat.Default)]
        public List<common.CustomTableInfo> tables { get { return _tables; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"SearchCustomTableAck")]
    public class SearchCustomTableAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// The layout matches QueryCustomTableListAck exactly: result at tag 1 and repeated tables
        /// at tag 2. The two classes differ only in their contract name.
        /// </summary>
        private readonly List<common.CustomTableInfo> _tables = new List<common.CustomTableInfo>();
        [ProtoMember(2, Name=@"tables", DataFormat = DataFormat.Default)]
        public List<common.CustomTableInfo> tables { get { return _tables; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"SearchCustomTableReq")]
    public class SearchCustomTableReq : IExtensible
    {
        /// <summary>
        /// The search text is sent as given. An empty string is still written as a zero-length tag
        /// 1 because the field is required.
        /// </summary>
        private string _search_text = "";
        [ProtoMember(1, IsRequired = true, Name=@"search_text", DataFormat = DataFormat.Default)]
        public string search_text { get { return _search_text; } set { _search_text = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"SitDownErr")]
    public class SitDownErr : IExtensible
    {
        /// <summary>
        /// The result code sits at tag 1 and is the only field, so a 0 result still yields a
        /// message of a few bytes.
        /// </summary>
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"SitDownNtf")]
    public class SitDownNtf : IExtensible
    {
        /// <summary>
        /// This list is never null and cannot be reassigned. To build a notification, callers Add
        /// PlayerInfo entries to it, and each entry becomes a separate tag 1 record.
        /// </summary>
        private readonly List<common.PlayerInfo> _playerlist = new List<common.PlayerInfo>();
        [ProtoMember(1, Name=@"playerlist", DataFormat = DataFormat.Default)]
        public List<common.PlayerInfo> playerlist { get { return _playerlist; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// This class declares no fields, so a new instance serializes to zero bytes. Only extension
    /// data kept from an earlier read would give it content when serialized again.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SitDownReq")]
    public class SitDownReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"StandUpErr")]
    public class StandUpErr : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"StandUpNtf")]
    public class StandUpNtf : IExtensible
    {
        /// <summary>
        /// The seat field uses the same TwosComplement varint encoding as the seat field in
        /// AssignSeat, so both carry one value range and one wire size per seat number.
        /// </summary>
        private int _seat;
        [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"StandUpReq")]
    public class StandUpReq : IExtensible
    {
        /// <summary>
        /// Like SitDownReq, this class has no declared fields, so its serialized form is empty
        /// unless extension data was kept from an earlier read.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
