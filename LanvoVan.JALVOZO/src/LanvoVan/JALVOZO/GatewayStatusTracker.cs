using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;


namespace LanvoVan.JALVOZO
{
  // This class tracks the connection state of gateways and delivers gateway
  // status changed events to API customers.  It also performs the gateway
  // login procedure.
  internal partial class GatewayStatusTracker : IDisposable
  {
    // event used to notify listeners of server status
    public event EventHandler<StatusChangedEventArgs> StatusChanged;

    // TTAPI instance
    private JALVOZO m_ttapi = null;
    

    // observers to receive interface status updates from native code
    private readonly Object m_observerLock = new Object();
    /// <summary>
    /// Both observer pointers are set only inside m_observerLock and on the contract finder
    /// dispatcher thread.
    /// </summary>
    private unsafe GatewayStatusTracker_ChObserver* m_pChObserver = null;
    private unsafe GatewayStatusTracker_OfhObserver* m_pOfhObserver = null;

    // A collection of the status of the price servers we are connected to
    private ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> m_priceServers =
      new ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus>();
    // A collection of the status of the fill servers we are connected to
    private ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> m_fillServers =
      new ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus>();
    // A collection of the status of the order servers we are connected to
    private ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> m_orderServers =
      new ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus>();

    // this list contains login requests that have not been completed yet
    private ReaderWriterLockSlim m_loginRequestsListLock = new ReaderWriterLockSlim();
    /// <summary>
    /// Guarded by m_loginRequestsListLock; entries stay here until their login completes.
    /// </summary>
    private List<LoginRequest> m_loginRequestsList = new List<LoginRequest>();

    /// <summary>
    /// One pending login: the feed connection key, the credentials used, and which order/fill
    /// callback source it belongs to.
    /// </summary>
    public class LoginRequest
    {
      private InternalFeedConnectionKey request;
      private Credentials credentials;
      private ofh_ns.IOrderFillObserver.CallbackSource ofhFeedType;

      public LoginRequest(InternalFeedConnectionKey connectionKey, Credentials credentials, ofh_ns.IOrderFillObserver.CallbackSource ofhFeedType)
      {
        this.request = connectionKey;
        this.credentials = credentials;
        this.ofhFeedType = ofhFeedType;
      }

      public InternalFeedConnectionKey ConnectionKey
      {
        get { return this.request; }
        set { this.request = value; }
      }
      public Credentials Credentials
      {
        get { return this.credentials; }
        set { this.credentials = value; }
      }
      public ofh_ns.IOrderFillObserver.CallbackSource OfhFeedType
      {
        get { return this.ofhFeedType; }
        set { this.ofhFeedType = value; }
      }
    }

    public JALVOZO TTAPI
    {
      get { return m_ttapi; }
    }

    /// <summary>
    /// Last known state of one server connection, as stored in the price, order and fill status
    /// maps.
    /// </summary>
    public class ServerStatus
    {
      InternalFeedConnectionKey m_ConnectionKey;
      bool m_IsUp;
      IPAddress m_IPAddress;
      String m_Version;

      public InternalFeedConnectionKey ConnectionKey
      {
        get
        {
          return m_ConnectionKey;
        }
        set
        {
          m_ConnectionKey = value;
        }
      }

      public bool IsUp
      {
        get
        {
          return m_IsUp;
        }
        set
        {
          m_IsUp = value;
        }
      }

      public IPAddress IPAddress
      {
        get
        {
          return m_IPAddress;
        }
        set
        {
          m_IPAddress = value;
        }
      }

      public string Version
      {
        get
        {
          return m_Version;
        }
        set
        {
          m_Version = value;
        }
      }
    }

    /// <summary>
    /// Carries the ServerStatus that changed; the same instance is handed to every listener.
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
      private ServerStatus m_Status;

      public StatusChangedEventArgs(ServerStatus status)
      {
        m_Status = status;
      }

