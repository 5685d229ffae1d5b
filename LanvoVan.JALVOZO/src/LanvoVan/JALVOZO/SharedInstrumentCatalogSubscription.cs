using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Shared based type for subscribing to Instrument catalog notifications.
	/// </summary>
	abstract class SharedInstrumentCatalogSubscription
	{
		/// <summary> A reference back to the hosting Product object to which this instrument catalog corresponds. </summary>
		protected Product m_Product;
		/// <summary> The collection of InstrumentCatalogSubscription objects interested in being notified when Instrument catalog updates are processed. </summary>
		protected ConcurrentBag<InstrumentCatalogSubscription> m_ManagedObservers;
		/// <summary> Lock to synchronize access to the m_Instruments member (read write). </summary>
		protected ReaderWriterLockSlim m_InstrumentsLock;
		/// <summary> A product's pulled and successfully processed Instrument catalog. </summary>
		protected IDictionary<InstrumentKey, Instrument> m_Instruments;
		/// <summary> A read-only version of the m_Instruments member. </summary>
		protected IDictionary<InstrumentKey, Instrument> m_ReadOnlyInstruments;

		#region HelperMethods

		/// <summary> Starts the Instrument catalog subscription (Pull). </summary>
		protected abstract void StartImpl();

		/// <summary> Stops the Instrument catalog subscription. </summary>
		protected abstract void StopImpl();

		#endregion

		/// <summary>
		/// Creates the shared instrument catalog subscription of a product.
		/// </summary>
		/// <param name="product"> The product to create an InstrumentCatalogSubscription for. </param>
		public SharedInstrumentCatalogSubscription(Product product)
		{
			m_Product = product;
			m_ManagedObservers = new ConcurrentBag<InstrumentCatalogSubscription>();
			m_InstrumentsLock = new ReaderWriterLockSlim();
			m_Instruments = new Dictionary<InstrumentKey, Instrument>();
			m_ReadOnlyInstruments = new DictionaryAdapter<InstrumentKey, Instrument>(m_Instruments, true);
		}

		/// <summary>
		/// Provides read access to the product to which this instrument catalog corresponds.
		/// </summary>
		/// <returns> The product this instrument catalog applies to. </returns>
		public Product Product { get { return this.m_Product; } }

		/// <summary> Shortcut to get the session for which this object is bound. </summary>
		public Session Session { get { return m_Product.Session; } }

		public IDictionary<InstrumentKey, Instrument> Instruments 
		{ 
			get 
			{
				// The lock guards only the reference read; callers keep enumerating the returned
				// adapter afterwards without the lock.
				m_InstrumentsLock.EnterReadLock();
				try
				{
					return this.m_ReadOnlyInstruments;
				}
				finally
				{
					m_InstrumentsLock.ExitReadLock();
				}
			}
		}

		/// <summary>
		/// Attaches a user object (InstrumentCatalogSubscription) to the internal collection of managed catalog observers.
		/// </summary>
		/// <remarks> Thread-safe. </remarks>
		/// <param name="observer"> A reference to a user InstrumentCatalogSubscription object. </param>
		public void AddObserver(InstrumentCatalogSubscription observer)
		{
			// Emptiness is read and the observer added under the lock that RemoveObserver holds
			// while it looks for its observer.
			bool start;
			lock(m_ManagedObservers)
			{
				start = m_ManagedObservers.IsEmpty;
				m_ManagedObservers.Add(observer);
			}

			if(start)
			{
				// The first observer of InstrumentCatalog updates triggers the start.
				this.StartImpl();
			}
			else
			{
				// For subsequent observers, push a notification this first time so it isn't required that the catalog be updated
				// in order for an observer to receive updates.
				var e = new InstrumentCatalogUpdatedEventArgs(null, Instruments.Values);
				// Pushed through the observer's own dispatcher, so the observer's handler runs on
				// its dispatcher thread, not the caller's.
				observer.Dispatcher.BeginInvoke<InstrumentCatalogUpdatedEventArgs>(observer.OnInstrumentCatalogUpdated, e);
			}
		}
		
		/// <summary>
		/// Removes a user object (InstrumentCatalogSubscription) from the internal collection of managed catalog observers.
		/// </summary>
		/// <remarks> Thread-safe. </remarks>
		/// <param name="observer"> A reference to a user InstrumentCatalogSubscription object. </param>
		public void RemoveObserver(InstrumentCatalogSubscription observer)
		{
			lock(m_ManagedObservers)
			{
				m_ManagedObservers.Remove(observer);
			}

			if(m_ManagedObservers.IsEmpty)
			{
				// Last observer of catalog updates triggers a stop.
				this.Stop();
			}
		}

		/// <summary> Starts the catalog Pull and instrument listing. </summary>
		private void Start()
		{
			this.StartImpl();
		}

		/// <summary> Stops the catalog Pull and instrument listing. </summary>
		private void Stop()
		{
			this.StopImpl();
			// Replaces the dictionary rather than clearing it, so adapters already handed out keep
			// their old content.
			this.ClearInstrumentCatalog();
		}

		/// <summary> Clears the current read-only instrument listing. </summary>
		private void ClearInstrumentCatalog()
		{
			this.m_InstrumentsLock.EnterWriteLock();
			try
			{
				// A fresh dictionary and adapter are swapped in together under the write lock, so
				// readers see either the old pair or the new one.
				var instruments = new Dictionary<InstrumentKey, Instrument>();
				this.m_Instruments = instruments;
				this.m_ReadOnlyInstruments = new DictionaryAdapter<InstrumentKey, Instrument>(instruments, true);
			}
			finally
			{
				m_InstrumentsLock.ExitWriteLock();
			}
		}

		/// <summary> Helper to broadcast Instrument catalog updates to all attached InstrumentCatalogSubscription objects. </summary>
		protected void notifyObservers(InstrumentCatalogUpdatedEventArgs e)
		{
			// The bag is enumerated over a snapshot, so observers added or removed meanwhile may
			// or may not be notified.
			foreach (InstrumentCatalogSubscription observer in m_ManagedObservers)
				observer.OnInstrumentCatalogUpdated(e);
		}

		/// <summary> Helper to broadcast Instrument catalog updates to all attached InstrumentCatalogSubscription objects. </summary>
		protected void notifyObservers_async(InstrumentCatalogUpdatedEventArgs e)
		{
			// Notifications run on the session's contract finder dispatcher, not the caller's
			// thread.
			var dispatcher = m_Product.Session.ContractFinderDispatcher;
			var del = new Action<InstrumentCatalogUpdatedEventArgs>(notifyObservers);
			dispatcher.BeginInvoke<InstrumentCatalogUpdatedEventArgs>(del, e);
		}

		/// <summary>
		/// Builds a new dictionary and swaps it in, so readers holding the old adapter see an
		/// unchanged catalog.
		/// </summary>
		protected void updateInstrumentCatalog(List<Instrument> addedInstruments)
		{
			// Copy current catalog to a mutable dictionary.
			var snapshot = new Dictionary<InstrumentKey, Instrument>(m_Instruments); 

			// Update with new data.
			foreach(Instrument instr in addedInstruments)
			{
				var key = instr.Key;
				// Add throws ArgumentException on a key already in the catalog or repeated in the
				// list, leaving the catalog unchanged.
				snapshot.Add(key, instr);
			}

			// Reset stateful properties.
			m_Instruments = snapshot;
			// Both references are swapped without taking the write lock.
			m_ReadOnlyInstruments = new DictionaryAdapter<InstrumentKey, Instrument>(snapshot, true);
		}

	}

}
