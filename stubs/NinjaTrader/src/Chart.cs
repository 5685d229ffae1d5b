// Stand-in for a chart of the NinjaTrader host, written for this project: it runs one indicator on one instrument of the
// shared simulated market, as the host does: Initialize and OnStartUp, a bar update for every trade (one-tick bars),
// OnMarketData for the best bid, best ask and trades, OnMarketDepth for every change of the book, and OnTermination at the end.
using System;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using SimMarket;

namespace NinjaTrader
{
	public sealed class Chart : IDisposable
	{
		private readonly Market _market;
		private readonly SimMarket.Instrument _sim;
		private readonly Indicator.Indicator _indicator;
		private Book _book;
		private Timer _timer;

		public Chart(Market market, string symbol, Indicator.Indicator indicator)
		{
			_market = market;
			_sim = market.Find(symbol);
			if (_sim == null)
				throw new ArgumentException("Unknown instrument " + symbol);
			_indicator = indicator;
			Globals.Connect(market);
			lock (Globals.Sync)
			{
				indicator.Instrument = Cbi.Instrument.Of(_sim);
				indicator.Close = new DataSeries();
				_book = market.GetBook(_sim);
				indicator.Initialize();
				indicator.OnStartUp();
				Tick last = market.LastTrade(_sim);
				if (last != null)
					Bar(last.Price);
				market.BookChanged += OnBook;
				market.Traded += OnTrade;
			}
		}

		/// <summary>Plays the next line of the market's feed.</summary>
		public bool Step()
		{
			lock (Globals.Sync)
				return _market.Step();
		}

		/// <summary>Plays the feed on a timer, one line every intervalMs.</summary>
		public void Start(int intervalMs)
		{
			_timer = new Timer(_ => Step(), null, intervalMs, intervalMs);
		}

		public void Dispose()
		{
			_timer?.Dispose();
			lock (Globals.Sync)
			{
				_market.BookChanged -= OnBook;
				_market.Traded -= OnTrade;
				_indicator.OnTermination();
				_indicator.Dispose();
			}
		}

		private void Bar(double close)
		{
			_indicator.Close.Add(close);
			_indicator.OnBarUpdate();
		}

		private void OnTrade(Tick tick)
		{
			if (tick.Instrument != _sim)
				return;
			lock (Globals.Sync)
			{
				_indicator.OnMarketData(new MarketDataEventArgs { MarketDataType = MarketDataType.Last, Price = tick.Price, Volume = tick.Size });
				Bar(tick.Price);
			}
		}

		private void OnBook(Book book)
		{
			if (book.Instrument != _sim)
				return;
			lock (Globals.Sync)
			{
				Book was = _book;
				_book = book;
				Depth(MarketDataType.Bid, was.Bids, book.Bids);
				Depth(MarketDataType.Ask, was.Asks, book.Asks);
			}
		}

		/// <summary>Reports the changed levels of one side (removals from the end first) and a changed best level.</summary>
		private void Depth(MarketDataType side, Level[] was, Level[] now)
		{
			for (int k = was.Length - 1; k >= now.Length; k--)
				_indicator.OnMarketDepth(new MarketDepthEventArgs { MarketDataType = side, Position = k, Operation = Operation.Remove, Price = was[k].Price, Volume = was[k].Size });
			for (int k = 0; k < now.Length; k++)
			{
				if (k < was.Length && was[k].Equals(now[k]))
					continue;
				_indicator.OnMarketDepth(new MarketDepthEventArgs { MarketDataType = side, Position = k, Operation = k < was.Length ? Operation.Update : Operation.Insert, Price = now[k].Price, Volume = now[k].Size });
			}
			if (now.Length > 0 && (was.Length == 0 || !was[0].Equals(now[0])))
				_indicator.OnMarketData(new MarketDataEventArgs { MarketDataType = side, Price = now[0].Price, Volume = now[0].Size });
		}
	}
}
