using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace TORLAFEN.Data
{
	/// <summary>
	/// Associates with 'parent' object.
	/// </summary>
	public interface IParentKey<T>
	{
		/// <summary>
		/// Associated 'parent' object.
		/// </summary>
		T ParentKey { get; }
	}

	/// <summary>
	/// Object with a string key.
	/// </summary>
	public interface INameKey
	{
		/// <summary>
		/// String key.
		/// </summary>
		string Key { get; }
	}

	/// <summary>
	/// ICacheGetter
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
	public interface ICacheGetter<T>
	{
		/// <summary>
		/// Gets strongly typed object by numeric key.
		/// </summary>
		/// <param name="Key">Numeric key.</param>
		/// <returns>Strongly typed object.</returns>
		T Get(int Key);

        /// <summary>
        /// Gets strongly typed object with certain name as a key
        /// </summary>
        T Get(string Key);

        /// <summary>
        /// Gets strongly typed child object with certain name as a key
        /// </summary>
        List<TT> GetChildren<TT>(string Name) where TT : NameChildEntity, T;
        /// <summary>
        /// Gets strongly type child object with certain ID as a key
        /// </summary>
        List<TT> GetChildren<TT>(int ID) where TT : IDChildEntity, T;

        /// <summary>
        /// Gets children items for given parent ID, if they exist. Does NOT block if 
        /// the children aren't yet have been fetched.
        /// </summary>
        bool TryGetChildren<TT>(int ID, out List<TT> children) where TT : IDChildEntity, T;

        /// <summary>
        /// Ensures that a single descendant is always sent out first, so that we can count on it being processed
        /// before any other items (but with all the other items still being downloaded in an asynchronous fashion).
        /// </summary>
        void EnsureFirst(int ID);

		/// <summary>
		/// Determines whether object with given string key is presented.
		/// </summary>
		/// <param name="Key">String key.</param>
		/// <returns>True if the object is presented.</returns>
		bool Contains(string Key);

		/// <summary>
		/// Returns a list of all available values. 
		/// </summary>
		/// <returns>A list of available objects.</returns>
		List<T> GetList();

        /// <summary>
        /// Get a list of objects that fit some predicate
        /// </summary>
        List<T> GetFilteredList(Predicate<T> predicate);

        /// <summary>
        /// Exposes the LocalCache&lt;T&gt; for this type; the property has no setter, so callers
        /// cannot replace the cache through this interface.
        /// </summary>
        LocalCache<T> Local { get; }
	}
}
