/*
 * Holds one int that only code in this assembly can set or read.
 */
namespace ProtoBuf
{
	public struct SubItemToken
	{
		internal readonly int value;
		internal SubItemToken(int value)
		{
			this.value = value;
		}
	}
}
