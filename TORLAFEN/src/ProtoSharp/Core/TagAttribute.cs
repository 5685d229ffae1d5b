using System;

namespace ProtoSharp.Core
{
	/// <summary>
	/// Marks a field as part of the message under the given field number. Fields holding their
	/// type's default value (zero, false, null) are left out of the message.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field, AllowMultiple = false, Inherited = true )]
	public class TagAttribute : Attribute
	{
		public TagAttribute( int number )
		{
			Number = number;
		}

		public int Number
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// A tagged field that is always written, default value or not, so the reader's own default
	/// never stands in for it.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field, AllowMultiple = false, Inherited = true )]
	public class MandatoryTagAttribute : TagAttribute
	{
		public MandatoryTagAttribute( int number ) : base( number )
		{
		}
	}

	/// <summary>
	/// Marks a class as a subtype of its message hierarchy; the number picks the concrete type on
	/// the wire and is unique among the classes derived from the hierarchy's root.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
	public class SubtypeTagAttribute : Attribute
	{
		public SubtypeTagAttribute( int number )
		{
			Number = number;
		}

		public int Number
		{
			get;
			private set;
		}
	}
}
