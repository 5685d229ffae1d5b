using LanvoVan.Utils;
using boost;

namespace LanvoVan.JALVOZO
{
	// Token: 0x02000090 RID: 144
	internal static partial class OrderFactory
	{
		// Token: 0x06000516 RID: 1302 RVA: 0x000181F7 File Offset: 0x000163F7
		public static unsafe Order CreateOrder(Session session, OrderRecord* nativeOrder)
		{
			// Convenience overloads that pass TradeState.Unknown when the caller has no trade
			// state to supply.
			return OrderFactory.CreateOrder(session, nativeOrder, TradeState.Unknown);
		}

		// Token: 0x06000517 RID: 1303 RVA: 0x00018201 File Offset: 0x00016401
		public static unsafe Order CreateOrder(Session session, norreza.Order* order, NativeContracts.IConnectionInfo* connectionInfo)
		{
			return OrderFactory.CreateOrder(session, order, TradeState.Unknown, connectionInfo);
		}

		// Token: 0x06000518 RID: 1304 RVA: 0x000180B8 File Offset: 0x000162B8
		public static unsafe Order CreateOrder(Session session, norreza.Order* order)
		{
			return OrderFactory.CreateOrder(session, order, TradeState.Unknown);
		}
	}
}
