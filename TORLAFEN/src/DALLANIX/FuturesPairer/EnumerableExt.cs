/*
 * Helpers over lists and sequences: merge-walking two lists, splitting into fixed-size groups,
 * turning null into empty, and removing matches in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DALLANIX.FuturesPairer
{
    static class EnumerableExt
    {
		public static IEnumerable<ResultT> Zip<T, ResultT>(IList<T> left, IList<T> right, TORLAFEN.Func<T, T, ZipResult<ResultT>> zipFunc)
        {
            int i = 0, j = 0;
            // The loop ends only when either index reaches the end of its list, so zipFunc must
            // advance at least one side on each call.
            while (i < left.Count && j < right.Count)
            {
                ZipResult<ResultT> result = zipFunc(left[i], right[j]);
                if (result.Result != null)
                    yield return result.Result;
                if (result.ShiftLeft)
                    i++;
                if (result.ShiftRight)
                    j++;
            }
        }
        public static IEnumerable<List<T>> SplitBy<T>(List<T> _this, int group_size)
        {
            // group_size must be positive; 7 items with a size of 3 give groups of 3, 3 and 1.
            for (int i = 0; i < _this.Count; i += group_size)
                yield return _this.GetRange(i, Math.Min(group_size, _this.Count - i));
        }

        public static IEnumerable<T> NotNull<T>(this IEnumerable<T> _this)
        {
            return _this ?? new T[0];
        }

        public static List<T> Extract<T>(this List<T> _this, Predicate<T> condition)
        {
            List<T> result = new List<T>();
            // Walks backwards so that RemoveAt never shifts an element not yet visited; Reverse
            // then restores the original order of the extracted items.
            for (int i = _this.Count - 1; i >= 0; i--)
            {
                T current = _this[i];
                if (condition(current))
                {
                    _this.RemoveAt(i);
                    result.Add(current);
                }
            }
            result.Reverse();
            return result;
        }
    }
}
