// Stand-in for the NinjaTrader host's market data types (NinjaTrader.Data), written for this project.
using System.Collections.Generic;

namespace NinjaTrader.Data
{
	public enum MarketDataType { Ask, Bid, Last }

	public enum Operation { Insert, Remove, Update }

	public class MarketDataEventArgs
	{
		public MarketDataType MarketDataType { get; internal set; }
		public double Price { get; internal set; }
		public long Volume { get; internal set; }
	}

	public class MarketDepthEventArgs
	{
		public MarketDataType MarketDataType { get; internal set; }
		public int Position { get; internal set; }
		public Operation Operation { get; internal set; }
		public double Price { get; internal set; }
		public long Volume { get; internal set; }
	}

	/// <summary>A series of bar values; [0] is the current bar.</summary>
	public class DataSeries
	{
		private readonly List<double> _values = new List<double>();

		public int Count { get { return _values.Count; } }

		public double this[int barsAgo] { get { return _values[_values.Count - 1 - barsAgo]; } }

		internal void Add(double value)
		{
			_values.Add(value);
		}
	}
}
