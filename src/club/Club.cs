/*
 * Protobuf-net message contracts for club list paging, search, creation, join applications,
 * reading the player's own club and signing in. Each class is mapped to a message by its
 * ProtoContract name, and each property is mapped to a field by its ProtoMember tag, so changing a
 * tag number breaks the wire format while renaming a property does not. The acknowledgement
 * classes carry their outcome as a plain int, and the matching nested Result enum gives names to
 * its values. Every class also keeps an extension object, which stores fields it does not declare
 * so they are not lost on re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace club {
    /// <summary>
    /// Page of clubs returned for a list request. Tags run 1, 2, 3, 5, 6 and no member uses tag 4,
    /// so any tag 4 data that arrives is kept only in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetClubListAck")]
    public class GetClubListAck : IExtensible
    {
		
				/// <summary>
				/// 当前请求返回的俱乐部结果
				/// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Stored as an int rather than as Result, so an unlisted code still decodes, and callers
        /// cast it to GetClubListAck.Result to compare. Because the field is required, zero (OK) is
        /// still written. TwosComplement means a negative value is sent as a ten-byte varint.
        /// </summary>
        private int _result;
				/// <summary>
				/// 当前请求的列表中，第1个俱乐部的位置
				/// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"beginpos", DataFormat = DataFormat.TwosComplement)]
        public int beginpos {
            get { return _beginpos; }
            set { _beginpos = value; }
        }
        private int _beginpos;
				/// <summary>
				/// 客户端请求1次时，返回的总俱乐部个数
				/// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"totalclub", DataFormat = DataFormat.TwosComplement)]
        public int totalclub {
            get { return _totalclub; }
            set { _totalclub = value; }
        }
        private int _totalclub;

        /// <summary>
        /// Readonly, so the list is never null and has no setter. During deserialization
        /// protobuf-net adds decoded items to this existing instance instead of replacing it.
        /// </summary>
        private readonly List<ClubData> _clubs = new List<ClubData>();
        /// <summary>
        /// Repeated field with no IsRequired. An empty list writes nothing, and a message without
        /// tag 5 leaves the list empty rather than null.
        /// </summary>
        [ProtoMember(5, Name=@"clubs", DataFormat = DataFormat.Default)]
        public List<ClubData> clubs
        {
            get { return _clubs; }
        }
        		
        /// <summary>
        /// Same get-only pattern as clubs. Each entry pairs a club id with a flag.
        /// </summary>
        private readonly List<UserClub> _userclubs = new List<UserClub>();
				/// <summary>
				/// 客户端已经将公会加入申请列表的公会，公会ID + Flag
				/// </summary>
        [ProtoMember(6, Name=@"userclubs", DataFormat = DataFormat.Default)]
        public List<UserClub> userclubs
        {
            get { return _userclubs; }
        }
        
            /// <summary>
            /// Small nested message that is serialized as a length-prefixed entry of the userclubs
            /// list.
            /// </summary>
            [Serializable, ProtoContract(Name=@"UserClub")]
            public class UserClub : IExtensible
            {
            		
                [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
                public int clubid {
                    get { return _clubid; }
                    set { _clubid = value; }
                }
                private int _clubid;

                /// <summary>
                /// Because this bool is required, false is written as well, so a receiver can tell
                /// false apart from a missing field.
                /// </summary>
                [ProtoMember(2, IsRequired = true, Name=@"apply", DataFormat = DataFormat.Default)]
                public bool apply {
                    get { return _apply; }
                    set { _apply = value; }
                }
                private bool _apply;

                /// <summary>
                /// Created lazily and holds only unknown fields. It stays null until something asks
                /// for it with createIfMissing set.
                /// </summary>
                private IExtension extensionObject;

                /// <summary>
                /// Explicit interface implementation, so it is reached only through IExtensible.
                /// The shared helper creates the store when asked and otherwise returns whatever is
                /// there, which may be null.
                /// </summary>
                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
                  
			/// <summary>
			/// Names for the values of the int result field. Values 2 and 3 relate to the paging
			/// inputs that beginpos and totalclub report.
			/// </summary>
			[ProtoContract(Name=@"Result")]
			public enum Result
			{
							
				[ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
						
				[ProtoEnum(Name=@"FAILED", Value=1)]
				FAILED = 1,
						
				[ProtoEnum(Name=@"INVALID_BEGINPOS", Value=2)]
				INVALID_BEGINPOS = 2,
						
				[ProtoEnum(Name=@"INVALID_COUNT", Value=3)]
				INVALID_COUNT = 3
			}
			
        private IExtension extensionObject;

        /// <summary>
        /// Called by the serializer to keep unread fields, and used the same way in every class
        /// here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				
    /// <summary>
    /// Search request whose only field is the text to match.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SearchClubReq")]
    public class SearchClubReq : IExtensible
    {
		
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        private string _name;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				
    /// <summary>
    /// Search reply. It repeats the name that was searched, and the matches arrive through the
    /// get-only clubs list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SearchClubAck")]
    public class SearchClubAck : IExtensible
    {
		
				/// <summary>
				/// 返回公会列表结果
				/// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Compare after casting to SearchClubAck.Result, which defines only OK and FAILED.
        /// </summary>
        private int _result;

        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        private string _name;

        /// <summary>
        /// Same readonly-list rule as in GetClubListAck, but under tag 3 here.
        /// </summary>
        private readonly List<ClubData> _clubs = new List<ClubData>();
        [ProtoMember(3, Name=@"clubs", DataFormat = DataFormat.Default)]
        public List<ClubData> clubs
        {
            get { return _clubs; }
        }
        			
			/// <summary>
			/// This enum is separate from GetClubListAck.Result. The values match only for OK and
			/// FAILED, so each ack must be cast to its own nested enum.
			/// </summary>
			[ProtoContract(Name=@"Result")]
			public enum Result
			{
							
				[ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
						
				[ProtoEnum(Name=@"FAILED", Value=1)]
				FAILED = 1
			}
			
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				/// <summary>
				/// 创建俱乐部
				/// </summary>
    [Serializable, ProtoContract(Name=@"CreateClubReq")]
    public class CreateClubReq : IExtensible
    {
		
				/// <summary>
				/// 俱乐部名称
				/// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"clubname", DataFormat = DataFormat.Default)]
        public string clubname {
            get { return _clubname; }
            set { _clubname = value; }
        }
        private string _clubname;
				/// <summary>
				/// 0 自定义 非0：使用俱乐部管理员中的物品
				/// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"clubimage", DataFormat = DataFormat.TwosComplement)]
        public int clubimage {
            get { return _clubimage; }
            set { _clubimage = value; }
        }
        private int _clubimage;
				/// <summary>
				/// 自定义图片私有数据,clubimage为0时必须提供，且没有任何字段内容，表示需要自定义
				/// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"customimage", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CustomImage customimage {
            // Optional field with a null default. A null value is not written, and a decoded
            // message without tag 3 leaves it null, which fits the nonzero clubimage case where no
            // custom image is sent.
            get { return _customimage; }
            set { _customimage = value; }
        }
        private CustomImage _customimage;
        
            /// <summary>
            /// Has no fields of its own, so its encoding is empty. Only its presence under tag 3
            /// carries meaning, plus any unknown fields that land in its extension object.
            /// </summary>
            [Serializable, ProtoContract(Name=@"CustomImage")]
            public class CustomImage : IExtensible
            {
            
                private IExtension extensionObject;

                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				
    /// <summary>
    /// Reply to CreateClubReq, with a result code and possibly the created club.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CreateClubAck")]
    public class CreateClubAck : IExtensible
    {
		
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set { _result = value; }
        }
        private int _result;

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"club", DataFormat = DataFormat.Default)]
        public ClubData club {
            // Optional, so null is skipped when writing and stays null when tag 2 is absent.
            // Readers need to check for null before using it.
            get { return _club; }
            set { _club = value; }
        }
        private ClubData _club;
			
			/// <summary>
			/// Codes 2 to 6 are the named create failures. FAILED covers every other case, and
			/// ALREADY_IN_CLUB uses 6 here just as in ApplyJoinClubAck.Result.
			/// </summary>
			[ProtoContract(Name=@"Result")]
			public enum Result
			{
							
				[ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
						
				[ProtoEnum(Name=@"FAILED", Value=1)]
				FAILED = 1,
						
				[ProtoEnum(Name=@"DUPLICATE_NAME", Value=2)]
				DUPLICATE_NAME = 2,
						
				[ProtoEnum(Name=@"INVALID_NAME", Value=3)]
				INVALID_NAME = 3,
						
				[ProtoEnum(Name=@"NO_ITEM", Value=4)]
				NO_ITEM = 4,
						
				[ProtoEnum(Name=@"TOO_MANY_CLUB", Value=5)]
				TOO_MANY_CLUB = 5,
						
				[ProtoEnum(Name=@"ALREADY_IN_CLUB", Value=6)]
				ALREADY_IN_CLUB = 6
			}
			
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				/// <summary>
				/// 加入俱乐部
				/// </summary>
    [Serializable, ProtoContract(Name=@"ApplyJoinClubReq")]
    public class ApplyJoinClubReq : IExtensible
    {
		
				/// <summary>
				/// 俱乐部ID
				/// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"clubid", DataFormat = DataFormat.TwosComplement)]
        public int clubid {
            get { return _clubid; }
            set { _clubid = value; }
        }
        private int _clubid;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				
    /// <summary>
    /// Reply to ApplyJoinClubReq, which carries only a result code.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ApplyJoinClubAck")]
    public class ApplyJoinClubAck : IExtensible
    {
		
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set { _result = value; }
        }
        private int _result;
			
			/// <summary>
			/// Apply-specific codes for ApplyJoinClubAck.result. Several of them share names with
			/// values in other Result enums here, but each is a separate type.
			/// </summary>
			[ProtoContract(Name=@"Result")]
			public enum Result
			{
							
				[ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
						
				[ProtoEnum(Name=@"FAILED", Value=1)]
				FAILED = 1,
						
				[ProtoEnum(Name=@"ALREADY_APPLY_TODAY", Value=2)]
				ALREADY_APPLY_TODAY = 2,
						
				[ProtoEnum(Name=@"CANNOT_APPLY_TODAY", Value=3)]
				CANNOT_APPLY_TODAY = 3,
						
				[ProtoEnum(Name=@"CLUB_NOT_EXIST", Value=4)]
				CLUB_NOT_EXIST = 4,
						
				[ProtoEnum(Name=@"CLUB_IS_FULL", Value=5)]
				CLUB_IS_FULL = 5,
						
				[ProtoEnum(Name=@"ALREADY_IN_CLUB", Value=6)]
				ALREADY_IN_CLUB = 6
			}
			
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				/// <summary>
				/// 获取我的俱乐部信息
				/// </summary>
    [Serializable, ProtoContract(Name=@"GetMyClubReq")]
    public class GetMyClubReq : IExtensible
    {
		
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				
    /// <summary>
    /// Reply to GetMyClubReq. Its result can be NOT_IN_CLUB, and it carries a MyClubData.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetMyClubAck")]
    public class GetMyClubAck : IExtensible
    {
		
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set { _result = value; }
        }
        private int _result;

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"club", DataFormat = DataFormat.Default)]
        public MyClubData club {
            // Optional wrapper. Null is omitted on write and stays null when tag 2 is missing.
            get { return _club; }
            set { _club = value; }
        }
        private MyClubData _club;
			
            /// <summary>
            /// Groups the club-level ClubData with common.UserInfo.ClubData. The two types share a
            /// simple name, so the second one is written fully qualified to keep them apart, and
            /// both are required.
            /// </summary>
            [Serializable, ProtoContract(Name=@"MyClubData")]
            public class MyClubData : IExtensible
            {
				
                [ProtoMember(1, IsRequired = true, Name=@"club", DataFormat = DataFormat.Default)]
                public ClubData club {
                    get { return _club; }
                    set { _club = value; }
                }
                private ClubData _club;

                [ProtoMember(2, IsRequired = true, Name=@"userclub", DataFormat = DataFormat.Default)]
                public common.UserInfo.ClubData userclub {
                    get { return _userclub; }
                    set { _userclub = value; }
                }
                private common.UserInfo.ClubData _userclub;

                /// <summary>
                /// Required bool, so false is also sent.
                /// </summary>
                [ProtoMember(3, IsRequired = true, Name=@"alreadysigntoday", DataFormat = DataFormat.Default)]
                public bool alreadysigntoday {
                    get { return _alreadysigntoday; }
                    set { _alreadysigntoday = value; }
                }
                private bool _alreadysigntoday;

                private IExtension extensionObject;

                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
                  
			/// <summary>
			/// NOT_IN_CLUB is value 2 here. The same number means DUPLICATE_NAME in
			/// CreateClubAck.Result, so the code must always be read against this enum.
			/// </summary>
			[ProtoContract(Name=@"Result")]
			public enum Result
			{
							
				[ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
						
				[ProtoEnum(Name=@"FAILED", Value=1)]
				FAILED = 1,
						
				[ProtoEnum(Name=@"NOT_IN_CLUB", Value=2)]
				NOT_IN_CLUB = 2
			}
			
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
				/// <summary>
				/// 俱乐部签到
				/// </summary>
    [Serializable, ProtoContract(Name=@"ClubSignReq")]
    public class ClubSignReq : IExtensible
    {
		
        /// <summary>
        /// Holds only unknown fields for this empty message.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
