/*
 * Declares the protobuf-net message contracts for the lobby. Each class maps its properties to
 * fixed wire tags through ProtoMember attributes, so the tag numbers, not the property names, are
 * what the other side relies on. Types named Req are filled in and serialized. Types named Ack
 * carry an int result code, checked against their nested Result enum, followed by any payload.
 * Nested classes describe repeated rows such as a task, an item status or a rank entry, and are
 * read as length-prefixed sub-messages inside their parent. Task ids appear in the task rows, in
 * the award request and reply, and in the completion notice, and every type keeps an extension
 * object so that undeclared tags survive a read followed by a re-write.
 */
namespace lobby {
    
    
    /// <summary>
    /// A required result code and a required task category come first, then zero or more Task rows.
    /// An empty tasks list is a valid decoded state, so result is what tells a failure or NO_TASK
    /// apart from a successful empty answer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryTaskInfoAck")]
    public class QueryTaskInfoAck : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// These are the codes that the int result field is compared against. Because result is a
        /// plain int, compare with a cast such as (int)Result.NO_TASK, which is 2. Numbers not
        /// listed here still decode without error, since the field itself is not an enum.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NO_TASK", Value=2)]
            NO_TASK = 2,
        }
        
        private int _result;
        private TaskType _type;
        /// <summary>
        /// The list is readonly and created up front, so tasks is never null. protobuf-net adds
        /// decoded Task entries to this existing list through the getter, which is why the property
        /// needs no setter. Decoding into an instance that already holds rows appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lobby.QueryTaskInfoAck.Task> _tasks = new global::System.Collections.Generic.List<lobby.QueryTaskInfoAck.Task>();
        /// <summary>
        /// Starts null. The extension helper below creates it lazily to hold wire data for tags
        /// this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is written even when it is 0 (OK) because IsRequired is set. TwosComplement is
        /// plain varint encoding, so a negative code would take ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }
        
        /// <summary>
        /// Tag 2 carries the TaskType enum as a varint of its underlying number. Only that number
        /// crosses the wire, so both sides must agree on the enum's numeric values, not just its
        /// names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public TaskType type {
            get { return this._type; }
            set { this._type = value; }
        }
        
        /// <summary>
        /// Tag 3 repeats once per Task, each written as a length-prefixed nested message. When the
        /// list is empty the tag is absent from the payload altogether.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"tasks", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lobby.QueryTaskInfoAck.Task> tasks {
            get { return this._tasks; }
        }
        
        /// <summary>
        /// This explicit IExtensible implementation is what protobuf-net calls. With
        /// createIfMissing true the helper allocates the store into extensionObject through the ref
        /// argument. With false it returns null when nothing unknown was read, so a plain message
        /// carries no extra object.
        /// </summary>
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        /// <summary>
        /// One task row inside the ack. Its four scalar fields are all required, so every row on
        /// the wire carries taskid, goal, progress and hastakeaward, even when they are 0 or false.
        /// Any TaskAward entries follow after them.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Task")]
        public class Task : global::ProtoBuf.IExtensible {
            
            private int _taskid;
            private int _goal;
            private int _progress;
            private bool _hastakeaward;
            private readonly global::System.Collections.Generic.List<lobby.TaskAward> _awards = new global::System.Collections.Generic.List<lobby.TaskAward>();
            private global::ProtoBuf.IExtension extensionObject;
            
            /// <summary>
            /// Tag 1 holds the task id. It is an int of the same name and type as the taskid in
            /// TakeTaskAwardReq and TakeTaskAwardAck and the ids in TaskCompletedNtf.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"taskid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int taskid {
                get { return this._taskid; }
                set { this._taskid = value; }
            }
            
            [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"goal", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int goal {
                get { return this._goal; }
                set { this._goal = value; }
            }
            
            /// <summary>
            /// Tag 3. goal and progress are independent required ints. Nothing in this class
            /// relates or bounds one against the other.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"progress", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int progress {
                get { return this._progress; }
                set { this._progress = value; }
            }
            
            /// <summary>
            /// Tag 4. A bool with DataFormat.Default is encoded as a varint 0 or 1, and since it is
            /// required it is written even when false.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"hastakeaward", DataFormat=global::ProtoBuf.DataFormat.Default)]
            public bool hastakeaward {
                get { return this._hastakeaward; }
                set { this._hastakeaward = value; }
            }
            
            /// <summary>
            /// Tag 5 is a nested-message list of the shared TaskAward type, which
            /// TakeTaskAwardAck.awards also uses. Like the other get-only lists here, it is never
            /// null and is appended to during decode.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, Name=@"awards", DataFormat=global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<lobby.TaskAward> awards {
                get { return this._awards; }
            }
            
            global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
    }
    
    /// <summary>
    /// This request has a single field. Set taskid before serializing: as a required tag it is
    /// always written, so an untouched instance sends 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TakeTaskAwardReq")]
    public class TakeTaskAwardReq : global::ProtoBuf.IExtensible {
        
        private int _taskid;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is a required varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"taskid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskid {
            get { return this._taskid; }
            set { this._taskid = value; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries the taskid alongside the result code and a list of TaskAward entries. The list
    /// decodes as empty whenever tag 3 is absent from the reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TakeTaskAwardAck")]
    public class TakeTaskAwardAck : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Codes 3 and 4 separate an unfinished task from one whose award was already taken, and
        /// both are distinct from the generic FAILED (1). Compare them against the int result field
        /// with a cast, for example (int)Result.AWARD_HAS_TAKED, which is 4.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INVALID_TASK_ID", Value=2)]
            INVALID_TASK_ID = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"TASK_NOT_COMPLETED", Value=3)]
            TASK_NOT_COMPLETED = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"AWARD_HAS_TAKED", Value=4)]
            AWARD_HAS_TAKED = 4,
        }
        
        private int _result;
        private int _taskid;
        private readonly global::System.Collections.Generic.List<lobby.TaskAward> _awards = new global::System.Collections.Generic.List<lobby.TaskAward>();
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is required, so OK (0) is still written explicitly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }
        
        /// <summary>
        /// Tag 2 is required, so a reply always carries a taskid next to its result, even when that
        /// result is a failure code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"taskid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskid {
            get { return this._taskid; }
            set { this._taskid = value; }
        }
        
        /// <summary>
        /// Tag 3 holds nested TaskAward messages. It is a get-only readonly list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"awards", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lobby.TaskAward> awards {
            get { return this._awards; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// A notice carrying only a list of int task ids, with no result field. An instance with no ids
    /// and no extension data serializes to an empty payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskCompletedNtf")]
    public class TaskCompletedNtf : global::ProtoBuf.IExtensible {
        
        private readonly global::System.Collections.Generic.List<int> _tasks = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 repeats as separate varints, one tag per id, because IsPacked is not set. A reader
        /// sees the ids in the order they were added.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"tasks", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> tasks {
            get { return this._tasks; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Asks about several items at once: each int in items becomes one repeated tag 1 entry.
    /// CheckUserBuyItemAck answers with BuyItemStatus rows that each carry an itemid, so results
    /// can be matched by id rather than by position.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckUserBuyItemReq")]
    public class CheckUserBuyItemReq : global::ProtoBuf.IExtensible {
        
        private readonly global::System.Collections.Generic.List<int> _items = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// The list is readonly and never null. Add item ids to it rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> items {
            get { return this._items; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// There is no overall result code in this reply. The whole outcome lives per item in
    /// BuyItemStatus.state.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckUserBuyItemAck")]
    public class CheckUserBuyItemAck : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Unlike the Result enums elsewhere in this namespace, this enum is the declared type of a
        /// field, so BuyItemStatus.state holds it directly. NORMAL is 0, which is also the state of
        /// a freshly constructed BuyItemStatus.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"State")]
        public enum State {
            
            [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=0)]
            NORMAL = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"OWNER_FOREVER", Value=1)]
            OWNER_FOREVER = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"OWNER", Value=2)]
            OWNER = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOT_SELL", Value=3)]
            NOT_SELL = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOT_SAME_FLAG", Value=4)]
            NOT_SAME_FLAG = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"BUYABLE", Value=0)] BUYABLE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"UNOWNER", Value=0)] UNOWNER = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"OPENTIME", Value=0)] OPENTIME = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"NOHAVE", Value=0)] NOHAVE = 0,
        }
        
        /// <summary>
        /// Tag 1 in the ack holds one nested BuyItemStatus per entry. The list is empty when the
        /// reply carries no rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lobby.CheckUserBuyItemAck.BuyItemStatus> _items = new global::System.Collections.Generic.List<lobby.CheckUserBuyItemAck.BuyItemStatus>();
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lobby.CheckUserBuyItemAck.BuyItemStatus> items {
            get { return this._items; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        /// <summary>
        /// One per-item answer. Both tags are required, so a row always carries the item id and its
        /// state, even when the state is NORMAL (0).
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyItemStatus")]
        public class BuyItemStatus : global::ProtoBuf.IExtensible {
            
            private int _itemid;
            private lobby.CheckUserBuyItemAck.State _state;
            private global::ProtoBuf.IExtension extensionObject;
            
            [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"itemid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int itemid {
                get { return this._itemid; }
                set { this._itemid = value; }
            }
            
            /// <summary>
            /// Tag 2 encodes the State enum as the varint of its underlying int. For example, OWNER
            /// is written as 2 and NOT_SAME_FLAG as 4.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public lobby.CheckUserBuyItemAck.State state {
                get { return this._state; }
                set { this._state = value; }
            }
            
            global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
    }
    
    /// <summary>
    /// A request keyed by a display name. The name is optional on the wire and tracked with a null
    /// backing field, which keeps "not set" and "set to empty" as distinct states.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryUserInfoReq")]
    public class QueryUserInfoReq : global::ProtoBuf.IExtensible {
        
        private string _displayname;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is optional: it is written only when ShouldSerializedisplayname returns true, that
        /// is, when the backing field is not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"displayname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string displayname {
            // The null-coalescing getter means callers never get null back. It also means reading
            // it cannot tell an unset name from an empty one, which is what displaynameSpecified
            // is for.
            get { return this._displayname ?? ""; }
            set { this._displayname = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep this helper flag out of XML serialization and out of
        /// property grids. It is bookkeeping for the optional field, not message data.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool displaynameSpecified {
            get { return this._displayname != null; }
            // The setter changes the field only when the requested state differs from the current
            // one. With the field null, assigning true compares true == true and stores
            // this.displayname, which the getter turns into the empty string. With a name held,
            // assigning false compares false == false and clears the field to null. Assigning true
            // while a name is held leaves the name untouched.
            set { if (value == (this._displayname == null)) this._displayname = value ? this.displayname : null; }
        }
        /// <summary>
        /// protobuf-net finds these private methods by the ShouldSerialize&lt;Name&gt; and
        /// Reset&lt;Name&gt; naming pattern. Renaming the property without renaming them breaks
        /// that link.
        /// </summary>
        private bool ShouldSerializedisplayname() { return this.displaynameSpecified; }
        /// <summary>
        /// Clears the field to null through the Specified setter, returning it to the state of a
        /// fresh instance.
        /// </summary>
        private void Resetdisplayname() { this.displaynameSpecified = false; }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Both result and displayname are required. playerinfo is an optional nested common.PlayerInfo
    /// that stays null when tag 3 is absent, so it has to be null-checked before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryUserInfoAck")]
    public class QueryUserInfoAck : global::ProtoBuf.IExtensible {
        
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"USER_NOT_EXIST", Value=2)]
            USER_NOT_EXIST = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)] SUCCESS = 0,
        }
        public static class ResultType { public const int Success = 0; }
        
        private int _result;
        private string _displayname;
        /// <summary>
        /// Explicitly null by default, matching the DefaultValue(null) on the property below.
        /// </summary>
        private common.PlayerInfo _playerinfo = null;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }
        
        /// <summary>
        /// Unlike the request's optional displayname, this one is required and has a plain getter.
        /// It returns null on an instance where it was never assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"displayname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string displayname {
            get { return this._displayname; }
            set { this._displayname = value; }
        }
        
        /// <summary>
        /// Tag 3 is a length-prefixed nested message. DefaultValue(null) marks null as its default,
        /// and a null reference is simply not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"playerinfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public common.PlayerInfo playerinfo {
            get { return this._playerinfo; }
            set { this._playerinfo = value; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// This type declares no fields, so a fresh instance serializes to zero bytes. Sending the
    /// message type is the entire content of the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppPauseReq")]
    public class AppPauseReq : global::ProtoBuf.IExtensible {
        
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries one required int, msgid. It is always written, as 0 if never set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppResumeReq")]
    public class AppResumeReq : global::ProtoBuf.IExtensible {
        
        private int _msgid;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"msgid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int msgid {
            get { return this._msgid; }
            set { this._msgid = value; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries only a result code. NOT_IN_GAME (2) is the one specific failure besides the generic
    /// FAILED (1).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppResumeAck")]
    public class AppResumeAck : global::ProtoBuf.IExtensible {
        
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NOT_IN_GAME", Value=2)]
            NOT_IN_GAME = 2,
        }
        
        private int _result;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is a required varint. Compare it against the nested Result values with a cast.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Requests part of a leaderboard. type, beginpos and count are the three required values, and
    /// the ack has matching rejection codes INVALID_TYPE, INVALID_BEGINPOS and INVALID_COUNT.
    /// girlid is optional and sent only when set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankListReq")]
    public class GetRankListReq : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Values start at 1, so no member is 0. Each last-week entry sits at its counterpart plus
        /// 100: EXP 1 pairs with LAST_WEEK_EXP 101 and MTT 5 with LAST_WEEK_MTT 105. SHOWGIRL (6)
        /// has no 106 entry.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type {
            
            [global::ProtoBuf.ProtoEnum(Name=@"EXP", Value=1)]
            EXP = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"COIN", Value=2)]
            COIN = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BUYDIAMOND", Value=3)]
            BUYDIAMOND = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SNG", Value=4)]
            SNG = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MTT", Value=5)]
            MTT = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SHOWGIRL", Value=6)]
            SHOWGIRL = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_WEEK_EXP", Value=101)]
            LAST_WEEK_EXP = 101,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_WEEK_COIN", Value=102)]
            LAST_WEEK_COIN = 102,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_WEEK_BUYDIAMOND", Value=103)]
            LAST_WEEK_BUYDIAMOND = 103,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_WEEK_SNG", Value=104)]
            LAST_WEEK_SNG = 104,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_WEEK_MTT", Value=105)]
            LAST_WEEK_MTT = 105,
        }
        
        /// <summary>
        /// Stored as a plain int rather than as the Type enum, so it is assigned with a cast such
        /// as (int)Type.COIN, which is 2.
        /// </summary>
        private int _type;
        private int _beginpos;
        private int _count;
        /// <summary>
        /// A nullable backing field. Null means girlid is absent, which is how optional tag 4 gets
        /// left out of the message.
        /// </summary>
        private int? _girlid;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"beginpos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int beginpos {
            get { return this._beginpos; }
            set { this._beginpos = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int count {
            get { return this._count; }
            set { this._count = value; }
        }
        
        /// <summary>
        /// Tag 4 is optional. The getter returns 0 when the field is unset, so a 0 read here may
        /// mean "not sent" or an explicit 0; girlidSpecified tells the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"girlid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int girlid {
            get { return this._girlid ?? default(int); }
            set { this._girlid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool girlidSpecified {
            get { return this._girlid != null; }
            // Same pattern as displaynameSpecified, with a nullable int. With _girlid null,
            // assigning true stores 0 from the getter, so tag 4 is then written with the value 0.
            set { if (value == (this._girlid == null)) this._girlid = value ? this.girlid : (int?)null; }
        }
        /// <summary>
        /// Found by protobuf-net through the naming convention, as with displayname. Tag 4 is
        /// written only while _girlid holds a value.
        /// </summary>
        private bool ShouldSerializegirlid() { return this.girlidSpecified; }
        private void Resetgirlid() { this.girlidSpecified = false; }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has its own required type and beginpos fields (tags 2 and 3) and totalitem (tag 4). It also
    /// carries one RankItem per returned row, plus optional myrank and girlid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankListAck")]
    public class GetRankListAck : global::ProtoBuf.IExtensible {
        
        [global::ProtoBuf.ProtoContract(Name=@"Result")]
        public enum Result {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
            OK = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=1)]
            FAILED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INVALID_TYPE", Value=2)]
            INVALID_TYPE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INVALID_BEGINPOS", Value=3)]
            INVALID_BEGINPOS = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"INVALID_COUNT", Value=4)]
            INVALID_COUNT = 4,
        }
        
        private int _result;
        private int _type;
        private int _beginpos;
        private int _totalitem;
        /// <summary>
        /// A readonly list that is never null. Rows decoded from repeated tag 5 are appended in
        /// wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lobby.GetRankListAck.RankItem> _items = new global::System.Collections.Generic.List<lobby.GetRankListAck.RankItem>();
        private lobby.GetRankListAck.MyRank _myrank = null;
        private int? _girlid;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result {
            get { return this._result; }
            set { this._result = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"beginpos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int beginpos {
            get { return this._beginpos; }
            set { this._beginpos = value; }
        }
        
        /// <summary>
        /// Tag 4 is a required int, independent of how many rows are in items. Nothing here ties
        /// the two values together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"totalitem", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalitem {
            get { return this._totalitem; }
            set { this._totalitem = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lobby.GetRankListAck.RankItem> items {
            get { return this._items; }
        }
        
        /// <summary>
        /// Optional nested MyRank. It stays null when the reply omits tag 6, so null-check it
        /// before reading rank or value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"myrank", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lobby.GetRankListAck.MyRank myrank {
            get { return this._myrank; }
            set { this._myrank = value; }
        }
        
        /// <summary>
        /// Tag 7 is an optional girlid using the same nullable-and-Specified pattern as the
        /// request, with a different tag number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"girlid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int girlid {
            get { return this._girlid ?? default(int); }
            set { this._girlid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool girlidSpecified {
            get { return this._girlid != null; }
            // The setter changes the field only when the requested state differs, exactly as in
            // GetRankListReq.girlidSpecified.
            set { if (value == (this._girlid == null)) this._girlid = value ? this.girlid : (int?)null; }
        }
        private bool ShouldSerializegirlid() { return this.girlidSpecified; }
        private void Resetgirlid() { this.girlidSpecified = false; }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        /// <summary>
        /// One leaderboard row. All seven fields are required, so each row is written with every
        /// field, even when a number is 0 or ismale is false.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankItem")]
        public class RankItem : global::ProtoBuf.IExtensible {
            
            private int _rank;
            private int _userid;
            /// <summary>
            /// A long where the surrounding fields are int, so values beyond the int range fit.
            /// TwosComplement keeps it a plain varint, from one to ten bytes depending on
            /// magnitude.
            /// </summary>
            private long _value;
            private int _level;
            private int _vip;
            private string _displayname;
            private bool _ismale;
            private global::ProtoBuf.IExtension extensionObject;
            
            [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank {
                get { return this._rank; }
                set { this._rank = value; }
            }
            
            [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"userid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int userid {
                get { return this._userid; }
                set { this._userid = value; }
            }
            
            [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public long value {
                get { return this._value; }
                set { this._value = value; }
            }
            
            [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int level {
                get { return this._level; }
                set { this._level = value; }
            }
            
            [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name=@"vip", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int vip {
                get { return this._vip; }
                set { this._vip = value; }
            }
            
            /// <summary>
            /// Tag 6 is a required string with a plain getter, so it is null on a row that never
            /// had it assigned.
            /// </summary>
            [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name=@"displayname", DataFormat=global::ProtoBuf.DataFormat.Default)]
            public string displayname {
                get { return this._displayname; }
                set { this._displayname = value; }
            }
            
            /// <summary>
            /// Tag 7 is a bool written as varint 0 or 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(7, IsRequired=true, Name=@"ismale", DataFormat=global::ProtoBuf.DataFormat.Default)]
            public bool ismale {
                get { return this._ismale; }
                set { this._ismale = value; }
            }
            
            global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
        
        /// <summary>
        /// Holds only rank and a long value, the same two quantities a RankItem carries in tags 1
        /// and 3, but numbered here as tags 1 and 2.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyRank")]
        public class MyRank : global::ProtoBuf.IExtensible {
            
            private int _rank;
            private long _value;
            private global::ProtoBuf.IExtension extensionObject;
            
            [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank {
                get { return this._rank; }
                set { this._rank = value; }
            }
            
            [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public long value {
                get { return this._value; }
                set { this._value = value; }
            }
            
            global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
    }
    
    /// <summary>
    /// Asks about one leaderboard entry. ranklisttype, pos and userid are required ints, and type
    /// selects one of the two Type members below. girlid is optional, as in the other rank
    /// messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankListUserInfoReq")]
    public class GetRankListUserInfoReq : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Starts at 1 like GetRankListReq.Type. A fresh instance's type field therefore holds 0,
        /// which matches no member, and because tag 4 is required that 0 is written unless type is
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type {
            
            [global::ProtoBuf.ProtoEnum(Name=@"USER_IMAGE", Value=1)]
            USER_IMAGE = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"USER_DATA", Value=2)]
            USER_DATA = 2,
        }
        
        /// <summary>
        /// ranklisttype is an int rather than an enum, the same type as GetRankListReq.type, whose
        /// nested enum names its values.
        /// </summary>
        private int _ranklisttype;
        private int _pos;
        private int _userid;
        private lobby.GetRankListUserInfoReq.Type _type;
        private int? _girlid;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"ranklisttype", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranklisttype {
            get { return this._ranklisttype; }
            set { this._ranklisttype = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"pos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos {
            get { return this._pos; }
            set { this._pos = value; }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name=@"userid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int userid {
            get { return this._userid; }
            set { this._userid = value; }
        }
        
        /// <summary>
        /// Tag 4 is the nested Type enum, encoded as the varint of its number: USER_IMAGE as 1,
        /// USER_DATA as 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public lobby.GetRankListUserInfoReq.Type type {
            get { return this._type; }
            set { this._type = value; }
        }
        
        /// <summary>
        /// Tag 5 is optional and returns 0 when unset. Use girlidSpecified to tell an absent value
        /// from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"girlid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int girlid {
            get { return this._girlid ?? default(int); }
            set { this._girlid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool girlidSpecified {
            get { return this._girlid != null; }
            // The setter changes the field only when the requested state differs, exactly as in
            // the other girlidSpecified setters.
            set { if (value == (this._girlid == null)) this._girlid = value ? this.girlid : (int?)null; }
        }
        /// <summary>
        /// Found by protobuf-net through the naming convention. Tag 5 is written only while _girlid
        /// holds a value.
        /// </summary>
        private bool ShouldSerializegirlid() { return this.girlidSpecified; }
        private void Resetgirlid() { this.girlidSpecified = false; }
        
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
