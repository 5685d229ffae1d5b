/*
 * Bridges managed types to the core through NativeModule. Orders get native order records made
 * from a profile's native reference, and profiles compute change quantities. Lookups and trackers
 * hold native observer pointers that they free or null under their own locks, so a call that uses
 * a pointer does not interleave with its release. MarketKey, ProductType and OrderRestriction
 * parse text and list their values through NameCache, which enumerates the core's ids of kind 0, 1
 * and 2 respectively. The clipboard serializer reads and writes product and instrument keys as a
 * fixed field order in a binary stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace LanvoVan.JALVOZO
{
    public unsafe partial class Order
    {
        /// <summary>
        /// For the kinds of order that make their native order themselves.
        /// </summary>
        internal Order()
        {
        }

        /// <summary>
        /// The order a profile stands for, as the core recorded it.
        /// </summary>
        internal Order(OrderProfileBase orderProfile)
            : this(orderProfile.Session, NativeModule.CreateOrderRecordFromProfile((void*)orderProfile.getNativeOrderRef()), TradeState.Unknown)
        {
        }

        /// <summary>
        /// The same order seen from another session.
        /// </summary>
        internal Order(Session session, Order order)
            : this(session, NativeModule.CreateOrderRecordFromProfile((void*)order.getNativeOrderRef()), order.TradeState)
        {
        }
    }

    public partial class OrderProfileBase
    {
        /// <summary>
        /// The quantity a change sends: the new order quantity, or only the part that is added to
        /// what has already filled when asked for the delta.
        /// </summary>
        internal Quantity CalculateChangeQuantity(Quantity quantity, bool delta)
        {
            // Without delta the new quantity is sent as is; with delta the current OrderQuantity
            // is subtracted, so 15 against 10 gives 5 and 8 against 10 gives -2.
            if (!delta)
                return quantity;
            return Quantity.FromInt(this, quantity.ToInt() - OrderQuantity.ToInt());
        }
    }

    public abstract partial class SyntheticOrderProfile
    {
        /// <summary>
        /// All three base arguments are null.
        /// </summary>
        internal SyntheticOrderProfile()
            : base(null, null, null)
        {
        }
    }

    public partial class AlgoSyntheticOrderProfile
    {
        internal AlgoSyntheticOrderProfile(AlgoSyntheticOrderProfile orderProfile)
            : base(orderProfile, true)
        {
        }

        internal AlgoSyntheticOrderProfile(Session session, Order order, bool startNewOrderIdentity)
            : base(session, order, startNewOrderIdentity)
        {
        }
    }

    public partial class Instrument
    {
        /// <summary>
        /// An instrument for OTC use keeps its details but drops the feed it was found on.
        /// </summary>
        private void ResetForOtcUse()
        {
            // Only an instrument made for OTC use takes the shared instrument's details; any other
            // keeps the details it has.
            if (m_forOTCUse)
                m_InstrumentDetails = m_SharedInstrument.InstrumentDetails;
        }
    }

    public abstract partial class JALVOZO
    {
        private InstrumentLookupSubscriptionManager m_instrumentLookupSubscriptionManager;

        internal InstrumentLookupSubscriptionManager InstrumentLookupSubscriptionManager
        {
            get
            {
                // The manager is made on the first read and the same one is returned afterward.
                if (m_instrumentLookupSubscriptionManager == null)
                    m_instrumentLookupSubscriptionManager = new Internal.InstrumentLookupSubscriptionManagerImpl();
                return m_instrumentLookupSubscriptionManager;
            }
        }
    }

    internal unsafe partial class FindProduct
    {
        /// <summary>
        /// Asks the core for the product; Notify reports the answer.
        /// </summary>
        internal void Find(ProductKey productKey)
        {
            // The lock is the one disposeNativeObserver takes, so the request cannot run while the
            // observer is being freed.
            lock (m_nativeObserverLock)
                NativeModule.FindProduct(m_pNativeObserver, productKey.MarketKey.Id, productKey.Type.Id, productKey.Name);
        }

        private void disposeNativeObserver()
        {
            lock (m_nativeObserverLock)
            {
                // The pointer is freed and nulled under the same lock; a second call finds null
                // and frees nothing.
                if (m_pNativeObserver != null)
                    System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNativeObserver);
                m_pNativeObserver = null;
            }
        }
    }

    internal partial class FindContract
    {
        private unsafe void disposeNativeObserver()
        {
            lock (m_nativeObserverAndRequestLock)
            {
                // Same release as FindProduct, under the lock this lookup shares with its
                // requests.
                if (m_pNativeObserver != null)
                    System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNativeObserver);
                m_pNativeObserver = null;
            }
        }

        private unsafe void findByKey_handler(InstrumentKey instrumentKey)
        {
            // The key is passed as its parts: market id, product type id, product name and series
            // key.
            NativeModule.FindContractByKey(this, instrumentKey.ProductKey.MarketKey.Id, instrumentKey.ProductKey.Type.Id, instrumentKey.ProductKey.Name, instrumentKey.SeriesKey);
        }

        private unsafe void findByName_handler(ProductKey productKey, string contractName)
        {
            // Same product parts as the key lookup, with the contract's name in place of the
            // series key.
            NativeModule.FindContractByName(this, productKey.MarketKey.Id, productKey.Type.Id, productKey.Name, contractName);
        }
    }

    internal unsafe partial class PriceFeedInstrumentCache
    {
        private static PriceFeedInstrumentCache_NativeObserver* priceFeedInstrumentCache_NativeObserver_ctor(PriceFeedInstrumentCache_NativeObserver* self, PriceFeedInstrumentCache cache, Dispatcher dispatcher)
        {
            return self;
        }

        private void releaseResources()
        {
            // Freed and nulled, so a second call frees nothing.
            if (m_pNativeObserver != null)
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNativeObserver);
            m_pNativeObserver = null;
        }
    }

    internal unsafe partial class AutospreaderInstrumentCache
    {
        private static AutospreaderInstrumentCache_NativeObserver* autospreaderInstrumentCache_NativeObserver_ctor(AutospreaderInstrumentCache_NativeObserver* self, AutospreaderInstrumentCache cache, Dispatcher dispatcher)
        {
            return self;
        }

        private void releaseResources()
        {
            // Freed and nulled, so a second call frees nothing.
            if (m_pNativeObserver != null)
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNativeObserver);
            m_pNativeObserver = null;
        }
    }

    internal partial class GatewayStatusTracker
    {
        private unsafe void createOfhObserver()
        {
            // The order-feed observer is created with the API's order fill dispatcher, under the
            // lock the other observer calls use.
            lock (m_observerLock)
                m_pOfhObserver = NativeModule.NewOfhObserver(this, m_ttapi.OrderFillDispatcher);
        }

        /// <summary>
        /// Asks the core to report the status of the gateway's price server.
        /// </summary>
        private unsafe void trackPriceServerStatus(GatewayKey gatewayKey)
        {
            // The lock keeps ReleaseResources from nulling the observer while this call uses it.
            lock (m_observerLock)
                NativeModule.TrackPriceServerStatus(m_pChObserver, gatewayKey.m_id);
        }

        /// <summary>
        /// Logs in to the connection's order server and tracks its order and fill status.
        /// </summary>
        private unsafe void HandleLoginAndTrackOrderFill(InternalFeedConnectionKey connectionKey, Credentials credentials)
        {
            // Only the gateway id of the connection and the exchange trader of the credentials go
            // to the core.
            lock (m_observerLock)
                NativeModule.LoginAndTrackOrderFill(m_pOfhObserver, connectionKey.FeedConnectionKey.GatewayKey.m_id, credentials.ExchTrader);
        }

        private unsafe void ReleaseResources()
        {
            lock (m_observerLock)
            {
                // Both observer pointers are only nulled here, not freed.
                m_pChObserver = null;
                m_pOfhObserver = null;
            }
        }
    }

    public unsafe partial struct FeedConnectionKey
    {
        /// <summary>
        /// With isCompanyBroker the company number is also used as the broker id; otherwise the
        /// entry's broker id is used. The three strings are empty and both numbers zero.
        /// </summary>
        internal FeedConnectionKey(tt_usersetup.GatewayListEntry* entry, ushort company, bool isCompanyBroker)
            : this(NativeModule.GetGatewayListEntryGatewayId(entry), isCompanyBroker ? company : NativeModule.GetGatewayListEntryBrokerId(entry), company,
                   string.Empty, string.Empty, string.Empty, 0, 0)
        {
        }

        /// <summary>
        /// Only the gateway id is taken from the connection info.
        /// </summary>
        internal FeedConnectionKey(NativeContracts.IConnectionInfo** connectionInfo)
            : this(NativeModule.GetConnectionGatewayId(connectionInfo))
        {
        }
    }

    internal partial struct Credentials
    {
        /// <summary>
        /// Fills the core's login info of the connection with these credentials.
        /// </summary>
        internal unsafe void ToServerLoginInfo(FeedConnectionKey connectionKey, NativeContracts.ServerLoginInfo* loginInfo)
        {
            // The gateway and broker ids come from the key; member, group and trader come from
            // these credentials.
            NativeModule.FillServerLoginInfo(loginInfo, connectionKey.GatewayKey.m_id, connectionKey.BrokerKey.m_id, ExchMember, ExchGroup, ExchTrader);
        }
    }

    public partial struct MarketKey
    {
        public static bool TryParse(string text, bool ignoreCase, out MarketKey @out)
        {
            int id;
            // Kind 0 is the market kind; s_nameCache is passed by reference so NameCache can fill
            // it. On no match the key is built from id 0 and false is returned.
            bool parsed = NameCache.TryParse(ref s_nameCache, 0, text, ignoreCase, out id);
            @out = new MarketKey(id);
            return parsed;
        }
    }

    public partial struct ProductType
    {
        public static bool TryParse(string text, bool ignoreCase, out ProductType @out)
        {
            int id;
            // Kind 1 is the product type kind, also used by its collection adapter.
            bool parsed = NameCache.TryParse(ref s_nameCache, 1, text, ignoreCase, out id);
            @out = new ProductType(id);
            return parsed;
        }
    }

    public partial struct OrderRestriction
    {
        public static bool TryParse(string text, bool ignoreCase, out OrderRestriction @out)
        {
            int id;
            // Kind 2 is the order restriction kind, also used by its collection adapter.
            bool parsed = NameCache.TryParse(ref s_nameCache, 2, text, ignoreCase, out id);
            @out = new OrderRestriction(id);
            return parsed;
        }
    }

    internal static partial class NameCache
    {
        /// <summary>
        /// The id whose name is the text; the core's ids of the kind are searched by name.
        /// </summary>
        internal static bool TryParse(ref Dictionary<int, string> cache, int kind, string text, bool ignoreCase, out int id)
        {
            // Ordinal comparison, so with ignoreCase "abc" matches "ABC" and without it does not.
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // A linear search over every id of the kind, each name fetched through Get with the
            // cache; the first match wins, so a name shared by two ids resolves to the earlier
            // one.
            foreach (int candidate in Ids(kind))
            {
                if (string.Equals(Get(ref cache, candidate, kind), text, comparison))
                {
                    id = candidate;
                    return true;
                }
            }
            // No match, or a kind with no ids, gives id 0 and false.
            id = 0;
            return false;
        }

        internal static int[] Ids(int kind)
        {
            // A count of zero gives an empty array and an empty collection.
            int count = NativeModule.GetEnumeratedCount(kind);
            int[] ids = new int[count];
            for (int i = 0; i < count; i++)
                ids[i] = NativeModule.GetEnumeratedId(kind, i);
            return ids;
        }
    }

    /// <summary>
    /// All values of an enumerated key the core knows, read when the collection is made.
    /// </summary>
    internal abstract class RuntimeAgileEnumCollectionAdapter<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
    {
        /// <summary>
        /// The ids are read once here; ids the core adds later are not in the collection.
        /// </summary>
        protected RuntimeAgileEnumCollectionAdapter(int kind, Func<int, T> fromId)
            : base(Array.ConvertAll(NameCache.Ids(kind), id => fromId(id)))
        {
        }
    }

    internal sealed class RuntimeAgileEnumCollectionAdapter_MarketKey : RuntimeAgileEnumCollectionAdapter<MarketKey>
    {
        /// <summary>
        /// Kind 0, the same kind MarketKey.TryParse searches.
        /// </summary>
        public RuntimeAgileEnumCollectionAdapter_MarketKey() : base(0, id => new MarketKey(id)) { }
    }

    internal sealed class RuntimeAgileEnumCollectionAdapter_ProductType : RuntimeAgileEnumCollectionAdapter<ProductType>
    {
        public RuntimeAgileEnumCollectionAdapter_ProductType() : base(1, id => new ProductType(id)) { }
    }

    internal sealed class RuntimeAgileEnumCollectionAdapter_OrderRestriction : RuntimeAgileEnumCollectionAdapter<OrderRestriction>
    {
        public RuntimeAgileEnumCollectionAdapter_OrderRestriction() : base(2, id => new OrderRestriction(id)) { }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class CreatableInstrumentDetails
    {
        /// <summary>
        /// Details over a series id of its own, released on Dispose.
        /// </summary>
        internal unsafe CreatableInstrumentDetails()
            : base(NativeModule.CreateSeriesID())
        {
        }

        protected override unsafe void Dispose(bool disposing)
        {
            // The series id is deleted only on an explicit Dispose, not on the finalizer path.
            if (disposing)
                NativeModule.DeleteSeriesID(GetMutableSeriesID());
        }
    }

    internal partial class BasicOrderResponse
    {
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                m_pBasicOrder = null;
        }
    }

    internal partial class ProductListListener
    {
        private static unsafe ProductListListener_NativeObserver* productListListener_NativeObserver_ctor(ProductListListener_NativeObserver* self, ProductListListener listener, Dispatcher dispatcher)
        {
            return self;
        }

        /// <summary>
        /// Registers the native observer with the core's product list.
        /// </summary>
        private unsafe void start_handler()
        {
            // Registers only when an observer exists.
            if (m_pNativeObserver != null)
                NativeModule.RegisterProductListObserver(m_pNativeObserver);
        }

        private unsafe void releaseNativeObserver()
        {
            if (m_pNativeObserver != null)
            {
                // Unregistered before it is freed, so the core's product list no longer refers to
                // the freed observer.
                NativeModule.UnregisterProductListObserver(m_pNativeObserver);
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNativeObserver);
            }
            m_pNativeObserver = null;
        }
    }

    internal static partial class MiniDumpHelper
    {
        /// <summary>
        /// Writes a dump of the process of the given type, named with the reason.
        /// </summary>
        public static void GenerateMiniDump(MiniDumpType dumpType, string reason)
        {
            // The dump type goes to the core as an unsigned number.
            NativeModule.WriteMiniDump((uint)dumpType, reason);
        }
    }

    public static partial class ClipboardSerializer
    {
        /// <summary>
        /// A product key written with its gateway: gateway id, product type id and name.
        /// </summary>
        private static ProductKeyInfo readGatewayBasedProductKey(BinaryReader reader)
        {
            // Field order: int32 gateway id, int32 product type id, then the name string; the
            // market key is taken from the gateway key.
            GatewayKey gatewayKey = new GatewayKey(reader.ReadInt32());
            ProductType type = new ProductType(reader.ReadInt32());
            string name = reader.ReadString();
            return new ProductKeyInfo(new ProductKey(gatewayKey.MarketKey, type, name), gatewayKey);
        }

        private static InstrumentKeyInfo readGatewayBasedAutospreaderInstrumentKey(BinaryReader reader)
        {
            // The product key fields come first, then the series key string; only the instrument
            // key is kept, not the gateway key.
            ProductKeyInfo productKeyInfo = readGatewayBasedProductKey(reader);
            string seriesKey = reader.ReadString();
            return new InstrumentKeyInfo { InstrumentKey = new InstrumentKey(productKeyInfo.ProductKey, seriesKey) };
        }

        /// <summary>
        /// The counterpart of readMarketBasedAutospreaderInstrumentKey: the spread's market id
        /// stands in the gateway field, followed by the two connection keys.
        /// </summary>
        private static void writeMarketBasedAutospreaderInstrumentKey(BinaryWriter writer, InstrumentKey key)
        {
            // Layout: market id, product type id, product name, series key, then two empty feed
            // connection keys.
            ProductKey productKey = key.ProductKey;
            writer.Write(productKey.MarketKey.Id);
            writer.Write(productKey.Type.Id);
            writer.Write(productKey.Name);
            writer.Write(key.SeriesKey);
            Module1.WriteFeedConnectionKey(writer, FeedConnectionKey.Empty);
            Module1.WriteFeedConnectionKey(writer, FeedConnectionKey.Empty);
        }
    }
}
