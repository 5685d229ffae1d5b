/*
 * Binds one tagged field to a pair of delegates chosen once from the field type: one writes a
 * value and one reads a value back. Write emits a tag before each value, or before each item of a
 * List<T>. Read is called once per occurrence of the tag, either setting the field or appending to
 * the list. Scalars, strings, DateTime, TimeSpan, byte[] and enums have fixed wire forms. Any
 * other class type nests as a length-delimited message through MessageWriter and MessageReader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace ProtoSharp.Core
{
	/// <summary>
	/// One [Tag] field of a message type: how its value goes to and comes from the wire. A List&lt;T&gt;
	/// field repeats its tag once per item.
	/// </summary>
	public class MessageField
	{
		public readonly FieldInfo Field;
		public readonly int Number;
		public readonly bool IsList;
		public readonly WireType WireType;

		readonly bool skipDefault;
		readonly object defaultValue;
		readonly Action<MessageWriter, object> writeValue;
		readonly Func<MessageReader, object> readValue;

		public MessageField( FieldInfo field, TagAttribute tag )
		{
			Field = field;
			Number = tag.Number;
			Type type = field.FieldType;
			// Only List<T> counts as repeated, and its item type is what gets bound. Other
			// collection types fall through to the checks in Bind.
			if( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<> ) )
			{
				IsList = true;
				type = type.GetGenericArguments()[0];
			}
			Type underlying = Nullable.GetUnderlyingType( type );
			// Only plain value fields skip their default. An int holding 0 is not written at all.
			// An int? holding 0 is written, and one holding null is skipped. A mandatory tag is
			// written whatever its value.
			skipDefault = !( tag is MandatoryTagAttribute ) && !IsList && underlying == null && type.IsValueType;
			if( skipDefault )
				defaultValue = Activator.CreateInstance( type );
			// Binding uses the underlying type, so an int? goes on the wire exactly like an int.
			WireType = Bind( underlying ?? type, out writeValue, out readValue );
		}

		public void Write( object source, MessageWriter writer )
		{
			object value = Field.GetValue( source );
			if( value == null )
				return;
			if( IsList )
			{
				// Null items are skipped without writing a tag, so a list read back can be shorter
				// than the one written.
				foreach( object item in (IList)value )
					if( item != null )
					{
						writer.WriteTag( Number, WireType );
						writeValue( writer, item );
					}
				return;
			}
			// The comparison uses boxed Equals, so the value and the default must have the same
			// runtime type, which the field type guarantees.
			if( skipDefault && value.Equals( defaultValue ) )
				return;
			writer.WriteTag( Number, WireType );
			writeValue( writer, value );
		}

		public void Read( object target, MessageReader reader )
		{
			object value = readValue( reader );
			if( !IsList )
			{
				Field.SetValue( target, value );
				return;
			}
			// The list is created on the first occurrence only, through the field's own List<T>
			// type. Later items append to it, including items added to a list the target already
			// held.
			IList list = (IList)Field.GetValue( target );
			if( list == null )
			{
				list = (IList)Activator.CreateInstance( Field.FieldType );
				Field.SetValue( target, list );
			}
			list.Add( value );
		}

		static WireType Bind( Type type, out Action<MessageWriter, object> write, out Func<MessageReader, object> read )
		{
			if( type.IsEnum )
			{
				// Enums go through Int64, so a negative member such as -1 becomes (ulong)-1, which
				// takes ten bytes on the wire.
				write = ( w, v ) => w.WriteVarint( (ulong)Convert.ToInt64( v ) );
				read = r => Enum.ToObject( type, (long)r.ReadVarint() );
				return WireType.Varint;
			}
			switch( Type.GetTypeCode( type ) )
			{
			case TypeCode.Boolean:
				write = ( w, v ) => w.WriteVarint( (bool)v ? 1UL : 0UL );
				// Any nonzero varint reads as true.
				read = r => r.ReadVarint() != 0;
				return WireType.Varint;
			case TypeCode.Byte:
			case TypeCode.SByte:
			case TypeCode.Int16:
			case TypeCode.UInt16:
			case TypeCode.Char:
			case TypeCode.Int32:
			case TypeCode.UInt32:
			case TypeCode.Int64:
				// Signed values are sign-extended to 64 bits. An int of -1 is written as
				// 0xFFFFFFFFFFFFFFFF, and Narrow cuts it back to -1 on reading.
				write = ( w, v ) => w.WriteVarint( (ulong)Convert.ToInt64( v ) );
				read = r => Narrow( type, (long)r.ReadVarint() );
				return WireType.Varint;
			case TypeCode.UInt64:
				// UInt64 is cast directly, because Convert.ToInt64 would overflow on values above
				// long.MaxValue.
				write = ( w, v ) => w.WriteVarint( (ulong)v );
				read = r => r.ReadVarint();
				return WireType.Varint;
			case TypeCode.Single:
				write = ( w, v ) => w.WriteFloat( (float)v );
				read = r => r.ReadFloat();
				return WireType.Fixed32;
			case TypeCode.Double:
				write = ( w, v ) => w.WriteDouble( (double)v );
				read = r => r.ReadDouble();
				return WireType.Fixed64;
			case TypeCode.DateTime:
				// ToBinary packs the Kind together with the ticks, so FromBinary restores both.
				write = ( w, v ) => w.WriteFixed64( (ulong)( (DateTime)v ).ToBinary() );
				read = r => DateTime.FromBinary( (long)r.ReadFixed64() );
				return WireType.Fixed64;
			case TypeCode.String:
				write = ( w, v ) => w.WriteString( (string)v );
				read = r => r.ReadString();
				return WireType.String;
			}
			if( type == typeof( TimeSpan ) )
			{
				// Negative durations become huge ulongs (ten bytes) and cast back to the same tick
				// count.
				write = ( w, v ) => w.WriteVarint( (ulong)( (TimeSpan)v ).Ticks );
				read = r => new TimeSpan( (long)r.ReadVarint() );
				return WireType.Varint;
			}
			if( type == typeof( byte[] ) )
			{
				write = ( w, v ) => w.WriteBytes( (byte[])v );
				read = r => r.ReadBytes();
				return WireType.String;
			}
			// Any value type not matched above, such as decimal, is rejected here at construction
			// time. So are arrays other than byte[] and interfaces.
			if( type.IsValueType || type.IsArray || type.IsInterface )
				throw new NotSupportedException( "No wire form for field type " + type );
			// Every remaining class type nests as a length-delimited message and is read back as
			// exactly that type.
			write = ( w, v ) => w.WriteMessage( v );
			read = r => r.ReadMessage( type );
			return WireType.String;
		}

		/// <summary>
		/// Cuts a varint back to the width of the field type (an int written as -1 comes back as
		/// ten bytes of ones).
		/// </summary>
		static object Narrow( Type type, long value )
		{
			// The long comes from the full 64-bit varint. An explicit cast keeps its low bits, so
			// a uint of 4294967295 reads back unchanged.
			switch( Type.GetTypeCode( type ) )
			{
			case TypeCode.Byte: return (byte)value;
			case TypeCode.SByte: return (sbyte)value;
			case TypeCode.Int16: return (short)value;
			case TypeCode.UInt16: return (ushort)value;
			case TypeCode.Char: return (char)value;
			case TypeCode.Int32: return (int)value;
			case TypeCode.UInt32: return (uint)value;
			default: return value;
			}
		}
	}
}
