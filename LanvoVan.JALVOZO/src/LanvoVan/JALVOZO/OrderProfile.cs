/*
 * Order profile for synthetic orders whose price variance and limit offset are read and written
 * straight through to the native order by interop calls. Each call is followed by GC.KeepAlive, so
 * the managed object stays alive until the native call returns.
 */
using System;
using LanvoVan.JALVOZO.Internal;
using LanvoVan.JALVOZO.Tradebook;

namespace LanvoVan.JALVOZO
{
	public partial class OrderProfile : SyntheticOrderProfile
	{
		public override OrderProfileBase CreateNewOrderProfile()
		{
			return new OrderProfile(this, true);
		}

		public unsafe int PriceVariance
		{
			get
			{
				int priceVariance = norreza.tt_cs_jalvozo.GetPV(getNativeOrderRef());
				GC.KeepAlive(this);
				return (priceVariance);
			}
			set
			{
				// The accepted range is 0 to 100000 inclusive; for example, -1 or 100001 throws
				// before the native value is touched.
				if( value < 0 || value > 100000 )
				{
					throw ( new ArgumentOutOfRangeException(
						"PriceVariance must be between 0 and 100000, inclusive" ) );
				}

				norreza.tt_cs_jalvozo.SetPV( this.getNativeOrderRef(), value );
				GC.KeepAlive( this );
			}
		}
		
		public short LimitOffset
		{
			get
			{
				unsafe
				{
					short LimitOffset = norreza.tt_cs_jalvozo.getOffsetLimitVS( getSomOrderRef() );
					GC.KeepAlive(this);
					return LimitOffset;
				}
			}
			set
			{
				unsafe
				{
					norreza.tt_cs_jalvozo.setOffsetLimitVS( getSomOrderRef(), value );
					GC.KeepAlive(this);
				}
			}
		}

		internal unsafe OrderFeedHandling.SomSyntheticOrder* getSomOrderRef()
		{
			return ( (OrderFeedHandling.SomSyntheticOrder*)getNativeOrderRef() );
		}
	}
}
