using System;
using System.Collections.Generic;
using TORLAFEN.Data;

namespace TORLAFEN.API {
	/// <summary>
	/// Histogram of trades applicable to the intraday historicals on a per-tick level
	/// </summary>
	public class Histogram : MarshalByRefObject {
		private readonly MyComparer _comparer;
		private readonly SortedList<float, int> _levels;
		private readonly DateTime _timestamp;
		private double _avg;
		private int _max;
		private int _total;

		/// <summary>
		/// Copies another histogram, moving every price level by delta while keeping its volumes
		/// and totals.
		/// </summary>
		internal Histogram(Histogram hist, float delta = 0) {
			_timestamp = hist._timestamp;
			_comparer = hist._comparer;
			_levels = new SortedList<float, int>(hist._levels.Count, _comparer);
			foreach (var kvp in hist._levels)
				_levels[kvp.Key + delta] = kvp.Value;
			_total = hist._total;
			_avg = hist._avg;
			_max = hist._max;
		}

		internal Histogram(TORLAFEN.Data.Histogram hist, double tickSize, float delta = 0) {
			_timestamp = hist.Timestamp;
			// Prices within half a tick compare as equal, so float rounding never splits one level
			// into two keys.
			_comparer = new MyComparer(tickSize/2);
			_levels = new SortedList<float, int>(_comparer);
			Update(hist, delta);
		}

		internal DateTime Timestamp {
			get { return _timestamp; }
		}

		/// <summary>
		/// Number of price levels available
		/// </summary>
		public int Count {
			get { return _levels.Count; }
		}

		/// <summary>
		/// Combined volume from all price levels
		/// </summary>
		public int TotalVolume {
			get { return _total; }
		}

		/// <summary>
		/// Volume-weighted average price
		/// </summary>
		public double WeighedAverage {
			get { return _avg; }
		}

		/// <summary>
		/// Maximum volume of all price levels
		/// </summary>
		public int MaxVolume {
			get { return _max; }
		}

		internal void Update(TORLAFEN.Data.Histogram hist, float delta = 0) {
			foreach (TORLAFEN.Data.PriceLevel level in Tools.NotNull(hist.Levels))
				_levels[level.Price + delta] = (int)level.Size;
			UpdateTotal();
		}

		internal void DumpLevels<TKey, T>(IDictionary<TKey, T> list) {
			foreach (var kvp in list) {
				Console.WriteLine("{0} {1}", kvp.Key, kvp.Value);
			}
			Console.WriteLine("Total {0}", list.Count);
		}

		/// <summary>
		/// Recomputes total, maximum and volume-weighted average from all levels; an empty
		/// histogram gives 0 for all three.
		/// </summary>
		internal void UpdateTotal() {
			_max = 0;
			_total = 0;
			double avg = 0;
			foreach (var level in _levels) {
				_total += level.Value;
				avg += level.Value*level.Key;
				_max = Math.Max(_max, level.Value);
			}
			if (_total > 0)
				_avg = avg/_total;
			else
				_avg = 0;
		}

		/// <summary>
		/// Returns price at the given level (from 0)
		/// </summary>
		/// <param name="index">Level no</param>
		public float GetPriceAt(int index) {
			return _levels.Keys[index];
		}

		/// <summary>
		/// Returns volume at the given level (from 0)
		/// </summary>
		/// <param name="index">Level no</param>
		public int GetVolumeAt(int index) {
			return _levels.Values[index];
		}

		/// <summary>
		/// Returns volume at the given price
		/// </summary>
		/// <param name="price">Price</param>
		public int GetVolumeAtPrice(float price) {
			// The lookup uses the half-tick comparer, so a price close to a level still matches
			// it.
			if (_levels.ContainsKey(price))
				return _levels[price];
			return 0;
		}

		private class MyComparer : IComparer<float> {
			private readonly double _delta;

			internal MyComparer(double delta) {
				_delta = delta;
			}

			/// <summary>
			/// This comparer is not transitive across many close values; it relies on keys being
			/// spaced about one tick apart.
			/// </summary>
			int IComparer<float>.Compare(float x, float y) {
				if (Math.Abs(x - y) < _delta)
					return 0;
				return Math.Sign(x - y);
			}
		}
	}
}
