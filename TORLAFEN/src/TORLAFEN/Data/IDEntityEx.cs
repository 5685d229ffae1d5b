/*
 * Base for entities keyed by a typed PrimaryKey. Static helpers put, remove or replace entries in
 * a cache for each pair of key type and entity type. ToString gives "TypeName#key".
 */
using System.Collections.Generic;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	public abstract class IDEntityEx<TKey>
	{
		public abstract TKey PrimaryKey { get; }
		
		public override string ToString()
		{
			return string.Format("{0}#{1}", GetType().Name, PrimaryKey);
		}

		public static void CacheItem<T>(T item) where T: IDEntityEx<TKey>
		{
			Cache.Put<TKey, T>(item.PrimaryKey, item);
		}

		public static void DeleteItem<T>(T item) where T: IDEntityEx<TKey>
		{
			Cache<TKey, T>.Remove(item.PrimaryKey);
		}

		/// <summary>
		/// Clears every cached item of type T before reloading, so a null list leaves that cache
		/// empty.
		/// </summary>
		public static void ResetList<T>(IEnumerable<T> list) where T: IDEntityEx<TKey>
		{
			Cache<TKey, T>.Clear();
			CacheList(list);
		}

		public static void CacheList<T>(IEnumerable<T> list) where T: IDEntityEx<TKey>
		{
			if (list == null)
				return;
			foreach (T item in list)
			{
				CacheItem(item);
			}
		}
	}
}
