/*
 * Reads a byte stream as single bytes, floats, ArraySegment slices, or a nested IByteReader of a
 * given length.
 */
namespace ProtoSharp.Core
{
	public interface IByteReader
	{
		bool EndOfStream
		{
			get;
		}
		byte GetByte();
        float GetFloat();
		System.ArraySegment<byte> GetAllBytes();
		System.ArraySegment<byte> GetBytes( int count );
		IByteReader GetByteReader( int lenght );
	}
}
