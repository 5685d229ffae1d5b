using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DallaNix.Adapter;
using DallaNix.Adapter.Cqg;
using Xunit;

namespace DallaNix.Tests.Cqg
{
	public class CqgProviderTests
	{
		private const string Alias = "F.CME.ESZ6";

		// The ask size alternates so every book line changes the snapshot and the depth.
		private const string Feed = @"
instrument ESZ6 CME FUT 0.25 50 USD E-mini
account SIM1
account SIM2
book ESZ6 4500.00x10 4499.75x20 | 4500.25x12 4500.50x22
trade ESZ6 4500.25 2
book ESZ6 4500.00x10 4499.75x20 | 4500.25x10 4500.50x22
trade ESZ6 4500.00 1
";

		[Fact]
		public void MarketDataFlowsUntilUnsubscribeAndFini()
		{
			var listener = new Listener();
			ICqgProvider provider = Create(listener);
			listener.Wait("select_account ");
			provider.subscribe("ESZ6", "CME", "FUT");
			provider.subscribe("NOPE", "CME", "FUT");
			listener.Wait("add_instrument " + Alias + " ESZ6 0.25 50");
			listener.Wait("on_aux type: itFuture");
			listener.Wait("instrument_not_found NOPE ");
			listener.Wait("on_snapshot " + Alias + " 4500 10 4500.25 1");
			listener.Wait("on_depth_incr " + Alias + " True 18000,17999 10,20");
			listener.Wait("on_depth_incr " + Alias + " False 18001 10");
			listener.Wait("on_trade " + Alias + " 4500.25 2 1 0");
			listener.Wait("on_trade " + Alias + " 4500 1 -1 0");
			Assert.Equal("4500.50", provider.format_price(Alias, 4500.5));

			provider.unsubscribe(Alias);
			Thread.Sleep(300);
			listener.Clear();
			Thread.Sleep(500);
			Assert.Empty(listener.Lines);

			provider.fini();
			Assert.Equal("4500.5", provider.format_price(Alias, 4500.5));
			listener.Wait("on_warn Unable to format price");
		}

		[Fact]
		public void OrdersOfEveryKindReachTheChosenAccount()
		{
			var listener = new Listener();
			ICqgProvider provider = Create(listener);
			listener.Wait("select_account 1\tSIM1,2\tSIM2,");
			provider.subscribe("ESZ6", "CME", "FUT");
			listener.Wait("on_depth_incr " + Alias + " True ");

			provider.send_order(Alias, true, double.NaN, double.NaN, 2, "DAY");
			string market = Id(listener.Wait("on_order_submitted " + Alias, " True NaN 2"));
			listener.Wait("on_execution " + Alias + " " + market + " 4500.25 2");
			listener.Wait("on_order_filled " + Alias + " " + market);
			listener.Wait("on_status " + Alias, " 2 4500.25 0 0 2");

			provider.send_order(Alias, true, 4499, double.NaN, 1, "GTC");
			string limit = Id(listener.Wait("on_order_submitted " + Alias, " True 4499 1"));
			listener.Wait("on_status " + Alias, " 2 4500.25 1 0 2");
			provider.ModifyOrderPrice(Alias, limit, 4499.25);
			listener.Wait("on_order_updated " + Alias + " " + limit + " 4499.25 0 1");
			provider.ModifyOrderSize(Alias, limit, 3);
			listener.Wait("on_order_updated " + Alias + " " + limit + " 4499.25 0 3");
			provider.cancel_order(Alias, limit);
			listener.Wait("on_order_canceled " + Alias + " " + limit);

			provider.send_order(Alias, false, double.NaN, 4499, 1, "DAY");
			string stop = Id(listener.Wait("on_order_submitted " + Alias, " False 4499 1"));
			provider.send_order(Alias, true, 4501.25, 4501, 1, "DAY");
			string stopLimit = Id(listener.Wait("on_order_submitted " + Alias, " True 4501 1"));
			provider.cancel_all(Alias);
			listener.Wait("on_order_canceled " + Alias + " " + stop);
			listener.Wait("on_order_canceled " + Alias + " " + stopLimit);

			// Fill-and-kill away from the market is cancelled at once; a zero quantity is rejected.
			provider.send_order(Alias, true, 4498, double.NaN, 1, "FAK");
			listener.Wait("on_order_canceled " + Alias + " " + Id(listener.Wait("on_order_submitted " + Alias, " True 4498 1")));
			provider.send_order(Alias, true, 4498, double.NaN, 0, "DAY");
			listener.Wait("on_order_rejected " + Alias, " 4498 0 Quantity must be positive");

			provider.close_positions(Alias);
			listener.Wait("on_status " + Alias + " -25 0 -- 0 0 4");
			provider.shut_down();
		}

