using System;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO
{
	public partial class AlgoSyntheticOrderProfile : SyntheticOrderProfile
	{
		public override OrderProfileBase CreateNewOrderProfile()
		{
			return new AlgoSyntheticOrderProfile(this);
		}

        /// <summary>
        /// GC.KeepAlive keeps this object reachable until the native call returns, so it cannot be
        /// collected while its raw pointer is still in use.
        /// </summary>
        public unsafe bool IgnoreQuantities { get { bool _ret = getAlgoOrderRef()->getIgnoreQuantities(); GC.KeepAlive(this); return _ret; } set { getAlgoOrderRef()->setIgnoreQuantities(value); GC.KeepAlive(this); } }

        /// <summary>
        /// Reinterprets the base native order pointer as the algo synthetic order type.
        /// </summary>
        internal unsafe OrderFeedHandling.AlgoSyntheticOrder* getAlgoOrderRef()
		{
			return (OrderFeedHandling.AlgoSyntheticOrder*)getNativeOrderRef();
		}
	}
} //namespace LanvoVan.JALVOZO
