namespace ProtoSharp.Core
{
	/// <summary>
	/// A field key as it stands on the wire: (number &lt;&lt; 3) | wire type, written as a varint.
	/// </summary>
	public struct MessageTag
	{
		/// <summary>
		/// Field number that carries the SubtypeTag of the concrete type; the highest number a tag can hold.
		/// </summary>
		public const int SubtypeNumber = 0x1FFFFFFF;

		public MessageTag( int number, WireType wireType )
		{
			Number = number;
			WireType = wireType;
		}

		public MessageTag( uint value )
		{
			Number = (int)( value >> 3 );
			WireType = (WireType)( value & (uint)WireType.Mask );
		}

		public readonly int Number;
		public readonly WireType WireType;

		public uint Value
		{
			get { return ( (uint)Number << 3 ) | (uint)WireType; }
		}
	}
}
