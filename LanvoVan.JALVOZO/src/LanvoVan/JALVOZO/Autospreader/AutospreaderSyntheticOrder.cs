/*
 * Binds an autospreader synthetic order to its own profile type and exposes its native order
 * pointer cast to the autospreader layout.
 */
namespace LanvoVan.JALVOZO.Autospreader
{
	public class AutospreaderSyntheticOrder : SyntheticOrder
	{
		protected override OrderProfileBase CreateOrderProfile(Session session, bool createNewOrderProfile)
		{
			return ( new AutospreaderSyntheticOrderProfile( session, this, createNewOrderProfile ) );
		}

		internal unsafe OrderFeedHandling.AutospreaderSyntheticOrder* getASSyntheticOrderRef()
		{
			return ( (OrderFeedHandling.AutospreaderSyntheticOrder*) getNativeOrderRef() );
		}
	}
}
