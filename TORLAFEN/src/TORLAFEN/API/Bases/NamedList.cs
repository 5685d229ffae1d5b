/*
 * Holds named items keyed by int ID and ordered by their string Key. By default it uses a comparer
 * that derives from MarshalByRefObject.
 */
namespace TORLAFEN.API.Bases
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class NamedList<T> : IDKeyList<int, string, T> where T : NamedObject
    {
        public NamedList() : base(Comparer)
        {
        }

        public NamedList(IComparer<string> comparer)
            : base(comparer)
        {
        }

        private class ComparerImpl : MarshalByRefObject, IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // string.CompareTo compares using the current culture, not ordinally.
                return x.CompareTo(y);
            }
        }

        private static readonly ComparerImpl Comparer = new ComparerImpl();
    }
}
