#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace baccarat
{

    /// <summary>
    /// Pairs a betting area with a coin amount. The class has no validation, so zero or negative
    /// coins and repeated areas pass through unchanged. It is the element type of every per-area
    /// list below.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BettingCion")]
    [global::System.Serializable]
    public class BettingCion : global::ProtoBuf.IExtensible
    {
        private BettingArea _area;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds a zero value.
        /// TwosComplement means a plain varint: small non-negative values take one byte, while a
        /// negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BettingArea area
        {
            get { return _area; }
            set { _area = value; }
        }
        private long _coin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        /// <summary>
        /// Holds any fields the contract does not declare, so they are kept rather than dropped on
        /// decoding. GetExtensionObject creates it only when createIfMissing is true. The same pair
        /// appears in every class below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Describes one player as sent in host and player-list fields. Fields 1 to 5 are always
    /// written, while mybet and imagedata are optional and may be absent from a decoded message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerInfo")]
    [global::System.Serializable]
    public class PlayerInfo : global::ProtoBuf.IExtensible
    {
        private int _userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        private long _coin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private int _vip;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private string _displayname;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string displayname
        {
            get { return _displayname; }
            set { _displayname = value; }
        }
        private bool _ismale;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ismale", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ismale
        {
            get { return _ismale; }
            set { _ismale = value; }
        }
        /// <summary>
        /// The nullable backing field records presence: null means field 6 was not received or will
        /// not be sent. The public getter hides that by returning 0, so mybet alone cannot tell an
        /// absent bet from a zero bet; check mybetSpecified.
        /// </summary>
        private long? _mybet;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mybet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mybet
        {
            get { return _mybet ?? default(long); }
            set { _mybet = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep the flag out of XML serialization and property
        /// grids. It is a view of _mybet, not separate state.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool mybetSpecified
        {
            get { return _mybet != null; }
            // Setting the flag only acts when it disagrees with the current state. Example: with
            // _mybet null, assigning true makes value == (true) hold, so _mybet becomes
            // this.mybet, which is 0. Assigning false while 500 is stored clears it to null.
            // Assigning true while 500 is stored changes nothing.
            set { if (value == (_mybet == null)) _mybet = value ? this.mybet : (long?)null; }
        }
        /// <summary>
        /// ShouldSerializemybet is the name-based hook protobuf-net checks before writing field 6,
        /// so renaming it or the property changes what goes on the wire. Resetmybet returns the
        /// member to the absent state.
        /// </summary>
        private bool ShouldSerializemybet() { return mybetSpecified; }
        private void Resetmybet() { mybetSpecified = false; }

        private common.UserInfo.ImageData _imagedata;
        /// <summary>
        /// DefaultValue(null) marks null as the default, so a null image is left out. A decoded
        /// message without field 7 leaves this null, and callers must test for null before using
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"imagedata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public common.UserInfo.ImageData imagedata
        {
            get { return _imagedata; }
            set { _imagedata = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes required scalars, two stake lists, a nested host and an optional gameresult. Reading
    /// it fully means checking gameresultSpecified and handling lists that may arrive empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"StartBettingNtf")]
    [global::System.Serializable]
    public class StartBettingNtf : global::ProtoBuf.IExtensible
    {
        private int _countdownsec;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"countdownsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdownsec
        {
            get { return _countdownsec; }
            set { _countdownsec = value; }
        }
        private long _coin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        /// <summary>
        /// Repeated fields are get-only lists created with the object, so they are never null.
        /// protobuf-net appends decoded elements to this existing list, and a sender fills it with
        /// Add. An empty list writes nothing, which the receiver cannot tell apart from the field
        /// never being sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BettingCion> _mybet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(3, Name = @"mybet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> mybet
        {
            get { return _mybet; }
        }

        private readonly global::System.Collections.Generic.List<BettingCion> _totalbet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(4, Name = @"totalbet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> totalbet
        {
            get { return _totalbet; }
        }

        private long _maxbetcoin;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"maxbetcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long maxbetcoin
        {
            get { return _maxbetcoin; }
            set { _maxbetcoin = value; }
        }
        private PlayerInfo _host;
        /// <summary>
        /// host is a nested PlayerInfo marked required. As a reference type it starts null and is
        /// only filled by assignment or by decoding, which brings along its optional mybet and
        /// imagedata.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"host", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerInfo host
        {
            get { return _host; }
            set { _host = value; }
        }
        private bool _ishostcandidate;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"ishostcandidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ishostcandidate
        {
            get { return _ishostcandidate; }
            set { _ishostcandidate = value; }
        }
        /// <summary>
        /// Optional here, unlike the required field of the same name in GameResultNtf. When it is
        /// absent the getter reports 0, so only gameresultSpecified tells a missing result from a
        /// result of 0.
        /// </summary>
        private int? _gameresult;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gameresult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gameresult
        {
            get { return _gameresult ?? default(int); }
            set { _gameresult = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gameresultSpecified
        {
            get { return _gameresult != null; }
            set { if (value == (_gameresult == null)) _gameresult = value ? this.gameresult : (int?)null; }
        }
        private bool ShouldSerializegameresult() { return gameresultSpecified; }
        private void Resetgameresult() { gameresultSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a single required countdownsec value. Nothing in the class bounds it, so zero or
    /// negative values decode exactly as sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"WaitforBettingNtf")]
    [global::System.Serializable]
    public class WaitforBettingNtf : global::ProtoBuf.IExtensible
    {
        private int _countdownsec;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"countdownsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdownsec
        {
            get { return _countdownsec; }
            set { _countdownsec = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The only field is repeated, so a request with an empty mybet list serializes to zero bytes.
    /// Each Add produces one more BettingCion entry, and duplicate areas are sent as separate
    /// entries rather than merged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BettingReq")]
    [global::System.Serializable]
    public class BettingReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<BettingCion> _mybet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mybet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> mybet
        {
            get { return _mybet; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"BettingAck")]
    [global::System.Serializable]
    public class BettingAck : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The result travels as a raw int rather than as the nested Result enum, so a value
        /// outside that enum still decodes without error. Compare by casting: a received 3 gives
        /// (BettingAck.Result)3, which is NOT_ENOUGH_COIN, while a received 7 casts to an unnamed
        /// value that matches no case.
        /// </summary>
        private int _result;

        /// <summary>
        /// The ProtoEnum Value numbers, not member order, fix each case's wire value, so cases can
        /// be added but existing numbers must not change.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        public enum Result
        {
            [global::ProtoBuf.ProtoEnum(Name = @"OK", Value = (int)0)]
            OK = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"FAILED", Value = (int)1)]
            FAILED = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"NOT_OPEN", Value = (int)2)]
            NOT_OPEN = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"NOT_ENOUGH_COIN", Value = (int)3)]
            NOT_ENOUGH_COIN = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"OVERRANGE", Value = (int)4)]
            OVERRANGE = 4
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private long _coin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private long _maxbetcoin;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"maxbetcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long maxbetcoin
        {
            get { return _maxbetcoin; }
            set { _maxbetcoin = value; }
        }
        private readonly global::System.Collections.Generic.List<BettingCion> _mybet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(4, Name = @"mybet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> mybet
        {
            get { return _mybet; }
        }

        private readonly global::System.Collections.Generic.List<BettingCion> _totalbet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(5, Name = @"totalbet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> totalbet
        {
            get { return _totalbet; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has totalbet, maxbetcoin and countdownsec but no mybet list, so nothing in it replaces a
    /// mybet list held from an earlier message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OthersBettingNtf")]
    [global::System.Serializable]
    public class OthersBettingNtf : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<BettingCion> _totalbet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(1, Name = @"totalbet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> totalbet
        {
            get { return _totalbet; }
        }
        private long _maxbetcoin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxbetcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long maxbetcoin
        {
            get { return _maxbetcoin; }
            set { _maxbetcoin = value; }
        }
        private int _countdownsec;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"countdownsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdownsec
        {
            get { return _countdownsec; }
            set { _countdownsec = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The largest message. Fields 1 to 11 mix required scalars with five repeated lists (cards,
    /// totalbet, mybet, income, players), and any of those lists may arrive empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GameResultNtf")]
    [global::System.Serializable]
    public class GameResultNtf : global::ProtoBuf.IExtensible
    {
        private int _roundid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roundid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roundid
        {
            get { return _roundid; }
            set { _roundid = value; }
        }
        private int _gameresult;
        /// <summary>
        /// Required here, so it is written even when 0, and no Specified check is needed, unlike in
        /// StartBettingNtf.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gameresult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gameresult
        {
            get { return _gameresult; }
            set { _gameresult = value; }
        }
        /// <summary>
        /// cards is a repeated int field without IsPacked, so protobuf-net writes each element
        /// under its own tag, in list order. The list keeps the received order and any duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _cards = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"cards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> cards
        {
            get { return _cards; }
        }

        private int _countdownsec;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"countdownsec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdownsec
        {
            get { return _countdownsec; }
            set { _countdownsec = value; }
        }
        private readonly global::System.Collections.Generic.List<BettingCion> _totalbet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(5, Name = @"totalbet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> totalbet
        {
            get { return _totalbet; }
        }
        /// <summary>
        /// A signed long, so negative deltas fit the type. As plain TwosComplement varints, each
        /// negative value takes ten bytes.
        /// </summary>
        private long _hostcoindelta;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"hostcoindelta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hostcoindelta
        {
            get { return _hostcoindelta; }
            set { _hostcoindelta = value; }
        }
        private readonly global::System.Collections.Generic.List<BettingCion> _mybet = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(7, Name = @"mybet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> mybet
        {
            get { return _mybet; }
        }

        /// <summary>
        /// income uses the same BettingCion pairs as the stake lists, so its entries can be matched
        /// to mybet entries by their area value.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BettingCion> _income = new global::System.Collections.Generic.List<BettingCion>();
        [global::ProtoBuf.ProtoMember(8, Name = @"income", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BettingCion> income
        {
            get { return _income; }
        }

        private long _coin;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private bool _ishostcandidate;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"ishostcandidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ishostcandidate
        {
            get { return _ishostcandidate; }
            set { _ishostcandidate = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerInfo> _players = new global::System.Collections.Generic.List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(11, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerInfo> players
        {
            get { return _players; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends a single required coin amount. There is no range check here, so zero or negative
    /// amounts are serialized as given.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ApplyForHostReq")]
    [global::System.Serializable]
    public class ApplyForHostReq : global::ProtoBuf.IExtensible
    {
        private long _coin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::ProtoBuf.ProtoContract(Name = @"ApplyForHostNtf")]
    [global::System.Serializable]
    public class ApplyForHostNtf : global::ProtoBuf.IExtensible
    {
        private bool _ishostcandidate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ishostcandidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ishostcandidate
        {
            get { return _ishostcandidate; }
            set { _ishostcandidate = value; }
        }
        /// <summary>
        /// request is a required raw int with no enum attached, so its values are whatever the
        /// server sends.
        /// </summary>
        private int _request;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"request", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int request
        {
            get { return _request; }
            set { _request = value; }
        }
        /// <summary>
        /// Nullable so that presence is tracked. The getter falls back to Reason.OK, so an absent
        /// reason and an explicit OK read the same through reason; only reasonSpecified separates
        /// them.
        /// </summary>
        private Reason? _reason;

        [global::ProtoBuf.ProtoContract(Name = @"Reason")]
        public enum Reason
        {
            [global::ProtoBuf.ProtoEnum(Name = @"OK", Value = (int)0)]
            OK = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"NOT_ENOUGH_COIN", Value = (int)1)]
            NOT_ENOUGH_COIN = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"NOT_ENOUGH_CARRY_COIN", Value = (int)2)]
            NOT_ENOUGH_CARRY_COIN = 2
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Reason reason
        {
            get { return _reason ?? Reason.OK; }
            set { _reason = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reasonSpecified
        {
            get { return _reason != null; }
            set { if (value == (_reason == null)) _reason = value ? this.reason : (Reason?)null; }
        }
        private bool ShouldSerializereason() { return reasonSpecified; }
        private void Resetreason() { reasonSpecified = false; }

        /// <summary>
        /// totalnum is carried separately from players. Nothing here ties it to players.Count, so
        /// code must not assume the two match.
        /// </summary>
        private int _totalnum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"totalnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerInfo> _players = new global::System.Collections.Generic.List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(5, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerInfo> players
        {
            get { return _players; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"QueryPlayerListReq")]
    [global::System.Serializable]
    public class QueryPlayerListReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// topn is required and carried as given; a zero or negative value is sent without
        /// complaint.
        /// </summary>
        private int _topn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"topn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int topn
        {
            get { return _topn; }
            set { _topn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"QueryPlayerListAck")]
    [global::System.Serializable]
    public class QueryPlayerListAck : global::ProtoBuf.IExtensible
    {
        private int _result;
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        public enum Result
        {
            [global::ProtoBuf.ProtoEnum(Name = @"OK", Value = (int)0)]
            OK = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"FAILED", Value = (int)1)]
            FAILED = 1
        }

        /// <summary>
        /// As in BettingAck, result is a raw int. Cast it to QueryPlayerListAck.Result, where only
        /// 0 and 1 are named.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _totalnum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"totalnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerInfo> _players = new global::System.Collections.Generic.List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerInfo> players
        {
            get { return _players; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields, so it serializes to an empty byte sequence. Only the message id sent with it
    /// distinguishes this request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"QueryGameResultHistoryReq")]
    [global::System.Serializable]
    public class QueryGameResultHistoryReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"QueryGameResultHistoryNtf")]
    [global::System.Serializable]
    public class QueryGameResultHistoryNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A repeated int field like cards: each entry is written under its own tag, and the list
        /// keeps the received order, duplicates included.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gameresult = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"gameresult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gameresult
        {
            get { return _gameresult; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Another empty request. Its encoded form has no bytes, so everything depends on the message
    /// id sent with it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"QueryGameStateReq")]
    [global::System.Serializable]
    public class QueryGameStateReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
