/*
 * Declares the DsdHandle native layout with a static Compare method that takes two pointers.
 */
namespace NativeLayouts
{
	internal struct DsdHandle
	{
		public static unsafe void Compare(DsdHandle* first, DsdHandle* second)
		{
		}
	}
}
