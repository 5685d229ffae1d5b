using System;
using System.Collections;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Orders contracts by base symbol (ordinal), then expiry, then the extra integer, so the
    /// sorted contract list groups a symbol's expiries together.
    /// </summary>
    [Serializable]
    public struct ContractSortKey: IComparable<ContractSortKey>
    {
        private readonly int _additional;
        public readonly string BaseSymbol;
        public readonly int MonthYear;

        #region IComparable<ContractSortKey> Members

        public ContractSortKey(string baseSymbol, int monthYear, int additional)
        {
            BaseSymbol = baseSymbol;
            MonthYear = monthYear;
            _additional = additional;
        }

        /// <summary>
        /// Ordinal comparison keeps the order independent of culture, so the sort is stable across
        /// machines.
        /// </summary>
        public int CompareTo(ContractSortKey other)
        {
            var b = string.CompareOrdinal(BaseSymbol, other.BaseSymbol);
            if (b == 0)
                b = MonthYear.CompareTo(other.MonthYear);
            if (b == 0)
                b = _additional.CompareTo(other._additional);
            return b;
        }

        #endregion

        /// <summary>
        /// Throws if BaseSymbol is null. Summing the parts means keys with swapped values can share
        /// a hash, which is allowed but adds collisions.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = BaseSymbol.GetHashCode()
                       + MonthYear.GetHashCode()
                       + _additional.GetHashCode();
            return hash;
        }
    }

    /// <summary>
    ///     Represents a list of contracts, keyed by contract id and a boolean indicating if it is a pit session contract.
    ///     <para />
    /// </summary>
    public class ContractList: IDList<Contract.ContractKey, Contract>, IEnumerable<Contract>
    {
        /// <summary>
        /// Symbol index kept beside the keyed base list. A later contract with the same symbol
        /// replaces the earlier entry.
        /// </summary>
        private Dictionary<string, Contract> _symbols = new Dictionary<string, Contract>();
        /// <summary>
        /// Set by every change so the sorted copy is rebuilt lazily on the next read instead of on
        /// each Add.
        /// </summary>
        private bool _sortedDirty;
        private readonly List<Contract> _sorted = new List<Contract>();

        public ContractList()
        {
        }

        internal ContractList(IEnumerable<Contract> contracts)
        {
            foreach (var contract in contracts)
                Add(contract);
        }

        /// <summary>
        ///     Allow refilling this ContractList without screwing references to it
        /// </summary>
        internal new int Capacity
        {
            get { return base.Capacity; }
            set
            {
                base.Capacity = value;
                // The symbol index is replaced rather than cleared, so resizing drops all symbol
                // lookups until contracts are added again.
                _symbols = new Dictionary<string, Contract>(value);
            }
        }

        /// <summary>
        ///     Returns the contract with the specified identification <paramref name="symbol" />.
        ///     <para />
        /// </summary>
        public Contract this[string symbol]
        {
            // Returns null for an unknown symbol instead of throwing.
            get { return _symbols.ContainsKey(symbol) ? _symbols[symbol] : null; }
        }

        /// <summary>
        ///     Returns a list of all contracts currently in the market signed in for.
        /// </summary>
        public IList<Contract> Values
        {
            // Read-only view of the cached sorted list. It reflects later rebuilds only while the
            // cache is not dirty.
            get { return GetSorted().AsReadOnly(); }
        }

        /// <summary>
        ///     Gets contract by contract ID and pit flag. Returns null if there's no such contract.
        ///     <para />
        /// </summary>
        public Contract GetContract(int contractID, bool pit)
        {
            return this[new Contract.ContractKey(contractID, pit)];
        }

        /// <summary>
        ///     Gets contract by contract ID. Returns null if there's no such contract.
        ///     <para />
        /// </summary>
        public Contract GetContract(int contractID)
        {
            // Prefers the non-pit contract when both sessions share the ID.
            var c = GetContract(contractID, false);
            if (c == null)
                c = GetContract(contractID, true);
            return c;
        }

        internal void Add(Contract contract)
        {
            // The contract must be stored before looking up its counterpart, so the pair link sees
            // the current entry.
            Update(contract);
            // Pit and electronic contracts with the same ID are linked to each other in both
            // directions.
            var other = GetContract(contract.ID, !contract.Pit);
            if (other != null)
            {
                other.SetOtherContract(contract);
                contract.SetOtherContract(other);
            }
            _symbols[contract.Symbol] = contract;
            _sortedDirty = true;
        }

        internal new void Clear()
        {
            base.Clear();
            _symbols.Clear();
            _sortedDirty = true;
        }

        private List<Contract> GetSorted()
        {
            if (_sortedDirty)
            {
                _sorted.Clear();
                // Presizing avoids repeated growth while copying all contracts.
                _sorted.Capacity = Count;
                _sorted.AddRange(base.Values);
                _sorted.Sort(Compare);
                _sortedDirty = false;
            }
            return _sorted;
        }

        private static int Compare(Contract left, Contract right)
        {
            return left.SortKey.CompareTo(right.SortKey);
        }

        /// <summary>
        /// Indexes the sorted order, not insertion order, so indices shift when contracts are
        /// added.
        /// </summary>
        public override Contract GetByIndex(int index)
        {
            return Values[index];
        }

        #region IEnumerable<Contract> Members

        /// <summary>
        /// Enumeration runs over the shared cached list; adding contracts during enumeration
        /// rebuilds it and breaks the enumerator.
        /// </summary>
        IEnumerator<Contract> IEnumerable<Contract>.GetEnumerator()
        {
            return GetSorted().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Contract>)this).GetEnumerator();
        }

        #endregion
    }
}
