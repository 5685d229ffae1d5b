using System;

namespace LanvoVan.JALVOZO.Internal
{
	// Token: 0x020002B8 RID: 696
	internal static partial class OrderSerializationHelpers
	{
		// Token: 0x060011DF RID: 4575 RVA: 0x00065048 File Offset: 0x00063248
		public static unsafe byte[] Serialize(Order order)
		{
			byte[] result = OrderSerializationHelpers.serialize(order.ConstCoreOrder);
			// Keeps the managed order alive until native serialization of its core order has
			// finished, so finalization cannot free that memory mid-call.
			GC.KeepAlive(order);
			return result;
		}

		// Token: 0x060011E0 RID: 4576 RVA: 0x0005DD5E File Offset: 0x0005BF5E
		public static byte[] Serialize(OrderProfileBase orderProfile)
		{
			return orderProfile.SerializeOrderProfile();
		}
	}
}
