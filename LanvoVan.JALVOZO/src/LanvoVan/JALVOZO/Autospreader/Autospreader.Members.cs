/*
 * Wraps the autospreader engine's native spread, leg and order data in managed types that read and
 * change it through NativeModule calls each time they are used. SpreadDetails keeps a pointer to a
 * spread's parameters; Legs asks it for the leg count and builds a new SpreadLegDetails around
 * each native leg pointer on every read. AutospreaderManager, created lazily by JALVOZO, finds
 * spread parameters by product name and series key and sends synthetic orders. Spread uses that
 * manager for its details and owns a native spread observer, which it creates in its constructor
 * and deletes on disposal. AutospreaderInstrumentCache keeps the first shared instrument seen for
 * each instrument key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO.Autospreader
{
    // The spreads of the autospreader engine: their details live in the engine's spread
    // parameters, read and changed through the engine's functions.

    public partial class SpreadLegDetails
    {
        /// <summary>
        /// Only the pointer is kept, so each property reads the engine's current leg parameters
        /// rather than a snapshot.
        /// </summary>
        private readonly unsafe CSpreadLegParams* m_pLegParams;

        internal unsafe SpreadLegDetails(CSpreadLegParams* legParams)
        {
            m_pLegParams = legParams;
        }

        internal unsafe CSpreadLegParams* GetNativeLegPtr()
        {
            return m_pLegParams;
        }

        /// <summary>
        /// Built anew on each read from the series id the engine holds for the leg.
        /// </summary>
        public unsafe InstrumentKey InstrumentKey => new InstrumentKey(NativeModule.GetLegSeriesID(m_pLegParams));

        public unsafe FeedConnectionKey FeedConnectionKey => new FeedConnectionKey(NativeModule.GetLegGatewayId(m_pLegParams));

        /// <summary>
        /// A leg of a yield spread is priced in yield; the flag goes to the leg's parameters.
        /// </summary>
        internal unsafe void EnableUDP(bool enable)
        {
            NativeModule.SetLegUDP(m_pLegParams, enable);
        }
    }

    public partial class SpreadDetails
    {
        internal unsafe SpreadDetails(CSpreadParams* spreadParams)
        {
            // The current and original pointers start at the same parameters.
            m_spreadParamsNativePtr = spreadParams;
            m_originalSpreadParamsNativePtr = spreadParams;
            // The legs view holds this object rather than a copy, so its count and items follow
            // the native leg list as it changes.
            m_legs = new Legs(this);
        }

        internal unsafe ASReturnCodes AppendLeg(SpreadLegDetails spreadLegDetail)
        {
            // Inserting at the current count appends after the last leg; with three legs the new
            // leg goes to index 3.
            return InsertLeg(Legs.Count, spreadLegDetail);
        }

        internal unsafe bool RemoveLeg(int index)
        {
            // With two legs, index 2 or -1 returns false without touching the native parameters;
            // past this check the cast to uint cannot wrap.
            if (index < 0 || index >= Legs.Count)
                return false;
            CSpreadParams.RemoveLeg(m_spreadParamsNativePtr, (uint)index);
            // Recalculation runs after the removal, so it sees the shortened leg list.
            CSpreadParams.Recalculate(m_spreadParamsNativePtr);
            // Keeps this object reachable until the native calls above have returned, so its
            // finalizer cannot detach the parameters in the middle of them.
            GC.KeepAlive(this);
            return true;
        }

        internal unsafe int LegCount => CSpreadParams.GetLegCount(m_spreadParamsNativePtr);

        internal unsafe SpreadLegDetails GetLeg(int index)
        {
            // No range check is made here; callers such as the Legs enumerator keep the index
            // between 0 and LegCount - 1. Each call wraps a new SpreadLegDetails.
            return new SpreadLegDetails(CSpreadParams.GetLeg(m_spreadParamsNativePtr, (uint)index));
        }

        private unsafe bool IsYieldSpread()
        {
            return CSpreadParams.IsYieldSpread(m_spreadParamsNativePtr);
        }

        /// <summary>
        /// On finalization the spread's parameters are detached from the risk manager of the engine.
        /// </summary>
        private unsafe void DetachRiskManager()
        {
            CSpreadParams.DetachRiskManager(m_spreadParamsNativePtr);
        }
    }

    public partial class Legs
    {
        public int Count => m_spreadDetails.LegCount;

        public IEnumerator<SpreadLegDetails> GetEnumerator()
        {
            // The count is read again on every pass, so removing a leg during enumeration ends the
            // loop at the new count.
            for (int i = 0; i < m_spreadDetails.LegCount; i++)
                yield return m_spreadDetails.GetLeg(i);
        }

        public void CopyTo(Array array, int index)
        {
            // Legs go to consecutive slots from index; with index 2 and three legs, slots 2, 3 and
            // 4 are filled, and SetValue throws when the array is too short.
            foreach (SpreadLegDetails leg in this)
                array.SetValue(leg, index++);
        }
    }

    public partial class AutospreaderLegOrder
    {
        public bool IsHedge => LegType == AutospreaderLegType.Hedge;

        /// <summary>
        /// Read from the native leg order on every access, so IsHedge always reflects the engine's
        /// current type.
        /// </summary>
        public unsafe AutospreaderLegType LegType => NativeModule.GetLegOrderType(getNativeASLegOrderRef());

        /// <summary>
        /// The key of the spread whose synthetic order placed this leg order.
        /// </summary>
        public unsafe string SpreadId
        {
            get
            {
                sbyte* id = NativeModule.GetLegOrderSpreadId(getNativeASLegOrderRef());
                // A null id from the engine yields an empty string, so callers never get null.
                return id != null ? new string(id) : string.Empty;
            }
        }
    }

    public partial class AutospreaderSyntheticOrderProfile
    {
        internal AutospreaderSyntheticOrderProfile(AutospreaderSyntheticOrderProfile orderProfile)
            : base(orderProfile, true)
        {
            // The copy shares the same SpreadDetails instance and customer as the source profile.
            m_SpreadDetails = orderProfile.m_SpreadDetails;
            m_customer = orderProfile.m_customer;
        }

        internal AutospreaderSyntheticOrderProfile(Session session, Order order, bool startNewOrderIdentity)
            : base(session, order, startNewOrderIdentity)
        {
        }

        internal unsafe SyntheticOrderModifier SyntheticOrderModifier => NativeModule.GetSyntheticOrderModifier(getAutospreaderSyntheticOrderRef());

        internal string ToStringInCoreLogFormat()
        {
            return string.Format("ASOrder[sok={0} {1} {2}]", SiteOrderKey, Action, BuySell);
        }
    }

    /// <summary>
    /// The session's link to the autospreader engine: spreads' details, their observers and the
    /// synthetic orders sent to the engine.
    /// </summary>
    internal class AutospreaderManager
    {
        /// <summary>
        /// Add and remove lock the list itself, so concurrent subscriptions cannot corrupt it.
        /// </summary>
        private readonly List<SpreadDetailSubscription> m_observers = new List<SpreadDetailSubscription>();

        internal void AddObserver(SpreadDetailSubscription observer)
        {
            lock (m_observers)
                m_observers.Add(observer);
        }

        internal void RemoveObserver(SpreadDetailSubscription observer)
        {
            lock (m_observers)
                m_observers.Remove(observer);
        }

        /// <summary>
        /// The details of the spread the engine knows under the key; null when it knows none.
        /// </summary>
        internal unsafe SpreadDetails GetSpreadDetails(InstrumentKey key)
        {
            CSpreadParams* spreadParams = NativeModule.FindSpreadParams(key.ProductKey.Name, key.SeriesKey);
            // Returns null when the engine has no parameters for that product name and series key.
            return spreadParams == null ? null : new SpreadDetails(spreadParams);
        }

        internal unsafe ASReturnCodes SendOrder(AutospreaderSyntheticOrderProfile orderProfile)
        {
            return NativeModule.SendAutospreaderOrder(orderProfile.getAutospreaderSyntheticOrderRef());
        }
    }

    internal partial class Spread
    {
        internal unsafe Spread(ISpreadInterface observer, InstrumentKey key, JALVOZO jalvozo)
        {
            m_ISpreadInterfaceObserver = observer;
            m_instrumentKey = key;
            m_jalvozo = jalvozo;
            m_localConnectionKey = jalvozo.LocalConnectionKey;
            // May be null when the engine knows no spread under the key.
            m_spreadDetails = jalvozo.AutospreaderManager.GetSpreadDetails(key);
            // Created here and deleted in DisposeManagedResources; the native observer backs the
            // ready, tradable and launched queries.
            m_nativeSpreadObserver = NativeModule.CreateSpreadObserver(key.ProductKey.Name, key.SeriesKey);
        }

        internal unsafe IList<FeedConnectionKey> GetFeedConnectionKeys()
        {
            List<FeedConnectionKey> keys = new List<FeedConnectionKey>();
            // Only the local connection is listed.
            keys.Add(m_localConnectionKey);
            return keys;
        }

        internal IList<GatewayKey> GetValidGatewayKeys()
        {
            List<GatewayKey> keys = new List<GatewayKey>();
            keys.Add(m_localConnectionKey.GatewayKey);
            return keys;
        }

        internal unsafe bool IsReady() => NativeModule.IsSpreadReady(m_nativeSpreadObserver);

        /// <summary>
        /// The short-circuit skips the native tradable query while the spread is not ready.
        /// </summary>
        internal unsafe bool IsTradable(OrderFeed orderFeed) => IsReady() && NativeModule.IsSpreadTradable(m_nativeSpreadObserver, orderFeed.ConnectionKey.GatewayKey.m_id);

        /// <summary>
        /// The local connection counts as launched without asking the engine; other feeds are
        /// checked by gateway id.
        /// </summary>
        internal unsafe bool IsLaunched(OrderFeed orderFeed) => orderFeed.ConnectionKey == m_localConnectionKey || NativeModule.IsSpreadLaunched(m_nativeSpreadObserver, orderFeed.ConnectionKey.GatewayKey.m_id);

        internal bool IsAvailableOnOrderFeed(OrderFeed orderFeed) => IsLaunched(orderFeed);

        /// <summary>
        /// Launches the spread to the autospreader server behind the order feed.
        /// </summary>
        private unsafe LaunchReturnCode LaunchToOrderFeedHandler(OrderFeed orderFeed)
        {
            return NativeModule.LaunchSpread(m_nativeSpreadObserver, orderFeed.ConnectionKey.GatewayKey.m_id);
        }

        private unsafe void DisposeManagedResources()
        {
            // The observer is cleared under the lock so code taking the same lock sees null once
            // disposal has started.
            lock (m_observerLock)
                m_ISpreadInterfaceObserver = null;
            // The null check and the reset below make a second disposal skip the native delete.
            if (m_nativeSpreadObserver != null)
                NativeModule.DeleteSpreadObserver(m_nativeSpreadObserver);
            m_nativeSpreadObserver = null;
        }

        /// <summary>
        /// On finalization the native observer is left to the engine.
        /// </summary>
        private void FinalizeOnly() { }
    }
}

namespace LanvoVan.JALVOZO
{
    public abstract partial class JALVOZO
    {
        private Autospreader.AutospreaderManager m_autospreaderManager;

        internal Autospreader.AutospreaderManager AutospreaderManager
        {
            get
            {
                // Created on first access and reused afterwards.
                if (m_autospreaderManager == null)
                    m_autospreaderManager = new Autospreader.AutospreaderManager();
                return m_autospreaderManager;
            }
        }
    }

    public partial class AutospreaderInstrument
    {
        internal AutospreaderInstrument(Session session, AutospreaderSharedInstrument sharedInstrument)
            : base(session, sharedInstrument, false)
        {
            m_session = session;
            m_AutospreaderSharedInstrument = sharedInstrument;
        }
    }

    internal partial class AutospreaderSharedInstrument
    {
        internal unsafe AutospreaderSharedInstrument(NativeContracts.SyntheticContract* syntheticContract, JALVOZO jalvozo, FindASInstrumentRequest findRequest)
            : base(jalvozo, (NativeContracts.Contract*)syntheticContract)
        {
            m_findRequest = findRequest;
        }

        public unsafe void OnTradableStatusChange(NativeContracts.IConnectionInfo* connectionInfo, bool value)
        {
            // The key is built from the address of the connection info pointer, not the pointer
            // itself.
            RaiseTradableStatusChanged(this, new Autospreader.InternalTradableStatusChangedEventArgs(new FeedConnectionKey(&connectionInfo), value));
        }

        public unsafe void OnConnectionDataChange(NativeContracts.IConnectionInfo* connectionInfo)
        {
            RaiseConnectionDataChanged(this, new Autospreader.InternalConnectionDataChangedEventArgs(new FeedConnectionKey(&connectionInfo)));
        }
    }

    internal unsafe partial class AutospreaderInstrumentCache
    {
        /// <summary>
        /// The cached instrument of the synthetic contract; the given one is cached when there is none.
        /// </summary>
        internal AutospreaderSharedInstrument GetOrCreate(AutospreaderSharedInstrument instrument, NativeContracts.SyntheticContract* syntheticContract)
        {
            // The key is read before the lock is taken.
            InstrumentKey key = instrument.InstrumentDetails.Key;
            m_instrumentsLock.EnterWriteLock();
            try
            {
                AutospreaderSharedInstrument cached;
                // The first instrument stored under a key wins; a later caller gets the cached one
                // and its own instance is not kept.
                if (m_instruments.TryGetValue(key, out cached))
                    return cached;
                m_instruments.Add(key, instrument);
                return instrument;
            }
            finally
            {
                m_instrumentsLock.ExitWriteLock();
            }
        }
    }

    internal unsafe partial class FindASInstrumentRequest
    {
        internal FindASInstrumentRequest(NativeContracts.SyntheticContract* syntheticContract, JALVOZO jalvozo)
        {
            m_syntheticContract = syntheticContract;
            m_jalvozo = jalvozo;
        }
    }

    public partial class AlgoSyntheticOrderProfile
    {
        internal unsafe bool DeleteAllChildOrders
        {
            // Write-only: the flag goes straight to the native order.
            set { NativeModule.SetDeleteAllChildOrders(getNativeOrderRef(), value); }
        }
    }
}
