/*
 * Synthetic order whose profile is an OrderProfile and which exposes read-only price variance and
 * limit offset taken from its native order, keeping the object alive across each native call.
 */
using System;

namespace LanvoVan.JALVOZO
{
	public class SseSyntheticOrder : SyntheticOrder
	{
		protected override OrderProfileBase CreateOrderProfile(Session session, bool createNewOrderProfile)
		{
			return ( new OrderProfile( session, this, createNewOrderProfile ) );
		}

		public unsafe int PriceVariance
		{
			get
			{
				int priceVariance = norreza.tt_cs_jalvozo.GetPV(getNativeOrderRef());
				GC.KeepAlive(this);
				return (priceVariance);
			}
		}

		public short LimitOffset
		{
			get
			{
				unsafe
				{
					short LimitOffset = norreza.tt_cs_jalvozo.getOffsetLimitVS( getSomSyntheticOrderRef() );
					GC.KeepAlive(this);
					return LimitOffset;
				}
			}		
		}

		/// <summary>
		/// Casts the native order pointer to the SomSyntheticOrder layout that getOffsetLimitVS
		/// reads.
		/// </summary>
		internal unsafe OrderFeedHandling.SomSyntheticOrder* getSomSyntheticOrderRef()
		{
			return ( (OrderFeedHandling.SomSyntheticOrder*)getNativeOrderRef() );
		}
	}
}
