using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DallaNix.Adapter;
using DallaNix.Adapter.Nt;
using NinjaTrader;
using NinjaTrader.Indicator;
using SimMarket;
using Xunit;

namespace DallaNix.Tests.Nt
{
	public class NtProviderTests
	{
		private const string Alias = "ESZ6 @ CME";

		private const string Feed = @"
instrument ESZ6 CME FUT 0.25 50 USD E-mini
account SIM1
account SIM2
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
			var listener = new Listener();
			Market market = Open();
			INtProvider provider = Create(listener);
			try
			{
				using (var chart = new Chart(market, "ESZ6", new DallaNixIndicator()))
				{
					listener.Wait("add_instrument ESZ6 CME FUT 0.25 50 " + Alias);
					listener.Wait("select_account SIM1,SIM2");
					for (int i = 0; i < 5; i++)
						chart.Step();
					listener.Wait("on_depth_data " + Alias + " 1  0 2 4500.25 8");
					listener.Wait("on_data " + Alias + " True 4500.25 8");
					listener.Wait("on_data " + Alias + " False 4500.5 10");
					listener.Wait("on_depth_data " + Alias + " 1  1 1 4500 18");
					listener.Wait("on_trade " + Alias + " 4500.25 3 -1 0");
					chart.Step();
					chart.Step();
					listener.Wait("on_trade " + Alias + " 4500.5 1 1 0");
					Assert.Equal(string.Empty, provider.format_price(Alias, 4500.25));

					// every quote or trade the indicator passes on is followed by one on_status: 6 up to here, 8 after the next book
					provider.unsubscribe(Alias);
					chart.Step();
					listener.Wait("on_status " + Alias, "", 8);
					provider.subscribe(Alias, "CME", "FUT");
					chart.Step();
					chart.Step();
					chart.Step();
					listener.Wait("on_trade " + Alias + " 4500.25 2 0 0");
					listener.Wait("on_data " + Alias + " False 4500.5 10");
					Assert.DoesNotContain(listener.Lines, l => l.StartsWith("on_data " + Alias + " True 4500 10"));
				}
				listener.Wait("remove_instrument " + Alias + " Last chart pane closed.");
			}
			finally
			{
				provider.fini();
			}
		}

