using System;

namespace LanvoVan.JALVOZO.Internal
{
	internal static partial class OrderSerializationHelpers
	{
		/// <summary>
		/// The core's serialized form of the order: its bytes are copied out of the native buffer.
		/// </summary>
		internal static unsafe byte[] serialize(norreza.Order* order)
		{
			int length;
			byte* buffer = NativeModule.SerializeOrder(order, out length);
			byte[] result = new byte[length];
			if (length > 0)
				System.Runtime.InteropServices.Marshal.Copy((IntPtr)buffer, result, 0, length);
			return result;
		}
	}
}
