using System;
using System.Collections.Generic;
using System.Threading;

namespace LanvoVan.JALVOZO.Internal
{
  /// <summary>
  /// Internal subscription for API users to receive notification of an inserted instrument.
  /// </summary>
  internal class InternalInstrumentLookupSubscription
  {
    #region Constructors
    /// <summary>
    /// Starts with no lookup sent; the first not-found result sets this so later interim not-found
    /// results can be suppressed.
    /// </summary>
    internal InternalInstrumentLookupSubscription(InstrumentLookupSubscriptionManagerImpl instrumentLookupSubscriptionManager)
    {
      m_InstrumentLookupSubscriptionManager = instrumentLookupSubscriptionManager;
      m_NotFoundSent = false;
    }
    #endregion

    #region Internal  methods
    /// <summary>
    /// Only the first subscription added decides the session, dispatcher, product and name used by
    /// the shared lookup; this is null until AddSubscription has run once.
    /// </summary>
    internal InstrumentLookupSubscription InstrumentLookupSubscription
    {
      get { return m_FirstInstrumentLookupSubscription; }
    }

    /// <summary>
    /// The <c>Session</c> used to create this subscription.
    /// </summary>
    internal Session Session
    {
      get { return m_FirstInstrumentLookupSubscription.Session; }
    }

    /// <summary>
    /// The <c>Dispatcher</c> used to create this subscription.
    /// </summary>
    internal Dispatcher Dispatcher
    {
      get { return m_FirstInstrumentLookupSubscription.Dispatcher; }
    }

    /// <summary>
    /// The <c>ProductKey</c> used to create this subscription.
    /// </summary>
    internal ProductKey ProductKey
    {
      get { return m_FirstInstrumentLookupSubscription.ProductKey; }
    }

    /// <summary>
    /// The instrument name or series key used to create this subscription.
    /// </summary>
    internal string InstrumentNameOrSeriesKey
    {
      get { return m_FirstInstrumentLookupSubscription.InstrumentNameOrSeriesKey; }
    }

    internal bool IsByName
    {
      get { return m_FirstInstrumentLookupSubscription.IsByName; }
    }

    /// <summary>
    /// Subscriptions are grouped by dispatcher so each result is posted once per dispatcher thread.
    /// Only the first call starts the lookup; later callers get the last result replayed, if there
    /// is one.
    /// </summary>
    internal void AddSubscription(InstrumentLookupSubscription instrumentLookupSubscription)
    {
      bool doCallStart = false;

      // Add the subscription to the list of its dispatcher
      m_InstrumentLookupSubscriptionDictsLock.EnterWriteLock();
      try
      {
        List<InstrumentLookupSubscription> instrumentLookupSubscriptions;
        if (m_InstrumentLookupSubscriptionDict.TryGetValue(instrumentLookupSubscription.Dispatcher, out instrumentLookupSubscriptions))
        {
          instrumentLookupSubscriptions.Add(instrumentLookupSubscription);
        }
        else
        {
          instrumentLookupSubscriptions = new List<InstrumentLookupSubscription>();
          instrumentLookupSubscriptions.Add(instrumentLookupSubscription);
          m_InstrumentLookupSubscriptionDict.Add(instrumentLookupSubscription.Dispatcher, instrumentLookupSubscriptions);
        }

        // m_started is read and set under the write lock, so two concurrent first subscribers
        // cannot both start the lookup.
        if (m_started == false)
        {
          m_started = true;
          doCallStart = true;
          m_FirstInstrumentLookupSubscription = instrumentLookupSubscription;
          m_FindContract = new FindContract(instrumentLookupSubscription.Session.TTAPI);
        }
        else if (m_lastNotificationEventArgs != null)
        {
          // A late subscriber receives the most recent result on its own dispatcher rather than
          // waiting for a next result that may never come.
          instrumentLookupSubscription.Dispatcher.BeginInvoke(fireFoundNotification_handler, m_lastNotificationEventArgs, instrumentLookupSubscription);
        }
      }
      finally
      {
        m_InstrumentLookupSubscriptionDictsLock.ExitWriteLock();
      }

      // start() runs outside the write lock because it can call findContractNotify, which takes
      // the read lock; ReaderWriterLockSlim's default no-recursion policy throws on that nesting.
      if (doCallStart)
      {
        start();
      }
    }

