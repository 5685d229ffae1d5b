/*
 * An Order subclass that adds no behaviour: its three constructors pass a profile, an existing
 * order, or a native record with trade state straight to the base.
 */
using boost;
namespace LanvoVan.JALVOZO
{
	internal class SharedOrderPtrWrapper : Order
	{
		public SharedOrderPtrWrapper(OrderProfileBase orderProfileBase)
			: base(orderProfileBase)
		{
		}

		public SharedOrderPtrWrapper(Session session, Order order)
			: base(session, order)
		{
		}
	
		public unsafe SharedOrderPtrWrapper(Session session, OrderRecord* order, TradeState tradeState)
			: base(session, order, tradeState)
		{
		}
	}
}
