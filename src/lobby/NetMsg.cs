/*
 * Defines the protobuf-net message classes that the lobby sends and receives, pairing requests
 * with acknowledgements for registration, character creation, password recovery and change, plus a
 * ranking-entry reply, a verification-code reply and an item-use request. Each property's
 * ProtoMember tag number, not its name or position, identifies the field on the wire, so tags must
 * stay identical to the peer's schema. Replies carry a plain int result whose meaning comes from
 * the Result enum nested in the same class. Optional fields keep a nullable or null backing field,
 * and a paired Specified property with ShouldSerialize/Reset methods tells protobuf-net whether to
 * write them. Every class keeps an extension object so fields with tags it does not declare
 * survive a read and re-write.
 */
namespace lobby
{
    /// <summary>
    /// Reply giving one ranking-list entry: tags 1 to 3 are always present, while image data,
    /// player info and girlid (tags 4 to 6) appear only when set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GetRankListUserInfoAck")]
    public class GetRankListUserInfoAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds a value from the nested Result enum as a raw int, so a code the enum lacks still
        /// deserializes without error.
        /// </summary>
        private int _result;
        private int _ranklisttype;
        private int _pos;
        /// <summary>
        /// Starts null; because the member is optional and null, protobuf-net writes nothing for
        /// tag 4 until a value is assigned.
        /// </summary>
        private common.UserInfo.ImageData _imagedata = null;
        private common.PlayerInfo _playerinfo = null;
        /// <summary>
        /// Nullable so that "not sent" (null) stays distinct from a sent value of 0; the public int
        /// property hides this, and girlidSpecified exposes it.
        /// </summary>
        private int? _girlid;
        /// <summary>
        /// Created lazily by GetExtensionObject; it keeps the raw bytes of any tag this class does
        /// not declare, so a message read and written again still carries them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// IsRequired makes protobuf-net write the tag even when the value is 0 (Result.OK).
        /// TwosComplement is a plain varint, so a negative value takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="ranklisttype", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranklisttype
        {
            get { return _ranklisttype; }
            set { _ranklisttype = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="pos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// For reference types the declared default is null, which matches the field's initial
        /// value, so an unset member is skipped on write.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(common.UserInfo.ImageData))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="imagedata", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public common.UserInfo.ImageData imagedata
        {
            get { return _imagedata; }
            set { _imagedata = value; }
        }
        /// <summary>
        /// Optional sub-message (tag 5) encoded as a nested length-prefixed message; it stays null
        /// when the reply omits it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(common.PlayerInfo))]
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="playerinfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public common.PlayerInfo playerinfo
        {
            get { return _playerinfo; }
            set { _playerinfo = value; }
        }
        /// <summary>
        /// Optional int: reading it never reveals absence, because both an unset field and a sent 0
        /// give 0; check girlidSpecified to tell them apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="girlid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int girlid
        {
            // Falls back to 0 when the backing field is null; assigning any value, even 0, makes
            // the field present.
            get { return _girlid ?? default(int); }
            set { _girlid = value; }
        }
        /// <summary>
        /// These attributes keep the presence flag out of XmlSerializer output and property grids;
        /// it is for code and protobuf-net, not a data field.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool girlidSpecified
        {
            get { return _girlid != null; }
            set 
            {
                // Acts only when the requested state differs from the current one. Example: on a
                // fresh object, setting true finds _girlid null, stores this.girlid (0), and tag 6
                // is then written as 0; setting false on a value of 5 clears it to null, and
                // setting true again while 5 is held does nothing.
                if (value == (_girlid == null))
                    _girlid = value ? this.girlid : (int?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize&lt;name&gt; and Reset&lt;name&gt; by name, so
        /// renaming the property without renaming these breaks optional handling for tag 6.
        /// </summary>
        private bool ShouldSerializegirlid() { return girlidSpecified; }
        private void Resetgirlid() { girlidSpecified = false; }
        
        /// <summary>
        /// Codes that the result field carries; since result is typed int, callers compare with a
        /// cast such as (Result)ack.result == Result.OK, and the explicit ProtoEnum values must
        /// match the peer's numbers.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="INVALID_TYPE", Value=2)]
            INVALID_TYPE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name="INVALID_POS", Value=3)]
            INVALID_POS = 3,
            
            [global::ProtoBuf.ProtoEnum(Name="RANK_LIST_CHANGED", Value=4)]
            RANK_LIST_CHANGED = 4
        }
        
        /// <summary>
        /// With createIfMissing false this returns the stored extension or null; with true it
        /// creates and stores one first, through the ref to extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reply to a verification-code request, carrying the outcome together with the mobile number
    /// and a type code, all three always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GetVerifyCodeAck")]
    public class GetVerifyCodeAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        /// <summary>
        /// A required string: an empty string is still written as a zero-length field.
        /// </summary>
        private string _mobile;
        /// <summary>
        /// Kept as a raw int with no enum defined in this class for its values.
        /// </summary>
        private int _type;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="mobile", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Result codes for this reply; TOO_MUCH_TODAY (2) is a separate outcome from the general
        /// FAILED (1).
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="TOO_MUCH_TODAY", Value=2)]
            TOO_MUCH_TODAY = 2
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Registration request: login name, credential, environment, and an optional verification code
    /// and login type; tags 1 to 5 match ModifyPasswordReq, but here the verification code is
    /// optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RegisterUserReq")]
    public class RegisterUserReq : global::ProtoBuf.IExtensible
    {
        private string _loginname;
        /// <summary>
        /// Typed by a class nested in LoginReq and encoded as a nested message, so its own field
        /// layout is governed by that type's contract.
        /// </summary>
        private LoginReq.Cert _cert;
        private string _verifycode;
        private LoginReq.Environment _env;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="cert", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Cert cert
        {
            get { return _cert; }
            set { _cert = value; }
        }
        /// <summary>
        /// Optional: the tag is written only while the backing field is non-null, as decided by
        /// ShouldSerializeverifycode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="verifycode", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string verifycode
        {
            // Returns "" when nothing was set, so an unset code and an explicitly empty one read
            // the same; only verifycodeSpecified distinguishes them.
            get { return _verifycode ?? string.Empty; }
            set { _verifycode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool verifycodeSpecified
        {
            get { return this._verifycode != null; }
            set
            {
                // Same toggle as girlidSpecified: setting true on a null field stores
                // this.verifycode, which is "", so an empty string is then sent; setting false
                // drops the tag.
                if (value == (this._verifycode == null))
                    this._verifycode = value ? this.verifycode : (string)null;
            }
        }
        private bool ShouldSerializeverifycode() { return verifycodeSpecified; }
        private void Resetverifycode() { verifycodeSpecified = false; }
        /// <summary>
        /// Required nested message typed by a class nested in LoginReq; it follows the optional tag
        /// 3 in declaration order, but the tag number alone fixes its wire identity.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="env", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Environment env
        {
            get { return _env; }
            set { _env = value; }
        }
        /// <summary>
        /// Optional; like verifycode, it reads as "" when absent, and logintypeSpecified reports
        /// whether tag 5 will be written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype ?? string.Empty; }
            set { _logintype = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool logintypeSpecified
        {
            get { return this._logintype != null; }
            set
            {
                if (value == (this._logintype == null))
                    this._logintype = value ? this.logintype : (string)null;
            }
        }
        private bool ShouldSerializelogintype() { return logintypeSpecified; }
        private void Resetlogintype() { logintypeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Registration reply: result code plus the login name and login type, all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RegisterUserAck")]
    public class RegisterUserAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        private string _loginname;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        /// <summary>
        /// Unlike the request, login type is required here and its getter has no empty-string
        /// fallback, so it returns exactly what was stored or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype; }
            set { _logintype = value; }
        }
        /// <summary>
        /// Result codes for registration; the numbers are local to this enum, so VERIFYCODE_ERR is
        /// 3 here but 2 in ModifyPasswordAck.Result, and one decoding table cannot serve both
        /// replies.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="USER_ALREADY_BIND", Value=2)]
            USER_ALREADY_BIND = 2,
            
            [global::ProtoBuf.ProtoEnum(Name="VERIFYCODE_ERR", Value=3)]
            VERIFYCODE_ERR = 3,
            
            [global::ProtoBuf.ProtoEnum(Name="LOGINNAME_ILLEGAL", Value=4)]
            LOGINNAME_ILLEGAL = 4
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Character-creation request: identity and credential fields as in registration, plus display
    /// name, sex flag and image data, with login type as the only optional member (tag 7).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CreateRoleReq")]
    public class CreateRoleReq : global::ProtoBuf.IExtensible
    {
        private string _loginname;
        private LoginReq.Cert _cert;
        private string _displayname;
        /// <summary>
        /// A plain bool with no presence flag, so false can't be told apart from "not chosen" in
        /// code.
        /// </summary>
        private bool _ismale;
        private common.UserInfo.ImageData _imagedata;
        private LoginReq.Environment _env;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="cert", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Cert cert
        {
            get { return _cert; }
            set { _cert = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="displayname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string displayname
        {
            get { return _displayname; }
            set { _displayname = value; }
        }
        /// <summary>
        /// Because the member is required, false is still written as varint 0 instead of being
        /// omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="ismale", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool ismale
        {
            get { return _ismale; }
            set { _ismale = value; }
        }
        /// <summary>
        /// Required here, while the same type is optional in GetRankListUserInfoAck; the backing
        /// field has no initializer, so it starts null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="imagedata", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public common.UserInfo.ImageData imagedata
        {
            get { return _imagedata; }
            set { _imagedata = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="env", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Environment env
        {
            get { return _env; }
            set { _env = value; }
        }
        /// <summary>
        /// Optional login type at tag 7; reads as "" when absent, and logintypeSpecified reports
        /// whether it will be written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype ?? string.Empty; }
            set { _logintype = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool logintypeSpecified
        {
            get { return this._logintype != null; }
            set
            {
                // Same toggle rule as in RegisterUserReq: true on a null field stores "", false
                // clears the field so tag 7 is omitted.
                if (value == (this._logintype == null))
                    this._logintype = value ? this.logintype : (string)null;
            }
        }
        private bool ShouldSerializelogintype() { return logintypeSpecified; }
        private void Resetlogintype() { logintypeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Character-creation reply with result code, login name, display name and login type, all
    /// required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CreateRoleAck")]
    public class CreateRoleAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        private string _loginname;
        private string _displayname;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="displayname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string displayname
        {
            get { return _displayname; }
            set { _displayname = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype; }
            set { _logintype = value; }
        }
        /// <summary>
        /// Result codes for character creation; DISPLAYNAME_ILLEGAL (2) is the only specific
        /// failure besides FAILED.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="DISPLAYNAME_ILLEGAL", Value=2)]
            DISPLAYNAME_ILLEGAL = 2
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Password-recovery request whose only field is the mobile number under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindPasswordReq")]
    public class FindPasswordReq : global::ProtoBuf.IExtensible
    {
        private string _mobile;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="mobile", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reply to password recovery carrying the result code and the mobile number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FindPasswordAck")]
    public class FindPasswordAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        private string _mobile;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="mobile", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// Codes for password recovery; MOBILE_ILLEGAL (2) and CAN_NOT_FIND (3) are separate
        /// outcomes from FAILED (1).
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="MOBILE_ILLEGAL", Value=2)]
            MOBILE_ILLEGAL = 2,
            
            [global::ProtoBuf.ProtoEnum(Name="CAN_NOT_FIND", Value=3)]
            CAN_NOT_FIND = 3
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Password-change request with the same tags 1 to 5 as RegisterUserReq, but the verification
    /// code is required here and its getter returns the raw value without an empty-string fallback.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ModifyPasswordReq")]
    public class ModifyPasswordReq : global::ProtoBuf.IExtensible
    {
        private string _loginname;
        private LoginReq.Cert _cert;
        private string _verifycode;
        private LoginReq.Environment _env;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="cert", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Cert cert
        {
            get { return _cert; }
            set { _cert = value; }
        }
        /// <summary>
        /// Required, so protobuf-net always writes this tag; an empty string goes out as a
        /// zero-length field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="verifycode", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string verifycode
        {
            get { return _verifycode; }
            set { _verifycode = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="env", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public LoginReq.Environment env
        {
            get { return _env; }
            set { _env = value; }
        }
        /// <summary>
        /// Optional login type; absent reads as "", and only logintypeSpecified shows whether tag 5
        /// will be sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype ?? string.Empty; }
            set { _logintype = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool logintypeSpecified
        {
            get { return this._logintype != null; }
            set
            {
                if (value == (this._logintype == null))
                    this._logintype = value ? this.logintype : (string)null;
            }
        }
        private bool ShouldSerializelogintype() { return logintypeSpecified; }
        private void Resetlogintype() { logintypeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Password-change reply holding the result code, login name and login type, all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ModifyPasswordAck")]
    public class ModifyPasswordAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        private string _loginname;
        private string _logintype;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="loginname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="logintype", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string logintype
        {
            get { return _logintype; }
            set { _logintype = value; }
        }
        /// <summary>
        /// Password-change codes; these numbers differ from RegisterUserAck.Result for similarly
        /// named outcomes, so decode result only with this enum.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Result")]
        public enum Result
        {
            
            [global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="VERIFYCODE_ERR", Value=2)]
            VERIFYCODE_ERR = 2,
            
            [global::ProtoBuf.ProtoEnum(Name="PASSWORD_ILLEGAL", Value=3)]
            PASSWORD_ILLEGAL = 3,
            
            [global::ProtoBuf.ProtoEnum(Name="MOBILE_ILLEGAL", Value=4)]
            MOBILE_ILLEGAL = 4,
            
            [global::ProtoBuf.ProtoEnum(Name="MOBILE_NOT_FIND", Value=5)]
            MOBILE_NOT_FIND = 5
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Item-use request holding just the item id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UseItemReq")]
    public class UseItemReq : global::ProtoBuf.IExtensible
    {
        private int _itemid;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Required int, written even when 0; TwosComplement means a negative id would take ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="itemid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// Same lazy extension handling as the other classes, keeping tags other than 1 across a
        /// read and re-write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