		private static ICqgProvider Create(Listener listener)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, Feed);
			string previous = Environment.GetEnvironmentVariable("SIMMARKET_FILE");
			Environment.SetEnvironmentVariable("SIMMARKET_FILE", path);
			try
			{
				// ProvidersFactory is not in the build yet: the provider is made the way ProvidersFactory.CreateCqgProvider makes it.
				return (ICqgProvider)Activator.CreateInstance(typeof(ICqgProvider).Assembly.GetType("DallaNix.Adapter.Cqg.CqgProvider"), listener);
			}
			finally
			{
				Environment.SetEnvironmentVariable("SIMMARKET_FILE", previous);
				File.Delete(path);
			}
		}

		private static string Id(string line)
		{
			return line.Split(' ')[2];
		}

		private sealed class Listener : ICqgListener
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
					Lines.Add(name + " " + string.Join(" ", args.Select(a => a is int[] ? string.Join(",", (int[])a) : Convert.ToString(a, CultureInfo.InvariantCulture))));
					Monitor.PulseAll(Lines);
				}
			}

			public int select_account(string accounts) { Add("select_account", accounts); return 1; }
			public void add_listener(ICqgProvider provider) { }
			public void add_listener(IProviderBase provider) { }
			public void add_instrument(string alias, string requested, double pips, double multiplier) { Add("add_instrument", alias, requested, pips, multiplier); }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) { Add("add_instrument", symbol, exchange, type, pips, multiplier); }
			public void instrument_not_found(string symbol, string message) { Add("instrument_not_found", symbol, message); }
			public void instrument_not_found(string symbol, string exchange, string type, string msg) { Add("instrument_not_found", symbol, exchange, type, msg); }
			public void on_depth_incr(string alias, bool isBid, int[] prices, int[] sizes) { Add("on_depth_incr", alias, isBid, prices, sizes); }
			public void on_snapshot(string alias, double bid, int bidSize, double ask, int askSize) { Add("on_snapshot", alias, bid, bidSize, ask, askSize); }
			public void on_trade(string alias, double price, int size, int aggr, int volume) { Add("on_trade", alias, price, size, aggr, volume); }
			public void on_aux(string aux) { Add("on_aux", aux); }
			public void on_warn(string msg, bool showPopup) { Add("on_warn", msg, showPopup); }
			public void on_status(string alias, double pnl, int position, string avgPrice, int workingLong, int workingShort, int volume) { Add("on_status", alias, pnl, position, avgPrice, workingLong, workingShort, volume); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int size, string msg) { Add("on_order_rejected", alias, oid, isBuy, price, size, msg); }
			public void on_order_submitted(string alias, string oid, bool isBuy, double price, int size) { Add("on_order_submitted", alias, oid, isBuy, price, size); }
			public void on_order_updated(string alias, string oid, double price, int filledSize, int remainingSize) { Add("on_order_updated", alias, oid, price, filledSize, remainingSize); }
			public void on_execution(string alias, string oid, double price, int size) { Add("on_execution", alias, oid, price, size); }
			public void on_order_canceled(string alias, string oid) { Add("on_order_canceled", alias, oid); }
			public void on_order_filled(string alias, string oid) { Add("on_order_filled", alias, oid); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int q) { Add("on_order_rejected", alias, oid, isBuy, price, q); }
			public void on_order_submitted(string alias, string oid, bool isBuy, int action, int qty, double price, string type, string traits) { Add("on_order_submitted", alias, oid); }
			public void on_order_updated(string alias, string oid, int state, int action, int filled, int remaining, double price, string type, string traits) { Add("on_order_updated", alias, oid); }
			public void on_order_filled(string alias, string oid, int state, int fillQty, int remainedQty) { Add("on_order_filled", alias, oid); }
			public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool isBuy) { Add("on_execution", alias, oid, fillTime, fillQty, fillPrice, isBuy); }
			public void on_order_deleted(string alias, string oid, int state, int action, int qty) { Add("on_order_deleted", alias, oid); }
		}
	}
}