      public ServerStatus Status
      {
        get
        {
          return m_Status;
        }
      }
    }

    public GatewayStatusTracker(JALVOZO ttapi)
    {
      m_ttapi = ttapi;

      // The lock is always created so Start methods can take it even when nothing is delayed.
      m_delayedConnectionListLock = new ReaderWriterLockSlim();

      // When the order/fill feed is not started up front, order and fill logins are parked in
      // m_delayedConnectionList until StartOrderFeed or StartFillFeed, respectively, runs. Otherwise the list
      // stays null and the delay flags stay false, so no login is ever parked.
      if (m_ttapi.Options.StartOrderFillFeed == false)
      {
        m_delayedConnectionList = new Dictionary<InternalFeedConnectionKey, Credentials>();
        this.m_isDelayedFillConnect = true;
        this.m_isDelayedOrderConnect = true;
        Log._LogInfo_114133_GatewayStatusTracker_Constructor();
      }
    }

    // Starts tracker by creating observers for
    // connection requests which eventually will send back server status events and login responses
    public void Start()
    {
      // The contract finder observer is created before the order/fill observer.
      createChObserver();
      createOfhObserver();
    }

    /// <summary>
    /// Begins tracking gateway state changes
    /// </summary>
    /// <param name="connectioKey"></param>
    /// <remarks>
    /// <para>
    /// This method must be called even if you do not have any prices to subcribe to 
    /// in order to recieve order and fill status changed updates.
    /// </para>
    /// </remarks>
    public void TrackGateway(FeedConnectionKey connectionKey)
    {
      // Only the gateway part of the key is used; the feed type is ignored and price status
      // tracking is started for that gateway.
      GatewayKey gatewayKey = connectionKey.GatewayKey;
      trackPriceServerStatus(gatewayKey);
    }

    internal void LoginAndTrackConnection(IEnumerable<InternalFeedConnectionKey> connectionKeyList, Credentials credentials)
    {
      foreach (InternalFeedConnectionKey connectionKey in connectionKeyList)
      {
        LoginAndTrackConnection(connectionKey, credentials);
      }
    }

    // Logs the user into the given gateway and tracks the state of the
    // gateway thereafter.
    public void LoginAndTrackConnection(InternalFeedConnectionKey connectionKey, Credentials credentials)
    {
      String trader;
      if (String.IsNullOrEmpty(credentials.MGT.Trader))
        trader = "<none>";
      else
        trader = credentials.MGT.Trader;

      String group;
      if (String.IsNullOrEmpty(credentials.MGT.Group))
        group = "<none>";
      else
        group = credentials.MGT.Group;

      String member;
      if (String.IsNullOrEmpty(credentials.MGT.Member))
        member = "<none>";
      else
        member = credentials.MGT.Member;

      String user;
      if (String.IsNullOrEmpty(credentials.Username))
        user = "<none>";
      else
        user = credentials.Username;


      Log._LogInfo_114025_LoginAndTrackGateway(connectionKey, user, member, group, trader);

      // Feeds other than Price, Order and Fill are logged but otherwise ignored.
      switch (connectionKey.GatewayFeed)
      {
        case GatewayFeed.Price:
          trackPriceServerStatus(connectionKey, credentials);
          break;

        case GatewayFeed.Order:
        case GatewayFeed.Fill:
          // Starts true and is cleared only when the login is parked, so the login is sent outside
          // the write lock.
          bool isDelayedFeedActive = true;
          m_delayedConnectionListLock.EnterWriteLock();
          try
          {
            // && binds tighter than ||, so this reads as (delayed order and Order feed) or
            // (delayed fill and Fill feed). A repeated key overwrites the earlier credentials
            // rather than adding a second entry.
            if (m_isDelayedOrderConnect && connectionKey.GatewayFeed == GatewayFeed.Order ||
                m_isDelayedFillConnect && connectionKey.GatewayFeed == GatewayFeed.Fill)
            {
              m_delayedConnectionList[connectionKey] = credentials;
              isDelayedFeedActive = false;
            }
          }
          finally
          {
            m_delayedConnectionListLock.ExitWriteLock();
          }

          if (isDelayedFeedActive)
          {
            HandleLoginAndTrackOrderFill(connectionKey, credentials);
          }
          break;

        default:
          break;
      }
    }

