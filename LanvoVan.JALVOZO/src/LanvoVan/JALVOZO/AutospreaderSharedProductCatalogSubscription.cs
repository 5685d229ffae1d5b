/*
 * Builds a market's shared product catalog that contains its autospreader product. StartImpl runs
 * start_handler on the session's contract-finder dispatcher. The handler seeds the catalog on its
 * first run while it holds the products write lock. It then tells observers about a copy of every
 * product in the catalog.
 */
using System.Collections.Generic;
using msclr;

namespace LanvoVan.JALVOZO
{
	internal class AutospreaderSharedProductCatalogSubscription : SharedProductCatalogSubscription
	{
		#region Member Variables

		private bool m_firstTime = true;

		#endregion

		#region Constructors

		public AutospreaderSharedProductCatalogSubscription(Market market)
			: base(market)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// <see cref="Subscription.StartImpl"/>.
		/// </summary>
		protected override void StartImpl()
		{
			Dispatcher contractFinderDispatcher = Session.ContractFinderDispatcher;
			// If the contract-finder dispatcher is already disposed, nothing is queued, so the
			// catalog is neither seeded nor announced.
			if (contractFinderDispatcher.IsDisposed)
			{
				return; // cannot subscribe to the shared product catalog
			}

			// When already on the dispatcher's thread, the handler runs inline. Otherwise it is
			// queued so that catalog work stays on that thread.
			if (contractFinderDispatcher.CheckAccess())
			{
				start_handler();
			}
			else
			{
				contractFinderDispatcher.BeginInvoke(start_handler);
			}
		}

		/// <summary>
		/// <see cref="Subscription.StopImpl"/>.
		/// </summary>
		protected override void StopImpl()
		{
		}

		private void start_handler()
		{
			List<Product> updated;

			List<Product> allProducts = null;
			m_ProductsLock.EnterWriteLock();
			try
			{
				// m_firstTime makes seeding happen once per instance. A later start only announces
				// the current products again.
				if (m_firstTime)
				{
					m_firstTime = false;

					updated = new List<Product>(1);
				    var market = m_Market;
				    updated.Add(market.MarketCatalog.AutospreaderProduct);
					updateProductCatalog(updated);
				}

				// The values are copied while the lock is still held, so observers receive a list
				// that later catalog changes cannot alter.
				allProducts = new List<Product>(m_Products.Values);
			}
			finally
			{
				m_ProductsLock.ExitWriteLock();
			}

			// Observers are notified after the lock is released, so their handlers do not run
			// under the write lock.
			var args = new ProductCatalogUpdatedEventArgs(null, allProducts);
			notifyObservers(args);
		}

		#endregion
	} // AutospreaderSharedProductCatalogSubscription
} // namespace LanvoVan.JALVOZO
