/*
 * Holds the items twice: in the base keyed list for lookup by ID, and in _sequence, which sets the
 * order for enumeration, IndexOf and Move. The public changes check read-only state; the internal
 * Add and Insert do not.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API{
	public class AllocationBlockItems : NamedList<AllocationBlockItem>, IEnumerable<AllocationBlockItem>{
		readonly AllocationBlock _allocBlock;
		readonly List<AllocationBlockItem> _sequence = new List<AllocationBlockItem>();

		internal AllocationBlockItems(AllocationBlock allocBlock){
			_allocBlock = allocBlock;
		}

		public void Remove(AllocationBlockItem item){
			_allocBlock.CheckReadOnly();
			_sequence.Remove(item);
			Remove(item.ID);
		}

		public void Clear(){
			_allocBlock.CheckReadOnly();
			_sequence.Clear();
			base.Clear();
		}

		internal void Add(AllocationBlockItem item){
			base.Add(item);
			_sequence.Add(item);
		}

		internal void Insert(int index, AllocationBlockItem item){
			base.Add(item);
			_sequence.Insert(index, item);
		}

		/// <summary>
		/// Swaps the item with its neighbour, e.g. index 2 moved up lands at 1. Moving the first
		/// item up or the last item down makes List.Insert throw.
		/// </summary>
		public void Move(int index, bool up){
			_allocBlock.CheckReadOnly();
			AllocationBlockItem item = _sequence[index];
			_sequence.RemoveAt(index);
			_sequence.Insert(index + (up ? -1 : 1), item);
		}

		/// <summary>
		/// One-based, so the first item is 1; -1 still means not found.
		/// </summary>
		public int IndexOf(AllocationBlockItem item){
			int rv = _sequence.IndexOf(item);
			if (rv > -1){
				rv++;
			}
			return rv;
		}

		#region IEnumerable<AllocationBlockItem> Members
		public new IEnumerator<AllocationBlockItem> GetEnumerator(){
			return _sequence.GetEnumerator();
		}
		#endregion
	}
}
