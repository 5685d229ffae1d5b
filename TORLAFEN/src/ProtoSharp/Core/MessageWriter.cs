/*
 * Encodes wire values onto a caller-supplied stream. Varints are seven bits per byte with the low
 * bits first, fixed values are written little-endian byte by byte, and byte arrays, strings and
 * nested messages carry a varint length prefix. The static Write helpers start
 * Serializer.Serialize, which calls back into these methods for each field.
 */
using System;
using System.IO;
using System.Text;

namespace ProtoSharp.Core
{
	/// <summary>
	/// Writes fields in the tagged binary form to a stream: varint keys, varint / fixed / length
	/// delimited values.
	/// </summary>
	public class MessageWriter
	{
		readonly Stream stream;
		/// <summary>
		/// Ten bytes is the longest a 64-bit varint can get (ceil(64/7)). The buffer is reused by
		/// every call on this writer.
		/// </summary>
		readonly byte[] buffer = new byte[10];

		public MessageWriter( Stream stream )
		{
			this.stream = stream;
		}

		public static byte[] Write<T>( T item )
		{
			MemoryStream ms = new MemoryStream();
			Write( item, ms );
			return ms.ToArray();
		}

		public static void Write<T>( T item, Stream stream )
		{
			Serializer.Serialize( new MessageWriter( stream ), item );
		}

		public void WriteVarint( ulong value )
		{
			int n = 0;
			while( value > 0x7F )
			{
				// For example, 300 is written as 0xAC and then 0x02: the low seven bits with the
				// continuation bit set, then the rest.
				buffer[n++] = (byte)( ( value & 0x7F ) | 0x80 );
				value >>= 7;
			}
			buffer[n++] = (byte)value;
			stream.Write( buffer, 0, n );
		}

		public void WriteTag( int number, WireType wireType )
		{
			WriteVarint( new MessageTag( number, wireType ).Value );
		}

		public void WriteFixed32( uint value )
		{
			// The shifts fix the byte order as little-endian, whatever the machine's byte order
			// is.
			for( int i = 0; i < 4; i++ )
				buffer[i] = (byte)( value >> ( 8 * i ) );
			stream.Write( buffer, 0, 4 );
		}

		public void WriteFixed64( ulong value )
		{
			for( int i = 0; i < 8; i++ )
				buffer[i] = (byte)( value >> ( 8 * i ) );
			stream.Write( buffer, 0, 8 );
		}

		public void WriteFloat( float value )
		{
			WriteFixed32( BitConverter.ToUInt32( BitConverter.GetBytes( value ), 0 ) );
		}

		public void WriteDouble( double value )
		{
			WriteFixed64( (ulong)BitConverter.DoubleToInt64Bits( value ) );
		}

		public void WriteBytes( byte[] value )
		{
			WriteVarint( (ulong)value.Length );
			stream.Write( value, 0, value.Length );
		}

		public void WriteString( string value )
		{
			WriteBytes( Encoding.UTF8.GetBytes( value ) );
		}

		/// <summary>
		/// A nested message goes length delimited, so it is encoded aside first.
		/// </summary>
		public void WriteMessage( object value )
		{
			// The length has to precede the content, so the message is serialized into memory
			// first, and then its length and bytes are copied out.
			MemoryStream ms = new MemoryStream();
			Write( value, ms );
			WriteVarint( (ulong)ms.Length );
			ms.WriteTo( stream );
		}
	}
}
