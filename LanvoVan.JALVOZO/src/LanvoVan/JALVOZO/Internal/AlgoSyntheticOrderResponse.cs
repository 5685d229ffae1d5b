/*
 * Algo synthetic order response that exposes its session through a read-only property.
 */
namespace LanvoVan.JALVOZO.Internal
{
	internal class AlgoSyntheticOrderResponse : SyntheticOrderResponse
	{
		private Session m_Session;

		public Session JALVOZOSession
		{
			get { return m_Session; }
		}
	}
}
