/*
 * Serializer converts objects to and from a tagged wire format using reflection. GetInfo builds
 * one description per runtime type (its tagged fields sorted by number) and caches it, and both
 * directions work from that cached description. Serialize writes the optional subtype number and
 * then every field. Deserialize reads tags until the stream ends or a zero key appears, creating
 * the object lazily so that a leading subtype number can pick the class. The cache and each type's
 * subtype map are filled under locks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ProtoSharp.Core
{
	/// <summary>
	/// Encodes and decodes messages by their [Tag] fields (inherited ones included). A type with a
	/// SubtypeTag writes that number first, under MessageTag.SubtypeNumber, and the reader creates
	/// the matching class derived from the declared type. A zero key ends a message (padding).
	/// </summary>
	public static class Serializer
	{
		class MessageInfo
		{
			public Type Type;
			public int? SubtypeTag;
			public List<MessageField> Fields = new List<MessageField>();
			public Dictionary<int, MessageField> ByNumber = new Dictionary<int, MessageField>();
			public Dictionary<int, Type> Subtypes;
		}

		/// <summary>
		/// Shared by all threads; GetInfo reads and fills it only while holding a lock on the
		/// dictionary itself.
		/// </summary>
		static readonly Dictionary<Type, MessageInfo> cache = new Dictionary<Type, MessageInfo>();

		static MessageInfo GetInfo( Type type )
		{
			lock( cache )
			{
				MessageInfo info;
				if( cache.TryGetValue( type, out info ) )
					return info;
				info = new MessageInfo { Type = type };
				SubtypeTagAttribute sub = (SubtypeTagAttribute)Attribute.GetCustomAttribute( type, typeof( SubtypeTagAttribute ), false );
				if( sub != null )
					info.SubtypeTag = sub.Number;
				// Walks from the type up through its base classes, so a derived class's field is
				// seen before an inherited one. When two fields share a number, the first one seen
				// (the most derived) is kept and the other is skipped.
				for( Type t = type; t != null && t != typeof( object ); t = t.BaseType )
					foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						TagAttribute tag = (TagAttribute)Attribute.GetCustomAttribute( f, typeof( TagAttribute ) );
						if( tag == null || info.ByNumber.ContainsKey( tag.Number ) )
							continue;
						MessageField field = new MessageField( f, tag );
						info.ByNumber.Add( field.Number, field );
						info.Fields.Add( field );
					}
				// Serialize writes fields in this list's order, so numbers 3, 1, 2 go out as 1, 2,
				// 3.
				info.Fields.Sort( ( a, b ) => a.Number.CompareTo( b.Number ) );
				cache.Add( type, info );
				return info;
			}
		}

		/// <summary>
		/// On first use for a declared type, scans that type's own assembly and maps each
		/// SubtypeTag number to its class, including the declared type if it carries one. A later
		/// class with the same number replaces an earlier one, and an unknown number gives back the
		/// declared type.
		/// </summary>
		static Type FindSubtype( Type declared, int number )
		{
			MessageInfo info = GetInfo( declared );
			lock( info )
			{
				if( info.Subtypes == null )
				{
					info.Subtypes = new Dictionary<int, Type>();
					Type[] types;
					try
					{
						types = declared.Assembly.GetTypes();
					}
					catch( ReflectionTypeLoadException e )
					{
						// Keeps the types that did load; the null entries in this array are
						// skipped below.
						types = e.Types;
					}
					foreach( Type t in types )
					{
						if( t == null || !declared.IsAssignableFrom( t ) )
							continue;
						SubtypeTagAttribute sub = (SubtypeTagAttribute)Attribute.GetCustomAttribute( t, typeof( SubtypeTagAttribute ), false );
						if( sub != null )
							info.Subtypes[sub.Number] = t;
					}
				}
				Type result;
				return info.Subtypes.TryGetValue( number, out result ) ? result : declared;
			}
		}

		public static void Serialize<T>( MessageWriter writer, T item )
		{
			// The runtime type, not T, picks the fields and the subtype number, so a derived
			// object passed as its base still writes its own fields.
			MessageInfo info = GetInfo( item.GetType() );
			if( info.SubtypeTag.HasValue )
			{
				writer.WriteTag( MessageTag.SubtypeNumber, WireType.Varint );
				writer.WriteVarint( (ulong)info.SubtypeTag.Value );
			}
			foreach( MessageField field in info.Fields )
				field.Write( item, writer );
		}

		/// <summary>
		/// Reads one message of the declared type, into target when it is given.
		/// </summary>
		public static object Deserialize( Type declared, MessageReader reader, object target )
		{
			MessageInfo info = null;
			while( !reader.EndOfStream )
			{
				MessageTag tag = reader.ReadTag();
				if( tag.Value == 0 )
					break;
				if( tag.Number == MessageTag.SubtypeNumber && tag.WireType == WireType.Varint )
				{
					int number = (int)reader.ReadVarint();
					// A subtype number chooses the class only while nothing exists yet. If a
					// target was given, or an earlier field already created the declared type, the
					// number is read and dropped.
					if( target == null )
						target = Create( FindSubtype( declared, number ) );
					continue;
				}
				if( target == null )
					target = Create( declared );
				// Looked up again only when the target's type differs from the one cached in info.
				if( info == null || info.Type != target.GetType() )
					info = GetInfo( target.GetType() );
				MessageField field;
				// A known number with a different wire type is handled like an unknown field.
				if( info.ByNumber.TryGetValue( tag.Number, out field ) && field.WireType == tag.WireType )
					field.Read( target, reader );
				else if( target is IUnknownFieldCollection )
					( (IUnknownFieldCollection)target ).Add( tag, reader );
				else
					reader.ReadRaw( tag.WireType );
			}
			// A message with no fields still yields a new instance of the declared type.
			return target ?? Create( declared );
		}

		static object Create( Type type )
		{
			return Activator.CreateInstance( type, true );
		}
	}
}
