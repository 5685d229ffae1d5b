/*
 * A four-byte sequential struct holding one int, whose pointer-based copy and initialize helpers
 * both delegate to OrderPassingStateNative.
 */
using System.Runtime.InteropServices;

namespace norreza
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct AEnum_OrderPassingState
	{
		private int value;

		public static unsafe void CopyFrom(AEnum_OrderPassingState* target, AEnum_OrderPassingState* source)
		{
			OrderPassingStateNative.Copy(target, source);
		}

		public static unsafe void Initialize(AEnum_OrderPassingState* target)
		{
			OrderPassingStateNative.Initialize(target);
		}
	}
}
