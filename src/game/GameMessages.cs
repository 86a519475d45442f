// The game protocol messages that the callers use (protobuf-net, generated-code style).
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game
{
    /// <summary>
    /// AddBlindsByTimeNtf holds two pairs of longs, the now pair at tags 1 and 2 and the next pair
    /// at tags 3 and 4. All four are required, so every notice carries all four numbers, zeros
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AddBlindsByTimeNtf")]
    public class AddBlindsByTimeNtf : IExtensible
    {
        /// <summary>
        /// nowsbblinds and nowbbblinds are separate values. Nothing here derives one from the
        /// other, and any relation between them is whatever the sender put in.
        /// </summary>
        private long _nowsbblinds;
        [ProtoMember(1, IsRequired = true, Name=@"nowsbblinds", DataFormat = DataFormat.TwosComplement)]
        public long nowsbblinds { get { return _nowsbblinds; } set { _nowsbblinds = value; } }
        private long _nowbbblinds;
        [ProtoMember(2, IsRequired = true, Name=@"nowbbblinds", DataFormat = DataFormat.TwosComplement)]
        public long nowbbblinds { get { return _nowbbblinds; } set { _nowbbblinds = value; } }
        /// <summary>
        /// The next pair is written even when it equals the now pair, because IsRequired forces
        /// every field out.
        /// </summary>
        private long _nextsbblinds;
        [ProtoMember(3, IsRequired = true, Name=@"nextsbblinds", DataFormat = DataFormat.TwosComplement)]
        public long nextsbblinds { get { return _nextsbblinds; } set { _nextsbblinds = value; } }
        private long _nextbbblinds;
        [ProtoMember(4, IsRequired = true, Name=@"nextbbblinds", DataFormat = DataFormat.TwosComplement)]
        public long nextbbblinds { get { return _nextbbblinds; } set { _nextbbblinds = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// BeginHeadsUpReq sends a single girl_id. The value is passed through unchecked.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BeginHeadsUpReq")]
    public class BeginHeadsUpReq : IExtensible
    {
        private int _girl_id;
        [ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// cards is an unpacked repeated int, so each card takes its own key byte (1&lt;&lt;3)|0 = 8
    /// plus its varint. Three cards with values under 128 cost 3 × (1 + 1) = 6 bytes. The list is
    /// get-only and is appended to on merge.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BoardCardsNtf")]
    public class BoardCardsNtf : IExtensible
    {
        private readonly List<int> _cards = new List<int>();
        [ProtoMember(1, Name=@"cards", DataFormat = DataFormat.TwosComplement)]
        public List<int> cards { get { return _cards; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ChatNtf carries sender details plus a raw chat byte array. The four nested classes below are
    /// not the type of any ChatNtf field. protobuf-net does not look inside chat while reading
    /// ChatNtf, so turning those bytes into a nested type takes its own deserialize call.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChatNtf")]
    public class ChatNtf : IExtensible
    {
        private string _displayname = "";
        [ProtoMember(1, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        /// <summary>
        /// type is a bare int with no enum declared for it here.
        /// </summary>
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private int _id;
        [ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// ismale uses DataFormat.Default, which for a bool is a varint of 0 or 1. Because the
        /// field is required, false is still written as one key byte plus one value byte.
        /// </summary>
        private bool _ismale;
        [ProtoMember(4, IsRequired = true, Name=@"ismale", DataFormat = DataFormat.Default)]
        public bool ismale { get { return _ismale; } set { _ismale = value; } }
        /// <summary>
        /// chat starts as null, unlike the string fields, which start as "". It is written as wire
        /// type 2. Key (5&lt;&lt;3)|2 = 42, so a 200-byte payload costs 1 key byte + 2 length bytes
        /// (200 ≥ 128) + 200 data bytes = 203 bytes.
        /// </summary>
        private byte[] _chat;
        [ProtoMember(5, IsRequired = true, Name=@"chat", DataFormat = DataFormat.Default)]
        public byte[] chat { get { return _chat; } set { _chat = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// QuickChat carries only an id at tag 1. EmotionChat further down has the identical
        /// layout, so their bytes cannot be told apart without outside context.
        /// </summary>
        [Serializable, ProtoContract(Name=@"QuickChat")]
        public class QuickChat : IExtensible
        {
            private int _id;
            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public int id { get { return _id; } set { _id = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// VoiceChat describes one package of a split payload through packageindex, totalpackage
        /// and chatlength. This class holds a single package's values only. Nothing here orders,
        /// counts or joins packages.
        /// </summary>
        [Serializable, ProtoContract(Name=@"VoiceChat")]
        public class VoiceChat : IExtensible
        {
            private int _packageindex;
            [ProtoMember(1, IsRequired = true, Name=@"packageindex", DataFormat = DataFormat.TwosComplement)]
            public int packageindex { get { return _packageindex; } set { _packageindex = value; } }
            private int _totalpackage;
            [ProtoMember(2, IsRequired = true, Name=@"totalpackage", DataFormat = DataFormat.TwosComplement)]
            public int totalpackage { get { return _totalpackage; } set { _totalpackage = value; } }
            private int _chatlength;
            [ProtoMember(3, IsRequired = true, Name=@"chatlength", DataFormat = DataFormat.TwosComplement)]
            public int chatlength { get { return _chatlength; } set { _chatlength = value; } }
            /// <summary>
            /// voicedata starts as null and is written length-prefixed, in the same way as
            /// ChatNtf.chat.
            /// </summary>
            private byte[] _voicedata;
            [ProtoMember(4, IsRequired = true, Name=@"voicedata", DataFormat = DataFormat.Default)]
            public byte[] voicedata { get { return _voicedata; } set { _voicedata = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// TypingChat wraps one text string, which starts as "".
        /// </summary>
        [Serializable, ProtoContract(Name=@"TypingChat")]
        public class TypingChat : IExtensible
        {
            private string _text = "";
            [ProtoMember(1, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
            public string text { get { return _text; } set { _text = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// EmotionChat has the same one-int shape as QuickChat.
        /// </summary>
        [Serializable, ProtoContract(Name=@"EmotionChat")]
        public class EmotionChat : IExtensible
        {
            private int _id;
            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public int id { get { return _id; } set { _id = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// ContinueHeadsUpReq has no fields. An instance encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ContinueHeadsUpReq")]
    public class ContinueHeadsUpReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// EmotionErr carries one int result with no named codes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EmotionErr")]
    public class EmotionErr : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// EmotionNtf names both ends of the exchange with sender and reciver, plus an emotionid.
    /// EmotionReq carries a seat and an emotionid instead. The ids share a name across the two
    /// messages but sit at different tags: 3 here and 2 in the Req.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EmotionNtf")]
    public class EmotionNtf : IExtensible
    {
        private int _sender;
        [ProtoMember(1, IsRequired = true, Name=@"sender", DataFormat = DataFormat.TwosComplement)]
        public int sender { get { return _sender; } set { _sender = value; } }
        private int _reciver;
        [ProtoMember(2, IsRequired = true, Name=@"reciver", DataFormat = DataFormat.TwosComplement)]
        public int reciver { get { return _reciver; } set { _reciver = value; } }
        private int _emotionid;
        [ProtoMember(3, IsRequired = true, Name=@"emotionid", DataFormat = DataFormat.TwosComplement)]
        public int emotionid { get { return _emotionid; } set { _emotionid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"EmotionReq")]
    public class EmotionReq : IExtensible
    {
        /// <summary>
        /// seat at tag 1 is the only target field in EmotionReq.
        /// </summary>
        private int _seat;
        [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private int _emotionid;
        [ProtoMember(2, IsRequired = true, Name=@"emotionid", DataFormat = DataFormat.TwosComplement)]
        public int emotionid { get { return _emotionid; } set { _emotionid = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// EndHeadsUpReq is another field-less message, encoding to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EndHeadsUpReq")]
    public class EndHeadsUpReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// GameResultNtf pairs a type code with two lists. winners groups seats, and players holds one
    /// PlayerData per entry. Both lists are get-only, appended to on merge, and empty rather than
    /// null when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GameResultNtf")]
    public class GameResultNtf : IExtensible
    {
        /// <summary>
        /// type is a bare int. The constants in ResultType below give names to two of its values.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }
        private readonly List<GameResultNtf.WinnerGroup> _winners = new List<GameResultNtf.WinnerGroup>();
        [ProtoMember(2, Name=@"winners", DataFormat = DataFormat.Default)]
        public List<GameResultNtf.WinnerGroup> winners { get { return _winners; } }
        private readonly List<GameResultNtf.PlayerData> _players = new List<GameResultNtf.PlayerData>();
        [ProtoMember(3, Name=@"players", DataFormat = DataFormat.Default)]
        public List<GameResultNtf.PlayerData> players { get { return _players; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// ResultType is a static class of int constants, not an enum and not a ProtoContract. It
        /// changes nothing in the encoding and only gives names for comparing type: 0 for
        /// ResultType_Fold and 1 for ResultType_ShowHand.
        /// </summary>
        public static class ResultType
        {
            public const int ResultType_Fold = 0, ResultType_ShowHand = 1;
        }
        /// <summary>
        /// WinnerGroup wraps a seat list because a protobuf repeated field cannot hold lists
        /// directly. For example, winners [[2], [0, 5]] encodes as two WinnerGroup messages, the
        /// first with one seat and the second with two.
        /// </summary>
        [Serializable, ProtoContract(Name=@"WinnerGroup")]
        public class WinnerGroup : IExtensible
        {
            /// <summary>
            /// playerseats is unpacked, so each seat is its own tag-1 varint inside the group.
            /// </summary>
            private readonly List<int> _playerseats = new List<int>();
            [ProtoMember(1, Name=@"playerseats", DataFormat = DataFormat.TwosComplement)]
            public List<int> playerseats { get { return _playerseats; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// GameResultNtf.PlayerData is a different class from GameSnapshotNtf.PlayerData and
        /// HeadsUpResultNtf.PlayerData, even though all three use the ProtoContract Name
        /// PlayerData. The qualified C# name chooses which one is meant. Its tags run 1 to 11, all
        /// within the one-byte-key range.
        /// </summary>
        [Serializable, ProtoContract(Name=@"PlayerData")]
        public class PlayerData : IExtensible
        {
            private int _seat;
            [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
            public int seat { get { return _seat; } set { _seat = value; } }
            private string _displayname = "";
            [ProtoMember(2, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
            public string displayname { get { return _displayname; } set { _displayname = value; } }
            /// <summary>
            /// iswinner and isfold are independent bools. No code here prevents both from being
            /// true or both false.
            /// </summary>
            private bool _iswinner;
            [ProtoMember(3, IsRequired = true, Name=@"iswinner", DataFormat = DataFormat.Default)]
            public bool iswinner { get { return _iswinner; } set { _iswinner = value; } }
            /// <summary>
            /// winchips and totalchips are two separate longs. This class does not compute one from
            /// the other.
            /// </summary>
            private long _winchips;
            [ProtoMember(4, IsRequired = true, Name=@"winchips", DataFormat = DataFormat.TwosComplement)]
            public long winchips { get { return _winchips; } set { _winchips = value; } }
            private long _totalchips;
            [ProtoMember(5, IsRequired = true, Name=@"totalchips", DataFormat = DataFormat.TwosComplement)]
            public long totalchips { get { return _totalchips; } set { _totalchips = value; } }
            /// <summary>
            /// exps and totalexps are a second int pair, likewise sent side by side with no link
            /// between them.
            /// </summary>
            private int _exps;
            [ProtoMember(6, IsRequired = true, Name=@"exps", DataFormat = DataFormat.TwosComplement)]
            public int exps { get { return _exps; } set { _exps = value; } }
            private int _totalexps;
            [ProtoMember(7, IsRequired = true, Name=@"totalexps", DataFormat = DataFormat.TwosComplement)]
            public int totalexps { get { return _totalexps; } set { _totalexps = value; } }
            private bool _isfold;
            [ProtoMember(8, IsRequired = true, Name=@"isfold", DataFormat = DataFormat.Default)]
            public bool isfold { get { return _isfold; } set { _isfold = value; } }
            /// <summary>
            /// handtype is typed HandType and is written as a varint under tag 9.
            /// </summary>
            private HandType _handtype;
            [ProtoMember(9, IsRequired = true, Name=@"handtype", DataFormat = DataFormat.TwosComplement)]
            public HandType handtype { get { return _handtype; } set { _handtype = value; } }
            /// <summary>
            /// handcards and typecards are separate unpacked int lists at tags 10 and 11. Either
            /// one can be empty.
            /// </summary>
            private readonly List<int> _handcards = new List<int>();
            [ProtoMember(10, Name=@"handcards", DataFormat = DataFormat.TwosComplement)]
            public List<int> handcards { get { return _handcards; } }
            private readonly List<int> _typecards = new List<int>();
            [ProtoMember(11, Name=@"typecards", DataFormat = DataFormat.TwosComplement)]
            public List<int> typecards { get { return _typecards; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// GameSnapshotNtf packs a whole table state into one message. It holds seat indices (dealer,
    /// sbseat, bbseat, activeseat), roundchips, two card lists and the player list, plus optional
    /// req and gamepot messages. Only the scalar fields are required. The lists may be empty, and
    /// req and gamepot may be null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GameSnapshotNtf")]
    public class GameSnapshotNtf : IExtensible
    {
        /// <summary>
        /// The four seat fields are required ints, so 0 is always sent when they are unset. A
        /// reader cannot tell "seat 0" from "not set".
        /// </summary>
        private int _dealer;
        [ProtoMember(1, IsRequired = true, Name=@"dealer", DataFormat = DataFormat.TwosComplement)]
        public int dealer { get { return _dealer; } set { _dealer = value; } }
        private int _sbseat;
        [ProtoMember(2, IsRequired = true, Name=@"sbseat", DataFormat = DataFormat.TwosComplement)]
        public int sbseat { get { return _sbseat; } set { _sbseat = value; } }
        private int _bbseat;
        [ProtoMember(3, IsRequired = true, Name=@"bbseat", DataFormat = DataFormat.TwosComplement)]
        public int bbseat { get { return _bbseat; } set { _bbseat = value; } }
        private int _activeseat;
        [ProtoMember(4, IsRequired = true, Name=@"activeseat", DataFormat = DataFormat.TwosComplement)]
        public int activeseat { get { return _activeseat; } set { _activeseat = value; } }
        private long _roundchips;
        [ProtoMember(5, IsRequired = true, Name=@"roundchips", DataFormat = DataFormat.TwosComplement)]
        public long roundchips { get { return _roundchips; } set { _roundchips = value; } }
        /// <summary>
        /// boardcards and handcards are get-only unpacked lists at tags 6 and 7. They are appended
        /// to on merge and are empty rather than null when not sent.
        /// </summary>
        private readonly List<int> _boardcards = new List<int>();
        [ProtoMember(6, Name=@"boardcards", DataFormat = DataFormat.TwosComplement)]
        public List<int> boardcards { get { return _boardcards; } }
        private readonly List<int> _handcards = new List<int>();
        [ProtoMember(7, Name=@"handcards", DataFormat = DataFormat.TwosComplement)]
        public List<int> handcards { get { return _handcards; } }
        private readonly List<GameSnapshotNtf.PlayerData> _players = new List<GameSnapshotNtf.PlayerData>();
        [ProtoMember(8, Name=@"players", DataFormat = DataFormat.Default)]
        public List<GameSnapshotNtf.PlayerData> players { get { return _players; } }
        /// <summary>
        /// req embeds a PlayerActiveReq inside this notification as an optional length-prefixed
        /// message. It is null when the sender omitted it.
        /// </summary>
        private PlayerActiveReq _req;
        [ProtoMember(9, IsRequired = false, Name=@"req", DataFormat = DataFormat.Default)]
        public PlayerActiveReq req { get { return _req; } set { _req = value; } }
        /// <summary>
        /// gamepot embeds a GamePotNtf in the same optional way, also null when absent.
        /// </summary>
        private GamePotNtf _gamepot;
        [ProtoMember(10, IsRequired = false, Name=@"gamepot", DataFormat = DataFormat.Default)]
        public GamePotNtf gamepot { get { return _gamepot; } set { _gamepot = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// StateType is the declared type of PlayerData.state, unlike the int result fields
        /// elsewhere, so protobuf-net maps the wire number straight onto these members.
        /// </summary>
        [ProtoContract(Name=@"StateType")]
        public enum StateType
        {
            /// <summary>
            /// State_In has value 0. That is the default of the state field, so a PlayerData whose
            /// state was never assigned reads as State_In.
            /// </summary>
            [ProtoEnum(Name=@"State_In", Value=0)] State_In = 0,
            [ProtoEnum(Name=@"State_AllIn", Value=1)] State_AllIn = 1,
            [ProtoEnum(Name=@"State_Fold", Value=2)] State_Fold = 2,
        }
        [Serializable, ProtoContract(Name=@"PlayerData")]
        public class PlayerData : IExtensible
        {
            /// <summary>
            /// info is an optional common.PlayerInfo and is null when it is not sent.
            /// </summary>
            private common.PlayerInfo _info;
            [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
            public common.PlayerInfo info { get { return _info; } set { _info = value; } }
            private GameSnapshotNtf.StateType _state;
            [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
            public GameSnapshotNtf.StateType state { get { return _state; } set { _state = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// HeadsUpResultNtf carries result, girl_id and max_hu_count, which are always present.
    /// gamedata is an optional nested block that holds two PlayerData, a WinData and a LossData,
    /// each of which may itself be null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeadsUpResultNtf")]
    public class HeadsUpResultNtf : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _girl_id;
        [ProtoMember(2, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
        public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
        /// <summary>
        /// max_hu_count travels in this message and again in QueryHeadsUpInfoAck, at tag 3 here and
        /// tag 2 there.
        /// </summary>
        private int _max_hu_count;
        [ProtoMember(3, IsRequired = true, Name=@"max_hu_count", DataFormat = DataFormat.TwosComplement)]
        public int max_hu_count { get { return _max_hu_count; } set { _max_hu_count = value; } }
        /// <summary>
        /// gamedata is null when it is left out, so its hu_count and card data must be reached
        /// through a null check.
        /// </summary>
        private HeadsUpResultNtf.GameData _gamedata;
        [ProtoMember(4, IsRequired = false, Name=@"gamedata", DataFormat = DataFormat.Default)]
        public HeadsUpResultNtf.GameData gamedata { get { return _gamedata; } set { _gamedata = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// windata and lossdata are both optional. Nothing in GameData requires exactly one of
        /// them, so a reader should handle both being null or both being set.
        /// </summary>
        [Serializable, ProtoContract(Name=@"GameData")]
        public class GameData : IExtensible
        {
            private int _hu_count;
            [ProtoMember(1, IsRequired = true, Name=@"hu_count", DataFormat = DataFormat.TwosComplement)]
            public int hu_count { get { return _hu_count; } set { _hu_count = value; } }
            /// <summary>
            /// board_cards is a get-only unpacked int list, empty when not sent.
            /// </summary>
            private readonly List<int> _board_cards = new List<int>();
            [ProtoMember(2, Name=@"board_cards", DataFormat = DataFormat.TwosComplement)]
            public List<int> board_cards { get { return _board_cards; } }
            /// <summary>
            /// mydata and girldata share the HeadsUpResultNtf.PlayerData type and are separately
            /// optional.
            /// </summary>
            private HeadsUpResultNtf.PlayerData _mydata;
            [ProtoMember(3, IsRequired = false, Name=@"mydata", DataFormat = DataFormat.Default)]
            public HeadsUpResultNtf.PlayerData mydata { get { return _mydata; } set { _mydata = value; } }
            private HeadsUpResultNtf.PlayerData _girldata;
            [ProtoMember(4, IsRequired = false, Name=@"girldata", DataFormat = DataFormat.Default)]
            public HeadsUpResultNtf.PlayerData girldata { get { return _girldata; } set { _girldata = value; } }
            private HeadsUpResultNtf.WinData _windata;
            [ProtoMember(5, IsRequired = false, Name=@"windata", DataFormat = DataFormat.Default)]
            public HeadsUpResultNtf.WinData windata { get { return _windata; } set { _windata = value; } }
            private HeadsUpResultNtf.LossData _lossdata;
            [ProtoMember(6, IsRequired = false, Name=@"lossdata", DataFormat = DataFormat.Default)]
            public HeadsUpResultNtf.LossData lossdata { get { return _lossdata; } set { _lossdata = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// HeadsUpResultNtf.PlayerData holds handcards at tag 1, handtype at tag 2 and leftcoins at
        /// tag 3. It is not the same class as GameResultNtf.PlayerData.
        /// </summary>
        [Serializable, ProtoContract(Name=@"PlayerData")]
        public class PlayerData : IExtensible
        {
            private readonly List<int> _handcards = new List<int>();
            [ProtoMember(1, Name=@"handcards", DataFormat = DataFormat.TwosComplement)]
            public List<int> handcards { get { return _handcards; } }
            private HandType _handtype;
            [ProtoMember(2, IsRequired = true, Name=@"handtype", DataFormat = DataFormat.TwosComplement)]
            public HandType handtype { get { return _handtype; } set { _handtype = value; } }
            /// <summary>
            /// leftcoins is a required long, written even when 0.
            /// </summary>
            private long _leftcoins;
            [ProtoMember(3, IsRequired = true, Name=@"leftcoins", DataFormat = DataFormat.TwosComplement)]
            public long leftcoins { get { return _leftcoins; } set { _leftcoins = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// WinData holds coins at tag 1, whereas LossData below holds coins at tag 2 behind
        /// headsup_times. The same name has a different tag in each class.
        /// </summary>
        [Serializable, ProtoContract(Name=@"WinData")]
        public class WinData : IExtensible
        {
            private long _coins;
            [ProtoMember(1, IsRequired = true, Name=@"coins", DataFormat = DataFormat.TwosComplement)]
            public long coins { get { return _coins; } set { _coins = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        [Serializable, ProtoContract(Name=@"LossData")]
        public class LossData : IExtensible
        {
            /// <summary>
            /// headsup_times is an int counter carried with the loss coins. Nothing here ties it to
            /// max_hu_count.
            /// </summary>
            private int _headsup_times;
            [ProtoMember(1, IsRequired = true, Name=@"headsup_times", DataFormat = DataFormat.TwosComplement)]
            public int headsup_times { get { return _headsup_times; } set { _headsup_times = value; } }
            private long _coins;
            [ProtoMember(2, IsRequired = true, Name=@"coins", DataFormat = DataFormat.TwosComplement)]
            public long coins { get { return _coins; } set { _coins = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// NotifyHandTypeNtf names one seat, its handtype and the typecards list. Each notice carries a
    /// single seat.
    /// </summary>
    [Serializable, ProtoContract(Name=@"NotifyHandTypeNtf")]
    public class NotifyHandTypeNtf : IExtensible
    {
        private int _seat;
        [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private HandType _handtype;
        [ProtoMember(2, IsRequired = true, Name=@"handtype", DataFormat = DataFormat.TwosComplement)]
        public HandType handtype { get { return _handtype; } set { _handtype = value; } }
        private readonly List<int> _typecards = new List<int>();
        [ProtoMember(3, Name=@"typecards", DataFormat = DataFormat.TwosComplement)]
        public List<int> typecards { get { return _typecards; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// PlayerActionErr holds one int result with no named codes in this class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerActionErr")]
    public class PlayerActionErr : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// PlayerActionNtf links a requestid to one seat's action. It carries the actiontype, the chips
    /// of that action and the seat's lefttotalchips, all required and so always present.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerActionNtf")]
    public class PlayerActionNtf : IExtensible
    {
        private int _requestid;
        [ProtoMember(1, IsRequired = true, Name=@"requestid", DataFormat = DataFormat.TwosComplement)]
        public int requestid { get { return _requestid; } set { _requestid = value; } }
        private int _seat;
        [ProtoMember(2, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private PlayerActionType _actiontype;
        [ProtoMember(3, IsRequired = true, Name=@"actiontype", DataFormat = DataFormat.TwosComplement)]
        public PlayerActionType actiontype { get { return _actiontype; } set { _actiontype = value; } }
        /// <summary>
        /// chips and lefttotalchips are separate longs. This class does not derive either one from
        /// the other.
        /// </summary>
        private long _chips;
        [ProtoMember(4, IsRequired = true, Name=@"chips", DataFormat = DataFormat.TwosComplement)]
        public long chips { get { return _chips; } set { _chips = value; } }
        private long _lefttotalchips;
        [ProtoMember(5, IsRequired = true, Name=@"lefttotalchips", DataFormat = DataFormat.TwosComplement)]
        public long lefttotalchips { get { return _lefttotalchips; } set { _lefttotalchips = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// PlayerRankResultNtf holds three lists. ntfuser and loseuser are both lists of
    /// PlayerRankInfo, and gaminguserseat is a list of plain seat ints. Each is get-only, unpacked,
    /// and empty when not sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerRankResultNtf")]
    public class PlayerRankResultNtf : IExtensible
    {
        private readonly List<PlayerRankResultNtf.PlayerRankInfo> _ntfuser = new List<PlayerRankResultNtf.PlayerRankInfo>();
        [ProtoMember(1, Name=@"ntfuser", DataFormat = DataFormat.Default)]
        public List<PlayerRankResultNtf.PlayerRankInfo> ntfuser { get { return _ntfuser; } }
        private readonly List<PlayerRankResultNtf.PlayerRankInfo> _loseuser = new List<PlayerRankResultNtf.PlayerRankInfo>();
        [ProtoMember(2, Name=@"loseuser", DataFormat = DataFormat.Default)]
        public List<PlayerRankResultNtf.PlayerRankInfo> loseuser { get { return _loseuser; } }
        /// <summary>
        /// gaminguserseat holds bare seat numbers, without the rank and award fields of the other
        /// two lists.
        /// </summary>
        private readonly List<int> _gaminguserseat = new List<int>();
        [ProtoMember(3, Name=@"gaminguserseat", DataFormat = DataFormat.TwosComplement)]
        public List<int> gaminguserseat { get { return _gaminguserseat; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// PlayerRankInfo has seat, rank, awardcoin (long) and awardpoint (int). All are required,
        /// so a listed player always carries all four numbers.
        /// </summary>
        [Serializable, ProtoContract(Name=@"PlayerRankInfo")]
        public class PlayerRankInfo : IExtensible
        {
            private int _seat;
            [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
            public int seat { get { return _seat; } set { _seat = value; } }
            private int _rank;
            [ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
            public int rank { get { return _rank; } set { _rank = value; } }
            private long _awardcoin;
            [ProtoMember(3, IsRequired = true, Name=@"awardcoin", DataFormat = DataFormat.TwosComplement)]
            public long awardcoin { get { return _awardcoin; } set { _awardcoin = value; } }
            private int _awardpoint;
            [ProtoMember(4, IsRequired = true, Name=@"awardpoint", DataFormat = DataFormat.TwosComplement)]
            public int awardpoint { get { return _awardpoint; } set { _awardpoint = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// PresentChipErr mirrors PlayerActionErr and EmotionErr, with one int result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PresentChipErr")]
    public class PresentChipErr : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// PresentChipNtf names source and destination by seat and the amount as a long chip.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PresentChipNtf")]
    public class PresentChipNtf : IExtensible
    {
        private int _srcseat;
        [ProtoMember(1, IsRequired = true, Name=@"srcseat", DataFormat = DataFormat.TwosComplement)]
        public int srcseat { get { return _srcseat; } set { _srcseat = value; } }
        private int _destseat;
        [ProtoMember(2, IsRequired = true, Name=@"destseat", DataFormat = DataFormat.TwosComplement)]
        public int destseat { get { return _destseat; } set { _destseat = value; } }
        private long _chip;
        [ProtoMember(3, IsRequired = true, Name=@"chip", DataFormat = DataFormat.TwosComplement)]
        public long chip { get { return _chip; } set { _chip = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// PresentChipReq carries only a displayname. It has no seat and no amount, unlike
    /// PresentChipNtf.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PresentChipReq")]
    public class PresentChipReq : IExtensible
    {
        private string _displayname = "";
        [ProtoMember(1, IsRequired = true, Name=@"displayname", DataFormat = DataFormat.Default)]
        public string displayname { get { return _displayname; } set { _displayname = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// QueryHeadsUpInfoAck returns result and max_hu_count always. normal and sng are optional
    /// blocks that are null when not sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryHeadsUpInfoAck")]
    public class QueryHeadsUpInfoAck : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private int _max_hu_count;
        [ProtoMember(2, IsRequired = true, Name=@"max_hu_count", DataFormat = DataFormat.TwosComplement)]
        public int max_hu_count { get { return _max_hu_count; } set { _max_hu_count = value; } }
        /// <summary>
        /// normal and sng are independent optional fields. Nothing here requires one to be set, or
        /// forbids both.
        /// </summary>
        private QueryHeadsUpInfoAck.NormalData _normal;
        [ProtoMember(3, IsRequired = false, Name=@"normal", DataFormat = DataFormat.Default)]
        public QueryHeadsUpInfoAck.NormalData normal { get { return _normal; } set { _normal = value; } }
        private QueryHeadsUpInfoAck.SngData _sng;
        [ProtoMember(4, IsRequired = false, Name=@"sng", DataFormat = DataFormat.Default)]
        public QueryHeadsUpInfoAck.SngData sng { get { return _sng; } set { _sng = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// NormalData holds a hu_count and a long coins, both required.
        /// </summary>
        [Serializable, ProtoContract(Name=@"NormalData")]
        public class NormalData : IExtensible
        {
            private int _hu_count;
            [ProtoMember(1, IsRequired = true, Name=@"hu_count", DataFormat = DataFormat.TwosComplement)]
            public int hu_count { get { return _hu_count; } set { _hu_count = value; } }
            private long _coins;
            [ProtoMember(2, IsRequired = true, Name=@"coins", DataFormat = DataFormat.TwosComplement)]
            public long coins { get { return _coins; } set { _coins = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// SngData adds girl_id, hu_count, the all_video_unlocked flag and a list of ranks. The
        /// ranks list is get-only and empty when not sent.
        /// </summary>
        [Serializable, ProtoContract(Name=@"SngData")]
        public class SngData : IExtensible
        {
            private int _girl_id;
            [ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
            public int girl_id { get { return _girl_id; } set { _girl_id = value; } }
            private int _hu_count;
            [ProtoMember(2, IsRequired = true, Name=@"hu_count", DataFormat = DataFormat.TwosComplement)]
            public int hu_count { get { return _hu_count; } set { _hu_count = value; } }
            private bool _all_video_unlocked;
            [ProtoMember(3, IsRequired = true, Name=@"all_video_unlocked", DataFormat = DataFormat.Default)]
            public bool all_video_unlocked { get { return _all_video_unlocked; } set { _all_video_unlocked = value; } }
            /// <summary>
            /// ranks is typed QueryHeadsUpInfoAck.RankData, because RankData is declared on the
            /// outer class and not inside SngData.
            /// </summary>
            private readonly List<QueryHeadsUpInfoAck.RankData> _ranks = new List<QueryHeadsUpInfoAck.RankData>();
            [ProtoMember(4, Name=@"ranks", DataFormat = DataFormat.Default)]
            public List<QueryHeadsUpInfoAck.RankData> ranks { get { return _ranks; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        /// <summary>
        /// RankData pairs an int rank with a long coins at tags 1 and 2.
        /// </summary>
        [Serializable, ProtoContract(Name=@"RankData")]
        public class RankData : IExtensible
        {
            private int _rank;
            [ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
            public int rank { get { return _rank; } set { _rank = value; } }
            private long _coins;
            [ProtoMember(2, IsRequired = true, Name=@"coins", DataFormat = DataFormat.TwosComplement)]
            public long coins { get { return _coins; } set { _coins = value; } }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
    /// <summary>
    /// QueryHeadsUpInfoReq has no fields and encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"QueryHeadsUpInfoReq")]
    public class QueryHeadsUpInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ReHeadsUpReq sends a single int mode. No named values are declared for it here.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReHeadsUpReq")]
    public class ReHeadsUpReq : IExtensible
    {
        private int _mode;
        [ProtoMember(1, IsRequired = true, Name=@"mode", DataFormat = DataFormat.TwosComplement)]
        public int mode { get { return _mode; } set { _mode = value; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ShowHandCardsNtf names one seat and its cards. cards is a get-only unpacked list that is
    /// empty when not sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ShowHandCardsNtf")]
    public class ShowHandCardsNtf : IExtensible
    {
        private int _seat;
        [ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = DataFormat.TwosComplement)]
        public int seat { get { return _seat; } set { _seat = value; } }
        private readonly List<int> _cards = new List<int>();
        [ProtoMember(2, Name=@"cards", DataFormat = DataFormat.TwosComplement)]
        public List<int> cards { get { return _cards; } }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// ShowHandCardsReq has no fields. The bytes carry no seat or cards.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ShowHandCardsReq")]
    public class ShowHandCardsReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// SNGGameEndNtf is field-less as well. Any data that arrives for it is kept only in
    /// extensionObject.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SNGGameEndNtf")]
    public class SNGGameEndNtf : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
