/*
 * Maps uint fields to ProtoReader.ReadUInt32 and ProtoWriter.WriteUInt32. As RequiresOldValue
 * false and ReturnsValue true declare, Read ignores the incoming value and returns a new one.
 */
using System;
using ProtoBuf.Meta;
namespace ProtoBuf.Serializers
{
	internal sealed class UInt32Serializer : IProtoSerializer
	{
		public UInt32Serializer(TypeModel model)
		{
		}
		private static readonly System.Type expectedType = typeof(uint);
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
				return UInt32Serializer.expectedType;
			}
		}
		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt32();
		}
		public void Write(object value, ProtoWriter dest)
		{
			// Unboxing needs a boxed uint; any other numeric type throws.
			ProtoWriter.WriteUInt32((System.UInt32)value, dest);
		}
	}
}
