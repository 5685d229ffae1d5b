using System.Collections.Generic;

namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// An IPriceList over a list of its own; the levels are copied in once, so later changes to
    /// the source do not reach it.
    /// </summary>
    public sealed class PriceListListAdapter : IPriceList
    {
        private readonly List<PriceEntry> _entries;

        public PriceListListAdapter()
        {
            _entries = new List<PriceEntry>();
        }

        public PriceListListAdapter(IEnumerable<PriceEntry> anEntries)
        {
            _entries = new List<PriceEntry>(anEntries);
        }

        public int Count
        {
            get { return _entries.Count; }
        }

        public PriceEntry this[int index]
        {
            get { return _entries[index]; }
        }
    }
}
