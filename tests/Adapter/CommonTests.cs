/*
 * Checks the shared adapter helpers. One test classifies a trade's side from its price against the
 * bid and ask. Another checks the aggregator, which merges trades and passes them on only when a
 * different trade or a depth update flushes them. The third checks the diff of two depth books
 * into changed, removed (size 0) and new levels. The book helper builds a DomData from price-size
 * pairs, and Trades records each trade as a "price x volume @ aggressor" string so whole sequences
 * compare at once.
 */
using System.Collections.Generic;
using DallaNix.Adapter.Common;
using Xunit;

namespace DallaNix.Tests.Adapter
{
	public class CommonTests
	{
		[Fact]
		public void AggressorComesFromTradePriceAgainstBidAndAsk()
		{
			// A trade at the ask, 100.25, gives 1 and one at the bid gives -1. With bid and ask
			// both NaN the side is 0.
			Assert.Equal(1, Aggressor.Calculate(100.25, 100.0, 100.25));
			Assert.Equal(-1, Aggressor.Calculate(100.0, 100.0, 100.25));
			Assert.Equal(0, Aggressor.Calculate(100.1, double.NaN, double.NaN));
			// Inside the spread the move from the last trade decides; no move keeps the last side.
			Assert.Equal(-1, Aggressor.Calculate(100.1, 100.0, 100.25, 100.2, 1));
			Assert.Equal(1, Aggressor.Calculate(100.1, 100.0, 100.25, 100.1, 1));
		}

		[Fact]
		public void AggregatorHoldsTradesUntilDepthFlushesThem()
		{
			var trades = new Trades();
			var aggregator = new TradeAggregator(trades);
			// Two trades at 400 with the same side merge into one of volume 5 and nothing is
			// emitted yet.
			aggregator.ApplyTrade(400, 2, 1);
			aggregator.ApplyTrade(400, 3, 1);
			Assert.Empty(trades);
			// A trade at another price and side flushes the held 400x5 and is held itself.
			aggregator.ApplyTrade(401, 1, -1);
			Assert.Equal(new[] { "400x5@1" }, trades);
			// The first depth update flushes 401x1; the second has nothing pending and adds
			// nothing.
			aggregator.ApplyDepth();
			aggregator.ApplyDepth();
			Assert.Equal(new[] { "400x5@1", "401x1@-1" }, trades);
		}

		[Fact]
		public void DomUpdatesCarryChangedRemovedAndNewLevels()
		{
			var current = book(401, 5, 400, 7, 399, 2);
			var updated = book(401, 5, 400, 9, 398, 4);
			var changes = new DomData(6);
			// For bids, 400 changes from 7 to 9, 399 is gone and reported with size 0, and 398 is
			// new; 401 is unchanged and left out.
			Assert.True(IncrementalUpdateCalculator.ExtractDomUpdates(true, ref current, ref updated, changes));
			Assert.Equal(new[] { 400, 399, 398 }, changes.GetPricesArraySafe());
			Assert.Equal(new[] { 9, 0, 4 }, changes.GetSizesArraySafe());
			// After the call, current holds the updated levels, so comparing the same book again
			// reports no change.
			Assert.Equal(new[] { 401, 400, 398 }, current.GetPricesArraySafe());
			updated = book(401, 5, 400, 9, 398, 4);
			Assert.False(IncrementalUpdateCalculator.ExtractDomUpdates(true, ref current, ref updated, changes));

			// Asks run upwards: 402 is new, 403 changed, 404 gone.
			int[] prices, sizes;
			IncrementalUpdateCalculator.ExtractDomUpdates(
				new PriceListListAdapter(new[] { new PriceEntry(403, 1), new PriceEntry(404, 6) }),
				new PriceListListAdapter(new[] { new PriceEntry(402, 3), new PriceEntry(403, 2) }),
				false, out prices, out sizes);
			Assert.Equal(new[] { 402, 403, 404 }, prices);
			Assert.Equal(new[] { 3, 2, 0 }, sizes);
		}

		/// <summary>
		/// Levels alternate price and size, so Count is half the argument count; an odd last value
		/// is dropped.
		/// </summary>
		private static DomData book(params int[] levels)
		{
			var result = new DomData(levels.Length / 2) { Count = levels.Length / 2 };
			for (var i = 0; i < result.Count; ++i)
			{
				result.Prices[i] = levels[2 * i];
				result.Sizes[i] = levels[2 * i + 1];
			}
			return result;
		}

		private sealed class Trades : List<string>, ITradeListener
		{
			public void OnTrade(int price, int volume, int aggressor)
			{
				Add(price + "x" + volume + "@" + aggressor);
			}
		}
	}
}
