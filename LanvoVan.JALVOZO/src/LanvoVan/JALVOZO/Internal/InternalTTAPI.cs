/*
 * Provides the internal API variant that reports login mode None. A one-time initialization brings
 * up a CommonInitializer, then runs the base setup and starts the Autospreader manager. A static
 * factory publishes the instance under a write lock, records the startup status and tracks
 * gateways on success. Dispatchers and native bridge pointers are read from the stored initializer
 * afterwards. A separate customer-defaults entry converts raw fields into typed values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autospreader = LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Internal
{
  #region internal classes
  internal sealed class InternalTTAPIOptions : JALVOZOOptions
  {
    private InternalTTAPIOptions(InternalTTAPIOptions options) : base(options) { }

    public InternalTTAPIOptions()
    { }

    /// <summary>
    /// Clone goes through the private copy constructor, which forwards the source to the base copy
    /// constructor, so the copy keeps the sealed type.
    /// </summary>
    internal override sealed object Clone()
    {
      return new InternalTTAPIOptions(this);
    }
  }

  internal sealed partial class InternalTTAPI : JALVOZO
  {
    private InternalTTAPI(
      InternalTTAPIOptions options
      ) : base(options, null)
    {
    }

    internal override sealed ApiCreationException initialize()
    {
      // A non-null initializer means initialization already ran, so a repeated call returns no
      // error and does nothing.
      if (m_commonInitializer != null)
      {
        return null;
      }

      m_commonInitializer = new CommonInitializer(Options, JALVOZO.LoginModeType.None, this.ApplicationId,
                                                  false, this, loginTimeout: 0);
      // On failure, the half-built initializer is shut down and the field is cleared, so a later
      // call starts over instead of taking the early return.
      ApiCreationException apiCreationException = m_commonInitializer.Initialize();
      if (apiCreationException != null)
      {
        m_commonInitializer.Shutdown();
        m_commonInitializer = null;
        return apiCreationException;
      }

      // If base setup fails, the common initializer stays in place and the Autospreader manager is
      // not started.
      apiCreationException = base.initialize();
      if (apiCreationException != null)
      {
        return apiCreationException;
      }

      StartAutospreaderManager();

      return null;
    }

    public static InternalTTAPI CreateInternalTTAPI(
      InternalTTAPIOptions options,
      IEnumerable<FeedConnectionKey> connectionKeys)
    {
      InternalTTAPI api = null;
      s_instanceLock.EnterWriteLock();
      try
      {
        // Instance is assigned before Initialize, so it holds the new api even when initialization
        // fails.
        s_StartupStatus = StartupStatus.InProgress;
        api = new InternalTTAPI(options);
        Instance = api;
        ApiCreationException ace = api.Initialize();
        if (ace != null)
        {
          // A recoverable failure leaves the status at InProgress, and only an unrecoverable one
          // marks it Failed.
          if (!ace.IsRecoverable)
          {
            s_StartupStatus = StartupStatus.Failed;
          }
        }
        else
        {
          s_StartupStatus = StartupStatus.Completed;
        }

        // Gateways are tracked only after a clean initialization. The api is returned either way,
        // so callers learn of failures through the startup status, not from this method.
        if (ace == null)
        {
          foreach (FeedConnectionKey connectionKey in connectionKeys)
          {
            api.GatewayStatusTracker.TrackGateway(connectionKey);
          }
        }
      }
      finally
      {
        s_instanceLock.ExitWriteLock();
      }

      return api;
    }

    public InternalSession CreateSession(Dispatcher dispatcher)
    {
      return new InternalSession(this, dispatcher);
    }

    internal override sealed Session createSession(Dispatcher dispatcher)
    {
      return new InternalSession(this, dispatcher);
    }

    internal override sealed void ShutdownApi([MarshalAs(UnmanagedType.U1)] bool waitForCompletion)
    {
      ShutdownCommon();

      // Reading the field into a local keeps the null check and the Shutdown call on the same
      // reference.
      var common = m_commonInitializer;
      if (common != null)
      {
        common.Shutdown();
        m_commonInitializer = null;
      }

      s_shutdownCompleted = true;
    }

    /// <summary>
    /// These getters dereference m_commonInitializer without a check, so they need a successful
    /// initialize and must not run after shutdown clears it.
    /// </summary>
    internal override Dispatcher OrderFillDispatcher
    {
      get
      {
        return m_commonInitializer.OrderFillDispatcher;
      }
    }

    internal override Dispatcher ContractFinderDispatcher
    {
      get
      {
        return m_commonInitializer.ContractFinderDispatcher;
      }
    }

    internal override Dispatcher AutospreaderAPIDispatcher
    {
      get
      {
        return m_commonInitializer.AutospreaderAPIDispatcher;
      }
    }

    internal unsafe override Autospreader.RalviVoBridge* RalviVoBridge
    {
      get
      {
        return m_commonInitializer.RalviVoBridge;
      }
    }

    internal unsafe override Autospreader.CustomerDefaultsProviderInterface* CustomerDefaultsProvider
    {
      get
      {
        return m_commonInitializer.CustomerDefaultsProvider;
      }
    }

    internal override JALVOZO.LoginModeType LoginMode
    {
      get
      {
        return JALVOZO.LoginModeType.None;
      }
    }
  }

  internal class AlgoSessionCustDefaults : CustomerDefaults.CustomerDefaultEntry
  {
    private GatewayKey m_GatewayKey;
    private string m_SeriesKey;

    public AlgoSessionCustDefaults(
      int GatewayID,
      string ProductName,
      int inProductType,
      string inAccountName,
      int inAccountType,
      string inFFT2,
      string inFFT3,
      string inGiveUp,
      string inUserTag,
      UInt16 inBrokerId,
      string oboUser,
      string oboMgt,
      string seriesKey)
    {
      // Null text fields become empty strings before they are stored, while oboUser, oboMgt and
      // seriesKey are stored as given.
      if (ProductName == null) ProductName = "";
      if (inAccountName == null) inAccountName = "";
      if (inFFT2 == null) inFFT2 = "";
      if (inFFT3 == null) inFFT3 = "";
      if (inGiveUp == null) inGiveUp = "";
      if (inUserTag == null) inUserTag = "";

      m_GatewayKey = new GatewayKey(GatewayID);
      Broker = new BrokerInfo(inBrokerId);
      Gateway = new GatewayInfo(m_GatewayKey.Name, false);
      Product = new ProductInfo(ProductName, false);
      ProductType = new ProductTypeInfo(new ProductType(inProductType), false);
      AccountName = inAccountName;
      try
      {
        // Enum.ToObject accepts any integer, so a value outside the defined AccountType members is
        // kept as is rather than mapped to None.
        AccountType = (AccountType)Enum.ToObject(typeof(AccountType), Convert.ToInt32(inAccountType));
      }
      catch (System.Exception)
      {
        AccountType = LanvoVan.JALVOZO.AccountType.None;
      }
      FFT2 = inFFT2;
      FFT3 = inFFT3;
      GiveUp = inGiveUp;
      UserTag = inUserTag;
      // Customer is fixed to the default marker instead of coming from the arguments.
      Customer = "<DEFAULT>";

      OnBehalfOfUser = oboUser;
      OnBehalfOfMemberGroupTrader = oboMgt;
      m_SeriesKey = seriesKey;
    }

    public GatewayKey GatewayKey
    {
      get { return m_GatewayKey; }
    }

    public string SeriesKey
    {
      get
      {
        return m_SeriesKey;
      }
      internal set
      {
        m_SeriesKey = value;
      }
    }
  }
  #endregion
}
