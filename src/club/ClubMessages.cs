// The club protocol messages that the callers use (protobuf-net, generated-code style).
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace club
{
    /// <summary>
    /// Each of the ten properties carries a fixed tag, 1 to 10 in declaration order, and IsRequired
    /// = true, so protobuf-net writes every one of them even when it holds its default of 0 or "".
    /// A default ClubData therefore still encodes all ten keys. Binary compatibility depends on the
    /// tag numbers, not the C# or Name strings, so renumbering a member breaks existing peers while
    /// renaming does not.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ClubData")]
    public class ClubData : IExtensible
    {
        /// <summary>
        /// TwosComplement is a plain varint. Tag 1 with wire type 0 gives the key byte
        /// (1&lt;&lt;3)|0 = 8, and a value such as 300 then takes two more bytes. A negative int is
        /// sign-extended to 64 bits and always takes ten bytes.
        /// </summary>
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// String backing fields start as "" rather than null, so a newly built ClubData already
        /// has a non-null value for each required string. The setter does not stop a caller from
        /// assigning null afterwards.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// image and imageurl are stored side by side as an int and a string. Nothing in this class
        /// keeps them consistent with each other; each is written as given.
        /// </summary>
        private int _image;
        [ProtoMember(3, IsRequired = true, Name=@"image", DataFormat = DataFormat.TwosComplement)]
        public int image { get { return _image; } set { _image = value; } }
        private string _imageurl = "";
        [ProtoMember(4, IsRequired = true, Name=@"imageurl", DataFormat = DataFormat.Default)]
        public string imageurl { get { return _imageurl; } set { _imageurl = value; } }
        /// <summary>
        /// honor is a long while the neighbouring counts are int. Both use the same varint wire
        /// form, so the C# type only decides the range the property can hold. For example,
        /// 3,000,000,000 fits here but would not fit in membercount or maxmember.
        /// </summary>
        private long _honor;
        [ProtoMember(5, IsRequired = true, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
        public long honor { get { return _honor; } set { _honor = value; } }
        private string _bulletin = "";
        [ProtoMember(6, IsRequired = true, Name=@"bulletin", DataFormat = DataFormat.Default)]
        public string bulletin { get { return _bulletin; } set { _bulletin = value; } }
        /// <summary>
        /// createtime travels as text, not as a number. Any parsing into a date, or formatting for
        /// display, is left to whoever reads the property.
        /// </summary>
        private string _createtime = "";
        [ProtoMember(7, IsRequired = true, Name=@"createtime", DataFormat = DataFormat.Default)]
        public string createtime { get { return _createtime; } set { _createtime = value; } }
        private string _mastername = "";
        [ProtoMember(8, IsRequired = true, Name=@"mastername", DataFormat = DataFormat.Default)]
        public string mastername { get { return _mastername; } set { _mastername = value; } }
        private int _membercount;
        [ProtoMember(9, IsRequired = true, Name=@"membercount", DataFormat = DataFormat.TwosComplement)]
        public int membercount { get { return _membercount; } set { _membercount = value; } }
        /// <summary>
        /// Tag 10 gives key byte (10&lt;&lt;3)|0 = 80. Tags up to 15 keep a one-byte key, so a
        /// field later added at tag 16 or above costs one extra key byte every time it is written.
        /// </summary>
        private int _maxmember;
        [ProtoMember(10, IsRequired = true, Name=@"maxmember", DataFormat = DataFormat.TwosComplement)]
        public int maxmember { get { return _maxmember; } set { _maxmember = value; } }
        /// <summary>
        /// extensionObject collects fields that arrive with tag numbers this class does not
        /// declare. A message that is decoded and then re-encoded keeps those fields instead of
        /// silently dropping them. The object is created only when the first unknown field is met.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this explicit IExtensible member with createIfMissing set to true
        /// when it must store an unknown field. When only reading, it passes false, and a message
        /// that never saw unknown fields then gets null back. The same pattern repeats in every
        /// message class in this namespace.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ClubUserInfo is the element type of both GetClubMemberListAck.users and
    /// GetApplicationListAck.users. A field added or retagged here changes what both lists carry.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ClubUserInfo")]
    public class ClubUserInfo : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private string _displayname = "";
        [ProtoMember(2, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private int _vip;
        [ProtoMember(3, IsRequired = true, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip { get { return _vip; } set { _vip = value; } }
        private int _level;
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level { get { return _level; } set { _level = value; } }
        /// <summary>
        /// duty, applystatus and online_status are bare ints with no enum declared beside them. Any
        /// mapping from these numbers to meanings lives outside this class. An unexpected value
        /// decodes without error.
        /// </summary>
        private int _duty;
        [ProtoMember(5, IsRequired = true, Name=@"duty", DataFormat = DataFormat.TwosComplement)]
        public int duty { get { return _duty; } set { _duty = value; } }
        private string _jointime = "";
        [ProtoMember(6, IsRequired = true, Name=@"jointime", DataFormat = DataFormat.Default)]
        public string jointime { get { return _jointime; } set { _jointime = value; } }
        private int _applystatus;
        [ProtoMember(7, IsRequired = true, Name=@"applystatus", DataFormat = DataFormat.TwosComplement)]
        public int applystatus { get { return _applystatus; } set { _applystatus = value; } }
        /// <summary>
        /// online_status keeps its underscore in both the property and the Name string. Only tag 8
        /// reaches the binary encoding, so a rename of either would not change the bytes.
        /// </summary>
        private int _online_status;
        [ProtoMember(8, IsRequired = true, Name=@"online_status", DataFormat = DataFormat.TwosComplement)]
        public int online_status { get { return _online_status; } set { _online_status = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// GetClubListReq is a paging pair sent exactly as set, with no range check. A negative
    /// beginpos or count is still written, as a ten-byte varint.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetClubListReq")]
    public class GetClubListReq : IExtensible
    {
        private int _beginpos;
        [ProtoMember(1, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count { get { return _count; } set { _count = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// result is required, but award and total are optional nested messages. A null award or total
    /// is simply not written, and on the receiving side the property stays null. Code reading
    /// award.coin or total.diamond must check for null first.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ClubSignAck")]
    public class ClubSignAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// DataFormat.Default on a class-typed member means a length-prefixed embedded message with
        /// wire type 2. For tag 2 that gives key byte (2&lt;&lt;3)|2 = 18, followed by the byte
        /// length of the AwardItem and then its own fields.
        /// </summary>
        private ClubSignAck.AwardItem _award;
        [ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = DataFormat.Default)]
        public ClubSignAck.AwardItem award { get { return _award; } set { _award = value; } }
        private ClubSignAck.AwardItem _total;
        [ProtoMember(3, IsRequired = false, Name=@"total", DataFormat = DataFormat.Default)]
        public ClubSignAck.AwardItem total { get { return _total; } set { _total = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// result is typed int, not this enum. A check therefore needs a cast, as in result ==
        /// (int)Result.Success. Any value other than 0 still decodes but has no named member here.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            /// <summary>
            /// ProtoEnum's Value and the C# value are both 0, so the wire number and the enum
            /// member agree.
            /// </summary>
            [ProtoEnum(Name=@"Success", Value=0)] Success = 0,
        }
        /// <summary>
        /// AwardItem is one shape used for both award and total. coin and diamond are long, while
        /// exp and ticket are int. All four are required, so an AwardItem that is present always
        /// carries all four amounts, zeros included.
        /// </summary>
        [Serializable, ProtoContract(Name=@"AwardItem")]
        public class AwardItem : IExtensible
        {
            private long _coin;
            [ProtoMember(1, IsRequired = true, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
            public long coin { get { return _coin; } set { _coin = value; } }
            private long _diamond;
            [ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
            public long diamond { get { return _diamond; } set { _diamond = value; } }
            private int _exp;
            [ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
            public int exp { get { return _exp; } set { _exp = value; } }
            private int _ticket;
            [ProtoMember(4, IsRequired = true, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
            public int ticket { get { return _ticket; } set { _ticket = value; } }
            /// <summary>
            /// A nested class keeps its own extensionObject. Unknown fields found inside an
            /// AwardItem stay with that item and are not merged into the outer ClubSignAck.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// ModifyClubInfoReq carries clubid at tag 1 with clubimage and bulltin at tags 2 and 3.
    /// ModifyClubInfoAck uses the same tags 2 and 3 for the same two values, with result in place
    /// of clubid at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ModifyClubInfoReq")]
    public class ModifyClubInfoReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private int _clubimage;
        [ProtoMember(2, IsRequired = true, Name=@"clubimage", DataFormat = DataFormat.TwosComplement)]
        public int clubimage { get { return _clubimage; } set { _clubimage = value; } }
        private string _bulltin = "";
        [ProtoMember(3, IsRequired = true, Name=@"bulltin", DataFormat = DataFormat.Default)]
        public string bulltin { get { return _bulltin; } set { _bulltin = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The Ack shares its shape with the Req, but tag 1 means result here rather than clubid. The
    /// bytes of one would decode as the other without error, with tag 1 read under the wrong
    /// meaning.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ModifyClubInfoAck")]
    public class ModifyClubInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _clubimage;
        [ProtoMember(2, IsRequired = true, Name=@"clubimage", DataFormat = DataFormat.TwosComplement)]
        public int clubimage { get { return _clubimage; } set { _clubimage = value; } }
        private string _bulltin = "";
        [ProtoMember(3, IsRequired = true, Name=@"bulltin", DataFormat = DataFormat.Default)]
        public string bulltin { get { return _bulltin; } set { _bulltin = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// OK = 0 and FAILED = 1 are named for the int result field. Other numbers still decode
        /// into result but match neither name.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
        }
    }
    /// <summary>
    /// DismissClubReq names only clubid. DismissClubAck returns only a result code, and
    /// DismissClubNtf below has no fields at all.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DismissClubReq")]
    public class DismissClubReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"DismissClubAck")]
    public class DismissClubAck : IExtensible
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
    /// DismissClubNtf declares no members, so a default instance encodes to zero bytes. Nothing
    /// inside the message distinguishes it. Any field it does receive goes into extensionObject.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DismissClubNtf")]
    public class DismissClubNtf : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// QuitClubReq names the club by clubid alone. The user is not carried in the message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QuitClubReq")]
    public class QuitClubReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"QuitClubAck")]
    public class QuitClubAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Four named codes, 0 to 3, are defined for QuitClubAck. Codes 2 and 3 separate NOT_MEMBER
        /// and MASTER_CANNOT_QUIT from a plain FAILED, so a caller that only tests result !=
        /// (int)Result.OK cannot tell them apart.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"OK", Value=0)] OK = 0,
            [ProtoEnum(Name=@"FAILED", Value=1)] FAILED = 1,
            [ProtoEnum(Name=@"NOT_MEMBER", Value=2)] NOT_MEMBER = 2,
            [ProtoEnum(Name=@"MASTER_CANNOT_QUIT", Value=3)] MASTER_CANNOT_QUIT = 3,
        }
    }
    /// <summary>
    /// QuitClubNtf has userid at tag 1 and displayname at tag 2. KickoutClubMemberNtf has exactly
    /// the same layout, so the encoded bytes alone do not reveal which of the two was sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QuitClubNtf")]
    public class QuitClubNtf : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private string _displayname = "";
        [ProtoMember(2, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// GetClubMemberListReq pages with the same beginpos/count pair as GetClubListReq, but at tags
    /// 2 and 3, because clubid takes tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetClubMemberListReq")]
    public class GetClubMemberListReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private int _beginpos;
        [ProtoMember(2, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos { get { return _beginpos; } set { _beginpos = value; } }
        private int _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count { get { return _count; } set { _count = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"GetClubMemberListAck")]
    public class GetClubMemberListAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net adds decoded items to the
        /// existing list; merging into an instance that already holds users appends rather than
        /// replaces. Each element is written as its own tag-2 embedded message. For example, three
        /// users produce three separate records with key byte 18. An empty list writes nothing and
        /// decodes back as an empty list, never null.
        /// </summary>
        private readonly List<ClubUserInfo> _users = new List<ClubUserInfo>();
        [ProtoMember(2, Name=@"users", DataFormat = DataFormat.Default)]
        public List<ClubUserInfo> users { get { return _users; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"GetClubMemberInfoReq")]
    public class GetClubMemberInfoReq : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"GetClubMemberInfoAck")]
    public class GetClubMemberInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// playerinfo is optional and of type common.PlayerInfo from another namespace. It stays
        /// null when the sender left it out, so result should be checked before it is read.
        /// </summary>
        private common.PlayerInfo _playerinfo;
        [ProtoMember(2, IsRequired = false, Name=@"playerinfo", DataFormat = DataFormat.Default)]
        public common.PlayerInfo playerinfo { get { return _playerinfo; } set { _playerinfo = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// KickoutClubMemberReq needs both the club and the target user. Both are required, so a
    /// default instance still sends 0 for each.
    /// </summary>
    [Serializable, ProtoContract(Name=@"KickoutClubMemberReq")]
    public class KickoutClubMemberReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private int _userid;
        [ProtoMember(2, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"KickoutClubMemberAck")]
    public class KickoutClubMemberAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// KickoutClubMemberNtf repeats the userid/displayname pair of QuitClubNtf at the same tags.
    /// </summary>
    [Serializable, ProtoContract(Name=@"KickoutClubMemberNtf")]
    public class KickoutClubMemberNtf : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private string _displayname = "";
        [ProtoMember(2, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// GetApplicationListReq takes only clubid, with no beginpos/count pair. It does not page the
    /// way the member-list request does.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetApplicationListReq")]
    public class GetApplicationListReq : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"GetApplicationListAck")]
    public class GetApplicationListAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// As with the member list, this users list is get-only, written one tag-2 message per
        /// entry, and appended to on merge.
        /// </summary>
        private readonly List<ClubUserInfo> _users = new List<ClubUserInfo>();
        [ProtoMember(2, Name=@"users", DataFormat = DataFormat.Default)]
        public List<ClubUserInfo> users { get { return _users; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// GetApplicationUserInfoReq and its Ack have the same shape as GetClubMemberInfoReq and
    /// GetClubMemberInfoAck: a userid in, and a result plus an optional common.PlayerInfo out.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetApplicationUserInfoReq")]
    public class GetApplicationUserInfoReq : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"GetApplicationUserInfoAck")]
    public class GetApplicationUserInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// playerinfo is null when absent, exactly as in GetClubMemberInfoAck.
        /// </summary>
        private common.PlayerInfo _playerinfo;
        [ProtoMember(2, IsRequired = false, Name=@"playerinfo", DataFormat = DataFormat.Default)]
        public common.PlayerInfo playerinfo { get { return _playerinfo; } set { _playerinfo = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// AcceptClubMemberReq carries only userid, with no clubid, unlike KickoutClubMemberReq, which
    /// sends both.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AcceptClubMemberReq")]
    public class AcceptClubMemberReq : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// AcceptClubMemberAck has no result field. Nothing inside it separates success from failure.
    /// RefuseClubMemberAck below is built the same way.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AcceptClubMemberAck")]
    public class AcceptClubMemberAck : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// AcceptClubMemberNtf is the widest notice here. It carries the club's id and name at tags 1
    /// and 2 and the user's id and name at tags 3 and 4, so a receiver has both names without a
    /// further request.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AcceptClubMemberNtf")]
    public class AcceptClubMemberNtf : IExtensible
    {
        private int _clubid;
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid { get { return _clubid; } set { _clubid = value; } }
        private string _clubname = "";
        [ProtoMember(2, IsRequired = true, Name=@"clubname", DataFormat = DataFormat.Default)]
        public string clubname { get { return _clubname; } set { _clubname = value; } }
        private int _userid;
        [ProtoMember(3, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private string _displayname = "";
        [ProtoMember(4, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// RefuseClubMemberReq mirrors AcceptClubMemberReq, with userid alone at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RefuseClubMemberReq")]
    public class RefuseClubMemberReq : IExtensible
    {
        private int _userid;
        [ProtoMember(1, IsRequired = true, Name=@"userid", DataFormat = DataFormat.TwosComplement)]
        public int userid { get { return _userid; } set { _userid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"RefuseClubMemberAck")]
    public class RefuseClubMemberAck : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ApplyJoinClubNtf has no fields and encodes to zero bytes, like DismissClubNtf. Any data it
    /// does receive is kept only in extensionObject.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ApplyJoinClubNtf")]
    public class ApplyJoinClubNtf : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
