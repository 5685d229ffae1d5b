/*
 * Delegate that writes a field of the source to a MessageWriter.
 */
namespace ProtoSharp.Core
{
	public delegate void FieldWriter<T>( T source, MessageWriter writer );
}
