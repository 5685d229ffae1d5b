/*
 * Runs the provider from ProvidersFactory.CreateNtProvider against a market loaded from a SimFeed
 * file. A Chart steps the feed through DallaNixIndicator. The first test checks that book and
 * trade lines become depth, quote, trade and status callbacks, that unsubscribe and subscribe stop
 * and restart them, and that disposing the chart removes the instrument. The second sends each
 * order kind, then reads the orders back from the SIM2 account. Create collects garbage first so
 * that an earlier provider releases its named mutex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DallaNix.Adapter;
using DallaNix.Adapter.Nt;
using DallaNix.Tests.Support;
using NinjaTrader;
using NinjaTrader.Indicator;
using SimMarket;
using Xunit;

namespace DallaNix.Tests.Nt
{
	public class NtProviderTests
	{
		/// <summary>
		/// NewOrder captures the order id as the pattern's first group.
		/// </summary>
		private const string Alias = "ESZ6 @ CME", NewOrder = "on_new_order " + Alias + @" (\S+) ";

		private const string Feed = @"
book ESZ6 4500.00x10 4499.75x20 | 4500.25x12 4500.50x22
trade ESZ6 4500.25 2
book ESZ6 4500.25x8 4500.00x18 | 4500.50x10 4500.75x20
trade ESZ6 4500.25 3
book ESZ6 4500.25x8 | 4500.50x10 4500.75x20
trade ESZ6 4500.50 1
book ESZ6 4500.25x8 4500.00x18 | 4500.50x9 4500.75x20
";

		[Fact]
		public void NinjaTraderFeedsTheListener()
		{
			var listener = new Recorder();
			Market market = Open();
			INtProvider provider = Create(listener);
			try
			{
				using (var chart = new Chart(market, "ESZ6", new DallaNixIndicator()))
				{
					// Opening the chart with the indicator adds the instrument and offers both
					// accounts.
					listener.Wait("add_instrument ESZ6 CME FUT 0.25 50 " + Alias);
					listener.Wait("select_account SIM1,SIM2");
					for (int i = 0; i < 5; i++)
						chart.Step();
					listener.Wait("on_depth_data " + Alias + " 1  0 2 4500.25 8");
					listener.Wait("on_data " + Alias + " True 4500.25 8");
					listener.Wait("on_data " + Alias + " False 4500.5 10");
					listener.Wait("on_depth_data " + Alias + " 1  1 1 4500 18");
					// 4500.25 is the bid of the second book, so this trade reports aggressor -1.
					listener.Wait("on_trade " + Alias + " 4500.25 3 -1 0");
					chart.Step();
					chart.Step();
					// 4500.50 is the ask at that point, so this trade reports aggressor 1.
					listener.Wait("on_trade " + Alias + " 4500.5 1 1 0");
					// This provider returns an empty string from format_price.
					Assert.Equal(string.Empty, provider.format_price(Alias, 4500.25));

					// every quote or trade the indicator passes on is followed by one on_status: 6 up to here, 8 after the next book
					provider.unsubscribe(Alias);
					chart.Step();
					// A count of 8 selects the eighth on_status match.
					listener.Wait("on_status " + Alias, 8);
					provider.subscribe(Alias, "CME", "FUT");
					chart.Step();
					chart.Step();
					chart.Step();
					// After resubscribing, the first trade comes again with aggressor 0.
					listener.Wait("on_trade " + Alias + " 4500.25 2 0 0");
					listener.Wait("on_data " + Alias + " False 4500.5 10");
					Assert.DoesNotContain(listener.Lines, l => l.StartsWith("on_data " + Alias + " True 4500 10"));
				}
				// Disposing the chart removes the instrument with this reason.
				listener.Wait("remove_instrument " + Alias + " Last chart pane closed.");
			}
			finally
			{
				// fini runs in finally, so a failed wait still releases the provider.
				provider.fini();
			}
		}

		[Fact]
		public void ProviderOrdersReachTheAccount()
		{
			var listener = new Recorder();
			Market market = Open();
			INtProvider provider = Create(listener);
			try
			{
				using (var chart = new Chart(market, "ESZ6", new DallaNixIndicator()))
				{
					for (int i = 0; i < 3; i++)
						chart.Step();
					// NQZ6 is not in the feed, so no order for it appears in the market's list
					// below.
					provider.send_order("NQZ6 @ CME", true, double.NaN, double.NaN, 1, "DAY");
					provider.send_order(Alias, true, double.NaN, double.NaN, 2, "DAY");
					string market1 = listener.Wait(NewOrder);
					// The market buy of 2 fills at 4500.5.
					listener.Wait("on_execution " + Alias + " " + market1 + " 1 True 4500.5 2");
					listener.Wait("on_status " + Alias + " .* -2 4500.50 0 0 2$");

					provider.send_order(Alias, true, 4499, double.NaN, 1, "GTC");
					string limit = listener.Wait(NewOrder + "True 4499 1$");
					string updated = "on_order_updated " + Alias + " " + limit + " 4499.5 ";
					// Resizing to 3 is why the market lists "Limit GTC 3".
					listener.ModifyAndCancel(provider, Alias, limit, 4499.5, updated + "1", updated + "3", "on_order_cancelled " + Alias + " " + limit);

					// An immediate-or-cancel sell at 4501 above the market is cancelled at once.
					provider.send_order(Alias, false, 4501, double.NaN, 1, "IOC");
					string ioc = listener.Wait(NewOrder + "False 4501 1$");
					listener.Wait("on_order_cancelled " + Alias + " " + ioc);

					provider.send_order(Alias, false, double.NaN, 4490, 1, "GTC");
					// A stop-limit with limit 4511 and stop 4510 is one point apart.
					provider.send_order(Alias, true, 4511, 4510, 1, "DAY");
					string stop = listener.Wait(NewOrder + "False 4490 1$");
					string stopLimit = listener.Wait(NewOrder + "True 4510 1$");
					// Moving the stop to 4512 keeps the one-point gap, so the market holds a limit
					// of 4513.
					provider.ModifyOrderPrice(Alias, stopLimit, 4512);
					listener.Wait("on_order_updated " + Alias + " " + stopLimit + " 4512 1");
					provider.cancel_all(Alias);
					listener.Wait("on_order_cancelled " + Alias + " " + stop);
					listener.Wait("on_order_cancelled " + Alias + " " + stopLimit);

					// Closing sends the final "Market DAY 2", which brings the net position to 0.
					provider.close_positions(Alias);
					listener.Wait("on_status " + Alias + " -25 0 ");

					// Orders land on SIM2, the account the Recorder's reply of 1 picks; SIM1 stays
					// empty.
					IList<SimMarket.Order> orders = market.Orders("SIM2");
					Assert.Equal(new[] { "Market DAY 2", "Limit GTC 3", "Limit IOC 1", "Stop GTC 1", "StopLimit DAY 1", "Market DAY 2" },
						orders.Select(o => o.Kind + " " + o.Duration + " " + o.Quantity));
					Assert.Equal(4513, orders[4].LimitPrice);
					Assert.Empty(market.Orders("SIM1"));
					Assert.Equal(0, market.GetPosition("SIM2", market.Find("ESZ6")).Net);
				}
			}
			finally
			{
				provider.shut_down();
			}
		}

		private static Market Open()
		{
			string path = SimFeed.Write(Feed);
			// The market has read the file by the time Load returns, so the file can be deleted.
			Market market = Market.Load(path);
			File.Delete(path);
			return market;
		}

		private static INtProvider Create(Recorder listener)
		{
			// The named mutex lives while any handle to it is open (the proxy leaves its handles to the
			// collector); collected, the new provider holds it anew.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return ProvidersFactory.CreateNtProvider(listener.As<INtListener>(), null);
		}
	}
}
