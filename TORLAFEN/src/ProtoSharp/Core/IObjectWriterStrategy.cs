/*
 * Writes a reference-type value under a field number to a MessageWriter.
 */
namespace ProtoSharp.Core
{
	public interface IObjectWriterStrategy
	{
		void Write<T>( MessageWriter target, int number, T value ) where T: class;
	}
}
