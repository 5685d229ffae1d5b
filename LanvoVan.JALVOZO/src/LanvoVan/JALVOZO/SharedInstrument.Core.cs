using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    // Instruments as the core describes them: a shared instrument is built from the core's
    // contract and keeps its details; the details classes keep the native series id they read.

    internal partial class SharedInstrument
    {
        internal unsafe SharedInstrument(JALVOZO jalvozo, NativeContracts.Contract* contract)
        {
            m_jalvozo = jalvozo;
            m_feedConnectionKeyList = new List<FeedConnectionKey>();
            m_features = new System.Collections.BitArray(s_MaxInstrumentFeatureValue + 1);
            m_InstrumentDetails = new PriceFeedInstrumentDetails(contract);
            m_feedConnectionKeyList.Add(NativeModule.OrderConnectionKey(contract));
        }

        /// <summary>
        /// Reads the contract's values again: its name and features, and its legs when asked.
        /// </summary>
        protected unsafe void ResetData(NativeContracts.Contract* contract, bool resetName, bool resetFeatures, bool resetLegs)
        {
            if (resetName)
            {
                sbyte* name = NativeModule.GetContractName(contract);
                m_name = name != null ? new string(name) : string.Empty;
            }
            if (resetFeatures)
            {
                foreach (int feature in s_InstrumentFeatureIntValues)
                    m_features[feature] = NativeModule.IsContractFeatureSupported(contract, feature);
            }
            if (resetLegs)
                BuildLegList(contract);
        }

        /// <summary>
        /// A property of the contract changed in the core: the values are read again and the
        /// instrument's listeners are told.
        /// </summary>
        internal unsafe void OnContractProperty(NativeContracts.Contract* contract, NativeContracts.ContractPropertyType propertyType)
        {
            ResetData(contract, true, true, false);
            raise_InstrumentDetailsChanged(this, EventArgs.Empty);
        }
    }

    internal partial class SharedLegList
    {
        /// <summary>
        /// The legs of a contract: each leg's contract is taken from the instrument cache.
        /// </summary>
        internal unsafe SharedLegList(JALVOZO jalvozo, NativeContracts.LegList* legList)
        {
            m_fullLegList = new FullLegListHandle();
            m_legList = new LegListHandle();
            int count = NativeModule.GetLegCount(legList);
            for (int i = 0; i < count; i++)
            {
                SharedInstrument leg = jalvozo.PriceFeedInstrumentCache.GetOrCreate(NativeModule.GetLegContract(legList, i));
                Add(new SharedInstrumentLeg(leg, NativeModule.GetLegRatio(legList, i)));
            }
        }
    }

    internal unsafe partial class PriceFeedInstrumentCache
    {
        /// <summary>
        /// The shared instrument of the contract, made on first use.
        /// </summary>
        public SharedInstrument GetOrCreate(NativeContracts.Contract* contract)
        {
            InstrumentKey key = new InstrumentKey(contract->getKey());
            m_instrumentsLock.EnterWriteLock();
            try
            {
                SharedInstrument instrument;
                if (!m_instruments.TryGetValue(key, out instrument))
                {
                    instrument = new PriceFeedSharedInstrument(m_api, contract);
                    m_instruments.Add(key, instrument);
                }
                return instrument;
            }
            finally
            {
                m_instrumentsLock.ExitWriteLock();
            }
        }
    }

    public partial struct InstrumentKey
    {
        /// <summary>
        /// The key of a native series id.
        /// </summary>
        internal unsafe InstrumentKey(norreza.SeriesID* seriesID)
        {
            this = InstrumentDetails.KeyOf(seriesID);
        }
    }

    public partial class InstrumentDetails
    {
        internal static unsafe InstrumentKey KeyOf(norreza.SeriesID* seriesID)
        {
            norreza.SeriesDetails details = seriesID->get_Details();
            ProductKey productKey = new ProductKey(new MarketKey(details.get_MarketId()), new ProductType(details.get_ProductTypeId()), ToManagedString(details.get_ProductName()));
            return new InstrumentKey(productKey, ToManagedString(details.get_SeriesKey()));
        }
    }

    internal partial class PriceFeedInstrumentDetails
    {
        private unsafe norreza.SeriesID* m_pFeedSeriesID;

        /// <summary>
        /// Details of a contract of the price feed: a copy of its series id, released on Dispose.
        /// </summary>
        internal unsafe PriceFeedInstrumentDetails(NativeContracts.Contract* contract)
            : this(NativeModule.CopySeriesID(contract))
        {
        }

        private unsafe PriceFeedInstrumentDetails(norreza.SeriesID* seriesID)
            : base(seriesID)
        {
            m_pFeedSeriesID = seriesID;
        }

        private unsafe void DeleteFeedSeriesID()
        {
            norreza.SeriesID* seriesID = m_pFeedSeriesID;
            m_pFeedSeriesID = null;
            if (seriesID != null)
                NativeModule.DeleteSeriesID(seriesID);
        }

        /// <summary>
        /// On finalization the copy is left to the core.
        /// </summary>
        private void DestroyFeedSeriesID() { }

    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class MutableInstrumentDetails
    {
        /// <summary>
        /// Details over a series id this object may change, such as the one of a new order.
        /// </summary>
        internal unsafe MutableInstrumentDetails(norreza.SeriesID* seriesID)
            : base(seriesID)
        {
            m_pMutableSeriesID = seriesID;
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    internal partial class BasicOrderResponseInstrumentDetails
    {
        internal unsafe BasicOrderResponseInstrumentDetails(BasicOrderResponse wrapper)
            : base(NativeModule.GetResponseSeriesID(wrapper.m_pBasicOrder))
        {
            m_wrapper = wrapper;
        }
    }
}

namespace LanvoVan
{
    partial class FullLegListHandle
    {
        protected virtual void Dispose(bool disposing)
        {
            unsafe { m_ptr = null; }
        }
    }

    partial class LegListHandle
    {
        protected virtual void Dispose(bool disposing)
        {
            unsafe { m_ptr = null; }
        }
    }
}