    /// <summary>
    /// Removing a subscription that was never added is ignored. When the last dispatcher goes away,
    /// the lookup is torn down and this object removes itself from the manager.
    /// </summary>
    internal void RemoveSubscription(InstrumentLookupSubscription instrumentLookupSubscription)
    {
      m_InstrumentLookupSubscriptionDictsLock.EnterWriteLock();
      try
      {
        List<InstrumentLookupSubscription> instrumentLookupSubscriptions;
        if (m_InstrumentLookupSubscriptionDict.TryGetValue(instrumentLookupSubscription.Dispatcher, out instrumentLookupSubscriptions))
        {
          // Remove the specified instrument lookup subscription from the dictionary.
          instrumentLookupSubscriptions.Remove(instrumentLookupSubscription);

          // Verify that there are no other subscriptions.  If there are none then remove the dispatcher.
          if (instrumentLookupSubscriptions.Count == 0)
          {
            m_InstrumentLookupSubscriptionDict.Remove(instrumentLookupSubscription.Dispatcher);
          }
        }

        if (m_InstrumentLookupSubscriptionDict.Count == 0)
        {
          // No dispatcher is waiting for notification any more.
          stop();
        }
      }
      finally
      {
        m_InstrumentLookupSubscriptionDictsLock.ExitWriteLock();
      }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// This function will start the process of checking if inserting an instrument is valid.
    /// The validity of inserting an instrument will be determined with either the instrument name or
    /// series key. 
    /// </summary>
    private void start()
    {
      // Create a new dictionary for markets the api needs to have ready.
      m_MarketKeyMarketsDict = new Dictionary<MarketKey, Market>();
      // Create a list of markets the api needs to have ready.
      buildMarketKeysList();

      // If markets are missing, subscribers get an interim not-found now and the lookup resumes
      // from marketsUpdated once the catalog has them.
      string msg;
      // Check if the markets the API needs is available
      if (AreNeededMarketsAvailable(out msg))
      {
        doStart();
      }
      else
      {
        // Some markets the API need are not available, listen for market catalog updates.
        Log._LogInfo_114031_InstrumentLookup_markets_not_available(this.Session, this.ProductKey, this.InstrumentNameOrSeriesKey, msg);

        // The handler must be attached before the not-found is sent, so a catalog update arriving
        // at once is not lost.
        this.Session.MarketCatalog.MarketsUpdated += marketsUpdated;

        // Generate a FindContractEventArgs to notify any client the instrument is not ready.
        m_lastNotificationEventArgs = new FindContract.FindContractEventArgs(new InstrumentNotFoundException(msg), null, false);
        findContractNotify(this, m_lastNotificationEventArgs);

        // A market added before the handler was attached raised no event, so the check runs again.
        marketsUpdated(this.Session.MarketCatalog, null);
      }
    }

    /// <summary>
    /// stop() can be reached both from the final callback and from the last removal. Unsubscribing
    /// twice is harmless, but the manager is told both times.
    /// </summary>
    private void stop()
    {
      this.Session.MarketCatalog.MarketsUpdated -= marketsUpdated;

      if (m_FindContract != null)
      {
        m_FindContract.Notify -= findContractNotify;
        ((IDisposable)m_FindContract).Dispose();
      }
      // Remove theses lookup subscription from the manager.
      m_InstrumentLookupSubscriptionManager.RemoveInternalSubscription(this);
    }

    /// <summary>
    /// This function is used as a callback from the market catalog.
    /// It is fired when it is updated.
    /// </summary>
    /// <param name="sender">Gets the source of the event.</param>
    /// <param name="e">A <c>MarketCatalogUpdatedEventArgs</c>.</param>
    private void marketsUpdated(
      Object sender,
      MarketCatalogUpdatedEventArgs e)
    {
      string msg;
      // The handler detaches itself once every market is present; doStart's flag guards against a
      // second start from an update already in flight.
      if (AreNeededMarketsAvailable(out msg))
      {
        this.Session.MarketCatalog.MarketsUpdated -= marketsUpdated;
        doStart();
      }
    }

    /// <summary>
    /// Fills in each missing market from the catalog and lists those still absent. For example,
    /// with two keys missing, the message is "The following Market(s) are not available: A, B". An
    /// empty key set returns true.
    /// </summary>
    private bool AreNeededMarketsAvailable(out string errorMsg)
    {
      bool noMissingMarkets = true;
      errorMsg = "";

      Market market;
      // Clone our list so we are not updating a collection we are enumerating.
      Dictionary<MarketKey, Market> cloneHack = new Dictionary<MarketKey, Market>(m_MarketKeyMarketsDict);
      foreach (MarketKey marketKey in cloneHack.Keys)
      {
        if (m_MarketKeyMarketsDict[marketKey] == null)
        {
          if (this.Session.MarketCatalog.Markets.TryGetValue(marketKey, out market))
          {
            m_MarketKeyMarketsDict[marketKey] = market;
          }
          else
          {
            if (string.IsNullOrEmpty(errorMsg))
            {
              errorMsg = "The following Market(s) are not available: " + marketKey.ToString();
            }
            else
            {
              errorMsg = errorMsg + ", " + marketKey.ToString();
            }
            noMissingMarkets = false;
          }
        }
      }

      return noMissingMarkets;
    }

    private void buildMarketKeysList()
    {
      InstrumentKey instrumentKey = new InstrumentKey(this.ProductKey, this.InstrumentNameOrSeriesKey);
      // Spread and aggregator instruments need every leg's market; a leg market shared by several
      // legs is stored once. If the spread details are null, no market is required at all.
      if (this.ProductKey.MarketKey == MarketKey.Autospreader ||
        this.ProductKey.Type == ProductType.AutospreaderSpread ||
        this.ProductKey.Type == ProductType.Aggregator)
      {
        var details = this.Session.TTAPI.AutospreaderManager.GetSpreadDetails(instrumentKey);
        if (details != null)
        {
          foreach (var leg in details.Legs)
          {
            if (!m_MarketKeyMarketsDict.ContainsKey(leg.InstrumentKey.MarketKey))
            {
              m_MarketKeyMarketsDict.Add(leg.InstrumentKey.MarketKey, null);
            }
          }
        }
      }
      else
      {
        // All other tradeable product types simply depend on the underlying market
        m_MarketKeyMarketsDict.Add(instrumentKey.MarketKey, null);
      }
    }

    /// <summary>
    /// This function will start the process of checking if inserting an instrument is valid.
    /// The validity of inserting an instrument will be determined with either the instrument name or
    /// series key. 
    /// </summary>
    private void doStart()
    {
      // Guarded because doStart can be reached from start and again from a market update; it must
      // subscribe to Notify and issue the find only once.
      if (m_doStartCalled == false)
      {
        m_doStartCalled = true;
        Log.DoLogDebug_114032_InstrumentLookup_do_start(
          this.Session, this.ProductKey, this.InstrumentNameOrSeriesKey);

        // Check to see if there are any feeds available for this symbol's exchanges
        bool isFeedReady = false;
        bool generatedErrorEvent = false;
        string exchangeNamesWithoutFeedReady = "";
        foreach (Market market in m_MarketKeyMarketsDict.Values)
        {
          isFeedReady = false;
          // A market counts as ready when at least one of its price feeds is Available.
          foreach (PriceFeed feed in market.PriceFeeds.Values)
          {
            if (feed.Status.Availability == FeedAvailability.Up)
            {
              isFeedReady = true;
              break;
            }
          }

          // If we couldn't find any feeds that are ready for this exchange, 
          //the InstumentLookup will be broadcast as not found
          if (isFeedReady == false)
          {
            generatedErrorEvent = true;

            if (string.IsNullOrEmpty(exchangeNamesWithoutFeedReady))
            {
              exchangeNamesWithoutFeedReady = "The following markets have no Price feeds ready: " + market.Name;
            }
            else
            {
              exchangeNamesWithoutFeedReady = exchangeNamesWithoutFeedReady + ", " + market.Name;
            }
          }
        }

        // Missing feeds give an interim not-found, but the find is still issued, so a later
        // callback can still report the instrument.
        if (generatedErrorEvent == true)
        {
          //Generate a FindContractEventArgs to notify any client the instrument is not ready.
          FindContract.FindContractEventArgs findContractEventArgs =
              new FindContract.FindContractEventArgs(new InstrumentNotFoundException(exchangeNamesWithoutFeedReady), null, false);

          Log._LogInfo_114033_InstrumentLookup_no_price_feeds(
            this.Session, this.ProductKey, this.InstrumentNameOrSeriesKey);

          findContractNotify(this, findContractEventArgs);
        }

        // Attached before the find call so a synchronous result is not missed.
        m_FindContract.Notify += findContractNotify;

        if (IsByName)
        {
          Log.DoLogDebug_114034_InstrumentLookup_calling_findByName(
            this.Session, this.ProductKey, this.InstrumentNameOrSeriesKey);

          m_FindContract.FindByName(this.ProductKey, InstrumentNameOrSeriesKey);
        }
        else
        {
          Log.DoLogDebug_114035_InstrumentLookup_calling_findByKey(
            this.Session, m_FirstInstrumentLookupSubscription.InstrumentKey.ProductKey, m_FirstInstrumentLookupSubscription.InstrumentKey.SeriesKey);

          m_FindContract.FindByKey(m_FirstInstrumentLookupSubscription.InstrumentKey);
        }
      }
    }

    /// <summary>
    /// Get notification if the contract has been found or not.
    /// </summary>
    /// <param name="sender"> The source of the event.</param>
    /// <param name="findContractEventArgs">Gets the event data</param>
    private void findContractNotify(
      Object sender,
      FindContract.FindContractEventArgs findContractEventArgs)
    {
      Log.DoLogDebug_114036_InternalInstrumentLookup_got_notify(
        this.Session, this.ProductKey, InstrumentNameOrSeriesKey ?? "<no instr info>",
        findContractEventArgs.SharedInstrument != null,
        findContractEventArgs.Error == null ? "<none>" : findContractEventArgs.Error.Message,
        findContractEventArgs.IsFinalCallback);

      if (findContractEventArgs.SharedInstrument == null)
      {
        // Repeated interim not-found results are dropped; a final not-found is always forwarded so
        // subscribers learn the lookup ended.
        if (m_NotFoundSent && !findContractEventArgs.IsFinalCallback)
        {
          Log.DoLogDebug_114040_InternalInstrumentLookup_got_notify_supress_duplicate_not_found_callback(
            this.Session, this.ProductKey, (InstrumentNameOrSeriesKey ?? "<no instr info>"));
          return;
        }
        m_NotFoundSent = true;
      }
      
      // After a final callback the lookup is stopped before fan-out; subscribers still in the
      // dictionary still receive this result.
      if (findContractEventArgs.IsFinalCallback) 
      {
        stop();
      }

      m_InstrumentLookupSubscriptionDictsLock.EnterReadLock();
      try
      {
        // Stored under the read lock; AddSubscription reads it under the write lock, so a new
        // subscriber either sees this result or is already in the dictionary being notified.
        m_lastNotificationEventArgs = findContractEventArgs;
        foreach (KeyValuePair<Dispatcher, List<InstrumentLookupSubscription>> kvp in m_InstrumentLookupSubscriptionDict)
        {
          // A copy of the list is taken under the lock; subscribers added later get the stored
          // result replayed by AddSubscription instead.
          kvp.Key.BeginInvoke(findContractNotify_handler, findContractEventArgs, new List<InstrumentLookupSubscription>(kvp.Value), kvp.Key.ThreadId);
        }
      }
      finally
      {
        m_InstrumentLookupSubscriptionDictsLock.ExitReadLock();
      }
    }

    private void findContractNotify_handler(
      FindContract.FindContractEventArgs e,
      IEnumerable<InstrumentLookupSubscription> instrumentLookupSubscriptions,
      uint threadId)
    {
      foreach (InstrumentLookupSubscription instrumentLookupSubscription in instrumentLookupSubscriptions)
      {
        instrumentLookupSubscription.FindContractNotify(e.Error, e.SharedInstrument, e.IsFinalCallback);
      }
    }

    private void fireFoundNotification_handler(
      FindContract.FindContractEventArgs lastFindContractEventArgs,
      InstrumentLookupSubscription sub)
    {
      sub.FindContractNotify(lastFindContractEventArgs.Error, lastFindContractEventArgs.SharedInstrument, lastFindContractEventArgs.IsFinalCallback);
    }

    #endregion

    #region Private fields
    private FindContract m_FindContract;
    private bool m_NotFoundSent;
    private volatile bool m_doStartCalled = false;
    private volatile bool m_started;
    private InstrumentLookupSubscriptionManagerImpl m_InstrumentLookupSubscriptionManager;
    private Dictionary<MarketKey, Market> m_MarketKeyMarketsDict;
    private InstrumentLookupSubscription m_FirstInstrumentLookupSubscription;
    FindContract.FindContractEventArgs m_lastNotificationEventArgs;

    /// <summary>
    /// Dictionary of Dispatcher to the lookup subscriptions created on it.  Protected by m_InstrumentLookupSubscriptionDictsLock.
    /// Used for one-to-many mapping of <c>Dispatchers</c> to <c>InstrumentLookupSubscriptions</c>.
    /// </summary>
    readonly Dictionary<Dispatcher, List<InstrumentLookupSubscription>> m_InstrumentLookupSubscriptionDict = new Dictionary<Dispatcher, List<InstrumentLookupSubscription>>();

    /// <summary>
    /// Synchronizes access to m_InstrumentLookupSubscriptionDict.
    /// </summary>
    readonly ReaderWriterLockSlim m_InstrumentLookupSubscriptionDictsLock = new ReaderWriterLockSlim();
    #endregion
  }
}
