/*
 * Pairs one buy and one sell of two contracts through StandardAlgorithm, starting from an empty
 * preprocessed load. It checks the single pair, that nothing stays unpaired, and the pair's
 * profit.
 */
using System;
using System.Collections.Generic;
using DALLANIX.FuturesPairer;
using Xunit;

namespace DallaNix.Tests.Torlafen {
	public class FuturesPairerTests {
		[Fact]
		public void BuyAndSellOfOneContractPairIntoClosedPositionWithItsPnL() {
			var day = new DateTime(2026, 12, 14);
			var key = new PositionKey(1, 77, day);
			var algorithm = new StandardAlgorithm();
			// Preprocess turns the empty load for the key into the activity that Pair works on.
			var activity = algorithm.Preprocess(new DataLoad(key, new Transaction[0], new Pair[0]));
			var buy = new Transaction(1, 1, 10, day.AddHours(9), 77, 2, 100m, day, 50m, 1);
			var sell = new Transaction(2, 1, 11, day.AddHours(10), 77, -2, 105m, day, 50m, 1);

			var patch = algorithm.Pair(activity, new TransactionBatch(new List<Transaction> { buy, sell }));

			var pair = Assert.Single(patch.NewPairs);
			Assert.Same(buy, pair.BuyTransaction);
			Assert.Same(sell, pair.SellTransaction);
			Assert.Equal(2, pair.Quantity);
			Assert.Equal(0, buy.UnpairedQty + sell.UnpairedQty);
			// PurchaseAndSale is filled in by this call, so it must run before the value is read.
			pair.CalculatePurchaseAndSale(1m);
			// The sell price minus the buy price, 5, times 50 times the quantity 2 gives 500.
			Assert.Equal((105m - 100m) * 50m * 2, pair.PurchaseAndSale);
		}
	}
}
