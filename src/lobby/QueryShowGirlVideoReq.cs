/*
 * Defines the protobuf-net request for a window of one hostess's videos: girl_id selects the
 * hostess, video_begin_index gives the first entry, and video_count gives how many entries to
 * return.
 */
using System;
using ProtoBuf;

namespace lobby
{
	[Serializable, ProtoContract(Name=@"QueryShowGirlVideoReq")]
	public class QueryShowGirlVideoReq : IExtensible
	{
		public QueryShowGirlVideoReq() {}
		
		private int _girl_id;
		[ProtoMember(1, IsRequired = true, Name=@"girl_id", DataFormat = DataFormat.TwosComplement)]
		public int girl_id
		{
			get { return _girl_id; }
			set { _girl_id = value; }
		}
		private int _video_begin_index;
		/// <summary>
		/// All three ints are required, so a zero begin index or count is still written explicitly
		/// rather than omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"video_begin_index", DataFormat = DataFormat.TwosComplement)]
		public int video_begin_index
		{
			get { return _video_begin_index; }
			set { _video_begin_index = value; }
		}
		private int _video_count;
		[ProtoMember(3, IsRequired = true, Name=@"video_count", DataFormat = DataFormat.TwosComplement)]
		public int video_count
		{
			get { return _video_count; }
			set { _video_count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
}
