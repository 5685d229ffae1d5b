/*
 * Stores items in a Dictionary by key and builds a SortedList copy on first need. That copy
 * supplies Keys, Values, First, Last, index access and enumeration in key order. Add, Remove and
 * Update write to the dictionary, then patch the copy when no enumerator is open. While
 * enumerators are open, a write drops the copy instead, and it is rebuilt on the next read.
 */
namespace TORLAFEN.API.Bases
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class KeyedList<TKey, T> : MarshalByRefObject, IEnumerable<T>
    {
        private readonly IComparer<TKey> _comparer;

        /// <summary>
        /// Null until first read through List, and null again after Clear or after a write made
        /// while enumerating.
        /// </summary>
        private SortedList<TKey, T> _list;
        /// <summary>
        /// Counts open enumerators. Only Dispose lowers it, so an enumerator that is never disposed
        /// makes every later write drop the sorted copy.
        /// </summary>
        private int _enumeratorCounter;
        protected Dictionary<TKey, T> Dictionary = new Dictionary<TKey, T>();

        public KeyedList()
        {
            _comparer = Comparer<TKey>.Default;
        }

        public KeyedList(IComparer<TKey> comparer)
        {
            _comparer = comparer;
        }

        private delegate void Action();

        protected SortedList<TKey, T> List
        {
            get
            {
                var list = _list;
                if (list == null)
                {
                    // Built from the whole dictionary with _comparer, so a rebuilt copy holds
                    // exactly the dictionary's entries at that moment.
                    list = _list = new SortedList<TKey, T>(Dictionary, _comparer);
                }

                return list;
            }
        }

        public T this[TKey key]
        {
            get
            {
                T t;
                Dictionary.TryGetValue(key, out t);
                return t;
            }
        }

        public int Count => Dictionary.Count;

        /// <summary>
        /// Keys and Values are live views of the current sorted copy. A view taken before the copy
        /// is dropped keeps showing the old copy.
        /// </summary>
        public IList<TKey> Keys => List.Keys;

        public IList<T> Values => List.Values;

        public T First => Count > 0 ? Values[0] : default(T);

        public T Last => Count > 0 ? Values[Count - 1] : default(T);

        internal int Capacity
        {
            set
            {
                // Only an empty dictionary is replaced, so presizing loses no entries.
                if (Dictionary.Count == 0)
                {
                    Dictionary = new Dictionary<TKey, T>(value);
                }
            }
            get
            {
                return 0;
            }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            _enumeratorCounter++;
            return new Enumerator(Values.GetEnumerator(), this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            _enumeratorCounter++;
            return new Enumerator(Values.GetEnumerator(), this);
        }

        /// <summary>
        /// Editing a SortedList while its values are enumerated would invalidate that enumeration.
        /// So when enumerators are open, the copy is discarded instead of patched.
        /// </summary>
        private void SafeEnumeratorAction(Action action)
        {
            if (_list != null)
            {
                if (_enumeratorCounter == 0)
                {
                    action();
                }
                else
                {
                    _list = null;
                }
            }
        }

        internal void Clear()
        {
            Dictionary.Clear();
            _list = null;
        }

        internal void Add(TKey key, T item)
        {
            // Dictionary.Add throws on a duplicate key before the sorted copy is touched.
            Dictionary.Add(key, item);
            SafeEnumeratorAction(() => { _list[key] = item; });
        }

        internal void Remove(TKey key)
        {
            Dictionary.Remove(key);
            SafeEnumeratorAction(() => { _list.Remove(key); });
        }

        internal void Update(TKey key, T item)
        {
            Dictionary[key] = item;
            SafeEnumeratorAction(() => { _list[key] = item; });
        }

        public bool ContainsKey(TKey key)
        {
            return Dictionary.ContainsKey(key);
        }

        public IList<T> SortedValues(Comparison<T> comparer)
        {
            var result = new List<T>(Values);
            // Sorts a separate copy, so the key order of Values is unchanged.
            result.Sort(comparer);
            return result;
        }

        public virtual T GetByIndex(int index)
        {
            return Values[index];
        }

        private class Enumerator : MarshalByRefObject, IEnumerator<T>
        {
            private readonly IEnumerator<T> _aggregated;
            private readonly KeyedList<TKey, T> _container;

            public Enumerator(IEnumerator<T> enumerator, KeyedList<TKey, T> container)
            {
                _container = container;
                _aggregated = enumerator;
            }

            public T Current => _aggregated.Current;

            public void Dispose()
            {
                _aggregated.Dispose();
                _container._enumeratorCounter--;
            }

            object IEnumerator.Current => _aggregated.Current;

            public bool MoveNext()
            {
                return _aggregated.MoveNext();
            }

            public void Reset()
            {
                _aggregated.Reset();
            }
        }
    }
}
