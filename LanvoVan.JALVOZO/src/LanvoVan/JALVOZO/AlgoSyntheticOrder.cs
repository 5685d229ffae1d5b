/*
 * Order type whose profiles are AlgoSyntheticOrderProfile instances; it can send a delete that
 * also removes every child order.
 */
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO
{
	public class AlgoSyntheticOrder : SyntheticOrder
	{
		protected override OrderProfileBase CreateOrderProfile(Session session, bool createNewOrderProfile)
		{
			return new AlgoSyntheticOrderProfile(session, this, createNewOrderProfile);
		}

		internal unsafe OrderFeedHandling.AlgoSyntheticOrder* getAlgoOrderRef()
		{
			return (OrderFeedHandling.AlgoSyntheticOrder*)getNativeOrderRef();
		}

		public bool DeleteWithAllChildren(Session session)
		{
			// The cast throws InvalidCastException if PrepareDelete returns any other profile
			// type.
			AlgoSyntheticOrderProfile asop = (AlgoSyntheticOrderProfile) this.PrepareDelete();
			asop.DeleteAllChildOrders = true;
			return session.SendOrder(asop);
		}
	}
} //namespace LanvoVan.JALVOZO
