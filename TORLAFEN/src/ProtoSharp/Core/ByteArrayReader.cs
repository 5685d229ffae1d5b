/*
 * Reads bytes sequentially from the window [offset, offset + count) of a shared array, advancing
 * one cursor. Every read checks against the exclusive end and throws past it. Slices are handed
 * out as ArraySegments over the same array rather than as copies.
 */
using System;

namespace ProtoSharp.Core
{
	/// <summary>
	/// IByteReader over a part of a byte array.
	/// </summary>
	public class ByteArrayReader : IByteReader
	{
		readonly byte[] data;
		int position;
		readonly int end;

		public ByteArrayReader( byte[] data, int offset, int count )
		{
			this.data = data;
			position = offset;
			// For example, offset 2 and count 5 give end 7, so indexes 2 to 6 are readable.
			end = offset + count;
		}

		public bool EndOfStream
		{
			get { return position >= end; }
		}

		public byte GetByte()
		{
			if( position >= end )
				throw new InvalidOperationException( "Read past the end of the message" );
			return data[position++];
		}

		public float GetFloat()
		{
			ArraySegment<byte> bytes = GetBytes( 4 );
			return BitConverter.ToSingle( bytes.Array, bytes.Offset );
		}

		public ArraySegment<byte> GetAllBytes()
		{
			// This takes everything that is left, so afterwards EndOfStream is true. When nothing
			// remains, it returns an empty segment.
			return GetBytes( end - position );
		}

		public ArraySegment<byte> GetBytes( int count )
		{
			// A negative count is rejected here, before it could move the cursor backwards.
			if( count < 0 || position + count > end )
				throw new InvalidOperationException( "Read past the end of the message" );
			ArraySegment<byte> result = new ArraySegment<byte>( data, position, count );
			position += count;
			return result;
		}

		public IByteReader GetByteReader( int lenght )
		{
			ArraySegment<byte> bytes = GetBytes( lenght );
			// The child reader shares the same array but is bounded to those bytes. This reader
			// has already moved past them, so the two readers never overlap.
			return new ByteArrayReader( data, bytes.Offset, lenght );
		}
	}
}
