/*
 * Combines child filters with logical AND: an order or fill matches only if every child's
 * PassFilter accepts it. Children are checked in list order, and checking stops at the first
 * rejection. An empty list matches everything in IsMatch, but Validate reports it invalid before
 * deferring to the base check.
 */
using LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO.Tradebook
{
    public class TradeSubscriptionAndFilter : TradeSubscriptionCompoundFilter
    {
        public TradeSubscriptionAndFilter(bool negate)
            : base(negate, "And")
        {
        }

        public TradeSubscriptionAndFilter(bool negate, string name)
            : base(negate, name)
        {
        }

        public override bool IsMatch(Order order)
        {
            for (int i = 0; i < m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = m_filters[i];
                if (!filter.PassFilter(order))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool IsMatch(Fill fill)
        {
            for (int i = 0; i < m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = m_filters[i];
                if (!filter.PassFilter(fill))
                {
                    return false;
                }
            }
            return true;
        }

        public override TradeSubscriptionFilter Clone()
        {
            // Copies Negates and Name and clones each child, so the copy shares no child filters
            // with the original.
            TradeSubscriptionAndFilter andFilter = new TradeSubscriptionAndFilter(Negates, Name);
            foreach (TradeSubscriptionFilter filter in m_filters)
            {
                andFilter.AddFilter(filter.Clone());
            }
            return andFilter;
        }

        internal override bool Validate()
        {
            if (m_filters.Count == 0)
            {
                return false;
            }
            return base.Validate();
        }
    }
}
