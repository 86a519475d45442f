/*
 * Maps ushort fields to ProtoReader.ReadUInt16 and ProtoWriter.WriteUInt16. It needs no old value
 * and returns what it reads, so callers assign the result of Read.
 */
using System;
using ProtoBuf.Meta;
namespace ProtoBuf.Serializers
{
	internal class UInt16Serializer : IProtoSerializer
	{
		public UInt16Serializer(TypeModel model)
		{
		}
		private static readonly System.Type expectedType = typeof(ushort);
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
		public virtual System.Type ExpectedType
		{
			get
			{
				return UInt16Serializer.expectedType;
			}
		}
		public virtual object Read(object value, ProtoReader source)
		{
			return source.ReadUInt16();
		}
		public virtual void Write(object value, ProtoWriter dest)
		{
			// The cast unboxes, so value must be a boxed ushort; a boxed int throws
			// InvalidCastException.
			ProtoWriter.WriteUInt16((System.UInt16)value, dest);
		}
	}
}