    public ServerStatus GetStatus(PermissionedConnection permissionedConnection)
    {
      // Stays null for any feed other than Price, Order or Fill.
      ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> map = null;
      switch (permissionedConnection.InternalFeedConnectionKey.GatewayFeed)
      {
        case GatewayFeed.Price:
          map = m_priceServers;
          break;
        case GatewayFeed.Order:
          map = m_orderServers;
          break;
        case GatewayFeed.Fill:
          map = m_fillServers;
          break;
      }

      ServerStatus serverStatus = null;
      // Price status is matched by gateway only, because price feeds on one gateway share a login
      // and connection. The loop keeps the last match when several keys share the gateway.
      if (permissionedConnection.InternalFeedConnectionKey.GatewayFeed == GatewayFeed.Price)
      {
        // mapping should come from PriceConnectionHandlers for PriceFeeds since they can share the same LoginResponse and Connection
        foreach (var pair in m_priceServers)
        {
          GatewayKey priceServerGatewayKey = permissionedConnection.InternalFeedConnectionKey.FeedConnectionKey.GatewayKey;
          if (pair.Key.FeedConnectionKey.GatewayKey == priceServerGatewayKey)
          {
            serverStatus = pair.Value;
          }
        }
      }
      else
      {
        // Order and fill status is keyed by the actual connection key, not the permissioned one.
        // Returns null when no entry exists.
        InternalFeedConnectionKey key = new InternalFeedConnectionKey(permissionedConnection.ActualConnectionKey, permissionedConnection.InternalFeedConnectionKey.GatewayFeed);
        map.TryGetValue(key, out serverStatus);
      }

      return serverStatus;
    }

    public HashSet<ProductType> GetSupportedProductTypes(GatewayKey priceServerGatewayKey)
    {
      HashSet<ProductType> productsSupportedByServer = null;
      // An unknown gateway gets a fresh empty set, which is not stored in the map.
      if (!m_priceServerSupportedProducts.TryGetValue(priceServerGatewayKey, out productsSupportedByServer))
      {
        productsSupportedByServer = new HashSet<ProductType>();
      }
      return productsSupportedByServer;
    }

    internal void raise_StatusChanged(Object sender, StatusChangedEventArgs args)
    {
      // Copied to a local so a listener unsubscribing mid-raise cannot null the delegate between
      // the check and the call.
      EventHandler<StatusChangedEventArgs> handler = StatusChanged;
      if (handler != null)
      {
        if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
        {
          handler(sender, args);
        }
        else
        {
          // Each listener is called separately so one failing handler does not stop the rest,
          // unless ExceptionManager asks for a rethrow.
          Delegate[] invocationList = handler.GetInvocationList();
          foreach (EventHandler<StatusChangedEventArgs> listener in invocationList)
          {
            try
            {
              listener(sender, args);
            }
            catch (Exception e)
            {
              if (ExceptionManager.ShouldRethrowException(null, e))
              {
                Log._LogError_114096_exception_event_handler(e);
                // A rethrow skips any listeners still left in the invocation list.
                throw;
              }
            }
          }
        }
      }
    }

