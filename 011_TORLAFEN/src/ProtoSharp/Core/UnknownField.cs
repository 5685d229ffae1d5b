namespace ProtoSharp.Core
{
	/// <summary>
	/// A field the target type has no tag for: its key and its raw value bytes.
	/// </summary>
	public class UnknownField
	{
		public UnknownField( MessageTag tag, byte[] value )
		{
			Tag = tag;
			Value = value;
		}

		public MessageTag Tag;
		public byte[] Value;
	}
}
