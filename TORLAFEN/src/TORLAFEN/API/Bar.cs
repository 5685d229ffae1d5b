/*
 * Copies a TORLAFEN.Data.Bar into a serializable API bar. Its public readonly fields are set once
 * in the constructor, and ToString renders them as one tab-separated line.
 */
using System;

using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	using Data;

	[Serializable]
	public class Bar {
		public readonly double Close;
		public readonly DateTime CloseTimestamp;
		public readonly uint DownTicks;
		public readonly ulong DownVolume;
		public readonly double High;
		public readonly double Low;
		public readonly double Open;
		public readonly int Ticks;
		public readonly DateTime Timestamp;
		public readonly uint UpTicks;
		public readonly ulong UpVolume;
		public readonly int Volume;
		public readonly long Volume64;

		internal Bar(TORLAFEN.Data.Bar bar) {
			// The open time is the data bar's Timestamp plus OpenTimestampTicks, and
			// CloseTimestamp is built the same way from CloseTimestampTicks.
			Timestamp = bar.Timestamp.AddTicks(bar.OpenTimestampTicks);
			Open = bar.Open;
			High = bar.High;
			Low = bar.Low;
			Close = bar.Close;
			Volume = (int) bar.Volume;
			Volume64 = (long) bar.Volume64;
			Ticks = (int) bar.Ticks;
			UpTicks = bar.UpTicks;
			UpVolume = bar.UpVolume;
			DownTicks = bar.DownTicks;
			DownVolume = bar.DownVolume;
			CloseTimestamp = bar.CloseTimestamp.AddTicks(bar.CloseTimestampTicks);
		}

		public override string ToString() {
			// Both times use the round-trip "o" format after conversion to local time, followed by
			// open, high, low, close, the 32-bit Volume and Ticks.
			var value = string.Format("{0:o}-{1:o}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}", Timestamp.ToLocalTime(),
				CloseTimestamp.ToLocalTime(), Open, High, Low, Close, Volume, Ticks);
			return value;
		}
	}
}
