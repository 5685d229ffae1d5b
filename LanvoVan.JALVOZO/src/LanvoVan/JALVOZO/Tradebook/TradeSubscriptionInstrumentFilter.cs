/*
 * Filters a trade subscription's orders and fills by instrument. For a plain instrument key, an
 * item matches when its instrument key is equal. For an autospreader spread key, the constructor
 * gathers the spread's leg instrument keys once. Synthetic items then match on the spread key
 * itself, and leg items match when their instrument is one of those legs and their spread id
 * equals the key's SeriesKey.
 */
using System.Collections.Generic;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Tradebook
{
    public class TradeSubscriptionInstrumentFilter : TradeSubscriptionFilter
    {
        public TradeSubscriptionInstrumentFilter(Session session, InstrumentKey instrKey, bool negates, string name)
            : base(negates, name)
        {
            m_instrumentKey = instrKey;
            m_session = session;

            // The leg set is filled only here; if the manager returns no spread details, it stays
            // empty and every leg order or fill is rejected.
            if (m_instrumentKey.IsAutospreaderSpread())
            {
                var spreadDetails = m_session.TTAPI.AutospreaderManager.GetSpreadDetails(m_instrumentKey);
                if (spreadDetails != null)
                {
                    foreach (var leg in spreadDetails.Legs)
                    {
                        // The dictionary serves as a set, so legs that share an instrument key
                        // give one entry.
                        m_legInstrumentKeys[leg.InstrumentKey] = true;
                    }
                }
            }
        }

        public InstrumentKey InstrumentKey
        {
            get { return m_instrumentKey; }
        }

        public Session Session
        {
            get { return m_session; }
        }

        /// <summary>
        /// Items of another category, or whose object is not the expected autospreader type, fall
        /// through and get the Negates value; the matched paths return their comparison without
        /// regard to Negates.
        /// </summary>
        public override bool IsMatch(Order order)
        {
            if (m_instrumentKey.IsAutospreaderSpread())
            {
                if (order.Category == OrderCategory.AutospreaderSynthetic)
                {
                    var synthOrder = order as AutospreaderSyntheticOrder;
                    if (synthOrder != null)
                    {
                        return m_instrumentKey == order.InstrumentKey;
                    }
                }
                else if (order.Category == OrderCategory.AutospreaderLeg)
                {
                    var legOrder = order as AutospreaderLegOrder;
                    if (legOrder != null)
                    {
                        if (!m_legInstrumentKeys.ContainsKey(order.InstrumentKey))
                        {
                            return false;
                        }
                        return m_instrumentKey.SeriesKey == legOrder.SpreadId;
                    }
                }
            }
            else
            {
                return m_instrumentKey == order.InstrumentKey;
            }

            return Negates;
        }

        /// <summary>
        /// Follows the same rules as the order overload, using the fill's synthetic and leg flags
        /// instead of a category.
        /// </summary>
        public override bool IsMatch(Fill fill)
        {
            if (m_instrumentKey.IsAutospreaderSpread())
            {
                if (fill.IsAutospreaderSyntheticFill)
                {
                    return m_instrumentKey == fill.InstrumentKey;
                }
                else if (fill.IsAutospreaderLegFill)
                {
                    if (!m_legInstrumentKeys.ContainsKey(fill.InstrumentKey))
                    {
                        return false;
                    }
                    return m_instrumentKey.SeriesKey == fill.SpreadId;
                }
            }
            else
            {
                return m_instrumentKey == fill.InstrumentKey;
            }

            return Negates;
        }

        /// <summary>
        /// Two filters are equal when their keys are equal and Negates agrees; Name and Session are
        /// not compared. For a spread key, the other key must also be a spread key.
        /// </summary>
        public override bool IsEqual(TradeSubscriptionFilter filter)
        {
            var instrFilter = filter as TradeSubscriptionInstrumentFilter;
            if (instrFilter != null)
            {
                if (m_instrumentKey.IsAutospreaderSpread())
                {
                    return instrFilter.InstrumentKey.IsAutospreaderSpread()
                        && m_instrumentKey == instrFilter.InstrumentKey
                        && Negates == instrFilter.Negates;
                }
                else
                {
                    return InstrumentKey == instrFilter.InstrumentKey &&
                            Negates == instrFilter.Negates;
                }
            }

            return false;
        }

        /// <summary>
        /// Combines the key and Negates, the same fields IsEqual compares.
        /// </summary>
        public override int GetHashCode()
        {
            return m_instrumentKey.GetHashCode()
                ^ Negates.GetHashCode();
        }

        public override TradeSubscriptionFilter Clone()
        {
            // Going through the constructor rebuilds the leg set from the autospreader manager at
            // clone time instead of copying it.
            var clone = new TradeSubscriptionInstrumentFilter(Session, InstrumentKey, Negates, Name);

            return clone;
        }

        private InstrumentKey m_instrumentKey { get; set; }
        private Session m_session;
        private Dictionary<InstrumentKey, bool> m_legInstrumentKeys = new Dictionary<InstrumentKey, bool>();
    }
}
