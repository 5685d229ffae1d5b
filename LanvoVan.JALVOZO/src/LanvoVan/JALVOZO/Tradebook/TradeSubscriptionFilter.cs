using System.Collections.Generic;
using System.Linq;
namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// Contains the logic necessary to filter orders using TTTrader. Create instances of <see cref="TradeSubscriptionAccountFilter"/>, 
    /// <see cref="TradeSubscriptionAndFilter"/> and <see cref="TradeSubscriptionOrFilter"/> to filter orders in the JalvoZo SDK.
    /// </summary>
    public abstract class TradeSubscriptionFilter
    {
        #region Fields
        /// <summary>
        /// Stores whether the result of IsMatch is inverted when PassFilter evaluates this filter.
        /// </summary>
        private bool m_negates;
        private string m_name;

        /// <summary>
        /// A User defined object, the SDK does not use this value.
        /// </summary>
        public object Tag;
        #endregion

        #region Public Methods
        /// <summary>
        /// True if the given <see cref="Order"/> would pass this filter, false otherwise.
        /// </summary>
        /// <param name="order"><see cref="Order"/> to run through the filter.</param>
        /// <returns>True if the given <see cref="Order"/> would pass this filter, false otherwise.</returns>
        public abstract bool IsMatch(Order order);
        /// <summary>
        /// True if the given <see cref="Fill"/> would pass this filter, false otherwise.
        /// </summary>
        /// <param name="fill"><see cref="Fill"/> to run through the filter.</param>
        /// <returns>True if the given <see cref="Fill"/> would pass this filter, false otherwise.</returns>
        public abstract bool IsMatch(Fill fill);
        /// <summary>
        /// Create a clone of this trade filter.
        /// </summary>
        /// <returns>A new clone of this trade filter.</returns>
        public abstract TradeSubscriptionFilter Clone();
        /// <summary>
        /// Test if the given filter produces the same functionality as this filter.
        /// </summary>
        /// <param name="filter">The filter to compare to.</param>
        public abstract bool IsEqual(TradeSubscriptionFilter filter);
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="negate">Whether to negate the outcome of this filter.</param>
        /// <param name="name">A name to use to identify this filter.</param>
        public TradeSubscriptionFilter(bool negate, string name)
        {
            this.m_negates = negate;
            this.m_name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// If true, inverts the result of this filter.
        /// </summary>
        public bool Negates
        {
            get { return this.m_negates; }
            set { this.m_negates = value; }
        }
        /// <summary>
        /// The name of the filter.
        /// </summary>
        public string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Process this filter on the provided order.
        /// </summary>
        /// <param name="order"><see cref="Order"/> to filter.</param>
        /// <returns>True if the <see cref="Order"/> passes the filter, false otherwise.</returns>
        internal bool PassFilter(Order order)
        {
            // Applies Negates: a non-match passes only when negated, and a match passes only when
            // not negated.
            if (!this.IsMatch(order))
            {
                return this.Negates;
            }
            else
            {
                return !this.Negates;
            }
        }
        /// <summary>
        /// Process this filter on the provided <see cref="Fill"/>.
        /// </summary>
        /// <param name="fill"><see cref="Fill"/> to filter.</param>
        /// <returns>True if the <see cref="Fill"/> passes the filter, false otherwise.</returns>
        internal bool PassFilter(Fill fill)
        {
            if (!this.IsMatch(fill))
            {
                return this.Negates;
            }
            else
            {
                return !this.Negates;
            }
        }
        /// <summary>
        /// Based on Negates only, so filters that are equal under IsEqual also share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Negates ? 0 : 1;
        }
        #endregion
    }

    /// <summary>
    /// Compound filters bind multiple filters into a cohesive unit.
    /// </summary>
    public abstract class TradeSubscriptionCompoundFilter : TradeSubscriptionFilter
    {
        #region Fields
        /// <summary>
        /// Holds private clones that AddFilter creates. Changes to the caller's filter after it is
        /// added do not affect this compound.
        /// </summary>
        protected List<TradeSubscriptionFilter> m_filters = new List<TradeSubscriptionFilter>();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="negate">Whether to negate the outcome of this filter.</param>
        /// <param name="name">A name to use to identify this filter.</param>
        public TradeSubscriptionCompoundFilter(bool negate, string name)
            : base(negate, name)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Add a new <see cref="TradeSubscriptionFilter"/> to this compound filter.
        /// </summary>
        /// <param name="toAdd"><see cref="TradeSubscriptionFilter"/> to add to the compound.</param>
        public void AddFilter(TradeSubscriptionFilter toAdd)
        {
            // Clones the filter so this compound owns its children, and a later edit to toAdd
            // cannot change its behaviour.
            this.m_filters.Add(toAdd.Clone());
        }
        /// <summary>
        /// Verify this filter and its sub-filters do not contain any filters that contain no conditions, as this would make the
        /// filter invalid.
        /// </summary>
        /// <returns>True if this filter has no blank child filters, false otherwise.</returns>
        internal virtual bool Validate()
        {
            bool result = true;
            for (int i = 0; i < this.m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = this.m_filters[i];
                TradeSubscriptionCompoundFilter compoundFilter = filter as TradeSubscriptionCompoundFilter;
                if (compoundFilter != null)
                {
                    result = compoundFilter.Validate();
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Remove the given <see cref="TradeSubscriptionFilter"/> from the compound filter.
        /// </summary>
        /// <param name="toRemove">The filter to remove.</param>
        /// <returns>True if the filter was found and removed, false otherwise.</returns>
        public bool RemoveFilter(TradeSubscriptionFilter toRemove)
        {
            bool hadToRemove = false;
            for (int i = 0; i < this.m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = this.m_filters[i];
                if (filter.IsEqual(toRemove))
                {
                    // After RemoveAt, index i holds the next element, which the loop then skips.
                    // So adjacent equal children may not all be removed in one call.
                    this.m_filters.RemoveAt(i);
                    hadToRemove = true;
                }
                else
                {
                    TradeSubscriptionCompoundFilter compoundFilter = filter as TradeSubscriptionCompoundFilter;
                    if (compoundFilter != null)
                    {
                        if (compoundFilter.RemoveFilter(toRemove))
                        {
                            // Drops a nested compound once it has lost all its children, so no
                            // empty group stays behind.
                            if (compoundFilter.Filters.Count == 0)
                            {
                                this.m_filters.RemoveAt(i);
                            }
                            hadToRemove = true;
                        }
                    }
                }
            }
            return hadToRemove;
        }
        /// <summary>
        /// Deep compare two filters to each other. Returns true if all operations within this filter are the same.
        /// </summary>
        /// <param name="filter"><see cref="TradeSubscriptionFilter"/> to compare to.</param>
        /// <returns>True if this filter is the same as the given filter, false otherwise.</returns>
        public override bool IsEqual(TradeSubscriptionFilter filter)
        {
            TradeSubscriptionCompoundFilter other = filter as TradeSubscriptionCompoundFilter;
            if (other != null && other.m_filters.Count == m_filters.Count && other.Negates == this.Negates)
            {
                for (int i = 0; i < m_filters.Count; i++)
                {
                    if (!m_filters[i].IsEqual(other.m_filters[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the child count, which IsEqual also requires to match, so equal compounds hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_filters.Count;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get all the child filters of this compound filter.
        /// </summary>
        public List<TradeSubscriptionFilter> Filters
        {
            // Returns a shallow copy. Adding to or removing from it does not change this filter,
            // but the child filters themselves are shared.
            get { return new List<TradeSubscriptionFilter>(m_filters); }
        }
        /// <summary>
        /// Get a list of all filters at the leaf level -- ie no compound filters.
        /// </summary>
        public List<TradeSubscriptionFilter> LeafFilters
        {
            // Flattens nested compounds depth-first. The negation and grouping of the compounds
            // are lost, so this list cannot be used to evaluate the filter.
            get
            {
                List<TradeSubscriptionFilter> result = new List<TradeSubscriptionFilter>();
                foreach (TradeSubscriptionFilter filter in this.m_filters)
                {
                    TradeSubscriptionCompoundFilter compoundFilter = filter as TradeSubscriptionCompoundFilter;
                    if (compoundFilter != null)
                    {
                        result.AddRange(compoundFilter.LeafFilters);
                    }
                    else
                    {
                        result.Add(filter);
                    }
                }
                return result;
            }
        }
        #endregion
    }

    /// <summary>
    /// Filter orders based on a compound filter with OR logic.
    /// </summary>
    public class TradeSubscriptionOrFilter : TradeSubscriptionCompoundFilter
    {
        /// <summary>
        /// Pseudo-constructor, sets its name to "Or".
        /// </summary>
        /// <param name="negate">Whether to negate the outcome of this filter.</param>
        public TradeSubscriptionOrFilter(bool negate)
            : base(negate, "Or")
        {
        }
        /// <summary>
        /// Constructor allowing setting of a name.
        /// </summary>
        /// <param name="negate">Whether to negate the outcome of this filter.</param>
        /// <param name="name">A name for this filter.</param>
        public TradeSubscriptionOrFilter(bool negate, string name)
            : base(negate, name)
        {
        }
        #region Overrides
        /// <summary>
        /// Passes as soon as any child passes, after that child's own negation. An empty Or matches
        /// nothing, so it passes only when it is negated.
        /// </summary>
        public override bool IsMatch(Order order)
        {
            for (int i = 0; i < this.m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = this.m_filters[i];
                if (filter.PassFilter(order))
                {
                    return true;
                }
            }
            return false;
        }
        public override bool IsMatch(Fill fill)
        {
            for (int i = 0; i < this.m_filters.Count; i++)
            {
                TradeSubscriptionFilter filter = this.m_filters[i];
                if (filter.PassFilter(fill))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Children are cloned here and cloned again by AddFilter. The result is a deep copy that
        /// shares no children with this filter.
        /// </summary>
        public override TradeSubscriptionFilter Clone()
        {
            TradeSubscriptionOrFilter result = new TradeSubscriptionOrFilter(this.Negates, this.Name);
            foreach (TradeSubscriptionFilter filter in this.m_filters)
            {
                result.AddFilter(filter.Clone());
            }
            return result;
        }
        /// <summary>
        /// An Or with no children can never match, so it is reported as invalid before its nested
        /// children are checked.
        /// </summary>
        internal override bool Validate()
        {
            if (this.m_filters.Count == 0)
            {
                return false;
            }
            return base.Validate();
        }
        #endregion
    }

    /// <summary>
    /// Filter orders based on name of account associated with the <see cref="Order"/>.
    /// </summary>
    public class TradeSubscriptionAccountFilter : TradeSubscriptionFilter
    {
        #region Constructors
        /// <summary>
        /// Constructor taking the name of the account to filter on.
        /// </summary>
        /// <param name="account">Name of the account to filter on.</param>
        /// <param name="negates">Whether to negate the outcome of this filter.</param>
        /// <param name="name">A name to use to identify this filter.</param>
        public TradeSubscriptionAccountFilter(string account, bool negates, string name)
            : base(negates, name)
        {
            this.m_account = account;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get the name of the account to filter on.
        /// </summary>
        public string Account
        {
            get { return this.m_account; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Name is not compared; filters that differ only by name are treated as equal.
        /// </summary>
        public override bool IsEqual(TradeSubscriptionFilter filter)
        {
            TradeSubscriptionAccountFilter other = filter as TradeSubscriptionAccountFilter;
            return other != null &&
                this.Account == other.Account &&
                this.Negates == other.Negates;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Uses an ordinal, case-sensitive string comparison, and a null account matches only an
        /// order whose AccountName is null.
        /// </summary>
        public override bool IsMatch(Order order)
        {
            return this.m_account == order.AccountName;
        }
        public override bool IsMatch(Fill fill)
        {
            return this.m_account == fill.AccountName;
        }
        public override TradeSubscriptionFilter Clone()
        {
            TradeSubscriptionAccountFilter result = new TradeSubscriptionAccountFilter(this.Account, this.Negates, this.Name);
            return result;
        }
        #endregion

        private string m_account
        {
            get;
            set;
        }
    }
}
