/*
 * Turns a list of ticks into parallel arrays, one per field, so that index i in each array refers
 * to the same tick. Most arrays are exposed a second time through list wrappers given those
 * arrays. The class is serializable, and its public array fields are readonly and set only in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	using Data;

	[Serializable]
	public class Ticks {
		private readonly FloatList _prices = new FloatList();
		private readonly DateTimeList _timestamps = new DateTimeList();
		private readonly FloatList _bidPrices = new FloatList();
		private readonly FloatList _askPrices = new FloatList();
		private readonly IntList _volumes = new IntList();
		private readonly StringList _exchanges = new StringList();

		public readonly float[] AskPrices;
		public readonly float[] BidPrices;
		public readonly string[] Exchanges;
		public readonly float[] Prices;
		public readonly DateTime[] Timestamps;
		public readonly byte[] Types;
		public readonly ushort[] Volumes;
		public readonly uint[] Volumes32;

		internal Ticks(List<Tick> ticks) {
			Timestamps = new List<DateTime>(Tools.Convert(ticks, x => x.Timestamp)).ToArray();
			Prices = GetArray(ticks, x => x.Price);
			BidPrices = GetArray(ticks, x => x.BidPrice);
			AskPrices = GetArray(ticks, x => x.AskPrice);
			// Volumes keeps the 16-bit values, while VolumeList below wraps Volumes32 instead.
			// Types has no list wrapper.
			Volumes = GetArray(ticks, x => x.Volume);
			Volumes32 = GetArray(ticks, x => x.Volume32);
			Types = GetArray(ticks, x => x.Type);
			// set arrays
			_timestamps.SetArray(Timestamps);
			_prices.SetArray(Prices);
			_bidPrices.SetArray(BidPrices);
			_askPrices.SetArray(AskPrices);
			_volumes.SetArray(Volumes32);
			// Exchanges is only sized to match the prices, so its entries stay null.
			Exchanges = new string[Prices.Length];
			_exchanges.SetArray(Exchanges);
		}

		public DateTimeList TimestampList {
			get { return _timestamps; }
		}

		public FloatList PriceList {
			get { return _prices; }
		}

		public FloatList BidPriceList {
			get { return _bidPrices; }
		}

		public FloatList AskPriceList {
			get { return _askPrices; }
		}

		public IntList VolumeList {
			get { return _volumes; }
		}

		public StringList ExchangeList {
			get { return _exchanges; }
		}

		/// <summary>
		/// Materializes the converted sequence into a new array in source order.
		/// </summary>
		private TOut[] GetArray<TIn, TOut>(IEnumerable<TIn> lst, MyFunc<TIn, TOut> converter) {
			var list = Tools.Convert(lst, converter);
			var array = new List<TOut>(list).ToArray();
			return array;
		}
	}
}
