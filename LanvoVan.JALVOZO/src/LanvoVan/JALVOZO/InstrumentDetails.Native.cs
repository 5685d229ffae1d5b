/*
 * Reads an instrument's name, gateway, currency and strike settings from the details of the native
 * series id that m_pSeriesID points at. Native strings become managed ones, and a null pointer
 * reads as empty. Each getter fetches the details anew, then calls GC.KeepAlive so the object
 * stays reachable while its pointer is in use. SetInstrumentKey builds the managed key from the
 * market, product type, product name and series key. InstrumentKey.PopulateSeriesID writes those
 * parts, with a connection's gateway, back into a native series id.
 */
using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The instrument's values come from the details of its native series id, like IsTradedInFlow.
    /// </summary>
    public partial class InstrumentDetails
    {
        private static unsafe string ToManagedString(sbyte* value)
        {
            return value != null ? new string(value) : string.Empty;
        }

        private unsafe void SetInstrumentKey()
        {
            norreza.SeriesDetails details = m_pSeriesID->get_Details();
            // Market id, product type id and product name make the product key; the series key
            // then picks the series within that product.
            ProductKey productKey = new ProductKey(new MarketKey(details.get_MarketId()), new ProductType(details.get_ProductTypeId()), ToManagedString(details.get_ProductName()));
            m_InstrumentKey = new InstrumentKey(productKey, ToManagedString(details.get_SeriesKey()));
        }

        public unsafe string Name
        {
            get
            {
                string result = ToManagedString(m_pSeriesID->get_Details().get_Name());
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe string GetFormattedName(InstrumentNameFormat format)
        {
            // The format goes to the native formatter as its underlying int value.
            string result = ToManagedString(NativeModule.FormatSeriesName(m_pSeriesID, (int)format));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe GatewayKey GatewayKey
        {
            get
            {
                GatewayKey result = new GatewayKey(m_pSeriesID->get_Details().get_GatewayId());
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe Currency Currency
        {
            get
            {
                string code = ToManagedString(m_pSeriesID->get_Details().get_CurrencyCode());
                GC.KeepAlive(this);
                // A null or empty code maps to Currency.Empty rather than to a Currency built from
                // an empty string.
                return string.IsNullOrEmpty(code) ? Currency.Empty : new Currency(code);
            }
        }

        public unsafe bool HasInvertedMarket
        {
            get
            {
                bool result = m_pSeriesID->get_Details().get_HasInvertedMarket();
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int StrikePriceDecimals
        {
            get
            {
                int result = m_pSeriesID->get_Details().get_StrikePriceDecimals();
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int StrikePricePrecision
        {
            get
            {
                int result = m_pSeriesID->get_Details().get_StrikePricePrecision();
                GC.KeepAlive(this);
                return result;
            }
        }
    }

    public partial struct InstrumentKey
    {
        /// <summary>
        /// Writes this key into a native series id of the connection.
        /// </summary>
        internal unsafe void PopulateSeriesID(FeedConnectionKey connectionKey, norreza.SeriesID* seriesID)
        {
            // The gateway comes from the connection key, not from this key, so the same instrument
            // key can be written for different gateways.
            NativeModule.PopulateSeriesID(seriesID, connectionKey.GatewayKey.m_id, ProductKey.MarketKey.Id, ProductKey.Type.Id, ProductKey.Name, SeriesKey);
        }
    }
}
