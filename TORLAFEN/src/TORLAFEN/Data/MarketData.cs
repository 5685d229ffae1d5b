/*
 * Holds tagged market-data containers: ticks, bars, price histograms and depth-of-market (DOM)
 * snapshots. Ticks and Bars deep-clone their item lists. DOM keeps bid and ask PriceLevel lists.
 * It can compute the changes between two snapshots (Diff) and apply a full or delta snapshot
 * (Update), matching levels by price within a tick precision. Clone builds a fresh DOM by applying
 * this one as an update to empty lists, then numbers the entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	[EditorBrowsable ( EditorBrowsableState.Never )]
	public class Tick {

		[Tag(1)]
		public DateTime Timestamp;

		[Tag(2)]
		public float Price;

		public double PriceDbl;

		[Tag(3)]
		public ushort Volume;

		[Tag ( 4 )]
		public byte Type;

		[Tag ( 5 )]
		public bool Deleted;

		public string Exchange;

		[Tag ( 7 )]
		public uint Volume32;

		public int ExchangeID;

		[Tag ( 9 )]
		public float BidPrice;

		[Tag ( 10 )]
		public float AskPrice;

		/// <summary>
		/// Timestamp is converted to local time, the 16-bit Volume is printed rather than Volume32,
		/// and deleted ticks get a " Bad" suffix.
		/// </summary>
		public override string ToString () {
			return string.Format ( "Tick {0} {1} @ {2}{3}", Timestamp.ToLocalTime ().ToString ( "MM/dd/yy HH:mm:ss" ), Volume, Price, Deleted ? " Bad" : "" );
		}

		/// <summary>
		/// Every field is a value type or an immutable string, so the copy shares nothing mutable.
		/// </summary>
		public Tick Clone () {
			return (Tick)MemberwiseClone ();
		}
	}

	[EditorBrowsable ( EditorBrowsableState.Never )]
	public class Ticks {

		[Tag(100)]
		public List<Tick> Items;

		/// <summary>
		/// With null Items the result is a plain copy whose Items is also null. Otherwise each tick
		/// is cloned into a new list.
		/// </summary>
		public Ticks DeepClone () {
			if ( Items == null )
				return (Ticks)MemberwiseClone ();
			List<Tick> lst = new List<Tick> ( Items.Count );
			foreach ( var itm in Items )
				lst.Add ( itm.Clone () );
			return new Ticks () { Items = lst };
		}
	}

	[EditorBrowsable ( EditorBrowsableState.Never )]
	public class Bar {

		[Tag(1)]
		public DateTime Timestamp;

		[Tag(2)]
		public double Open;

		[Tag(3)]
		public double High;

		[Tag(4)]
		public double Low;

		[Tag(5)]
		public double Close;

		[Tag(6)]
		public double Settle;

		[Tag(7)]
		public uint Volume;

		[Tag(8)]
		public uint Ticks;

		[Tag(9)]
		public DateTime CloseTimestamp;

		[Tag ( 10 )]
		public uint OpenTimestampTicks;

		[Tag ( 11 )]
		public uint CloseTimestampTicks;

		[Tag ( 12 )]
		public ulong Volume64;

		[Tag ( 13 )]
		public uint UpTicks;

		[Tag ( 14 )]
		public uint DownTicks;

		[Tag ( 15 )]
		public ulong UpVolume;

		[Tag ( 16 )]
		public ulong DownVolume;

		[Tag ( 17 )]
		public uint OpenInterest;

		public bool Markdown;

		public override string ToString () {
			return $"Bar T:{Timestamp} O:{Open} H:{High} L:{Low} C:{Close} V:{Volume} UT:{UpTicks} UV:{UpVolume} DT:{DownTicks} DV:{DownVolume} CT:{CloseTimestamp} S:{Settle} OI:{OpenInterest}";
		}

		/// <summary>
		/// All fields are value types, so the copy is independent.
		/// </summary>
		public Bar Clone () {
			return (Bar)MemberwiseClone ();
		}
	}

	[EditorBrowsable ( EditorBrowsableState.Never )]
	public class Bars {
		[Tag(100)]
		public List<Bar> Items;

		public Bars DeepClone () {
			if ( Items == null )
				return (Bars)MemberwiseClone ();
			List<Bar> lst = new List<Bar> ( Items.Count );
			foreach ( Bar itm in Items )
				lst.Add ( itm.Clone () );
			return new Bars () { Items = lst };
		}
	}

	[EditorBrowsable ( EditorBrowsableState.Never )]
	public class Histogram {

		/// <summary>
		/// to reduce Forex contract requests
		/// </summary>
		[Tag(1)]
		public int ContractID;

		/// <summary>
		/// To filter data
		/// </summary>
		[Tag(2)]
		public DateTime Timestamp = DateTime.MinValue;

		[Tag(100)]
		public List<PriceLevel> Levels = new List<PriceLevel> ();

	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DOM {

		/// <summary>
		/// to reduce Forex contract requests
		/// </summary>
		[Tag(1)]
		public int ContractID;

		/// <summary>
		/// To filter data
		/// </summary>
		[Tag(2)]
		public DateTime Timestamp = DateTime.MinValue;

		/// <summary>
		/// Diff sets Delta to true. In a delta DOM, a level of size 0 marks a price to remove.
		/// </summary>
		[Tag(3)]
		public bool Delta;



		[Tag(100)]
		public List<PriceLevel> Bids = new List<PriceLevel>();

		[Tag(101)]
		public List<PriceLevel> Asks = new List<PriceLevel>();

		/// <summary>
		/// Two prices count as equal when Tools.EqualDouble matches them within _tickPrecision;
		/// otherwise they are ordered by price.
		/// </summary>
		public class PriceLevelComparer : IComparer<PriceLevel> {
			private readonly double _tickPrecision;

			public PriceLevelComparer() : this( double.Epsilon) {}

			public PriceLevelComparer(double tickPrecision) {
				_tickPrecision = tickPrecision;
			}

			public static PriceLevelComparer Instance = new PriceLevelComparer();

			public int Compare(PriceLevel x, PriceLevel y) {
				return Tools.EqualDouble(x.Price, y.Price, _tickPrecision) ? 0 : x.Price.CompareTo(y.Price);
			}
		}

		/// <summary>
		/// The result takes ContractID from this DOM and Timestamp from other, and carries only the
		/// levels that changed.
		/// </summary>
		public DOM Diff(DOM other, double tickPrecision = double.Epsilon) {
			DOM res = new DOM { ContractID = ContractID, Timestamp = other.Timestamp, Delta = true };
			res.Bids = ListDiff(Bids, other.Bids, tickPrecision);
			res.Asks = ListDiff(Asks, other.Asks, tickPrecision);
			return res;
		}

		public void Update(DOM other, bool nodelta, double tickPrecision) {
			ListUpdate(Bids, other.Bids, nodelta, tickPrecision);
			ListUpdate(Asks, other.Asks, nodelta, tickPrecision);
			Timestamp = other.Timestamp;
		}

		/// <summary>
		/// Each side is numbered separately from 0, in its current list order.
		/// </summary>
		public void EnumerateEntryNos() {
			if(Asks != null) {
				for(int i = 0; i < Asks.Count; i++) {
					Asks[i].EntryNo = i;
				}
			}
			if(Bids != null) {
				for(int i = 0; i < Bids.Count; i++) {
					Bids[i].EntryNo = i;
				}
			}
		}

		/// <summary>
		/// Example: left {100:5, 101:3} and right {100:5, 102:4}. Price 100 is unchanged and
		/// skipped, 102:4 is emitted, then 101:0 is emitted as a deletion. Changes come first in
		/// right's order, then deletions in ascending price.
		/// </summary>
		public static List<PriceLevel> ListDiff(List<PriceLevel> left, List<PriceLevel> right, double tickPrecision) {
			var precComp = new PriceLevelComparer(tickPrecision);

			SortedList<PriceLevel, PriceLevel> leftByPrice = new SortedList<PriceLevel, PriceLevel> (left.Count, precComp);

			foreach(PriceLevel pl in left) {
				// Duplicate prices in left are merged by adding sizes into a copy of the first
				// instance, so the caller's PriceLevel keeps its size.
				if(leftByPrice.ContainsKey(pl)) {
					leftByPrice[pl].Size += pl.Size;
				} else {
					leftByPrice.Add(pl, pl.Clone());
				}
			}

			List<PriceLevel> resPl = new List<PriceLevel>();
			foreach(var itm in right) {
				PriceLevel pl;
				leftByPrice.TryGetValue(itm, out pl);
				// A price missing from left compares against 0, so a right level of size 0 that
				// left never had is not emitted.
				if(itm.Size != (pl?.Size ?? 0)) {
					resPl.Add(itm.Clone());
				}

				// Removing matched prices leaves in leftByPrice only levels absent from right, which
				// become deletions below.
				leftByPrice.Remove(itm);
			}

			foreach(var itm in leftByPrice) {
				resPl.Add(new PriceLevel() {
					Price = itm.Key.Price,
					Size = 0
				});
			}

			return resPl;
		}

		/// <summary>
		/// In full mode (nodelta true), a size-0 level deletes every matching price. In every other
		/// case, all matching levels take the new size, or a clone is appended if none match. A
		/// tickPrecision of 0 matches exact prices only, and in delta mode a size-0 level is stored
		/// rather than removed.
		/// </summary>
		public static void ListUpdate(List<PriceLevel> dst, IEnumerable<PriceLevel> src, bool nodelta, double tickPrecision) {
			foreach(PriceLevel level in src.NotNull()) {
				if(nodelta && level.Size == 0) //Full -> remove zero sizes
					dst.RemoveAll(l => l.Price == level.Price || (tickPrecision > 0 && Tools.EqualDouble(l.Price, level.Price, tickPrecision)));
				else {
					bool done = false;
					dst.ForEach(l => {
						if(l.Price == level.Price || (tickPrecision > 0 && Tools.EqualDouble(l.Price, level.Price, tickPrecision))) {
							l.Size = level.Size;
							done = true;
						}
					});
					if(!done)
						dst.Add(level.Clone());
				}
			}
		}

		/// <summary>
		/// The new DOM's lists start empty, so each level is cloned in. Source levels with the
		/// exact same price collapse into one entry carrying the later size. Update also copies
		/// Timestamp.
		/// </summary>
		public DOM Clone() {
			var dom = new DOM() { ContractID = ContractID, Delta = Delta };
			dom.Update(this, false, 0);
			dom.EnumerateEntryNos();

			return dom;
		}
	}
}
