// The lobby protocol messages that the callers use (protobuf-net, generated-code style).
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lobby
{
    /// <summary>
    /// Message for tag-based protobuf serialization. On the wire, each field is identified only by
    /// the number in its ProtoMember attribute. Renaming a property leaves existing payloads
    /// readable. Changing or reusing a tag number does not. LoginReq carries two nested messages,
    /// Cert and Environment, and both stay null until a caller assigns them.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LoginReq")]
    public class LoginReq : IExtensible
    {
        /// <summary>
        /// The empty-string initializer means a decoded LoginReq with no tag 1 still reports ""
        /// rather than null. protobuf-net runs the field initializers when it constructs the object
        /// before reading.
        /// </summary>
        private string _logintype = "";
        /// <summary>
        /// The attribute's Name is the schema-level field name. The wire format ignores it and uses
        /// only tag 1 with the default string encoding, which is length-delimited UTF-8.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"logintype", DataFormat = DataFormat.Default)]
        public string logintype { get { return _logintype; } set { _logintype = value; } }
        private string _loginname = "";
        [ProtoMember(2, IsRequired = false, Name=@"loginname", DataFormat = DataFormat.Default)]
        public string loginname { get { return _loginname; } set { _loginname = value; } }
        /// <summary>
        /// This is an optional nested message. protobuf-net skips a null reference member when
        /// writing, so leaving cert unset sends no tag 3 at all, and a reader then sees null.
        /// </summary>
        private Cert _cert;
        [ProtoMember(3, IsRequired = false, Name=@"cert", DataFormat = DataFormat.Default)]
        public Cert cert { get { return _cert; } set { _cert = value; } }
        /// <summary>
        /// Inside LoginReq, the name Environment binds to the nested class declared below, not to
        /// System.Environment. Nested type names take precedence over the using System import.
        /// Other messages reach it as LoginReq.Environment.
        /// </summary>
        private Environment _env;
        [ProtoMember(4, IsRequired = false, Name=@"env", DataFormat = DataFormat.Default)]
        public Environment env { get { return _env; } set { _env = value; } }
        /// <summary>
        /// This holds the fields protobuf-net met on reading that match no ProtoMember here. They
        /// are written back on serialization, so a message decoded and re-sent keeps data from a
        /// newer schema.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is the explicit IExtensible hook. Extensible.GetExtensionObject creates storage in
        /// the field only when createIfMissing is true. Otherwise it returns the current value,
        /// which is null until an unknown field has been read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The cert's type property is a plain int, not this enum. Values with no name here still
        /// round-trip, and code comparing against CERTTYPE_UDD must cast.
        /// </summary>
        [ProtoContract(Name=@"CertType")]
        public enum CertType
        {
            [ProtoEnum(Name=@"CERTTYPE_UDD", Value=1)] CERTTYPE_UDD = 1,
        }
        /// <summary>
        /// This credential sub-message is reused by BindUserReq as LoginReq.Cert, so both requests
        /// put credentials on the wire with the same layout.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Cert")]
        public class Cert : IExtensible
        {
            private int _type;
            /// <summary>
            /// IsRequired = true makes protobuf-net write tag 1 even at the default. An untouched
            /// Cert therefore sends type 0 as bytes 08 00, and 0 is not a named CertType.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
            public int type { get { return _type; } set { _type = value; } }
            private string _content = "";
            /// <summary>
            /// This is optional text alongside the type. Its meaning depends on the type value,
            /// which this class does not check.
            /// </summary>
            [ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
            public string content { get { return _content; } set { _content = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// This block of client and device details is shared by LoginReq, RegisterTempUserReq and
        /// BindUserReq. Every string field is optional, and only language is required.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Environment")]
        public class Environment : IExtensible
        {
            private string _deviceid = "";
            [ProtoMember(1, IsRequired = false, Name=@"deviceid", DataFormat = DataFormat.Default)]
            public string deviceid { get { return _deviceid; } set { _deviceid = value; } }
            private string _imsi = "";
            [ProtoMember(2, IsRequired = false, Name=@"imsi", DataFormat = DataFormat.Default)]
            public string imsi { get { return _imsi; } set { _imsi = value; } }
            private string _phonenumber = "";
            [ProtoMember(3, IsRequired = false, Name=@"phonenumber", DataFormat = DataFormat.Default)]
            public string phonenumber { get { return _phonenumber; } set { _phonenumber = value; } }
            private string _packagename = "";
            [ProtoMember(4, IsRequired = false, Name=@"packagename", DataFormat = DataFormat.Default)]
            public string packagename { get { return _packagename; } set { _packagename = value; } }
            private string _channel = "";
            [ProtoMember(5, IsRequired = false, Name=@"channel", DataFormat = DataFormat.Default)]
            public string channel { get { return _channel; } set { _channel = value; } }
            private string _version = "";
            [ProtoMember(6, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
            public string version { get { return _version; } set { _version = value; } }
            private int _language;
            /// <summary>
            /// Because this field is required, language is written even when it was never set, so
            /// every encoded Environment carries at least 38 00 for tag 7. No enum in this file
            /// names its values.
            /// </summary>
            [ProtoMember(7, IsRequired = true, Name=@"language", DataFormat = DataFormat.TwosComplement)]
            public int language { get { return _language; } set { _language = value; } }
            private string _phonetype = "";
            [ProtoMember(8, IsRequired = false, Name=@"phonetype", DataFormat = DataFormat.Default)]
            public string phonetype { get { return _phonetype; } set { _phonetype = value; } }
            private string _osversion = "";
            [ProtoMember(9, IsRequired = false, Name=@"osversion", DataFormat = DataFormat.Default)]
            public string osversion { get { return _osversion; } set { _osversion = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This is the reply to LoginReq. Only result is required, so a minimal reply such as result 0
    /// encodes as just 08 00.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LoginAck")]
    public class LoginAck : IExtensible
    {
        private int _result;
        /// <summary>
        /// The result is transmitted as a raw int, and callers compare it with the nested Result
        /// values by casting. Tag 1 is always written because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// This optional nested record comes from the common namespace. It is null whenever the
        /// sender omits tag 2.
        /// </summary>
        private common.UserInfo _userinfo;
        [ProtoMember(2, IsRequired = false, Name=@"userinfo", DataFormat = DataFormat.Default)]
        public common.UserInfo userinfo { get { return _userinfo; } set { _userinfo = value; } }
        private string _noticemsg = "";
        [ProtoMember(3, IsRequired = false, Name=@"noticemsg", DataFormat = DataFormat.Default)]
        public string noticemsg { get { return _noticemsg; } set { _noticemsg = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Both names below carry the value 0, so SUCCESS and SUCCESSFUL are the same number.
        /// Comparing a result with either gives the same answer, and Enum.ToString on 0 may print
        /// either name.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
            [ProtoEnum(Name=@"SUCCESSFUL", Value=0)] SUCCESSFUL = 0,
        }
    }

    /// <summary>
    /// This request for the room list of one room type carries a single required field, so it is
    /// never empty on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetRoomListReq")]
    public class GetRoomListReq : IExtensible
    {
        private int _roomtype;
        /// <summary>
        /// Encoding example for roomtype 3: key 08 (tag 1, varint), then 03, two bytes in all.
        /// TwosComplement means plain varint, so a negative value takes ten bytes after the key.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = DataFormat.TwosComplement)]
        public int roomtype { get { return _roomtype; } set { _roomtype = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply repeats the requested roomtype in tag 1 and lists the rooms in tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetRoomListAck")]
    public class GetRoomListAck : IExtensible
    {
        private int _roomtype;
        [ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = DataFormat.TwosComplement)]
        public int roomtype { get { return _roomtype; } set { _roomtype = value; } }
        /// <summary>
        /// The list is readonly and created with the object, so roomlist is never null.
        /// protobuf-net fills it through the getter, which appends, so merging into an existing
        /// instance adds to the rooms already held.
        /// </summary>
        private readonly List<common.RoomInfo> _roomlist = new List<common.RoomInfo>();
        /// <summary>
        /// A repeated member has no IsRequired flag. An empty list writes nothing, and each
        /// RoomInfo is sent as its own tag-2 length-delimited entry.
        /// </summary>
        [ProtoMember(2, Name=@"roomlist", DataFormat = DataFormat.Default)]
        public List<common.RoomInfo> roomlist { get { return _roomlist; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request to join a room gives type and level, both required, plus an optional password.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EnterRoomReq")]
    public class EnterRoomReq : IExtensible
    {
        private int _roomtype;
        [ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = DataFormat.TwosComplement)]
        public int roomtype { get { return _roomtype; } set { _roomtype = value; } }
        private int _roomlevel;
        [ProtoMember(2, IsRequired = true, Name=@"roomlevel", DataFormat = DataFormat.TwosComplement)]
        public int roomlevel { get { return _roomlevel; } set { _roomlevel = value; } }
        /// <summary>
        /// The password is optional, and its "" default means a request built without setting it
        /// still holds an empty string locally.
        /// </summary>
        private string _password = "";
        [ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = DataFormat.Default)]
        public string password { get { return _password; } set { _password = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This is the reply to EnterRoomReq. The result holds an EnterRoomAck.Result value as an int.
    /// roominfo is present only when the sender sets it, and lackcoins is always sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EnterRoomAck")]
    public class EnterRoomAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private common.RoomInfo _roominfo;
        [ProtoMember(2, IsRequired = false, Name=@"roominfo", DataFormat = DataFormat.Default)]
        public common.RoomInfo roominfo { get { return _roominfo; } set { _roominfo = value; } }
        private long _lackcoins;
        /// <summary>
        /// This field is required and a long, so tag 3 is always written, including 0 on success
        /// (18 00). A reader cannot tell "not set" from "zero".
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"lackcoins", DataFormat = DataFormat.TwosComplement)]
        public long lackcoins { get { return _lackcoins; } set { _lackcoins = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These are the named outcomes for the int result above. Values outside 0 to 2 still
        /// decode, because the field is not enum-typed.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"SUCCESSFUL", Value=0)] SUCCESSFUL = 0,
            [ProtoEnum(Name=@"NOT_ENOUGH_COIN", Value=1)] NOT_ENOUGH_COIN = 1,
            [ProtoEnum(Name=@"DUPLICATE_ENTERROOM", Value=2)] DUPLICATE_ENTERROOM = 2,
        }
    }

    /// <summary>
    /// This keep-alive message has a single required bool. It is therefore never an empty payload:
    /// needAck false encodes as 08 00 and true as 08 01.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeartBeat")]
    public class HeartBeat : IExtensible
    {
        private bool _needAck;
        [ProtoMember(1, IsRequired = true, Name=@"needAck", DataFormat = DataFormat.Default)]
        public bool needAck { get { return _needAck; } set { _needAck = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This server notice carries only a required int reason. A reason of -1 would take 11 bytes,
    /// 08 followed by ten varint bytes, because TwosComplement sign-extends to 64 bits.
    /// </summary>
    [Serializable, ProtoContract(Name=@"KickOutNtf")]
    public class KickOutNtf : IExtensible
    {
        private int _reason;
        [ProtoMember(1, IsRequired = true, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
        public int reason { get { return _reason; } set { _reason = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This message has no fields. An instance serializes to zero bytes unless extension data was
    /// captured, so the receiver must already know the message type to decode it.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LeaveRoomReq")]
    public class LeaveRoomReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This notice that a player left a room has all four fields required. Each one is written even
    /// when zero, so a notice always carries tags 1 through 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LeaveRoomNtf")]
    public class LeaveRoomNtf : IExtensible
    {
        private int _roomtype;
        [ProtoMember(1, IsRequired = true, Name=@"roomtype", DataFormat = DataFormat.TwosComplement)]
        public int roomtype { get { return _roomtype; } set { _roomtype = value; } }
        private int _roomlevel;
        [ProtoMember(2, IsRequired = true, Name=@"roomlevel", DataFormat = DataFormat.TwosComplement)]
        public int roomlevel { get { return _roomlevel; } set { _roomlevel = value; } }
        private int _leavereason;
        [ProtoMember(3, IsRequired = true, Name=@"leavereason", DataFormat = DataFormat.TwosComplement)]
        public int leavereason { get { return _leavereason; } set { _leavereason = value; } }
        /// <summary>
        /// This long sits beside int room fields. Values beyond the int range survive here, and a
        /// reader assigning it to an int would need an explicit cast.
        /// </summary>
        private long _lackcoin;
        [ProtoMember(4, IsRequired = true, Name=@"lackcoin", DataFormat = DataFormat.TwosComplement)]
        public long lackcoin { get { return _lackcoin; } set { _lackcoin = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request creates a temporary account. Tags 1 and 4 mirror the login name and environment
    /// used by LoginReq, but at different tag numbers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RegisterTempUserReq")]
    public class RegisterTempUserReq : IExtensible
    {
        private string _loginname = "";
        [ProtoMember(1, IsRequired = false, Name=@"loginname", DataFormat = DataFormat.Default)]
        public string loginname { get { return _loginname; } set { _loginname = value; } }
        private bool _ismale;
        /// <summary>
        /// Because ismale is required it is always written, so an unset request sends false (10 00)
        /// rather than omitting the field.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"ismale", DataFormat = DataFormat.Default)]
        public bool ismale { get { return _ismale; } set { _ismale = value; } }
        /// <summary>
        /// The image data is an optional nested message from common.UserInfo. It is null and absent
        /// on the wire unless it is assigned.
        /// </summary>
        private common.UserInfo.ImageData _imagedata;
        [ProtoMember(3, IsRequired = false, Name=@"imagedata", DataFormat = DataFormat.Default)]
        public common.UserInfo.ImageData imagedata { get { return _imagedata; } set { _imagedata = value; } }
        /// <summary>
        /// This reuses LoginReq.Environment, so the device block has exactly the same inner layout
        /// as in a login.
        /// </summary>
        private LoginReq.Environment _env;
        [ProtoMember(4, IsRequired = false, Name=@"env", DataFormat = DataFormat.Default)]
        public LoginReq.Environment env { get { return _env; } set { _env = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply holds only the required int result, so a minimal encoding is two bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RegisterTempUserAck")]
    public class RegisterTempUserAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request links credentials to an account. Note the tag order: loginname is tag 1 and
    /// logintype is tag 2, the reverse of LoginReq. Copying between the two must go by property,
    /// not by tag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BindUserReq")]
    public class BindUserReq : IExtensible
    {
        private string _loginname = "";
        [ProtoMember(1, IsRequired = false, Name=@"loginname", DataFormat = DataFormat.Default)]
        public string loginname { get { return _loginname; } set { _loginname = value; } }
        private string _logintype = "";
        [ProtoMember(2, IsRequired = false, Name=@"logintype", DataFormat = DataFormat.Default)]
        public string logintype { get { return _logintype; } set { _logintype = value; } }
        private LoginReq.Cert _cert;
        [ProtoMember(3, IsRequired = false, Name=@"cert", DataFormat = DataFormat.Default)]
        public LoginReq.Cert cert { get { return _cert; } set { _cert = value; } }
        /// <summary>
        /// This is an optional verification string. It pairs with GetVerifyCodeReq, whose ReqType
        /// names a Bind request kind.
        /// </summary>
        private string _verifycode = "";
        [ProtoMember(4, IsRequired = false, Name=@"verifycode", DataFormat = DataFormat.Default)]
        public string verifycode { get { return _verifycode; } set { _verifycode = value; } }
        /// <summary>
        /// This is the same shared Environment layout as in LoginReq, carried here at tag 5.
        /// </summary>
        private LoginReq.Environment _env;
        [ProtoMember(5, IsRequired = false, Name=@"env", DataFormat = DataFormat.Default)]
        public LoginReq.Environment env { get { return _env; } set { _env = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply repeats loginname and logintype. Their tags are 2 and 3 because result takes tag
    /// 1, so the order differs from both requests.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BindUserAck")]
    public class BindUserAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private string _loginname = "";
        [ProtoMember(2, IsRequired = false, Name=@"loginname", DataFormat = DataFormat.Default)]
        public string loginname { get { return _loginname; } set { _loginname = value; } }
        private string _logintype = "";
        [ProtoMember(3, IsRequired = false, Name=@"logintype", DataFormat = DataFormat.Default)]
        public string logintype { get { return _logintype; } set { _logintype = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request has an optional mobile string and a required int type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetVerifyCodeReq")]
    public class GetVerifyCodeReq : IExtensible
    {
        private string _mobile = "";
        [ProtoMember(1, IsRequired = false, Name=@"mobile", DataFormat = DataFormat.Default)]
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        private int _type;
        /// <summary>
        /// This field is required, so an unset type is sent as 0 (10 00). Only 1, Bind, has a name
        /// in ReqType.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Names for the int type field above. The field stores the number, so code setting it
        /// writes (int)ReqType.Bind.
        /// </summary>
        [ProtoContract(Name=@"ReqType")]
        public enum ReqType
        {
            [ProtoEnum(Name=@"Bind", Value=1)] Bind = 1,
        }
    }

    /// <summary>
    /// Purchase request whose only content is a repeated list of BuyItem entries. With an empty
    /// list it encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuyItemReq")]
    public class BuyItemReq : IExtensible
    {
        /// <summary>
        /// The list is created once and exposed without a setter. Callers add entries to it, and
        /// deserialization appends into it.
        /// </summary>
        private readonly List<BuyItem> _items = new List<BuyItem>();
        [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
        public List<BuyItem> items { get { return _items; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is one line of a purchase. All four fields are required, so each entry always
        /// carries tags 1 to 4 even when they are zero or false.
        /// </summary>
        [Serializable, ProtoContract(Name=@"BuyItem")]
        public class BuyItem : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _count;
            [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
            public int count { get { return _count; } set { _count = value; } }
            private int _validity;
            /// <summary>
            /// This is a required int with no unit stated in this class. It is sent as a varint
            /// like the other counts.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name=@"validity", DataFormat = DataFormat.TwosComplement)]
            public int validity { get { return _validity; } set { _validity = value; } }
            private bool _renewal;
            [ProtoMember(4, IsRequired = true, Name=@"renewal", DataFormat = DataFormat.Default)]
            public bool renewal { get { return _renewal; } set { _renewal = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// Purchase reply. result is always present, successdata is an optional nested message, and
    /// faileditems lists each rejected item separately.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuyItemAck")]
    public class BuyItemAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// This is null unless the sender includes tag 2. Code reading it after a failure result
        /// must allow for null.
        /// </summary>
        private SuccessData _successdata;
        [ProtoMember(2, IsRequired = false, Name=@"successdata", DataFormat = DataFormat.Default)]
        public SuccessData successdata { get { return _successdata; } set { _successdata = value; } }
        /// <summary>
        /// This list is never null, and it is empty when the reply has no tag-3 entries. Each
        /// FailedItem pairs an item id with an int reason.
        /// </summary>
        private readonly List<FailedItem> _faileditems = new List<FailedItem>();
        [ProtoMember(3, Name=@"faileditems", DataFormat = DataFormat.Default)]
        public List<FailedItem> faileditems { get { return _faileditems; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This plain constant is not part of the protobuf contract. It gives result 0 a name for
        /// comparisons, the way nested Result enums do elsewhere, and does not affect the wire
        /// format.
        /// </summary>
        public static class ResultType { public const int Success = 0; }
        /// <summary>
        /// These are the success details: optional currency totals, an optional pay record of the
        /// same CurrencyData type, and the list of granted items.
        /// </summary>
        [Serializable, ProtoContract(Name=@"SuccessData")]
        public class SuccessData : IExtensible
        {
            private common.UserInfo.CurrencyData _currencydata;
            [ProtoMember(1, IsRequired = false, Name=@"currencydata", DataFormat = DataFormat.Default)]
            public common.UserInfo.CurrencyData currencydata { get { return _currencydata; } set { _currencydata = value; } }
            /// <summary>
            /// Both currency fields share the common.UserInfo.CurrencyData type. Tag 1 and tag 2
            /// are told apart only by their numbers, so swapping the tags would silently swap their
            /// meaning.
            /// </summary>
            private common.UserInfo.CurrencyData _pay;
            [ProtoMember(2, IsRequired = false, Name=@"pay", DataFormat = DataFormat.Default)]
            public common.UserInfo.CurrencyData pay { get { return _pay; } set { _pay = value; } }
            /// <summary>
            /// The granted items appear one tag-3 entry per OkItem. The list is empty, not null,
            /// when none are sent.
            /// </summary>
            private readonly List<OkItem> _okitems = new List<OkItem>();
            [ProtoMember(3, Name=@"okitems", DataFormat = DataFormat.Default)]
            public List<OkItem> okitems { get { return _okitems; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// This is one granted item, with all fields required. leftseconds is a long, so large
        /// remaining durations fit.
        /// </summary>
        [Serializable, ProtoContract(Name=@"OkItem")]
        public class OkItem : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _count;
            [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
            public int count { get { return _count; } set { _count = value; } }
            private long _leftseconds;
            [ProtoMember(3, IsRequired = true, Name=@"leftseconds", DataFormat = DataFormat.TwosComplement)]
            public long leftseconds { get { return _leftseconds; } set { _leftseconds = value; } }
            private bool _renewal;
            [ProtoMember(4, IsRequired = true, Name=@"renewal", DataFormat = DataFormat.Default)]
            public bool renewal { get { return _renewal; } set { _renewal = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// This is one rejected item. The reason is a raw int with no enum in this class, and
        /// renewal echoes the flag from the matching BuyItem.
        /// </summary>
        [Serializable, ProtoContract(Name=@"FailedItem")]
        public class FailedItem : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _reason;
            [ProtoMember(2, IsRequired = true, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
            public int reason { get { return _reason; } set { _reason = value; } }
            private bool _renewal;
            [ProtoMember(3, IsRequired = true, Name=@"renewal", DataFormat = DataFormat.Default)]
            public bool renewal { get { return _renewal; } set { _renewal = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This request changes worn items as a list of WearItem entries. An empty list sends nothing.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeWearItemReq")]
    public class ChangeWearItemReq : IExtensible
    {
        private readonly List<WearItem> _modifyitems = new List<WearItem>();
        [ProtoMember(1, Name=@"modifyitems", DataFormat = DataFormat.Default)]
        public List<WearItem> modifyitems { get { return _modifyitems; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This gives one slot change. wearpos, itemid and weardirection are all required ints, so
        /// a zero in any of them is still sent explicitly.
        /// </summary>
        [Serializable, ProtoContract(Name=@"WearItem")]
        public class WearItem : IExtensible
        {
            private int _wearpos;
            [ProtoMember(1, IsRequired = true, Name=@"wearpos", DataFormat = DataFormat.TwosComplement)]
            public int wearpos { get { return _wearpos; } set { _wearpos = value; } }
            private int _itemid;
            [ProtoMember(2, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _weardirection;
            [ProtoMember(3, IsRequired = true, Name=@"weardirection", DataFormat = DataFormat.TwosComplement)]
            public int weardirection { get { return _weardirection; } set { _weardirection = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// Reply splitting the requested slots into successes and failures. Both lists may be empty,
    /// and result is always present.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeWearItemAck")]
    public class ChangeWearItemAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private readonly List<SuccessPos> _successposes = new List<SuccessPos>();
        [ProtoMember(2, Name=@"successposes", DataFormat = DataFormat.Default)]
        public List<SuccessPos> successposes { get { return _successposes; } }
        private readonly List<FailedPos> _failedposes = new List<FailedPos>();
        [ProtoMember(3, Name=@"failedposes", DataFormat = DataFormat.Default)]
        public List<FailedPos> failedposes { get { return _failedposes; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is a slot that changed. It repeats the WearItem fields at the same tags 1 to 3 and
        /// adds leftseconds at tag 4, so a WearItem payload decodes as a SuccessPos with
        /// leftseconds 0 if tag 4 is absent.
        /// </summary>
        [Serializable, ProtoContract(Name=@"SuccessPos")]
        public class SuccessPos : IExtensible
        {
            private int _wearpos;
            [ProtoMember(1, IsRequired = true, Name=@"wearpos", DataFormat = DataFormat.TwosComplement)]
            public int wearpos { get { return _wearpos; } set { _wearpos = value; } }
            private int _itemid;
            [ProtoMember(2, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _weardirection;
            [ProtoMember(3, IsRequired = true, Name=@"weardirection", DataFormat = DataFormat.TwosComplement)]
            public int weardirection { get { return _weardirection; } set { _weardirection = value; } }
            private long _leftseconds;
            [ProtoMember(4, IsRequired = true, Name=@"leftseconds", DataFormat = DataFormat.TwosComplement)]
            public long leftseconds { get { return _leftseconds; } set { _leftseconds = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// This is a slot that did not change, given by its position and a raw int reason.
        /// </summary>
        [Serializable, ProtoContract(Name=@"FailedPos")]
        public class FailedPos : IExtensible
        {
            private int _wearpos;
            [ProtoMember(1, IsRequired = true, Name=@"wearpos", DataFormat = DataFormat.TwosComplement)]
            public int wearpos { get { return _wearpos; } set { _wearpos = value; } }
            private int _reason;
            [ProtoMember(2, IsRequired = true, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
            public int reason { get { return _reason; } set { _reason = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This is a paged shop listing request with five required fields. Tags 3 and 4 give the first
    /// position and how many items to return.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetShopItemListReq")]
    public class GetShopItemListReq : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _subtype;
        [ProtoMember(2, IsRequired = true, Name=@"subtype", DataFormat = DataFormat.TwosComplement)]
        public int subtype { get { return _subtype; } set { _subtype = value; } }
        private int _beginpos;
        [ProtoMember(3, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _getitemcount;
        [ProtoMember(4, IsRequired = true, Name=@"getitemcount", DataFormat = DataFormat.TwosComplement)]
        public int getitemcount { get { return _getitemcount; } set { _getitemcount = value; } }
        /// <summary>
        /// This field is declared with the enum type PageTurningType and TwosComplement.
        /// protobuf-net writes the enum's underlying number as a varint.
        /// </summary>
        private PageTurningType _turningtype;
        [ProtoMember(5, IsRequired = true, Name=@"turningtype", DataFormat = DataFormat.TwosComplement)]
        public PageTurningType turningtype { get { return _turningtype; } set { _turningtype = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply repeats the request's paging fields, shifted one tag up because result takes tag
    /// 1. Request tags 1 to 5 become reply tags 2 to 6, so the two payloads cannot be decoded as
    /// each other.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetShopItemListAck")]
    public class GetShopItemListAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _subtype;
        [ProtoMember(3, IsRequired = true, Name=@"subtype", DataFormat = DataFormat.TwosComplement)]
        public int subtype { get { return _subtype; } set { _subtype = value; } }
        private int _beginpos;
        [ProtoMember(4, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _getitemcount;
        [ProtoMember(5, IsRequired = true, Name=@"getitemcount", DataFormat = DataFormat.TwosComplement)]
        public int getitemcount { get { return _getitemcount; } set { _getitemcount = value; } }
        private PageTurningType _turningtype;
        [ProtoMember(6, IsRequired = true, Name=@"turningtype", DataFormat = DataFormat.TwosComplement)]
        public PageTurningType turningtype { get { return _turningtype; } set { _turningtype = value; } }
        /// <summary>
        /// total is required and sent separately from the items list, so it can exceed the number
        /// of entries in this page. For example, a page with beginpos 20 and 10 items may report
        /// total 57.
        /// </summary>
        private int _total;
        [ProtoMember(7, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
        public int total { get { return _total; } set { _total = value; } }
        /// <summary>
        /// This list is filled from tag-8 entries. Each item is written with key 42, which is field
        /// 8 shifted left by 3 and combined with wire type 2.
        /// </summary>
        private readonly List<Item> _items = new List<Item>();
        [ProtoMember(8, Name=@"items", DataFormat = DataFormat.Default)]
        public List<Item> items { get { return _items; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These are names for Item.status, which is stored as an int. Statuses other than 0 to 2
        /// still decode and need a default branch in switch code.
        /// </summary>
        [ProtoContract(Name=@"ItemStatus")]
        public enum ItemStatus
        {
            [ProtoEnum(Name=@"NORMAL", Value=0)] NORMAL = 0,
            [ProtoEnum(Name=@"NEW", Value=1)] NEW = 1,
            [ProtoEnum(Name=@"HOT", Value=2)] HOT = 2,
        }
        /// <summary>
        /// This is a shop entry with an item id and a status. Both are required, so NORMAL (0) is
        /// still sent as 10 00.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Item")]
        public class Item : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private int _status;
            [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
            public int status { get { return _status; } set { _status = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This request has the same five fields, tags and types as GetShopItemListReq. A request of
    /// one type encodes to the same bytes as the other with equal values.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetPackageItemListReq")]
    public class GetPackageItemListReq : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _subtype;
        [ProtoMember(2, IsRequired = true, Name=@"subtype", DataFormat = DataFormat.TwosComplement)]
        public int subtype { get { return _subtype; } set { _subtype = value; } }
        private int _beginpos;
        [ProtoMember(3, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _getitemcount;
        [ProtoMember(4, IsRequired = true, Name=@"getitemcount", DataFormat = DataFormat.TwosComplement)]
        public int getitemcount { get { return _getitemcount; } set { _getitemcount = value; } }
        private PageTurningType _turningtype;
        [ProtoMember(5, IsRequired = true, Name=@"turningtype", DataFormat = DataFormat.TwosComplement)]
        public PageTurningType turningtype { get { return _turningtype; } set { _turningtype = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The paging layout matches GetShopItemListAck. The difference is that tag 8 holds
    /// common.UserInfo.ItemData entries instead of the shop's Item.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetPackageItemListAck")]
    public class GetPackageItemListAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _subtype;
        [ProtoMember(3, IsRequired = true, Name=@"subtype", DataFormat = DataFormat.TwosComplement)]
        public int subtype { get { return _subtype; } set { _subtype = value; } }
        private int _beginpos;
        [ProtoMember(4, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _getitemcount;
        [ProtoMember(5, IsRequired = true, Name=@"getitemcount", DataFormat = DataFormat.TwosComplement)]
        public int getitemcount { get { return _getitemcount; } set { _getitemcount = value; } }
        private PageTurningType _turningtype;
        [ProtoMember(6, IsRequired = true, Name=@"turningtype", DataFormat = DataFormat.TwosComplement)]
        public PageTurningType turningtype { get { return _turningtype; } set { _turningtype = value; } }
        private int _total;
        [ProtoMember(7, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
        public int total { get { return _total; } set { _total = value; } }
        private readonly List<common.UserInfo.ItemData> _items = new List<common.UserInfo.ItemData>();
        [ProtoMember(8, Name=@"items", DataFormat = DataFormat.Default)]
        public List<common.UserInfo.ItemData> items { get { return _items; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This query has no fields and serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QuerySignsReq")]
    public class QuerySignsReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This is the sign-in status reply. Both fields are required, so signtoday false is still sent
    /// (10 00).
    /// </summary>
    [Serializable, ProtoContract(Name=@"QuerySignsAck")]
    public class QuerySignsAck : IExtensible
    {
        private int _signdays;
        [ProtoMember(1, IsRequired = true, Name=@"signdays", DataFormat = DataFormat.TwosComplement)]
        public int signdays { get { return _signdays; } set { _signdays = value; } }
        private bool _signtoday;
        [ProtoMember(2, IsRequired = true, Name=@"signtoday", DataFormat = DataFormat.Default)]
        public bool signtoday { get { return _signtoday; } set { _signtoday = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This purchase reply mixes widths. The bought and awarded amounts are ints, while
    /// totaldiamond is a long and totalticket an int. Assigning totaldiamond to an int needs a
    /// cast.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuyDiamondAck")]
    public class BuyDiamondAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _buydiamond;
        [ProtoMember(2, IsRequired = true, Name=@"buydiamond", DataFormat = DataFormat.TwosComplement)]
        public int buydiamond { get { return _buydiamond; } set { _buydiamond = value; } }
        private long _totaldiamond;
        [ProtoMember(3, IsRequired = true, Name=@"totaldiamond", DataFormat = DataFormat.TwosComplement)]
        public long totaldiamond { get { return _totaldiamond; } set { _totaldiamond = value; } }
        private int _awardticket;
        [ProtoMember(4, IsRequired = true, Name=@"awardticket", DataFormat = DataFormat.TwosComplement)]
        public int awardticket { get { return _awardticket; } set { _awardticket = value; } }
        private int _totalticket;
        [ProtoMember(5, IsRequired = true, Name=@"totalticket", DataFormat = DataFormat.TwosComplement)]
        public int totalticket { get { return _totalticket; } set { _totalticket = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MaillistReq")]
    public class MaillistReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply lists mail headers using the Mailhead class nested in MailAck. The list and
    /// MailAck.mail.header therefore share one wire layout.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MaillistAck")]
    public class MaillistAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// This list is never null, and it is empty when no tag-2 entries arrive.
        /// </summary>
        private readonly List<MailAck.Mailhead> _mailhead = new List<MailAck.Mailhead>();
        [ProtoMember(2, Name=@"mailhead", DataFormat = DataFormat.Default)]
        public List<MailAck.Mailhead> mailhead { get { return _mailhead; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request asks for one mail by id. For example, ID 300 encodes as 08 AC 02, the varint of
    /// 300 being AC 02.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MailReq")]
    public class MailReq : IExtensible
    {
        private long _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public long ID { get { return _ID; } set { _ID = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply carrying a single mail. It is null when the sender omits tag 2, which callers must
    /// allow for beside a non-zero result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MailAck")]
    public class MailAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private Mail _mail;
        [ProtoMember(2, IsRequired = false, Name=@"mail", DataFormat = DataFormat.Default)]
        public Mail mail { get { return _mail; } set { _mail = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Summary of one mail. ID and isRead are required, and the three strings are optional with
        /// "" defaults.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Mailhead")]
        public class Mailhead : IExtensible
        {
            private long _ID;
            [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
            public long ID { get { return _ID; } set { _ID = value; } }
            private string _from = "";
            [ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = DataFormat.Default)]
            public string from { get { return _from; } set { _from = value; } }
            private string _title = "";
            [ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
            public string title { get { return _title; } set { _title = value; } }
            /// <summary>
            /// The time is carried as text, not as a number. This class neither parses nor orders
            /// it.
            /// </summary>
            private string _time = "";
            [ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.Default)]
            public string time { get { return _time; } set { _time = value; } }
            private bool _isRead;
            [ProtoMember(5, IsRequired = true, Name=@"isRead", DataFormat = DataFormat.Default)]
            public bool isRead { get { return _isRead; } set { _isRead = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// Goods attached to a mail. The four amounts and isdraw are required, so a mail with no
        /// coins still sends coins 0 (08 00).
        /// </summary>
        [Serializable, ProtoContract(Name=@"Attachments")]
        public class Attachments : IExtensible
        {
            private long _coins;
            [ProtoMember(1, IsRequired = true, Name=@"coins", DataFormat = DataFormat.TwosComplement)]
            public long coins { get { return _coins; } set { _coins = value; } }
            private long _diamond;
            [ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
            public long diamond { get { return _diamond; } set { _diamond = value; } }
            private long _ticket;
            [ProtoMember(3, IsRequired = true, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
            public long ticket { get { return _ticket; } set { _ticket = value; } }
            private long _exps;
            [ProtoMember(4, IsRequired = true, Name=@"exps", DataFormat = DataFormat.TwosComplement)]
            public long exps { get { return _exps; } set { _exps = value; } }
            private bool _isdraw;
            [ProtoMember(5, IsRequired = true, Name=@"isdraw", DataFormat = DataFormat.Default)]
            public bool isdraw { get { return _isdraw; } set { _isdraw = value; } }
            /// <summary>
            /// This list holds the attached items. It is filled at tag 6, is never null, and is
            /// empty when no items are attached.
            /// </summary>
            private readonly List<Item> _item = new List<Item>();
            [ProtoMember(6, Name=@"item", DataFormat = DataFormat.Default)]
            public List<Item> item { get { return _item; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            /// <summary>
            /// This is one attached item. Its id and count are both required.
            /// </summary>
            [Serializable, ProtoContract(Name=@"Item")]
            public class Item : IExtensible
            {
                private int _itemid;
                [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
                public int itemid { get { return _itemid; } set { _itemid = value; } }
                private int _count;
                [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
                public int count { get { return _count; } set { _count = value; } }
                private IExtension extensionObject;
                IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            }
        }
        /// <summary>
        /// This is the full mail: the header, the body text and the attachments. header and
        /// attachments are optional nested messages, null when absent.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Mail")]
        public class Mail : IExtensible
        {
            private Mailhead _header;
            [ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = DataFormat.Default)]
            public Mailhead header { get { return _header; } set { _header = value; } }
            private string _content = "";
            [ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
            public string content { get { return _content; } set { _content = value; } }
            private Attachments _attachments;
            [ProtoMember(3, IsRequired = false, Name=@"attachments", DataFormat = DataFormat.Default)]
            public Attachments attachments { get { return _attachments; } set { _attachments = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This level-up notice has three required ints, so all three are always written.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserLevelUpNtf")]
    public class UserLevelUpNtf : IExtensible
    {
        private int _level;
        [ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level { get { return _level; } set { _level = value; } }
        private int _exp;
        [ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp { get { return _exp; } set { _exp = value; } }
        private int _nextlevelexp;
        [ProtoMember(3, IsRequired = true, Name=@"nextlevelexp", DataFormat = DataFormat.TwosComplement)]
        public int nextlevelexp { get { return _nextlevelexp; } set { _nextlevelexp = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request's only field is required and uses the enum TaskType, written as its underlying
    /// number.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryTaskInfoReq")]
    public class QueryTaskInfoReq : IExtensible
    {
        private TaskType _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public TaskType type { get { return _type; } set { _type = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reward record is reused by RealTimeMessageNtf.awards. type is enum-typed, and count and
    /// total are required longs.
    /// </summary>
    [Serializable, ProtoContract(Name=@"TaskAward")]
    public class TaskAward : IExtensible
    {
        private TaskAwardObjType _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public TaskAwardObjType type { get { return _type; } set { _type = value; } }
        private long _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public long count { get { return _count; } set { _count = value; } }
        private long _total;
        [ProtoMember(3, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
        public long total { get { return _total; } set { _total = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These name the reward kind in TaskAward.type. Because the field is enum-typed, an
        /// unnamed number read from the wire is still stored as that enum value.
        /// </summary>
        [ProtoContract(Name=@"TaskAwardObjType")]
        public enum TaskAwardObjType
        {
            [ProtoEnum(Name=@"COIN", Value=0)] COIN = 0,
            [ProtoEnum(Name=@"DIAMOND", Value=1)] DIAMOND = 1,
            [ProtoEnum(Name=@"TICKET", Value=2)] TICKET = 2,
            [ProtoEnum(Name=@"EXP", Value=3)] EXP = 3,
            [ProtoEnum(Name=@"ITEM", Value=4)] ITEM = 4,
        }
    }

    /// <summary>
    /// This notice gives a required mail count and an optional Mailhead. newmail is null when only
    /// the count is sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"NewmailNtf")]
    public class NewmailNtf : IExtensible
    {
        private int _num;
        [ProtoMember(1, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        public int num { get { return _num; } set { _num = value; } }
        private MailAck.Mailhead _newmail;
        [ProtoMember(2, IsRequired = false, Name=@"newmail", DataFormat = DataFormat.Default)]
        public MailAck.Mailhead newmail { get { return _newmail; } set { _newmail = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request asks for the attachments of one mail, identified by the same long ID as
    /// MailReq.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MailGetAttachmentsReq")]
    public class MailGetAttachmentsReq : IExtensible
    {
        private long _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public long ID { get { return _ID; } set { _ID = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply echoes the mail ID at tag 2. The award is an optional nested message whose type
    /// is nested in UserSignAck.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MailGetAttachmentsAck")]
    public class MailGetAttachmentsAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private long _ID;
        [ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public long ID { get { return _ID; } set { _ID = value; } }
        private UserSignAck.AwardSyncInfo _award;
        [ProtoMember(3, IsRequired = false, Name=@"award", DataFormat = DataFormat.Default)]
        public UserSignAck.AwardSyncInfo award { get { return _award; } set { _award = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ClearOldMailReq")]
    public class ClearOldMailReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply embeds an entire MaillistAck at tag 2. The decoded maillist has its own result
    /// and header list in addition to the outer result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ClearOldMailAck")]
    public class ClearOldMailAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private MaillistAck _maillist;
        [ProtoMember(2, IsRequired = false, Name=@"maillist", DataFormat = DataFormat.Default)]
        public MaillistAck maillist { get { return _maillist; } set { _maillist = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"NewmailNumReq")]
    public class NewmailNumReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply's only field is a required count, always written, so 0 encodes as 08 00.
    /// </summary>
    [Serializable, ProtoContract(Name=@"NewmailNumAck")]
    public class NewmailNumAck : IExtensible
    {
        private int _num;
        [ProtoMember(1, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        public int num { get { return _num; } set { _num = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to using an item. It gives the result, the item id and count, an optional Award and
    /// optional currency totals. Both nested messages are null when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UseItemAck")]
    public class UseItemAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _itemid;
        [ProtoMember(2, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
        public int itemid { get { return _itemid; } set { _itemid = value; } }
        private int _itemcount;
        [ProtoMember(3, IsRequired = true, Name=@"itemcount", DataFormat = DataFormat.TwosComplement)]
        public int itemcount { get { return _itemcount; } set { _itemcount = value; } }
        private Award _award;
        [ProtoMember(4, IsRequired = false, Name=@"award", DataFormat = DataFormat.Default)]
        public Award award { get { return _award; } set { _award = value; } }
        private common.UserInfo.CurrencyData _currencydata;
        [ProtoMember(5, IsRequired = false, Name=@"currencydata", DataFormat = DataFormat.Default)]
        public common.UserInfo.CurrencyData currencydata { get { return _currencydata; } set { _currencydata = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Reward amounts with presence tracking. The first five fields are nullable, so each one
        /// is written only when set, and a zero that was set explicitly is still sent.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Award")]
        public class Award : IExtensible
        {
            /// <summary>
            /// Null here means "not sent", which is different from 0. The public long property
            /// hides that difference.
            /// </summary>
            private long? _coin;
            [ProtoMember(1, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
            public long coin { get { return _coin ?? default(long); } set { _coin = value; } }
            /// <summary>
            /// The setter changes state only when the flag would flip. Starting unset, assigning
            /// true stores the current coin (0), and assigning false does nothing. Starting at 50,
            /// assigning false resets to null, and assigning true keeps 50.
            /// </summary>
            public bool coinSpecified { get { return _coin != null; } set { if (value == (_coin == null)) _coin = value ? coin : (long?)null; } }
            /// <summary>
            /// protobuf-net finds ShouldSerialize{Name} and Reset{Name} by name through reflection
            /// even though they are private. Renaming coin without renaming these stops the
            /// presence check.
            /// </summary>
            private bool ShouldSerializecoin() { return coinSpecified; }
            /// <summary>
            /// Clearing goes through coinSpecified, which sets _coin to null, so a reset Award
            /// omits tag 1 again.
            /// </summary>
            private void Resetcoin() { coinSpecified = false; }
            private long? _diamond;
            [ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
            public long diamond { get { return _diamond ?? default(long); } set { _diamond = value; } }
            public bool diamondSpecified { get { return _diamond != null; } set { if (value == (_diamond == null)) _diamond = value ? diamond : (long?)null; } }
            private bool ShouldSerializediamond() { return diamondSpecified; }
            private void Resetdiamond() { diamondSpecified = false; }
            private long? _ticket;
            [ProtoMember(3, IsRequired = false, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
            public long ticket { get { return _ticket ?? default(long); } set { _ticket = value; } }
            public bool ticketSpecified { get { return _ticket != null; } set { if (value == (_ticket == null)) _ticket = value ? ticket : (long?)null; } }
            private bool ShouldSerializeticket() { return ticketSpecified; }
            private void Resetticket() { ticketSpecified = false; }
            private long? _exp;
            [ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
            public long exp { get { return _exp ?? default(long); } set { _exp = value; } }
            public bool expSpecified { get { return _exp != null; } set { if (value == (_exp == null)) _exp = value ? exp : (long?)null; } }
            private bool ShouldSerializeexp() { return expSpecified; }
            private void Resetexp() { expSpecified = false; }
            /// <summary>
            /// The item id uses int? rather than long?, but its presence logic is the same as the
            /// four long amounts above.
            /// </summary>
            private int? _itemid;
            [ProtoMember(5, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid ?? default(int); } set { _itemid = value; } }
            public bool itemidSpecified { get { return _itemid != null; } set { if (value == (_itemid == null)) _itemid = value ? itemid : (int?)null; } }
            private bool ShouldSerializeitemid() { return itemidSpecified; }
            private void Resetitemid() { itemidSpecified = false; }
            /// <summary>
            /// Unlike the fields above, validity is not nullable and is required. It is always
            /// written, even for an Award whose other fields are all unset.
            /// </summary>
            private int _validity;
            [ProtoMember(6, IsRequired = true, Name=@"validity", DataFormat = DataFormat.TwosComplement)]
            public int validity { get { return _validity; } set { _validity = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This request carries the desired name as an optional string at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserChangeNameReq")]
    public class UserChangeNameReq : IExtensible
    {
        private string _newname = "";
        [ProtoMember(1, IsRequired = false, Name=@"newname", DataFormat = DataFormat.Default)]
        public string newname { get { return _newname; } set { _newname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply repeats the name at tag 2 after the required result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserChangeNameAck")]
    public class UserChangeNameAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private string _newname = "";
        [ProtoMember(2, IsRequired = false, Name=@"newname", DataFormat = DataFormat.Default)]
        public string newname { get { return _newname; } set { _newname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// These are the remaining ad counts per place plus box_time_left. All six ints are required,
    /// so each one is sent even when it is zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryWatchADCountAck")]
    public class QueryWatchADCountAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _left_shop_ad_count;
        [ProtoMember(2, IsRequired = true, Name=@"left_shop_ad_count", DataFormat = DataFormat.TwosComplement)]
        public int left_shop_ad_count { get { return _left_shop_ad_count; } set { _left_shop_ad_count = value; } }
        private int _left_normal_room_ad_count;
        [ProtoMember(3, IsRequired = true, Name=@"left_normal_room_ad_count", DataFormat = DataFormat.TwosComplement)]
        public int left_normal_room_ad_count { get { return _left_normal_room_ad_count; } set { _left_normal_room_ad_count = value; } }
        private int _left_sng_room_ad_count;
        [ProtoMember(4, IsRequired = true, Name=@"left_sng_room_ad_count", DataFormat = DataFormat.TwosComplement)]
        public int left_sng_room_ad_count { get { return _left_sng_room_ad_count; } set { _left_sng_room_ad_count = value; } }
        private int _left_box_ad_count;
        [ProtoMember(5, IsRequired = true, Name=@"left_box_ad_count", DataFormat = DataFormat.TwosComplement)]
        public int left_box_ad_count { get { return _left_box_ad_count; } set { _left_box_ad_count = value; } }
        private int _box_time_left;
        [ProtoMember(6, IsRequired = true, Name=@"box_time_left", DataFormat = DataFormat.TwosComplement)]
        public int box_time_left { get { return _box_time_left; } set { _box_time_left = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserWatchADReq")]
    public class UserWatchADReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply after an ad view. The per-view awards are ints, while the totals are longs.
    /// left_watch_ad_count at tag 7 is always sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserWatchADAck")]
    public class UserWatchADAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _awardcoin;
        [ProtoMember(3, IsRequired = true, Name=@"awardcoin", DataFormat = DataFormat.TwosComplement)]
        public int awardcoin { get { return _awardcoin; } set { _awardcoin = value; } }
        private int _awarddiamond;
        [ProtoMember(4, IsRequired = true, Name=@"awarddiamond", DataFormat = DataFormat.TwosComplement)]
        public int awarddiamond { get { return _awarddiamond; } set { _awarddiamond = value; } }
        private long _totalcoin;
        [ProtoMember(5, IsRequired = true, Name=@"totalcoin", DataFormat = DataFormat.TwosComplement)]
        public long totalcoin { get { return _totalcoin; } set { _totalcoin = value; } }
        private long _totaldiamond;
        [ProtoMember(6, IsRequired = true, Name=@"totaldiamond", DataFormat = DataFormat.TwosComplement)]
        public long totaldiamond { get { return _totaldiamond; } set { _totaldiamond = value; } }
        private int _left_watch_ad_count;
        [ProtoMember(7, IsRequired = true, Name=@"left_watch_ad_count", DataFormat = DataFormat.TwosComplement)]
        public int left_watch_ad_count { get { return _left_watch_ad_count; } set { _left_watch_ad_count = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryDiamondToCoinInfoReq")]
    public class QueryDiamondToCoinInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply lists the available conversion tiers, one DiamondToCoinInfo per tag-1 entry.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryDiamondToCoinInfoAck")]
    public class QueryDiamondToCoinInfoAck : IExtensible
    {
        /// <summary>
        /// This list is never null, and it is empty when the sender provides no tiers.
        /// </summary>
        private readonly List<DiamondToCoinInfo> _info = new List<DiamondToCoinInfo>();
        [ProtoMember(1, Name=@"info", DataFormat = DataFormat.Default)]
        public List<DiamondToCoinInfo> info { get { return _info; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is one tier, pairing an int diamond amount with a long coin amount. Both are
        /// required.
        /// </summary>
        [Serializable, ProtoContract(Name=@"DiamondToCoinInfo")]
        public class DiamondToCoinInfo : IExtensible
        {
            private int _diamond;
            [ProtoMember(1, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
            public int diamond { get { return _diamond; } set { _diamond = value; } }
            private long _coin;
            [ProtoMember(2, IsRequired = true, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
            public long coin { get { return _coin; } set { _coin = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This request names the diamond amount to convert, as a required int.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ConvertDiamondIntoCoinReq")]
    public class ConvertDiamondIntoCoinReq : IExtensible
    {
        private int _diamond;
        [ProtoMember(1, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond { get { return _diamond; } set { _diamond = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Conversion reply. Its optional success payload reuses the SuccessData type nested in
    /// BuyVipAck, so both replies share that layout.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ConvertDiamondIntoCoinAck")]
    public class ConvertDiamondIntoCoinAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private BuyVipAck.SuccessData _successdata;
        [ProtoMember(2, IsRequired = false, Name=@"successdata", DataFormat = DataFormat.Default)]
        public BuyVipAck.SuccessData successdata { get { return _successdata; } set { _successdata = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request carries free text as an optional string at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserLeaveMessageReq")]
    public class UserLeaveMessageReq : IExtensible
    {
        private string _message = "";
        [ProtoMember(1, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
        public string message { get { return _message; } set { _message = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply returns a required result and an optional reply string.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UserLeaveMessageAck")]
    public class UserLeaveMessageAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private string _reply = "";
        [ProtoMember(2, IsRequired = false, Name=@"reply", DataFormat = DataFormat.Default)]
        public string reply { get { return _reply; } set { _reply = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryShowGirlIDReq")]
    public class QueryShowGirlIDReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply gives the girl_id, an unlock count and a list of VideoData entries. All three
    /// ints are required.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryShowGirlVideoAck")]
    public class QueryShowGirlVideoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _girl_id;
        [ProtoMember(2, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        private int _unlock_video_count;
        [ProtoMember(3, IsRequired = true, Name=@"unlock_video_count", DataFormat = DataFormat.TwosComplement)]
        public int unlock_video_count { get { return _unlock_video_count; } set { _unlock_video_count = value; } }
        /// <summary>
        /// This list is never null, and it is filled from tag-4 entries in the order received.
        /// </summary>
        private readonly List<VideoData> _videoes = new List<VideoData>();
        [ProtoMember(4, Name=@"videoes", DataFormat = DataFormat.Default)]
        public List<VideoData> videoes { get { return _videoes; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is one video: a required int id and three optional strings, all defaulting to "".
        /// </summary>
        [Serializable, ProtoContract(Name=@"VideoData")]
        public class VideoData : IExtensible
        {
            private int _video_id;
            [ProtoMember(1, IsRequired = true, Name=@"video_id", DataFormat = DataFormat.TwosComplement)]
            public int video_id { get { return _video_id; } set { _video_id = value; } }
            private string _video_name = "";
            [ProtoMember(2, IsRequired = false, Name=@"video_name", DataFormat = DataFormat.Default)]
            public string video_name { get { return _video_name; } set { _video_name = value; } }
            private string _video_url = "";
            [ProtoMember(3, IsRequired = false, Name=@"video_url", DataFormat = DataFormat.Default)]
            public string video_url { get { return _video_url; } set { _video_url = value; } }
            private string _preview_img = "";
            [ProtoMember(4, IsRequired = false, Name=@"preview_img", DataFormat = DataFormat.Default)]
            public string preview_img { get { return _preview_img; } set { _preview_img = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UnlockShowGirlVideoReq")]
    public class UnlockShowGirlVideoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply has three required ints, so girl_id and video_id are sent even when they are
    /// zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UnlockShowGirlVideoAck")]
    public class UnlockShowGirlVideoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _girl_id;
        [ProtoMember(2, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        private int _video_id;
        [ProtoMember(3, IsRequired = true, Name=@"video_id", DataFormat = DataFormat.TwosComplement)]
        public int video_id { get { return _video_id; } set { _video_id = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"QueryShowGirlCoinReq")]
    public class QueryShowGirlCoinReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply holds a result and a list of GirlData entries with a per-girl long coin total.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryShowGirlCoinAck")]
    public class QueryShowGirlCoinAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private readonly List<GirlData> _girls = new List<GirlData>();
        [ProtoMember(2, Name=@"girls", DataFormat = DataFormat.Default)]
        public List<GirlData> girls { get { return _girls; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These are names for the int result, with 0 for OK and 1 for FAILED. Other numbers still
        /// decode.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
        [Serializable, ProtoContract(Name=@"GirlData")]
        public class GirlData : IExtensible
        {
            private int _girl_id;
            [ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
            public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
            private long _gaincoin;
            [ProtoMember(2, IsRequired = true, Name=@"gaincoin", DataFormat = DataFormat.TwosComplement)]
            public long gaincoin { get { return _gaincoin; } set { _gaincoin = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This donation request is all required. coin is an int here, while the reply reports totals
    /// as longs.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DonateCoinToShowGirlReq")]
    public class DonateCoinToShowGirlReq : IExtensible
    {
        private int _girl_id;
        [ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        private int _coin;
        [ProtoMember(2, IsRequired = true, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
        public int coin { get { return _coin; } set { _coin = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply returns the girl's new long total and the user's remaining coins. NOGIRL (2) is
    /// one of the outcomes the int result can hold.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DonateCoinToShowGirlAck")]
    public class DonateCoinToShowGirlAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _girl_id;
        [ProtoMember(2, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        private long _girltotalcoin;
        [ProtoMember(3, IsRequired = true, Name=@"girltotalcoin", DataFormat = DataFormat.TwosComplement)]
        public long girltotalcoin { get { return _girltotalcoin; } set { _girltotalcoin = value; } }
        private long _userleftcoin;
        [ProtoMember(4, IsRequired = true, Name=@"userleftcoin", DataFormat = DataFormat.TwosComplement)]
        public long userleftcoin { get { return _userleftcoin; } set { _userleftcoin = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
            [ProtoEnum(Name=@"NOGIRL", Value=2)] NOGIRL = 2,
        }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryExchangePrizeReq")]
    public class QueryExchangePrizeReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply lists the prizes available for exchange at tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryExchangePrizeAck")]
    public class QueryExchangePrizeAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private readonly List<PrizeData> _prize = new List<PrizeData>();
        [ProtoMember(2, Name=@"prize", DataFormat = DataFormat.Default)]
        public List<PrizeData> prize { get { return _prize; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
        /// <summary>
        /// This is one prize: the item id, a name, a required long ticket cost, a photo URL string,
        /// an int value and an expiry string.
        /// </summary>
        [Serializable, ProtoContract(Name=@"PrizeData")]
        public class PrizeData : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private string _name = "";
            [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
            public string name { get { return _name; } set { _name = value; } }
            private long _ticket;
            [ProtoMember(3, IsRequired = true, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
            public long ticket { get { return _ticket; } set { _ticket = value; } }
            private string _photo_url = "";
            [ProtoMember(4, IsRequired = false, Name=@"photo_url", DataFormat = DataFormat.Default)]
            public string photo_url { get { return _photo_url; } set { _photo_url = value; } }
            /// <summary>
            /// Unlike most ints here, value is not required. protobuf-net treats 0 as its implicit
            /// default and does not write it, and a reader gets 0 either way.
            /// </summary>
            private int _value;
            /// <summary>
            /// Inside this setter the contextual keyword value shadows the property of the same
            /// name, so _value = value stores the incoming argument.
            /// </summary>
            [ProtoMember(5, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
            public int value { get { return _value; } set { _value = value; } }
            private string _expiredtime = "";
            [ProtoMember(6, IsRequired = false, Name=@"expiredtime", DataFormat = DataFormat.Default)]
            public string expiredtime { get { return _expiredtime; } set { _expiredtime = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryContactInfoReq")]
    public class QueryContactInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply returns the stored contact details as five optional strings after the required
    /// result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryContactInfoAck")]
    public class QueryContactInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get { return _name; } set { _name = value; } }
        private string _mobile = "";
        [ProtoMember(3, IsRequired = false, Name=@"mobile", DataFormat = DataFormat.Default)]
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        private string _address = "";
        [ProtoMember(4, IsRequired = false, Name=@"address", DataFormat = DataFormat.Default)]
        public string address { get { return _address; } set { _address = value; } }
        private string _account = "";
        [ProtoMember(5, IsRequired = false, Name=@"account", DataFormat = DataFormat.Default)]
        public string account { get { return _account; } set { _account = value; } }
        private string _Email = "";
        [ProtoMember(6, IsRequired = false, Name=@"Email", DataFormat = DataFormat.Default)]
        public string Email { get { return _Email; } set { _Email = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
    }

    /// <summary>
    /// This request has the same five strings as QueryContactInfoAck, but at tags 1 to 5 instead of
    /// 2 to 6, so copying between the two must go by property.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EditContactInfoReq")]
    public class EditContactInfoReq : IExtensible
    {
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get { return _name; } set { _name = value; } }
        private string _mobile = "";
        [ProtoMember(2, IsRequired = false, Name=@"mobile", DataFormat = DataFormat.Default)]
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        private string _address = "";
        [ProtoMember(3, IsRequired = false, Name=@"address", DataFormat = DataFormat.Default)]
        public string address { get { return _address; } set { _address = value; } }
        private string _account = "";
        [ProtoMember(4, IsRequired = false, Name=@"account", DataFormat = DataFormat.Default)]
        public string account { get { return _account; } set { _account = value; } }
        private string _Email = "";
        [ProtoMember(5, IsRequired = false, Name=@"Email", DataFormat = DataFormat.Default)]
        public string Email { get { return _Email; } set { _Email = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply has only a required int result, with OK and FAILED named below.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EditContactInfoAck")]
    public class EditContactInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
    }

    /// <summary>
    /// The exchange request takes the item, the count and the same five contact strings, shifted to
    /// tags 3 to 7.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ApplyForExchangeReq")]
    public class ApplyForExchangeReq : IExtensible
    {
        private int _itemid;
        [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
        public int itemid { get { return _itemid; } set { _itemid = value; } }
        private int _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count { get { return _count; } set { _count = value; } }
        private string _name = "";
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get { return _name; } set { _name = value; } }
        private string _mobile = "";
        [ProtoMember(4, IsRequired = false, Name=@"mobile", DataFormat = DataFormat.Default)]
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        private string _address = "";
        [ProtoMember(5, IsRequired = false, Name=@"address", DataFormat = DataFormat.Default)]
        public string address { get { return _address; } set { _address = value; } }
        private string _account = "";
        [ProtoMember(6, IsRequired = false, Name=@"account", DataFormat = DataFormat.Default)]
        public string account { get { return _account; } set { _account = value; } }
        private string _Email = "";
        [ProtoMember(7, IsRequired = false, Name=@"Email", DataFormat = DataFormat.Default)]
        public string Email { get { return _Email; } set { _Email = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply returns the result and the user's remaining tickets. userticket is an int here
    /// even though PrizeData.ticket is a long.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ApplyForExchangeAck")]
    public class ApplyForExchangeAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _userticket;
        [ProtoMember(2, IsRequired = true, Name=@"userticket", DataFormat = DataFormat.TwosComplement)]
        public int userticket { get { return _userticket; } set { _userticket = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These are the named outcomes for the int result. ITEM_ERROR and TICKET_INSUFFICENT keep
        /// their spelling because the Name strings are part of the schema.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
            [ProtoEnum(Name=@"ITEM_ERROR", Value=2)] ITEM_ERROR = 2,
            [ProtoEnum(Name=@"TICKET_INSUFFICENT", Value=3)] TICKET_INSUFFICENT = 3,
        }
    }

    /// <summary>
    /// This field-less request serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryExchangeHistoryReq")]
    public class QueryExchangeHistoryReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This reply lists past exchanges as TransactionData entries at tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryExchangeHistoryAck")]
    public class QueryExchangeHistoryAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private readonly List<TransactionData> _transaction = new List<TransactionData>();
        [ProtoMember(2, Name=@"transaction", DataFormat = DataFormat.Default)]
        public List<TransactionData> transaction { get { return _transaction; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
        /// <summary>
        /// This is one past exchange. The time is sent as text and the state as a required int with
        /// no enum in this class.
        /// </summary>
        [Serializable, ProtoContract(Name=@"TransactionData")]
        public class TransactionData : IExtensible
        {
            private int _itemid;
            [ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
            public int itemid { get { return _itemid; } set { _itemid = value; } }
            private string _itemname = "";
            [ProtoMember(2, IsRequired = false, Name=@"itemname", DataFormat = DataFormat.Default)]
            public string itemname { get { return _itemname; } set { _itemname = value; } }
            private string _username = "";
            [ProtoMember(3, IsRequired = false, Name=@"username", DataFormat = DataFormat.Default)]
            public string username { get { return _username; } set { _username = value; } }
            private string _time = "";
            [ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.Default)]
            public string time { get { return _time; } set { _time = value; } }
            private int _state;
            [ProtoMember(5, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
            public int state { get { return _state; } set { _state = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }

    /// <summary>
    /// Pushed message carrying a type, a display style, a display time, optional text and a list of
    /// TaskAward rewards.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RealTimeMessageNtf")]
    public class RealTimeMessageNtf : IExtensible
    {
        /// <summary>
        /// messagetype is stored as an int, while showstyle is typed with its enum. Code comparing
        /// messagetype with MessageType must cast.
        /// </summary>
        private int _messagetype;
        [ProtoMember(1, IsRequired = true, Name=@"messagetype", DataFormat = DataFormat.TwosComplement)]
        public int messagetype { get { return _messagetype; } set { _messagetype = value; } }
        private ShowStyle _showstyle;
        [ProtoMember(2, IsRequired = true, Name=@"showstyle", DataFormat = DataFormat.TwosComplement)]
        public ShowStyle showstyle { get { return _showstyle; } set { _showstyle = value; } }
        private int _staysecond;
        /// <summary>
        /// This is a required int. It is always sent, so 0 goes out as 18 00 if unset.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"staysecond", DataFormat = DataFormat.TwosComplement)]
        public int staysecond { get { return _staysecond; } set { _staysecond = value; } }
        private string _text = "";
        [ProtoMember(4, IsRequired = false, Name=@"text", DataFormat = DataFormat.Default)]
        public string text { get { return _text; } set { _text = value; } }
        /// <summary>
        /// The rewards appear one TaskAward per tag-5 entry. The list is never null and may be
        /// empty, for example when the message is text only.
        /// </summary>
        private readonly List<TaskAward> _awards = new List<TaskAward>();
        [ProtoMember(5, Name=@"awards", DataFormat = DataFormat.Default)]
        public List<TaskAward> awards { get { return _awards; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// These are names for messagetype: REWARD is 0, so an unset messagetype reads as REWARD.
        /// </summary>
        [ProtoContract(Name=@"MessageType")]
        public enum MessageType
        {
            [ProtoEnum(Name=@"REWARD", Value=0)] REWARD = 0,
            [ProtoEnum(Name=@"TEXT", Value=1)] TEXT = 1,
        }
        /// <summary>
        /// These are the values of the enum-typed showstyle. An unset showstyle is TOPSTYLE (0),
        /// and it is still written because the field is required.
        /// </summary>
        [ProtoContract(Name=@"ShowStyle")]
        public enum ShowStyle
        {
            [ProtoEnum(Name=@"TOPSTYLE", Value=0)] TOPSTYLE = 0,
            [ProtoEnum(Name=@"TIPSTYLE", Value=1)] TIPSTYLE = 1,
        }
    }

    /// <summary>
    /// This notice carries only a required int type, so it is never an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LogoutNtf")]
    public class LogoutNtf : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This top-level enum is a protobuf contract with a single name for 0.
    /// </summary>
    [ProtoContract(Name=@"CheckBuySendClothesEnum")]
    public enum CheckBuySendClothesEnum
    {
        [ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
    }
}
