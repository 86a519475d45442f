/*
 * Stores a System.Uri as a string by wrapping the tail serializer. Write hands the absolute URI
 * text to the tail, and Read turns the string the tail returns back into a Uri.
 */
using System;
using ProtoBuf.Meta;
namespace ProtoBuf.Serializers
{
	internal sealed class UriDecorator : ProtoDecoratorBase
	{
		public UriDecorator(TypeModel model, IProtoSerializer tail) : base(tail)
		{
		}
		private static readonly System.Type expectedType = typeof(System.Uri);
		public override System.Type ExpectedType
		{
			get
			{
				return UriDecorator.expectedType;
			}
		}
		public override bool RequiresOldValue
		{
			get
			{
				return false;
			}
		}
		public override bool ReturnsValue
		{
			get
			{
				return true;
			}
		}
		public override void Write(object value, ProtoWriter dest)
		{
			base.Tail.Write(((System.Uri)value).AbsoluteUri, dest);
		}
		public override object Read(object value, ProtoReader source)
		{
			string text = (string)base.Tail.Read(null, source);
			// An empty string reads back as null rather than as a Uri.
			return (text.Length == 0) ? null : new System.Uri(text);
		}
	}
}
