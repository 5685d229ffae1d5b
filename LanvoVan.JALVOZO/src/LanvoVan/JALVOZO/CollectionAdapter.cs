/*
 * Wraps an existing ICollection<T> and forwards each member to it, adding an optional read-only
 * flag. Contains, CopyTo, Count and enumeration pass straight through. Add, Clear and Remove check
 * IsReadOnly first and throw NotSupportedException without touching the wrapped collection.
 */
using System.Collections;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
	// This can be used to provide structural compatibility to another type without having to a create brand new implementation.
	internal class CollectionAdapter<T> : ICollection<T>
	{

		/// <summary>
		/// The wrapped collection is stored by reference, so later changes made directly to it show
		/// through the adapter.
		/// </summary>
		public CollectionAdapter(ICollection<T> collection, bool readOnly)
		{
			m_collection = collection;
			m_readOnly = readOnly;
		}

		#region ICollection<T> Members

		public virtual void Add(T item)
		{
			if (IsReadOnly)
			{
				throw new System.NotSupportedException("The collection is read-only.");
			}
			m_collection.Add(item);
		}

		public virtual void Clear()
		{
			if (IsReadOnly)
			{
				throw new System.NotSupportedException("The collection is read-only.");
			}
			m_collection.Clear();
		}

		public virtual bool Contains(T item)
		{
			return m_collection.Contains(item);
		}

		public virtual void CopyTo(T[] array, int arrayIndex)
		{
			m_collection.CopyTo(array, arrayIndex);
		}

		public virtual int Count
		{
			get { return m_collection.Count; }
		}

		public virtual bool IsReadOnly
		{
			get
			{
				// The adapter is read-only if either its own flag or the wrapped collection says
				// so. For example, readOnly false over a read-only collection still makes Add
				// throw here, not in the wrapped collection.
				return m_readOnly || m_collection.IsReadOnly;
			}
		}

		public virtual bool Remove(T item)
		{
			if (IsReadOnly)
			{
				throw new System.NotSupportedException("The collection is read-only.");
			}
			return m_collection.Remove(item);
		}

		#endregion

		#region IEnumerable<T> Members

		public virtual IEnumerator<T> GetEnumerator()
		{
			return m_collection.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Non-generic enumeration routes through the virtual generic GetEnumerator, so an override
		/// affects both.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		private void throwIfReadOnly()
		{
			if (IsReadOnly)
			{
				throw new System.NotSupportedException("The collection is read-only.");
			}
		}

		private readonly ICollection<T> m_collection;

		private bool m_readOnly;
	}   // CollectionAdapter<T>
} // namespace LanvoVan.JALVOZO
