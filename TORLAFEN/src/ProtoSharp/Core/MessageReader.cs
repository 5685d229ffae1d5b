/*
 * Decodes wire values from an IByteReader: varints seven bits at a time, fixed-width integers, and
 * length-prefixed bytes, strings and nested messages. The static helpers wrap a byte array and
 * hand the reader to Serializer.Deserialize, which calls back in for each field. A nested message
 * gets its own reader bounded to its length, so its fields cannot run into the parent's.
 */
using System;
using System.Text;

namespace ProtoSharp.Core
{
	/// <summary>
	/// Reads the tagged binary form written by MessageWriter.
	/// </summary>
	public class MessageReader
	{
		readonly IByteReader bytes;

		public MessageReader( IByteReader bytes )
		{
			this.bytes = bytes;
		}

		public MessageReader( byte[] data ) : this( new ByteArrayReader( data, 0, data.Length ) )
		{
		}

		public static T Read<T>( byte[] src ) where T : class, new()
		{
			return (T)Serializer.Deserialize( typeof( T ), new MessageReader( src ), null );
		}

		/// <summary>
		/// Reads a message from the first len bytes of src.
		/// </summary>
		public static T ReadSegment<T>( byte[] src, int len ) where T : class, new()
		{
			return (T)Serializer.Deserialize( typeof( T ), new MessageReader( new ByteArrayReader( src, 0, len ) ), null );
		}

		/// <summary>
		/// Reads the fields into an existing item; fields absent from the message keep their values.
		/// </summary>
		public static T Read<T>( byte[] src, T item )
		{
			return (T)Serializer.Deserialize( typeof( T ), new MessageReader( src ), item );
		}

		public bool EndOfStream
		{
			get { return bytes.EndOfStream; }
		}

		public ulong ReadVarint()
		{
			ulong result = 0;
			// The low seven bits come first. The bytes 0xAC 0x02 give 0x2C | (2 << 7) = 300. At
			// most ten bytes are accepted, and a tenth byte with its high bit still set ends in
			// the FormatException.
			for( int shift = 0; shift < 64; shift += 7 )
			{
				byte b = bytes.GetByte();
				result |= (ulong)( b & 0x7F ) << shift;
				if( ( b & 0x80 ) == 0 )
					return result;
			}
			throw new FormatException( "Malformed varint" );
		}

		public MessageTag ReadTag()
		{
			// The varint is truncated to 32 bits before it is split into field number and wire
			// type.
			return new MessageTag( (uint)ReadVarint() );
		}

		public uint ReadFixed32()
		{
			ArraySegment<byte> b = bytes.GetBytes( 4 );
			return BitConverter.ToUInt32( b.Array, b.Offset );
		}

		public ulong ReadFixed64()
		{
			ArraySegment<byte> b = bytes.GetBytes( 8 );
			return BitConverter.ToUInt64( b.Array, b.Offset );
		}

		public float ReadFloat()
		{
			return bytes.GetFloat();
		}

		public double ReadDouble()
		{
			return BitConverter.Int64BitsToDouble( (long)ReadFixed64() );
		}

		public byte[] ReadBytes()
		{
			// The bytes are copied out, so the returned array does not alias the source buffer.
			ArraySegment<byte> b = bytes.GetBytes( (int)ReadVarint() );
			byte[] result = new byte[b.Count];
			Array.Copy( b.Array, b.Offset, result, 0, b.Count );
			return result;
		}

		public string ReadString()
		{
			ArraySegment<byte> b = bytes.GetBytes( (int)ReadVarint() );
			return Encoding.UTF8.GetString( b.Array, b.Offset, b.Count );
		}

		public object ReadMessage( Type type )
		{
			// GetByteReader has already advanced this reader past the whole nested message,
			// whether or not the nested deserialization consumes all of it.
			return Serializer.Deserialize( type, new MessageReader( bytes.GetByteReader( (int)ReadVarint() ) ), null );
		}

		/// <summary>
		/// Reads past one value of the given wire type.
		/// </summary>
		public byte[] ReadRaw( WireType wireType )
		{
			switch( wireType )
			{
			case WireType.Varint:
				return BitConverter.GetBytes( ReadVarint() );
			case WireType.Fixed32:
				return BitConverter.GetBytes( ReadFixed32() );
			case WireType.Fixed64:
				return BitConverter.GetBytes( ReadFixed64() );
			case WireType.String:
				return ReadBytes();
			case WireType.StartGroup:
				// A group is skipped by reading tags and skipping their values until the matching
				// EndGroup tag. Nested groups are handled through the recursive call. Nothing is
				// collected, so the result is empty.
				for( MessageTag tag = ReadTag(); tag.WireType != WireType.EndGroup; tag = ReadTag() )
					ReadRaw( tag.WireType );
				return new byte[0];
			default:
				throw new FormatException( "Unknown wire type " + wireType );
			}
		}
	}
}
