/*
 * Defines the protobuf-net wire contract for the lobby server's reply to a hostess-profile query:
 * a required integer result code followed by a repeated list of nested GirlData records.
 * protobuf-net reads and writes the public properties by their field numbers, so those numbers,
 * not the C# names, must match the server's schema. Both types keep unrecognised fields in an
 * extension object, so those fields survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lobby
{
	[Serializable, ProtoContract(Name=@"QueryShowGirlIDAck")]
	public class QueryShowGirlIDAck : IExtensible
	{
		public QueryShowGirlIDAck() {}
		
		private int _result;
		/// <summary>
		/// This is a plain int, not the Result enum, so callers compare it against (int)Result.OK
		/// or (int)Result.FAILED. With IsRequired, it is written even when it is zero.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so the deserializer appends each repeated girls
		/// entry to this existing list. It is never null, and a reply with no girls leaves it
		/// empty.
		/// </summary>
		private readonly List<lobby.QueryShowGirlIDAck.GirlData> _girls = new List<lobby.QueryShowGirlIDAck.GirlData>();
		[ProtoMember(2, Name=@"girls", DataFormat = DataFormat.Default)]
		public List<lobby.QueryShowGirlIDAck.GirlData> girls
		{
			get { return _girls; }
		}
		/// <summary>
		/// Holds fields whose numbers this contract does not declare. Extensible.GetExtensionObject
		/// creates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		
		[ProtoContract(Name=@"Result")]
		public enum Result
		{
			
			[ProtoEnum(Name=@"OK", Value=0)]
			OK = 0,
			
			[ProtoEnum(Name=@"FAILED", Value=1)]
			FAILED = 1
		}
		
		[Serializable, ProtoContract(Name=@"GirlData")]
		public class GirlData : IExtensible
		{
			public GirlData() {}
			
			private int _girl_id;
			[ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
			public int girl_id
			{
				get { return _girl_id; }
				set { _girl_id = value; }
			}
			private string _name;
			[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private string _age;
			[ProtoMember(3, IsRequired = true, Name=@"age", DataFormat = DataFormat.Default)]
			public string age
			{
				get { return _age; }
				set { _age = value; }
			}
			private string _nationality;
			[ProtoMember(4, IsRequired = true, Name=@"nationality", DataFormat = DataFormat.Default)]
			public string nationality
			{
				get { return _nationality; }
				set { _nationality = value; }
			}
			private string _description;
			[ProtoMember(5, IsRequired = true, Name=@"description", DataFormat = DataFormat.Default)]
			public string description
			{
				get { return _description; }
				set { _description = value; }
			}
			private string _photo_url;
			[ProtoMember(6, IsRequired = true, Name=@"photo_url", DataFormat = DataFormat.Default)]
			public string photo_url
			{
				get { return _photo_url; }
				set { _photo_url = value; }
			}
			private int _nb_videos;
			/// <summary>
			/// TwosComplement encodes the value as a plain varint, so a negative count would take
			/// ten bytes on the wire.
			/// </summary>
			[ProtoMember(7, IsRequired = true, Name=@"nb_videos", DataFormat = DataFormat.TwosComplement)]
			public int nb_videos
			{
				get { return _nb_videos; }
				set { _nb_videos = value; }
			}
			private string _share_photo_url;
			[ProtoMember(8, IsRequired = true, Name=@"share_photo_url", DataFormat = DataFormat.Default)]
			public string share_photo_url
			{
				get { return _share_photo_url; }
				set { _share_photo_url = value; }
			}
			private string _sitting_photo_url;
			[ProtoMember(9, IsRequired = true, Name=@"sitting_photo_url", DataFormat = DataFormat.Default)]
			public string sitting_photo_url
			{
				get { return _sitting_photo_url; }
				set { _sitting_photo_url = value; }
			}
			/// <summary>
			/// Field 10 is repeated and optional, and each link read is appended here. A hostess
			/// with no albums therefore yields an empty list rather than null.
			/// </summary>
			private readonly List<string> _albums_url = new List<string>();
			[ProtoMember(10, Name=@"albums_url", DataFormat = DataFormat.Default)]
			public List<string> albums_url
			{
				get { return _albums_url; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
		
	}
}
