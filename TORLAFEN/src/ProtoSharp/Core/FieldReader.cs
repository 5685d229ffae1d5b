/*
 * Delegate that fills a field of the target from a MessageReader.
 */
namespace ProtoSharp.Core
{
	public delegate void FieldReader<T>( T target, MessageReader reader );
}
