/*
 * Drives the provider from ProvidersFactory.CreateCqgProvider against a feed file written by
 * SimFeed, with a Recorder as listener. One test follows market data from subscription through
 * snapshot, depth in ticks and trades up to unsubscribe and fini. The other walks market, limit,
 * stop, stop-limit, fill-and-kill and zero-quantity orders and then closes the position. Each step
 * waits for the recorder line that reports it, so the Wait calls follow the order in which the
 * provider reports events.
 */
using System;
using System.IO;
using DallaNix.Adapter;
using DallaNix.Adapter.Cqg;
using DallaNix.Tests.Support;
using Xunit;

namespace DallaNix.Tests.Cqg
{
	public class CqgProviderTests
	{
		/// <summary>
		/// The alias the provider reports for ESZ6; expected lines are built from it.
		/// </summary>
		private const string Alias = "F.CME.ESZ6";

		// The ask size alternates so every book line changes the snapshot and the depth.
		private const string Feed = @"
book ESZ6 4500.00x10 4499.75x20 | 4500.25x12 4500.50x22
trade ESZ6 4500.25 2
book ESZ6 4500.00x10 4499.75x20 | 4500.25x10 4500.50x22
trade ESZ6 4500.00 1
";

		[Fact]
		public void MarketDataFlowsUntilUnsubscribeAndFini()
		{
			var listener = new Recorder();
			ICqgProvider provider = Create(listener);
			// The account choice comes before any subscription.
			listener.Wait("select_account ");
			provider.subscribe("ESZ6", "CME", "FUT");
			// NOPE is not in the feed, so it ends in instrument_not_found.
			provider.subscribe("NOPE", "CME", "FUT");
			listener.Wait("add_instrument " + Alias + " ESZ6 0.25 50");
			listener.Wait("on_aux type: itFuture");
			listener.Wait("instrument_not_found NOPE ");
			listener.Wait("on_snapshot " + Alias + " 4500 10 4500.25 1");
			// Depth prices are in ticks of 0.25: 4500.00 becomes 18000 and 4499.75 becomes 17999.
			listener.Wait("on_depth_incr " + Alias + " True 18000,17999 10,20");
			// The second book differs only in the 4500.25 ask, from 12 to 10, so only level 18001
			// with size 10 is sent.
			listener.Wait("on_depth_incr " + Alias + " False 18001 10");
			// 4500.25 is the ask, so the trade's aggressor is 1; the later trade at the 4500.00
			// bid gives -1.
			listener.Wait("on_trade " + Alias + " 4500.25 2 1 0");
			listener.Wait("on_trade " + Alias + " 4500 1 -1 0");
			Assert.Equal("4500.50", provider.format_price(Alias, 4500.5));

			provider.unsubscribe(Alias);
			// After unsubscribe no line may arrive within the 500 ms that LinesIn collects.
			Assert.Empty(listener.LinesIn(500));

			provider.fini();
			// After fini the price is formatted without the instrument's tick, and a warning is
			// reported.
			Assert.Equal("4500.5", provider.format_price(Alias, 4500.5));
			listener.Wait("on_warn Unable to format price");
		}

		[Fact]
		public void OrdersOfEveryKindReachTheChosenAccount()
		{
			var listener = new Recorder();
			ICqgProvider provider = Create(listener);
			// The Recorder answers the account choice with 1, which selects SIM2.
			listener.Wait("select_account 1\tSIM1,2\tSIM2,");
			provider.subscribe("ESZ6", "CME", "FUT");
			listener.Wait("on_depth_incr " + Alias + " True ");
			const string Submitted = "on_order_submitted " + Alias + @" (\S+) ";

			// NaN for both limit and stop makes a market buy; it fills at 4500.25.
			provider.send_order(Alias, true, double.NaN, double.NaN, 2, "DAY");
			string market = listener.Wait(Submitted + "True NaN 2$");
			listener.Wait("on_execution " + Alias + " " + market + " 4500.25 2");
			listener.Wait("on_order_filled " + Alias + " " + market);
			listener.Wait("on_status " + Alias + ".* 2 4500.25 0 0 2$");

			// A limit buy at 4499, below the market, stays working.
			provider.send_order(Alias, true, 4499, double.NaN, 1, "GTC");
			string limit = listener.Wait(Submitted + "True 4499 1$");
			listener.Wait("on_status " + Alias + ".* 2 4500.25 1 0 2$");
			string updated = "on_order_updated " + Alias + " " + limit + " 4499.25 0 ";
			listener.ModifyAndCancel(provider, Alias, limit, 4499.25, updated + "1", updated + "3", "on_order_canceled " + Alias + " " + limit);

			// A stop alone makes a stop order; with both prices set, the submitted line reports
			// the stop, 4501.
			provider.send_order(Alias, false, double.NaN, 4499, 1, "DAY");
			string stop = listener.Wait(Submitted + "False 4499 1$");
			provider.send_order(Alias, true, 4501.25, 4501, 1, "DAY");
			string stopLimit = listener.Wait(Submitted + "True 4501 1$");
			provider.cancel_all(Alias);
			listener.Wait("on_order_canceled " + Alias + " " + stop);
			listener.Wait("on_order_canceled " + Alias + " " + stopLimit);

			// Fill-and-kill away from the market is cancelled at once; a zero quantity is rejected.
			provider.send_order(Alias, true, 4498, double.NaN, 1, "FAK");
			listener.Wait("on_order_canceled " + Alias + " " + listener.Wait(Submitted + "True 4498 1$"));
			provider.send_order(Alias, true, 4498, double.NaN, 0, "DAY");
			listener.Wait("on_order_rejected " + Alias + ".* 4498 0 Quantity must be positive$");

			provider.close_positions(Alias);
			listener.Wait("on_status " + Alias + " -25 0 -- 0 0 4");
			provider.shut_down();
		}

		/// <summary>
		/// The feed path is set only while the provider is created, then restored, and the file is
		/// deleted, so the provider must read the feed during creation.
		/// </summary>
		private static ICqgProvider Create(Recorder listener)
		{
			string path = SimFeed.Write(Feed);
			string previous = Environment.GetEnvironmentVariable("SIMMARKET_FILE");
			Environment.SetEnvironmentVariable("SIMMARKET_FILE", path);
			try
			{
				return ProvidersFactory.CreateCqgProvider(listener.As<ICqgListener>());
			}
			finally
			{
				Environment.SetEnvironmentVariable("SIMMARKET_FILE", previous);
				File.Delete(path);
			}
		}
	}
}
