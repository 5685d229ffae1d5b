/*
 * Collects unknown fields, either from a tag plus a reader or as a built UnknownField.
 */
namespace ProtoSharp.Core
{
	public interface IUnknownFieldCollection
	{
		void Add( MessageTag tag, MessageReader reader );
		void Add( UnknownField unknown );
	}
}
