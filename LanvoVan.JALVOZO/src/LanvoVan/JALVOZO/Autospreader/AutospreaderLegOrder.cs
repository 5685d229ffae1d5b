/*
 * Autospreader leg order that exposes its native order pointer cast to the native leg order type.
 */
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.Autospreader
{
	public partial class AutospreaderLegOrder : Order
	{
		internal unsafe OrderFeedHandling.AutospreaderLegOrder* getNativeASLegOrderRef()
		{
			return (OrderFeedHandling.AutospreaderLegOrder*)getNativeOrderRef();
		}
	}
} //namespace LanvoVan.JALVOZO.Autospreader
