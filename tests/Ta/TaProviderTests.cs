/*
 * Runs the provider from ProvidersFactory.CreateTaProvider against a market playing
 * stubs/SimMarket's default feed, after pointing the factory at the test binaries' folder. The
 * first test checks that an unknown symbol is refused, and that depth, snapshot and trades stream
 * for ESZ6 and then stop after unsubscribe. The second follows market, limit, immediate-or-cancel,
 * stop, stop-limit and zero-quantity orders through to closing the position. Each test releases
 * the provider in finally, then expects the logoff warning.
 */
using System;
using DallaNix.Adapter;
using DallaNix.Adapter.Ta;
using DallaNix.Tests.Support;
using Xunit;

namespace DallaNix.Tests.Ta
{
	/// <summary>The Ta provider against the Transact stand-in, which plays stubs/SimMarket's default feed.</summary>
	public class TaProviderTests
	{
		private const string Alias = "ESZ6";

		[Fact]
		public void ConnectsAndStreamsMarketDataUntilUnsubscribed()
		{
			var listener = new Recorder();
			// The application folder is set before the provider is created.
			ProvidersFactory.SetApplicationFolder(AppDomain.CurrentDomain.BaseDirectory);
			ITaProvider provider = ProvidersFactory.CreateTaProvider(listener.As<ITaListener>());
			try
			{
				provider.Connect("trader", "secret", true);
				listener.Wait("on_warn TransAct API logged on successfully.");
				provider.subscribe("NQZ6", "CME", "FUT");
				// NQZ6 is not listed, so the subscription ends in instrument_not_found.
				listener.Wait("instrument_not_found NQZ6 CME FUT");
				provider.subscribe(Alias, "CME", "FUT");
				listener.Wait("add_instrument ESZ6 CME FUT 0.25 1");
				listener.Wait("on_depth_incr ESZ6 True ");
				listener.Wait("on_depth_incr ESZ6 False ");
				listener.Wait("on_snapshot ESZ6 ");
				listener.Wait("on_trade ESZ6 ");
				// 4500.3 is rounded to the 0.25 tick: 18001.2 ticks becomes 18001, that is
				// 4500.25.
				Assert.Equal("4500.25", provider.format_price(Alias, 4500.3));

				provider.unsubscribe(Alias);
				// LinesIn waits 300 ms, clears, then collects 1.5 s, in which no market-data line
				// may appear.
				Assert.DoesNotContain(listener.LinesIn(1500), l => l.StartsWith("on_depth_incr") || l.StartsWith("on_snapshot") || l.StartsWith("on_trade"));
			}
			finally
			{
				provider.fini();
			}
			listener.Wait("on_warn TransAct API logged off successfully.");
		}

		[Fact]
		public void OrdersOfEachTypeAndDurationReportTheirLife()
		{
			var listener = new Recorder();
			ProvidersFactory.SetApplicationFolder(AppDomain.CurrentDomain.BaseDirectory);
			ITaProvider provider = ProvidersFactory.CreateTaProvider(listener.As<ITaListener>());
			// The arguments of on_order_submitted: id, side, action, quantity, price; of on_order_updated and _deleted: state and action first.
			const string Submitted = @"on_order_submitted ESZ6 (\S+) ", Updated = @"on_order_updated ESZ6 {0} \S* \S* ", Deleted = @"on_order_deleted ESZ6 {0} \S* \S* ";
			try
			{
				provider.Connect("trader", "secret", false);
				provider.subscribe(Alias, "CME", "FUT");
				listener.Wait("on_snapshot ESZ6 ");

				provider.send_order(Alias, true, double.NaN, double.NaN, 1, "DAY");
				string market = listener.Wait(Submitted + @"True \S* 1 ");
				listener.Wait("on_execution ESZ6 " + market + " ESZ6 1 .* True$");
				listener.Wait("on_order_filled ESZ6 " + market + @" \S* 1 0");
				// The status's P&L and average price depend on the feed.
				listener.Wait(@"on_status ESZ6 \S* 1 \S* 0 0 1$");

				// A limit buy of 2 at 4400 works below the market, and the status then counts 2
				// working.
				provider.send_order(Alias, true, 4400, double.NaN, 2, "GTC");
				string limit = listener.Wait(Submitted + @"True \S* 2 4400 ");
				listener.Wait(string.Format(Updated, limit) + "0 2 4400 ");
				listener.Wait(@"on_status ESZ6 \S* 1 \S* 2 0 1$");
				// The price moves to 4401 and the size to 3, then the order is deleted.
				listener.ModifyAndCancel(provider, Alias, limit, 4401, string.Format(Updated, limit) + "0 2 4401 ",
					string.Format(Updated, limit) + "0 3 4401 ", string.Format(Deleted, limit) + "3");

				// An immediate-or-cancel sell at 4600 cannot fill and is deleted at once.
				provider.send_order(Alias, false, 4600, double.NaN, 1, "IOC");
				listener.Wait(string.Format(Deleted, listener.Wait(Submitted + @"False \S* 1 4600 ")) + "1");

				// A stop sell at 4400 and a stop-limit buy with stop 4600; the submitted lines
				// report the stop prices.
				provider.send_order(Alias, false, double.NaN, 4400, 1, "GTC");
				provider.send_order(Alias, true, 4601, 4600, 1, "DAY");
				string stop = listener.Wait(Submitted + @"False \S* 1 4400 ");
				string stopLimit = listener.Wait(Submitted + @"True \S* 1 4600 ");
				provider.ModifyOrderPrice(Alias, stopLimit, 4602);
				listener.Wait(string.Format(Updated, stopLimit) + "0 1 4602 ");
				provider.cancel_all(Alias);
				listener.Wait(string.Format(Deleted, stop) + "1");
				listener.Wait(string.Format(Deleted, stopLimit) + "1");

				// A quantity of 0 is rejected.
				provider.send_order(Alias, true, 4400, double.NaN, 0, "DAY");
				listener.Wait("on_order_rejected ESZ6 .* True 4400 0$");

				provider.close_positions(Alias);
				listener.Wait(@"on_status ESZ6 \S* 0 \S* 0 0 2$");
			}
			finally
			{
				provider.shut_down();
			}
			listener.Wait("on_warn TransAct API logged off successfully.");
		}
	}
}