		[Fact]
		public void ProviderOrdersReachTheAccount()
		{
			var listener = new Listener();
			Market market = Open();
			INtProvider provider = Create(listener);
			try
			{
				using (var chart = new Chart(market, "ESZ6", new DallaNixIndicator()))
				{
					for (int i = 0; i < 3; i++)
						chart.Step();
					provider.send_order("NQZ6 @ CME", true, double.NaN, double.NaN, 1, "DAY");
					provider.send_order(Alias, true, double.NaN, double.NaN, 2, "DAY");
					string market1 = Id(listener.Wait("on_new_order " + Alias));
					listener.Wait("on_execution " + Alias + " " + market1 + " 1 True 4500.5 2");
					listener.Wait("on_status " + Alias + " ", " -2 4500.50 0 0 2");

					provider.send_order(Alias, true, 4499, double.NaN, 1, "GTC");
					string limit = Id(listener.Wait("on_new_order " + Alias + " ", " True 4499 1"));
					provider.ModifyOrderPrice(Alias, limit, 4499.5);
					listener.Wait("on_order_updated " + Alias + " " + limit + " 4499.5 1");
					provider.ModifyOrderSize(Alias, limit, 3);
					listener.Wait("on_order_updated " + Alias + " " + limit + " 4499.5 3");
					provider.cancel_order(Alias, limit);
					listener.Wait("on_order_cancelled " + Alias + " " + limit);

					provider.send_order(Alias, false, 4501, double.NaN, 1, "IOC");
					string ioc = Id(listener.Wait("on_new_order " + Alias + " ", " False 4501 1"));
					listener.Wait("on_order_cancelled " + Alias + " " + ioc);

					provider.send_order(Alias, false, double.NaN, 4490, 1, "GTC");
					provider.send_order(Alias, true, 4511, 4510, 1, "DAY");
					string stop = Id(listener.Wait("on_new_order " + Alias + " ", " False 4490 1"));
					string stopLimit = Id(listener.Wait("on_new_order " + Alias + " ", " True 4510 1"));
					provider.ModifyOrderPrice(Alias, stopLimit, 4512);
					listener.Wait("on_order_updated " + Alias + " " + stopLimit + " 4512 1");
					provider.cancel_all(Alias);
					listener.Wait("on_order_cancelled " + Alias + " " + stop);
					listener.Wait("on_order_cancelled " + Alias + " " + stopLimit);

					provider.close_positions(Alias);
					listener.Wait("on_status " + Alias + " -25 0 ");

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
			string path = Path.GetTempFileName();
			File.WriteAllText(path, Feed);
			Market market = Market.Load(path);
			File.Delete(path);
			return market;
		}

		private static INtProvider Create(Listener listener)
		{
			// The named mutex lives while any handle to it is open (the proxy leaves its handles to the
			// collector); collected, the new provider holds it anew.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return (INtProvider)Activator.CreateInstance(typeof(INtProvider).Assembly.GetType("DallaNix.Adapter.Nt.NtProvider"),
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { listener, null }, null);
		}

		private static string Id(string line)
		{
			return line.Substring(("on_new_order " + Alias + " ").Length).Split(' ')[0];
		}

		private sealed class Listener : INtListener
		{
			public readonly List<string> Lines = new List<string>();

			/// <summary>The count-th line that starts with the prefix and ends with the suffix, waited for up to 10 s.</summary>
			public string Wait(string prefix, string suffix = "", int count = 1)
			{
				lock (Lines)
				{
					DateTime end = DateTime.UtcNow.AddSeconds(10);
					string line;
					while ((line = Lines.Where(l => l.StartsWith(prefix) && l.EndsWith(suffix)).Skip(count - 1).FirstOrDefault()) == null)
					{
						Assert.True(DateTime.UtcNow < end, "no " + prefix + ".." + suffix + " in:\n" + string.Join("\n", Lines));
						Monitor.Wait(Lines, TimeSpan.FromMilliseconds(100));
					}
					return line;
				}
			}

			private void Add(string name, params object[] args)
			{
				lock (Lines)
				{
					Lines.Add(name + " " + string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))));
					Monitor.PulseAll(Lines);
				}
			}

			public int select_account(string[] accounts) { Add("select_account", string.Join(",", accounts)); return 1; }
			public void add_listener(INtProvider provider) { }
			public void add_listener(IProviderBase provider) { }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier, string alias) { Add("add_instrument", symbol, exchange, type, pips, multiplier, alias); }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) { Add("add_instrument", symbol, exchange, type, pips, multiplier); }
			public void remove_instrument(string alias, string message) { Add("remove_instrument", alias, message); }
			public void instrument_not_found(string symbol, string exchange, string type, string msg) { Add("instrument_not_found", symbol, exchange, type, msg); }
			public void on_depth_data(string alias, int type, string maker, int position, int operation, double price, long volume) { Add("on_depth_data", alias, type, maker, position, operation, price, volume); }
			public void on_data(string alias, bool isBid, double price, long volume) { Add("on_data", alias, isBid, price, volume); }
			public void on_new_order(string alias, string id, bool isBuy, double price, int size) { Add("on_new_order", alias, id, isBuy, price, size); }
			public void on_order_updated(string alias, string id, double price, int size) { Add("on_order_updated", alias, id, price, size); }
			public void on_order_cancelled(string alias, string id) { Add("on_order_cancelled", alias, id); }
			public void on_execution(string alias, string id, string executionId, bool isOrderFilled, double price, int size) { Add("on_execution", alias, id, executionId, isOrderFilled, price, size); }
			public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool isBuy) { Add("on_execution", alias, oid, fillTime, fillQty, fillPrice, isBuy); }
			public void on_depth_incr(string alias, bool isBid, int[] prices, int[] sizes) { Add("on_depth_incr", alias, isBid); }
			public void on_snapshot(string alias, double bid, int bidSize, double ask, int askSize) { Add("on_snapshot", alias, bid, bidSize, ask, askSize); }
			public void on_trade(string alias, double price, int size, int aggr, int volume) { Add("on_trade", alias, price, size, aggr, volume); }
			public void on_aux(string aux) { Add("on_aux", aux); }
			public void on_warn(string msg, bool showPopup) { Add("on_warn", msg, showPopup); }
			public void on_status(string alias, double pnl, int position, string avgPrice, int workingLong, int workingShort, int volume) { Add("on_status", alias, pnl, position, avgPrice, workingLong, workingShort, volume); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int q) { Add("on_order_rejected", alias, oid, isBuy, price, q); }
			public void on_order_submitted(string alias, string oid, bool isBuy, int action, int qty, double price, string type, string traits) { Add("on_order_submitted", alias, oid); }
			public void on_order_updated(string alias, string oid, int state, int action, int filled, int remaining, double price, string type, string traits) { Add("on_order_updated", alias, oid); }
			public void on_order_filled(string alias, string oid, int state, int fillQty, int remainedQty) { Add("on_order_filled", alias, oid); }
			public void on_order_deleted(string alias, string oid, int state, int action, int qty) { Add("on_order_deleted", alias, oid); }
		}
	}
}
