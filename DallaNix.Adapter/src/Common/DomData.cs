using System;

namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// One side of the book in reusable arrays: the first Count entries of Prices (in ticks) and
    /// Sizes are the levels, best first. Setting Count beyond the arrays grows them.
    /// </summary>
    public sealed class DomData : IPriceList
    {
        private int _count;

        public DomData(int aCapacity)
        {
            Prices = new int[aCapacity];
            Sizes = new int[aCapacity];
        }

        public int[] Prices { get; private set; }

        public int[] Sizes { get; private set; }

        public int Count
        {
            get { return _count; }
            set
            {
                if (value > Prices.Length)
                {
                    Prices = grow(Prices, value);
                    Sizes = grow(Sizes, value);
                }
                _count = value;
            }
        }

        PriceEntry IPriceList.this[int index]
        {
            get { return new PriceEntry(Prices[index], Sizes[index]); }
        }

        /// <summary>
        /// A copy of the first Count prices, which the caller may keep while this object is reused.
        /// </summary>
        public int[] GetPricesArraySafe()
        {
            return copy(Prices);
        }

        public int[] GetSizesArraySafe()
        {
            return copy(Sizes);
        }

        internal void Add(int aPrice, int aSize)
        {
            var index = _count;
            Count = index + 1;
            Prices[index] = aPrice;
            Sizes[index] = aSize;
        }

        private int[] copy(int[] anArray)
        {
            var result = new int[_count];
            Array.Copy(anArray, result, _count);
            return result;
        }

        private static int[] grow(int[] anArray, int aSize)
        {
            var result = new int[Math.Max(aSize, anArray.Length * 2)];
            Array.Copy(anArray, result, anArray.Length);
            return result;
        }
    }
}
