/*
 * Maps ulong fields to ProtoReader.ReadUInt64 and ProtoWriter.WriteUInt64, with Read discarding
 * the old value and returning the decoded one.
 */
using System;
using ProtoBuf.Meta;
namespace ProtoBuf.Serializers
{
	internal sealed class UInt64Serializer : IProtoSerializer
	{
		public UInt64Serializer(TypeModel model)
		{
		}
		private static readonly System.Type expectedType = typeof(ulong);
		bool IProtoSerializer.RequiresOldValue
		{
			get
			{
				return false;
			}
		}
		bool IProtoSerializer.ReturnsValue
		{
			get
			{
				return true;
			}
		}
		public Type ExpectedType
		{
			get
			{
				return UInt64Serializer.expectedType;
			}
		}
		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt64();
		}
		public void Write(object value, ProtoWriter dest)
		{
			// The cast unboxes, so value must be a boxed ulong, not a long or an int.
			ProtoWriter.WriteUInt64((System.UInt64)value, dest);
		}
	}
}