    internal void StartOrderFeed()
    {
      // The delayed connection started on System.TTAPI; there may still be some reads
      // over this boolean before we set to false, but that's ok because at most
      // it will result in the double connections we faced in the past.
      m_delayedConnectionListLock.EnterReadLock();
      try
      {
        // The flag is written under a read lock, so two concurrent callers can both see true and
        // log in the same parked keys twice.
        if (m_isDelayedOrderConnect)
        {
          m_isDelayedOrderConnect = false;
          Log._LogInfo_114134_GatewayStatusTracker_StartOrderFeed();

          // The parked list is not cleared afterwards. It holds both order and fill keys; only the
          // order keys are logged in here.
          foreach (var p in m_delayedConnectionList)
          {
            var credentials = p.Value;
            var connectionKey = p.Key;
            if (connectionKey.GatewayFeed == GatewayFeed.Order)
              LoginAndTrackOrderFill(connectionKey, credentials);
          }
        }
      }
      finally
      {
        m_delayedConnectionListLock.ExitReadLock();
      }
    }

    internal void StartFillFeed()
    {
      // The delayed connection started on System.TTAPI; there may still be some reads
      // over this boolean before we set to false, but that's ok because at most
      // it will result in the double connections we faced in the past.
      m_delayedConnectionListLock.EnterReadLock();
      try
      {
        if (m_isDelayedFillConnect)
        {
          m_isDelayedFillConnect = false;
          Log._LogInfo_114135_GatewayStatusTracker_StartFillFeed();

          // Same as StartOrderFeed, but only the parked fill keys are logged in, and the
          // list is kept.
          foreach (var parkedEntry in m_delayedConnectionList)
          {
            var credentials = parkedEntry.Value;
            var connectionKey = parkedEntry.Key;
            if (connectionKey.GatewayFeed == GatewayFeed.Fill)
              LoginAndTrackOrderFill(connectionKey, credentials);
          }
        }
      }
      finally
      {
        m_delayedConnectionListLock.ExitReadLock();
      }
    }

    private unsafe void createChObserver()
    {
      Dispatcher dispatcher = m_ttapi.ContractFinderDispatcher;

      // The native observer must be created on the contract finder dispatcher thread; from any
      // other thread the call is marshalled there synchronously.
      if (dispatcher.CheckAccess())
      {
        lock (m_observerLock)
        {
          GatewayStatusTracker_ChObserver* pObserver = NativeModule.NewChObserver(this, dispatcher);
          m_pChObserver = pObserver;
        }
      }
      else
      {
        dispatcher.Invoke(new Action(createChObserver));
      }
    }

    private ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> getStatusMap(GatewayFeed feed)
    {
      // Returns null for an unrecognised feed, so callers must check before use.
      ConcurrentDictionary<InternalFeedConnectionKey, ServerStatus> map = null;

      switch (feed)
      {
        case GatewayFeed.Price:
          map = m_priceServers;
          break;
        case GatewayFeed.Order:
          map = m_orderServers;
          break;
        case GatewayFeed.Fill:
          map = m_fillServers;
          break;
      }

      return map;
    }
    
    private void LoginAndTrackOrderFill(InternalFeedConnectionKey connectionKey, Credentials credentials)
    {
      HandleLoginAndTrackOrderFill(connectionKey, credentials);
    }
    
    private volatile bool m_isDelayedOrderConnect = false;
    private volatile bool m_isDelayedFillConnect = false;
    private volatile bool m_userDownloadCompleted = false;
    private ReaderWriterLockSlim m_delayedConnectionListLock = new ReaderWriterLockSlim();
    private Dictionary<InternalFeedConnectionKey, Credentials> m_delayedConnectionList = null;

    private readonly Dictionary<GatewayKey, Internal.ProductListListener> m_productListListeners = new Dictionary<GatewayKey, Internal.ProductListListener>();
    private ConcurrentDictionary<GatewayKey, HashSet<ProductType>> m_priceServerSupportedProducts = new ConcurrentDictionary<GatewayKey, HashSet<ProductType>>();
    
    #region IDisposable Members

    protected virtual unsafe void Dispose(
      [MarshalAs(UnmanagedType.U1)]
      bool disposing)
    {
      // Resources are released only on an explicit Dispose; a finalizer path does nothing here.
      if (disposing)
      {
        ReleaseResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
