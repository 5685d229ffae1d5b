using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using DallaNix.Adapter;
using DallaNix.Adapter.Ta;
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
			var listener = new Listener();
			ITaProvider provider = Create(listener);
			try
			{
				provider.Connect("trader", "secret", true);
				listener.Wait("on_warn TransAct API logged on successfully.");
				provider.subscribe("NQZ6", "CME", "FUT");
				listener.Wait("instrument_not_found NQZ6 CME FUT");
				provider.subscribe(Alias, "CME", "FUT");
				listener.Wait("add_instrument ESZ6 CME FUT 0.25 1");
				listener.Wait("on_depth_incr ESZ6 True ");
				listener.Wait("on_depth_incr ESZ6 False ");
				listener.Wait("on_snapshot ESZ6 ");
				listener.Wait("on_trade ESZ6 ");
				Assert.Equal("4500.25", provider.format_price(Alias, 4500.3));

				provider.unsubscribe(Alias);
				Thread.Sleep(300);
				listener.Clear();
				Thread.Sleep(1500);
				Assert.DoesNotContain(listener.Lines, l => l.StartsWith("on_depth_incr") || l.StartsWith("on_snapshot") || l.StartsWith("on_trade"));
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
			var listener = new Listener();
			ITaProvider provider = Create(listener);
			try
			{
				provider.Connect("trader", "secret", false);
				provider.subscribe(Alias, "CME", "FUT");
				listener.Wait("on_snapshot ESZ6 ");

				provider.send_order(Alias, true, double.NaN, double.NaN, 1, "DAY");
				string market = Id(listener.Wait("on_order_submitted ESZ6 ", " True 1"));
				listener.Wait("on_execution ESZ6 " + market + " ESZ6 1 ", " True");
				listener.Wait("on_order_filled ESZ6 " + market + " 1 0");
				listener.Wait("on_status ESZ6 1 0 0 1 ");

				provider.send_order(Alias, true, 4400, double.NaN, 2, "GTC");
				string limit = Id(listener.Wait("on_order_submitted ESZ6 ", " 4400 True 2"));
				listener.Wait("on_order_updated ESZ6 " + limit + " 0 2 4400");
				listener.Wait("on_status ESZ6 1 2 0 1 ");
				provider.ModifyOrderPrice(Alias, limit, 4401);
				listener.Wait("on_order_updated ESZ6 " + limit + " 0 2 4401");
				provider.ModifyOrderSize(Alias, limit, 3);
				listener.Wait("on_order_updated ESZ6 " + limit + " 0 3 4401");
				provider.cancel_order(Alias, limit);
				listener.Wait("on_order_deleted ESZ6 " + limit + " 3");

				provider.send_order(Alias, false, 4600, double.NaN, 1, "IOC");
				listener.Wait("on_order_deleted ESZ6 " + Id(listener.Wait("on_order_submitted ESZ6 ", " 4600 False 1")) + " 1");

				provider.send_order(Alias, false, double.NaN, 4400, 1, "GTC");
				provider.send_order(Alias, true, 4601, 4600, 1, "DAY");
				string stop = Id(listener.Wait("on_order_submitted ESZ6 ", " 4400 False 1"));
				string stopLimit = Id(listener.Wait("on_order_submitted ESZ6 ", " 4600 True 1"));
				provider.ModifyOrderPrice(Alias, stopLimit, 4602);
				listener.Wait("on_order_updated ESZ6 " + stopLimit + " 0 1 4602");
				provider.cancel_all(Alias);
				listener.Wait("on_order_deleted ESZ6 " + stop + " 1");
				listener.Wait("on_order_deleted ESZ6 " + stopLimit + " 1");

				provider.send_order(Alias, true, 4400, double.NaN, 0, "DAY");
				listener.Wait("on_order_rejected ESZ6 ", " True 4400 0");

				provider.close_positions(Alias);
				listener.Wait("on_status ESZ6 0 0 0 2 ");
			}
			finally
			{
				provider.shut_down();
			}
			listener.Wait("on_warn TransAct API logged off successfully.");
		}

		private static ITaProvider Create(Listener listener)
		{
			// Through ProvidersFactory once it is in the build; until then the provider's constructor, as the factory calls it.
			Assembly adapter = typeof(ITaProvider).Assembly;
			Type factory = adapter.GetType("DallaNix.Adapter.ProvidersFactory");
			if (factory != null)
				return (ITaProvider)factory.GetMethod("CreateTaProvider").Invoke(null, new object[] { listener });
			return (ITaProvider)Activator.CreateInstance(adapter.GetType("DallaNix.Adapter.Ta.TaProvider"),
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { listener }, null);
		}

		private static string Id(string line)
		{
			return line.Split(' ')[2];
		}

		private sealed class Listener : ITaListener
		{
			public readonly List<string> Lines = new List<string>();

			public void Clear()
			{
				lock (Lines)
					Lines.Clear();
			}

			/// <summary>The first line that starts with the prefix and ends with the suffix, waited for up to 10 s.</summary>
			public string Wait(string prefix, string suffix = "")
			{
				lock (Lines)
				{
					DateTime end = DateTime.UtcNow.AddSeconds(10);
					string line;
					while ((line = Lines.FirstOrDefault(l => l.StartsWith(prefix) && l.EndsWith(suffix))) == null)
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

			public void add_listener(ITaProvider provider) { }
			public void add_listener(IProviderBase provider) { }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) { Add("add_instrument", symbol, exchange, type, pips, multiplier); }
			public void instrument_not_found(string symbol, string exchange, string type, string msg) { Add("instrument_not_found", symbol, exchange, type, msg); }
			public void on_depth_incr(string alias, bool isBid, int[] prices, int[] sizes) { Add("on_depth_incr", alias, isBid, string.Join(",", prices), string.Join(",", sizes)); }
			public void on_snapshot(string alias, double bid, int bidSize, double ask, int askSize) { Add("on_snapshot", alias, bid, bidSize, ask, askSize); }
			public void on_trade(string alias, double price, int size, int aggr, int volume) { Add("on_trade", alias, price, size, aggr, volume); }
			public void on_aux(string aux) { Add("on_aux", aux); }
			public void on_warn(string msg, bool showPopup) { Add("on_warn", msg); }
			// Position, working buy and sell quantities and volume first: the P&L and average price depend on the feed.
			public void on_status(string alias, double pnl, int position, string avgPrice, int workingLong, int workingShort, int volume) { Add("on_status", alias, position, workingLong, workingShort, volume, avgPrice, pnl); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int q) { Add("on_order_rejected", alias, oid, isBuy, price, q); }
			public void on_order_submitted(string alias, string oid, bool isBuy, int action, int qty, double price, string type, string traits) { Add("on_order_submitted", alias, oid, price, isBuy, qty); }
			public void on_order_updated(string alias, string oid, int state, int action, int filled, int remaining, double price, string type, string traits) { Add("on_order_updated", alias, oid, filled, remaining, price); }
			public void on_order_filled(string alias, string oid, int state, int fillQty, int remainedQty) { Add("on_order_filled", alias, oid, fillQty, remainedQty); }
			public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool isBuy) { Add("on_execution", alias, oid, fillTime, fillQty, fillPrice, isBuy); }
			public void on_order_deleted(string alias, string oid, int state, int action, int qty) { Add("on_order_deleted", alias, oid, qty); }
		}
	}
}
