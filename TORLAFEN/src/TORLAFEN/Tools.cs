/*
 * Static helpers shared across the program: lazy sequence operators (convert, filter, concat,
 * group, join, set operations), collection conversions, a reflection-based field dumper, string
 * utilities, order-side and price-request checks, chunked RSA encryption and a command-line
 * parser. Most sequence helpers are iterators, so their work runs only as the result is enumerated
 * and runs again on each enumeration. Many of them treat a null source as empty, either through
 * NotNull or an explicit check, while others throw on null. The one piece of mutable state is the
 * thread-static StackDeep counter, which DumpFieldsNamed uses to cap how deep it recurses on each
 * thread.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Text;
using TORLAFEN.Data;
using TORLAFEN.Protocol;
using System.Net.NetworkInformation;
using Microsoft.Win32;

#pragma warning disable 1591, 1573, 1572, 1571

namespace TORLAFEN
{
	/// <summary>
	/// A collection of utility functions.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class Tools
	{
		public const int DummyHashCode = 0;
		/// <summary>
		/// Read-only window over a contiguous run of a List without copying it; reads go straight
		/// to the underlying list, so later changes to that list show through the window.
		/// </summary>
		public class ListSegment<T> : IList<T>
		{
			List<T> m_List;
			int m_Offset;
			int m_Count;
			public ListSegment(List<T> list) : this(list, 0, list.Count) { }
			public ListSegment(List<T> list, int offset, int count)
			{
				m_List = list;
				m_Offset = offset;
				m_Count = count;
			}
			public int Count { get { return m_Count; } }
			public int IndexOf(T item) { m_List.IndexOf(item, m_Offset, m_Count); throw new Exception("The method or operation is not implemented."); }
			public void Insert(int index, T item) { throw new Exception("The method or operation is not implemented."); }
			public void RemoveAt(int index) { throw new Exception("The method or operation is not implemented."); }
			public T this[int index] { get { return m_List[index + m_Offset]; } set { throw new Exception("The method or operation is not implemented."); } }
			public void Add(T item) { throw new Exception("The method or operation is not implemented."); }
			public void Clear() { throw new Exception("The method or operation is not implemented."); }
			public bool Contains(T item) { return IndexOf(item) >= 0; }
			public void CopyTo(T[] array, int arrayIndex) { m_List.CopyTo(m_Offset, array, arrayIndex, m_Count); }
			public bool IsReadOnly { get { return true; } }
			public bool Remove(T item) { throw new Exception("The method or operation is not implemented."); }
			/// <summary>
			/// Reads the underlying list at each step rather than from a snapshot.
			/// </summary>
			public IEnumerator<T> GetEnumerator() { for (int i = m_Offset; i < m_Offset + m_Count; i++) yield return m_List[i]; }
			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		}

		/// <summary>
		/// Lazy map: a null source yields nothing instead of throwing.
		/// </summary>
		public static IEnumerable<Out> Convert<In, Out>(this IEnumerable<In> src, MyFunc<In, Out> convert)
		{
			if(src != null)
			{
				foreach(In item in src)
				{
					yield return convert(item);
				}				
			}
		}

		public static IEnumerable<Out> Convert<Out>(this IEnumerable src, MyFunc<object, Out> convert)
		{
			if(src != null)
			{
				foreach(object item in src)
				{
					yield return convert(item);
				}
			}
		}

		public static void ForEach<T>(this IEnumerable<T> src, Action<T> action)
		{
			if(src != null)
			{
				foreach(T item in src)
				{
					action(item);
				}
			}
		}

		/// <summary>
		/// Lets callers run foreach over a possibly null sequence; null becomes an empty iterator.
		/// </summary>
		public static IEnumerable<T> NotNull<T>(this IEnumerable<T> src)
		{
			return src ?? Empty<T>();
		}

		/// <summary>
		/// Uses object.Equals, so a null item matches a null element; stops at the first match, and
		/// a null list throws when foreach starts.
		/// </summary>
		public static bool Contains<T>(this IEnumerable<T> list, T item)
		{
			foreach(T v in list)
			{
				if(object.Equals(v, item))
				{
					return true;
				}
			}
			return false;
		}

		public static bool Contains<T>(this IEnumerable<T> list, Predicate<T> predicate)
		{
			foreach (T v in list)
			{
				if(predicate(v))
				{
					return true;
				}

			}
			return false;
		}

		/// <summary>
		/// Streams all of first and then all of second; unlike the single-item overload, it has no
		/// null checks.
		/// </summary>
		public static IEnumerable<T> Concat<T>(this IEnumerable<T> first, IEnumerable<T> second)
		{
			foreach(T item in first)
			{
				yield return item;
			}
			foreach(T item in second)
			{
				yield return item;
			}
		}

		/// <summary>
		/// Appends last only when it is not null; for value types, the null test is always false,
		/// so last is always appended.
		/// </summary>
		public static IEnumerable<T> Concat<T>(this IEnumerable<T> first, T last)
		{
			if(first != null)
			{
				foreach (T item in first)
				{
					yield return item;
				}
			}
			if(last != null)
			{
				yield return last;
			}
		}

		public static IEnumerable<T> Concat<T>(params IEnumerable<T>[] lists)
		{
			foreach(IEnumerable<T> list in lists)
			{
				foreach(T item in list)
				{
					yield return item;
				}
			}
		}

		public static IEnumerable<T> Concat<T>(this IEnumerable<IEnumerable<T>> lists)
		{
			foreach(IEnumerable<T> list in lists)
			{
				foreach(T item in list)
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// Batches items into lists of count, with a shorter final batch. For example, 5 items with
		/// count 2 give [a,b], [c,d], [e]. A new list is started after each yield, so batches the
		/// caller already holds are not changed.
		/// </summary>
		public static IEnumerable<IList<T>> GroupByCount<T>(IEnumerable<T> srclist, int count)
		{
			List<T> list = new List<T>(count);
			foreach(T item in srclist)
			{
				list.Add(item);
				if(list.Count < count)
				{
					continue;
				}
				yield return list;
				list = new List<T>(count);				
			}
			if(list.Count > 0)
			{
				yield return list;
			}
		}

		public static IEnumerable<Pair<TKey, IEnumerable<T>>> GroupBy<T, TKey>(this IEnumerable<T> srclist, Func<T, TKey> getKey)
			where TKey: IComparable<TKey>
		{
			// Pairs every item with its key up front, so getKey runs once per item before sorting.
			List<Pair<TKey, T>> list = ToList(Convert(srclist, delegate(T x) { return new Pair<TKey, T>(getKey(x), x); }));
			if(list.Count == 0)
			{
				yield break;
			}
			// Sorting brings equal keys together; List.Sort is not stable, so items inside a group
			// may not keep their source order.
			list.Sort(delegate(Pair<TKey, T> x, Pair<TKey, T> y) { return ((TKey)x.Left).CompareTo(y.Left); });
			List<T> items = new List<T>();
			TKey lastGroupKey = list[0].Left;
			foreach(Pair<TKey, T> p in list)
			{
				// Cuts a group whenever the key changes. For example, keys 3,1,3 sort to 1,3,3 and
				// produce (1,[x]) and then (3,[y,z]).
				if(lastGroupKey.CompareTo(p.Left) != 0)
				{
					yield return new Pair<TKey,IEnumerable<T>>(lastGroupKey, items);
					items = new List<T>();
					lastGroupKey = p.Left;
				}
				items.Add(p.Right);
			}
			
			if(items.Count > 0)
			{
				yield return new Pair<TKey, IEnumerable<T>>(lastGroupKey, items);
			}
		}

		/// <summary>
		/// Yields at most count items; a count of zero or less yields nothing. Once count is used
		/// up, the loop reads one more item from the source and then stops.
		/// </summary>
		public static IEnumerable<T> Head<T>(IEnumerable<T> srclist, int count)
		{
			foreach(T item in srclist)
			{
				if(count > 0)
				{
					yield return item;
					count--;
				}
				else
				{
					break;
				}
			}
		}

		/// <summary>
		/// Drops the first element; an empty or one-element source yields nothing.
		/// </summary>
		public static IEnumerable<T> Tail<T>(IEnumerable<T> srclist)
		{
			IEnumerator<T> enumerator = srclist.GetEnumerator();
			enumerator.MoveNext();
			while(enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}
		}

		/// <summary>
		/// Inner join: each left item is matched by key to a right item, and left items without a
		/// match are dropped. Output follows the order of left.
		/// </summary>
		public static IEnumerable<ResultT> Join<LeftT, RightT, KeyT, ResultT>(
			IEnumerable<LeftT> left,
			MyFunc<LeftT, KeyT> leftKey,
			IEnumerable<RightT> right,
			MyFunc<RightT, KeyT> rightKey,
			MyFunc<LeftT, RightT, ResultT> result)
		{
			SortedList<KeyT, RightT> hashList = new SortedList<KeyT, RightT>();
			foreach(RightT r in right)
			{
				// Indexer assignment means that when several right items share a key, the last one
				// wins. SortedList orders keys with the default comparer.
				hashList[rightKey(r)] = r;
			}

			foreach (LeftT l in left)
			{
				KeyT key = leftKey(l);
				RightT r;
				if (!hashList.TryGetValue(key, out r))
				{
					continue;
				}
				yield return result(l, r);
			}
		}

		public static IEnumerable<T> Empty <T>()
		{
			yield break;
		}

		public static IEnumerable<T> Single<T>(this T item)
		{
			yield return item;
		}

		/// <summary>
		/// Returns the params array itself, not a copy.
		/// </summary>
		public static IEnumerable<T> List<T>(params T[] items)
		{
			return items;
		}

		public static List<T> ToList<T>(params T[] items)
		{
			return new List<T>(items);
		}

		/// <summary>
		/// Takes the Count/CopyTo fast paths for generic and non-generic collections; only other
		/// sequences are buffered through a List.
		/// </summary>
		public static T[] ToArray<T>(this IEnumerable<T> source)
		{
			T[] array = null;
			System.Collections.Generic.ICollection<T> collection = source as System.Collections.Generic.ICollection<T>;
			if (collection != null)
			{
				array = new T[collection.Count];
				collection.CopyTo(array, 0);
				return array;
			}
			System.Collections.ICollection is2 = source as System.Collections.ICollection;
			if (is2 != null)
			{
				array = new T[is2.Count];
				is2.CopyTo(array, 0);
			}
			else
			{
				array = new List<T>(source).ToArray();
			}			
			return array;
		}

		public static List<T> ToList<T>(this IEnumerable<T> items)
		{
			return new List<T>(items);
		}


		public static List<T> ToList<T>(this ICollection<T> items)
		{
			return new List<T>(items);
		}

		/// <summary>
		/// Returns true as soon as one element exists, without reading further.
		/// </summary>
		public static bool Any<T>(this IEnumerable<T> items)
		{
			foreach (T item in items )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true for an empty sequence and stops at the first item that fails.
		/// </summary>
		public static bool All<T>(IEnumerable<T> items, Predicate<T> predicate)
		{
			foreach(T item in items)
			{
				if(!predicate(item))
				{
					return false;
				}
			}
			return true;
		}

		public static bool Any<T>(this IEnumerable<T> items, Predicate<T> predicate)
		{
			foreach(T item in items)
			{
				if(predicate(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lazy type filter; null elements are skipped because "is" is false for null.
		/// </summary>
		public static IEnumerable<T> OfType<T>(IEnumerable source)
		{
			foreach (Object o in source)
			{
				if(o is T)
				{
					yield return (T)o;
				}
			}
		}

		public static bool AnyOfType<T>(System.Collections.IEnumerable source)
		{
			// OfType is lazy, so Any stops at the first item of type T; _AnyOfType gives the same
			// answer without the extra iterator.
			return Tools.Any(OfType<T>(source));
		}

		public static bool _AnyOfType<T>(System.Collections.IEnumerable source)
		{
			foreach(Object o in source)
			{
				if(o is T)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A null source gives an empty dictionary; two values with the same key make
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<TValue> values, Func<TValue, TKey> getKey)
		{
			Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
			foreach(TValue v in NotNull(values))
			{
				dictionary.Add(getKey(v), v);
			}
			return dictionary;
		}

		public static Dictionary<TKey, TValue> ToDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> elementSelector)
		{
			Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
			foreach (TSource v in NotNull(source))
			{
				dictionary.Add(keySelector(v), elementSelector(v));
			}
			return dictionary;
		}

		/// <summary>
		/// A null source sums to 0.
		/// </summary>
		public static long Sum<T>(this IEnumerable<T> source, Func<T, long> getValue)
		{
			long sum = 0;
			foreach (T v in NotNull(source))
			{
				sum += getValue(v);
			}
			return sum;
		}

		/// <summary>
		/// Decimal addition throws OverflowException if the total goes past the decimal range.
		/// </summary>
		public static decimal Sum<T>(this IEnumerable<T> source, Func<T, decimal> getValue)
		{
			decimal sum = 0;
			foreach (T v in NotNull(source))
			{
				sum += getValue(v);
			}
			return sum;
		}

		/// <summary>
		/// A null source yields nothing.
		/// </summary>
		public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, Predicate<T> predicate)
		{
			if(source != null)
			{
				foreach(T value in source)
				{
					if(true == predicate(value))
					{
						yield return value;
					}
				}
			}
		}

		/// <summary>
		/// A null source yields nothing, but a null inner sequence returned by convertor throws.
		/// </summary>
		public static IEnumerable<TResultItem> SelectMany<TItem, TResultItem>(this IEnumerable<TItem> source, MyFunc<TItem, IEnumerable<TResultItem>> convertor)
		{
			foreach(TItem item in NotNull(source))
			{
				foreach(TResultItem resultItem in convertor(item))
				{
					yield return resultItem;
				}
			}
		}

		/// <summary>
		/// Walks by index at each step, so items added to the list before enumeration ends are
		/// included; an n at or past Count yields nothing.
		/// </summary>
		public static IEnumerable<T> Skip<T>(this List<T> source, int n)
		{
			if (source != null)
			{
				for (int i = n; i < source.Count; i++)
				{
					yield return source[i];
				}
			}
		}

		public static IEnumerable<T> Skip<T>(this T[] source, int n)
		{
			if (source != null)
			{
				for (int i = n; i < source.Length; i++)
				{
					yield return source[i];
				}
			}
		}

		/// <summary>
		/// Moves the matching items out of source in place and returns them in their original
		/// order.
		/// </summary>
		public static List<T> Extract<T>(List<T> source, Predicate<T> predicate)
		{
			if(source != null)
			{
				System.Collections.Generic.List<T> tlist = new System.Collections.Generic.List<T>(source.Count);
				// Walks backwards so that RemoveAt shifts only elements that have already been
				// visited. For example, [1,2,3,4] with an "is even" predicate collects 4 and then
				// 2, and leaves source as [1,3].
				for(int i = source.Count - 1; i >= 0; i--)
				{
					T value = source[i];
					if(predicate(value))
					{
						tlist.Add(value);
						source.RemoveAt(i);
					}
				}
    				// The backward walk collected matches last-first, so reversing restores source
    				// order: [2,4].
    				tlist.Reverse();
				return tlist;
			}
			else
			{
				return new System.Collections.Generic.List<T>();	
			}

		}

		public static string DumpFieldsDyn(object value, string name)
		{
			if(value == null)
			{
				return name + "=NULL";
			}
			// Dumps by the runtime type rather than the static type, so subclass fields are
			// included.
			return DumpFieldsDyn(value, value.GetType(), name);
		}

		public static string DumpFieldsDyn(object value, Type type, string name)
		{
			if (value == null)
			{
				return name + "=NULL";
			}
			// Builds DumpFieldsNamed<type> by reflection, so FieldCache is for the given runtime
			// type; the lookup by name relies on there being one method with that name.
			MethodInfo method = typeof(Tools).GetMethod("DumpFieldsNamed");
			MethodInfo genericMethod = method.MakeGenericMethod(new Type[] { type });
			return (string)genericMethod.Invoke(null, new object[] { value, name });
		}

		/// <summary>
		/// Uses the static type T, so fields declared only on a subclass are not listed.
		/// </summary>
		public static string DumpFields<T>(this T value)
		{
			return DumpFieldsNamed<T>(value, typeof(T).Name);
		}

		[ReflectionPermission(SecurityAction.Assert, MemberAccess = true)]
		public static string DumpFieldsNamed<T>(T value, string name)
		{
			if (null == value)
			{
				return name + "=NULL";
			}
			if(typeof(T).IsValueType || typeof(T) == typeof(string))
			{
				return string.Format("{0}={1} ", name ,value.ToString());
			}
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			System.Text.StringBuilder childfields = new System.Text.StringBuilder();			
			b.AppendFormat("<{0} ", name);

			// Depth guard: past 10 nested levels, fields are no longer listed and the element is
			// written as just "<name />", which stops runaway recursion through object graphs.
			if (Tools.StackDeep < 10)
			{
				Tools.StackDeep++;
				try
				{
					foreach (Field<T> f in FieldCache<T>.Fields.Values)
					{
						object fieldValue = f.GetValue(value);
						// Fields that the cache reports as default are left out, which keeps the
						// output short.
						if (f.IsDefault(fieldValue))
						{
							continue;
						}
						string fvalue;
						if (f.FieldType.IsArray)
						{
							System.Array array = (System.Array)fieldValue;
							// A one-element array has its element dumped inline; any other length
							// prints only the element type and the length, for example
							// "System.Int32[5]".
							if (array.Length == 1)
							{
								fvalue = string.Format("{0}[{1}]", f.FieldType.GetElementType(), DumpFieldsDyn(array.GetValue(0), f.FieldType.GetElementType(), "Item"));
							}
							else
							{
								fvalue = string.Format("{0}[{1}]", f.FieldType.GetElementType(), array.Length);
							}
						}
						else if (fieldValue is System.Collections.ICollection)
						{
							System.Collections.ICollection collection = (System.Collections.ICollection)fieldValue;
							if (collection.Count == 1)
							{
								// A non-generic ICollection has no indexer, so the single item is
								// taken by enumerating it.
								object item = Tools.First(collection); // slow...
								if (item == null)
								{
									fvalue = string.Format("[Item=null]");
								}
								else
								{
									fvalue = string.Format("[{0}]", DumpFieldsDyn(item, item.GetType(), "Item"));
								}
							}
							else
							{
								fvalue = string.Format("[{0}]", collection.Count);
							}
						}
						else if (f.FieldType.IsClass && f.FieldType != typeof(string))
						{
							// A nested object is dumped on its own line into childfields, and the
							// loop skips the inline name=value output for it.
							childfields.AppendFormat("{0}\n", DumpFieldsDyn(fieldValue, f.FieldType, f.Name));
							continue;
						}
						else
						{
							fvalue = string.Format("{0}", fieldValue);
						}

						if (!string.IsNullOrEmpty(fvalue))
						{
							b.AppendFormat("{0}={1} ", f.Name, fvalue);
						}
					}
				}
				finally
				{
					// The finally block restores the counter even if a field getter throws, so
					// later dumps on this thread are not cut short.
					Tools.StackDeep--;
				}
			}

			if (childfields.Length == 0)
			{
				b.AppendFormat("/>");
			}
			else
			{
				b.AppendFormat(">\n{0}</{1}>", childfields.ToString(), typeof(T).Name);
			}
			return b.ToString();
		}

		public static string ListToString<T>(IEnumerable<T> col)
		{
			// The default formatter calls ToString on each item, so a null reference item throws
			// here.
			return ListToString<T>(col, delegate(T item) { return item.ToString(); });
		}

		public static string ListToString<T>(IEnumerable<T> col, Converter<T, string> str)
		{
			StringBuilder b = new StringBuilder();
			int count = 0;
			// Value types are comma-joined and other types go one per line. For example, ints 1,2
			// give "1,2,\ntotal: 2 items".
			string format = "{0}" + (typeof(T).IsValueType ? "," : "\n");
			foreach (T item in col)
			{
				b.AppendFormat(format, str(item));
				count++;
			}
			b.AppendFormat("\ntotal: {0} items", count);
			return b.ToString();
		}

		/// <summary>
		/// Writes one "key:value" line per pair, followed by a "total: N items" line.
		/// </summary>
		public static string MapToString<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>> col)
		{
			StringBuilder b = new StringBuilder();
			int count = 0;
			foreach (KeyValuePair<TKey, TValue> item in col)
			{
				b.AppendFormat("{0}:{1}\n", item.Key, item.Value);
				count++;
			}
			b.AppendFormat("total: {0} items", count);
			return b.ToString();
		}

		/// <summary>
		/// Null or empty input gives an empty string; otherwise the result is cut to maxlen
		/// characters, so "abcdef" with 3 gives "abc". A negative maxlen makes Substring throw.
		/// </summary>
		public static string StrLimit(string value, int maxlen)
		{
			if (value == null || value == string.Empty)
			{
				return string.Empty;
			}
			return value.Substring(0, Math.Min(value.Length, maxlen));
		}

		/// <summary>
		/// Inserts a space where an uppercase letter follows a lowercase one, and at every change
		/// between digit and non-digit after the first character. "Price2Bar" becomes "Price 2
		/// Bar", while runs of capitals such as "HTTPServer" are not split.
		/// </summary>
		public static string ExpandCamelCasing(this string src)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			bool lower = false;
			bool digit = false;
			bool first = true;

			foreach (char c in src)
			{
				if ((lower && char.IsUpper(c)) || (!first && digit ^ char.IsDigit(c)))
				{
					builder.Append(' ');
				}
				builder.Append(c);
				lower = char.IsLower(c);
				digit = char.IsDigit(c);
				first = false;
			}
			return builder.ToString();
		}

		/// <summary>
		/// A single word is returned whole; otherwise the result is the first letter of each word,
		/// so "StopLimit" gives "SL" and "Price2Bar" gives "P2B".
		/// </summary>
		public static string MakeAbbrev(this string name)
		{
			string _name = Tools.ExpandCamelCasing(name);
			string[] words = _name.Split(new char[] { ' ' });
			if (words.Length == 1)
				return words[0];
			StringBuilder s = new StringBuilder();
			foreach (string w in words)
			{
				if (w.Length > 0)
					s.Append(w[0]);
			}
			return s.ToString();
		}

		static char[] Space = new char[] { ' ' };
		public static string[] Split(this string str)
		{
			// RemoveEmptyEntries keeps runs of spaces from producing empty items.
			return str.Split(Space, StringSplitOptions.RemoveEmptyEntries);
		}

		public static string[] Split(this string str, int count)
		{
			// Returns at most count pieces; the last piece holds the rest of the string.
			return str.Split(Space, count, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Compares ignoring case under the current culture; if either side is null the result is
		/// false, even when both are null.
		/// </summary>
		public static bool StrEqual(string str, string str2)
		{
			if (null == str || null == str2)
			{
				return false;
			}
			return string.Compare(str, str2, true) == 0;
		}

		/// <summary>
		/// Returns null both for an empty sequence and for one whose first element is null.
		/// </summary>
		public static object First(this IEnumerable src)
		{
			foreach (object item in src)
			{
				return item;
			}
			return null;	
		}

		public static T First<T>(this IEnumerable<T> src)
		{
			foreach(T item in src)
			{
				return item;
			}
			return default(T);
		}

		public static T First<T>(this IEnumerable<T> src, Predicate<T> predicate)
		{
			foreach (T item in src)
			{
				if (predicate(item))
				{
					return item;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Enumerates the whole sequence; an empty one gives default(T).
		/// </summary>
		public static T Last<T>(this IEnumerable<T> src)
		{
			T item = default(T);
			foreach(T _item in src)
			{
				item = _item;
			}
			return item;
		}

		public static bool IsNullOrEmpty<T>(IEnumerable<T> src)
		{
			return null == src || null == Tools.First(src);
		}

		/// <summary>
		/// Across the four sides tested in these helpers, each side falls on one side of buy/sell
		/// and one side of open/close: Buy opens long, Sell closes long, SellShort opens short and
		/// BuyToCover closes short.
		/// </summary>
		public static bool IsBuySide(this OrderSide Side)
		{
			return Side == OrderSide.Buy || Side == OrderSide.BuyToCover;
		}

		public static bool IsShortSide(this OrderSide Side)
		{
			return Side == OrderSide.BuyToCover || Side == OrderSide.SellShort;
		}

		public static bool IsOpenSide(this OrderSide Side)
		{
			return Side == OrderSide.Buy || Side == OrderSide.SellShort;
		}

		public static bool IsCloseSide(OrderSide Side)
		{
			return Side == OrderSide.BuyToCover || Side == OrderSide.Sell;
		}

		public static bool IsIntervalSubscription(SubscriptionType type)
		{
			// The bar-style subscription kinds, which need a positive Interval in
			// ValidPriceRequest.
			return type == SubscriptionType.Bar ||
				   type == SubscriptionType.SecondBar ||
				   type == SubscriptionType.TickBar ||
				   type == SubscriptionType.VolumeBar ||
				   type == SubscriptionType.RangeBar ||
				   type == SubscriptionType.MomentumBar;
		}

		public static bool ValidPriceRequest(PriceRequest priceReq)
		{
			// Bar-style kinds need a positive Interval, and ticks must have Interval exactly 0.
			if (priceReq.Interval <= 0 && Tools.IsIntervalSubscription(priceReq.Type))
			{
				return false;
			}
			if (priceReq.Type == SubscriptionType.Tick && priceReq.Interval != 0)
			{
				return false;
			}
			// Minute bars are limited to 1 through 1440 minutes, which is one day.
			if (priceReq.Type == SubscriptionType.Bar && ( priceReq.Interval < 1 || priceReq.Interval > TimeSpan.FromDays(1).TotalMinutes))
			{
				return false;
			}
			// A live subscription must have an open-ended EndDate, meaning DateTime.MaxValue to
			// within EqualDateTime's one millisecond.
			if (priceReq.Subscribe == SubscribeType.Subscribe && !Tools.EqualDateTime(priceReq.EndDate, DateTime.MaxValue))
			{
				return false;
			}
			if (priceReq.Amount < 0)
			{
				return false;
			}
			// IgnoreSessionBoundaries is accepted only for RangeBar and MomentumBar, and then only
			// with Amount 0. For example, a RangeBar with Amount 10 and the flag set is rejected
			// here.
			if (priceReq.Amount > 0 && priceReq.IgnoreSessionBoundaries && (priceReq.Type == SubscriptionType.RangeBar || priceReq.Type == SubscriptionType.MomentumBar))
			{
				return false;
			}
			if (priceReq.IgnoreSessionBoundaries && priceReq.Type != SubscriptionType.RangeBar && priceReq.Type != SubscriptionType.MomentumBar)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates the final packet for a price request.
		/// </summary>
		public static PriceResponse GetFinalPacket(PriceRequest priceReq)
		{
			// The end-of-data marker is a response whose container is present but has null Items:
			// Ticks for tick requests and Bars for all other request types. IsFinalPacket tests
			// for exactly this shape.
			return new PriceResponse()
			{
				SubscriptionID = priceReq.SubscriptionID,
				ContractID = priceReq.ContractID,
				Bars = (priceReq.Type == SubscriptionType.Tick) ? null : new Bars() { Items = null },
				Ticks = (priceReq.Type == SubscriptionType.Tick) ? new Ticks() { Items = null } : null,
			};
		}

		public static bool IsFinalPacket(PriceResponse priceResp)
		{
			// A response with both containers null is not treated as final.
			return priceResp != null && ((priceResp.Bars != null && priceResp.Bars.Items == null) || (priceResp.Ticks != null && priceResp.Ticks.Items == null));
		}

		public static Range GetLimitedRange(DateTime today, int maxDays)
		{
			// The range is built from the day after today with a span of -(maxDays + 1) days.
			Range range = new Range (today.AddDays(1) , TimeSpan.FromDays(-(maxDays + 1)));
			int holidays = range.Holidays;
			if(holidays > 0)
			{
				// Moves Start earlier by the reported holiday count, rounded up to an even number:
				// 3 holidays move it back 4 days, and 2 holidays move it back 2.
				range = new Range(range.Start.AddDays(-(holidays + (holidays%2))), range.End);
			}
			return range;
		}

		public static bool EqualDateTime(DateTime a, DateTime b)
		{
			// 10000 ticks of 100 ns each is one millisecond; the DateTime Kind is not compared.
			return Math.Abs(a.Ticks - b.Ticks) < 10000;
		}

		public static bool EqualDouble(this double a, double b)
		{
			// Uses an absolute tolerance of 1e-6 with a strict less-than, so 1.0 and 1.0000005 are
			// equal.
			return EqualDouble(a, b, 0.000001);
		}

		public static bool EqualDouble(this double a, double b, double precision)
		{
			return Math.Abs(a - b) < precision;
		}

		public static double? NullifyZero(double? value)
		{
			// Maps 0 (and -0.0) to null; null and nonzero values pass through unchanged.
			if(value != null && value == 0.0d)
			{
				return null;
			}
			return value;
		}

		/// <summary>
		/// Both bounds are inclusive and a null bound is open, so Between(5, null, 5) is true.
		/// </summary>
		public static bool Between(this int value, int? minValue, int? maxValue)
		{
			if(minValue != null && value < minValue.Value)
			{
				return false;
			}
			if(maxValue != null && value > maxValue.Value)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike the long and decimal overloads, these have no NotNull guard, so a null items
		/// throws.
		/// </summary>
		public static int Sum<ItemT>(this IEnumerable<ItemT> items, MyFunc<ItemT, int> value)
		{
			int sum = 0;
			foreach(ItemT item in items)
			{
				sum += value(item);
			}
			return sum;
		}

		public static double Sum<ItemT>(this IEnumerable<ItemT> items, MyFunc<ItemT, double> value)
		{
			double sum = 0;
			foreach (ItemT item in items)
			{
				sum += value(item);
			}
			return sum;
		}

		/// <summary>
		/// initialMin acts as an "unset" marker: while min still compares equal to it, the next
		/// item is taken no matter what. For items 5,3,7 with initialMin 0, the result is 3, not 0.
		/// An empty sequence returns initialMin.
		/// </summary>
		public static ItemT Min<ItemT>(IEnumerable<ItemT> items, ItemT initialMin) where ItemT : IComparable
		{
			ItemT min = initialMin;
			foreach (ItemT item in items)
			{
				if (min.CompareTo(item) > 0 || min.CompareTo(initialMin) == 0)
				{
					min = item;
				}
			}
			return min;
		}

		/// <summary>
		/// Mirror of Min: while max still equals initialMax, the next item replaces it. Items 5,3,7
		/// with initialMax 0 give 7, and an empty sequence returns initialMax.
		/// </summary>
		public static ItemT Max<ItemT>(IEnumerable<ItemT> items, ItemT initialMax) where ItemT : IComparable
		{
			ItemT max = initialMax;
			foreach (ItemT item in items)
			{
				if (max.CompareTo(item) < 0 || max.CompareTo(initialMax) == 0)
				{
					max = item;
				}
			}
			return max;
		}

		public static IEnumerable<byte[]> RSAChunkEncrypt(System.Security.Cryptography.RSACryptoServiceProvider rsa, byte[] source)
		{
			// PKCS#1 v1.5 padding (Encrypt with false) takes 11 bytes of each block, so a 1024-bit
			// key carries 128 - 11 = 117 plaintext bytes. A 300-byte source becomes chunks of 117,
			// 117 and 66 bytes.
			int maxSize = rsa.KeySize / 8 - 11;
			using(System.IO.MemoryStream stream = new System.IO.MemoryStream(source))
			{
				byte[] buffer = new byte[maxSize];
				int nread;
				while((nread = stream.Read(buffer, 0, maxSize)) > 0)
				{
					// The chunk is copied to an exact-length array so that a short final read does
					// not encrypt leftover bytes from the previous block.
					byte[] temp = new byte[nread];
					System.Array.Copy(buffer, temp, nread);
					yield return rsa.Encrypt(temp, false);
				}
			}
		}

		/// <summary>
		/// Decrypts each ciphertext block in turn and joins the plaintexts; chunks must arrive in
		/// the order RSAChunkEncrypt produced them.
		/// </summary>
		public static byte[] RSAChunkDecrypt(System.Security.Cryptography.RSACryptoServiceProvider rsa, IEnumerable<byte[]> chunks)
		{
			using(System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				foreach(byte[] chunk in chunks)
				{
					byte[] dec = rsa.Decrypt(chunk, false);
					stream.Write(dec, 0, dec.Length);
				}
				return stream.ToArray();
			}
		}

		/// <summary>
		/// The end is inclusive, and the direction is chosen by comparing start with end.
		/// Generate(0,10,3) gives 0,3,6,9, and Generate(10,0,-5) gives 10,5,0.
		/// </summary>
		public static IEnumerable<int> Generate(int start, int end, int step)
		{
			if(start <= end)
			{
				for(int n = start; n <= end; n += step)
				{
					yield return n;
				}
			}
			else
			{
				for(int n = start; n >= end; n += step)
				{
					yield return n;				
				}
			}
		}

		public static string GetEnumDescription(System.Enum limitType)
		{
			// A defined value uses its [Description] text if it has one, or else its name with the
			// camel case spread out, so an undefined StopLimit gives "Stop Limit". A value that is
			// not defined, such as a number cast to the enum, gives "TypeName: value".
			if (System.Enum.IsDefined(limitType.GetType(), limitType))
			{
				System.Reflection.FieldInfo fi = limitType.GetType().GetField(limitType.ToString());
				DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
				if (attributes.Length > 0)
				{
					return attributes[0].Description;
				}
				else
				{
					return Tools.ExpandCamelCasing(limitType.ToString());
				}
			}
			else
			{
				return string.Format("{0}: {1}", limitType.GetType().Name, limitType.ToString());
			}
		}

		public static Dictionary<string, string> CreateCommandLineParameters(string[] args)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> parameter in ParseCommandLinePairs(args))
			{
				// A repeated option name makes Dictionary.Add throw ArgumentException.
				dict.Add(parameter.Key, parameter.Value);
			}
			return dict;
		}

		/// <summary>
		/// Used with TrimStart to strip the leading dashes from option names, so "--x" becomes "x".
		/// </summary>
		private static readonly char[] CommandLineDelimiters = new char[]{'-',' '};
		/// <summary>
		/// Words after an option are joined with single spaces as that option's value, and an
		/// option with no words gets an empty value. Words before the first option each get their
		/// own numbered key. For example, a b -x 1 2 -y gives 0=a, 1=b, x="1 2", y="".
		/// </summary>
		private static IEnumerable<KeyValuePair<string, string>> ParseCommandLinePairs(string[] args)
		{
			int paramIndex = 0;
			string lastParam = null;
			string paramValue = string.Empty;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i].StartsWith("-"))
				{
					if (lastParam != null)
					{
						yield return new KeyValuePair<string, string>(lastParam.TrimStart(CommandLineDelimiters), paramValue.Trim());
					}
					else if (!string.IsNullOrEmpty(paramValue))
					{
						yield return new KeyValuePair<string, string>((paramIndex++).ToString(), paramValue.Trim());
					}
					lastParam = args[i];
					paramValue = string.Empty;
				}
				else
				{
					if (!string.IsNullOrEmpty(paramValue) && lastParam == null)
					{
						yield return new KeyValuePair<string, string>((paramIndex++).ToString(), paramValue.Trim());
						paramValue = string.Empty;
					}
					paramValue = paramValue + ' ' + args[i];
				}
			}
			if (lastParam != null)
			{
				yield return new KeyValuePair<string, string>(lastParam.TrimStart(CommandLineDelimiters), paramValue.Trim());
			}
			else if (!string.IsNullOrEmpty(paramValue))
			{
				yield return new KeyValuePair<string, string>((paramIndex++).ToString(), paramValue.Trim());
			}
		}

		public static bool IsWorking(OrderState state)
		{
			// A suspended order still counts as working.
			return state == OrderState.Working || state == OrderState.Suspended;
		}

		/// <summary>
		/// Groups without copying: each group is a ListSegment window over the caller's list, so it
		/// reflects any later change to that list.
		/// </summary>
		public static IEnumerable<Pair<K, IList<T>>> GroupBy<K, T>(this List<T> list, Converter<T, K> getKey) where K: IComparable
		{
			if(list.Count == 0)
			{
				yield break;
			}

			// Sorts the caller's list in place, which is a visible side effect. getKey runs many
			// times during the sort and the scan, so it must return the same key each time for a
			// given item.
			list.Sort(delegate (T x, T y){ return getKey(x).CompareTo(getKey(y)); });
			int idx = 0;
			while (idx < list.Count)
			{
				K key = getKey(list[idx]);
				// Finds the end of the current run of equal keys. For example, keys [b,a,b] sort
				// to [a,b,b] and give (a, 0..1) followed by (b, 1..3).
				int nextIdx = list.FindIndex(idx, delegate(T item) { return !getKey(item).Equals(key); });
				if (nextIdx < 0)
				{
					nextIdx = list.Count;
				}
				yield return new Pair<K, IList<T>>(key, GetRange(list, idx, nextIdx));
				idx = nextIdx;
			}
		}

		public static IList<T> GetRange<T>(List<T> list, int begin, int end)
		{
			// end is exclusive, so (list, 2, 5) becomes offset 2 with count 3.
			return new ListSegment<T>(list, begin, end - begin);
		}

		public static IEnumerable<T> Distinct<T>(this IEnumerable<T> list)
		{
			// Works on a sorted copy, so the input is not changed, the output comes out in
			// ascending order, and T needs a default ordering.
			List<T> sorted = new List<T>(list);
			sorted.Sort();
			for(int i = 0; i < sorted.Count; )
			{
				// last item == unique
				if(i == sorted.Count -1)
				{
					yield return sorted[i];
					break;				
				}
				// is unique?
				if(!sorted[i].Equals(sorted[i+1]))
				{
					// Yields an item only when it differs from the next one, so the last of each
					// run of equal values is emitted. [3,1,3] sorts to [1,3,3] and yields 1 and
					// then 3.
					yield return sorted[i];
				}
				i++;
			}
		}

		public static IEnumerable<T> Intersect<T>(params IEnumerable<T>[] lists)
		{
			SortedDictionary<T, int> dict = new SortedDictionary<T, int>();

			// Each item of the first list is counted once, even if it appears there several times.
			foreach(T item in Tools.First(lists))
			{
				if(!dict.ContainsKey(item))
					dict.Add(item, 1);
			}

			foreach(IEnumerable<T> list in Tail(lists))
			{
				// Distinct makes sure each later list adds at most 1 to an item's count.
				foreach(T item in Distinct(list))
				{
					int count;
					if(dict.TryGetValue(item, out count))
					{
						dict[item] = count + 1;
					}
				}
			}

			foreach(KeyValuePair<T,int> kv in dict )
			{
				// A count equal to the number of lists means the item appears in every list. For
				// [1,2,3], [2,3] and [3,2,2], the counts are 1:1, 2:3 and 3:3, giving 2 and 3 in
				// sorted key order.
				if(kv.Value == lists.Length)
				{
					yield return kv.Key;
				}
			}
		}

		/// <summary>
		/// Uses the collection Count properties when they are available, and enumerates only other
		/// sequences.
		/// </summary>
		public static int Count<T>(IEnumerable<T> source)
		{
			System.Collections.Generic.ICollection<T> is2 = source as System.Collections.Generic.ICollection<T>;
			if (is2 != null)
			{
				return is2.Count;
			}
			System.Collections.ICollection is3 = source as System.Collections.ICollection;
			if (is3 != null)
			{
				return is3.Count;
			}
			int num = 0;
			using (System.Collections.Generic.IEnumerator<T> enumerator = source.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Per-thread recursion depth for DumpFieldsNamed, so dumps running on different threads do
		/// not share a limit; threads that never ran the initializer still start at 0.
		/// </summary>
		[ThreadStatic]
		private static int StackDeep = 0;

		public static IEnumerable<T> Reverse<T>(IEnumerable<T> source)
		{
			// An IList is read backwards by index and is not copied; other sequences are buffered
			// into a Stack, which enumerates last-in first-out and so gives them in reverse.
			IList<T> list = source as IList<T>;
			if (list != null)
			{
				for(int i = list.Count - 1; i > -1; --i)
				{
					yield return list[i];
				}
			}
			else
			{
				Stack<T> stack = new Stack<T>(source);
				foreach(T item in stack)
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// A null source gives default(T); with no predicate, the first element is returned.
		/// </summary>
		public static T FirstOrDefault<T>(IEnumerable<T> source, Func<T, bool> predicate = null)
		{
			if(source != null)
			{
				foreach (var item in source)
				{
					if (predicate == null || predicate(item))
					{
						return item;
					}
				}
			}
			return default(T);
		}
	}
}
