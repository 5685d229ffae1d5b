using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using DallaNix.Adapter;
using DallaNix.Adapter.Common;
using DallaNix.Adapter.S5;
using SimMarket;
using TorlafenServer;
using Xunit;

namespace DallaNix.Tests.S5
{
	/// <summary>The S5 provider and its TORLAFEN client against the TORLAFEN server stand-in, which plays stubs/SimMarket's default feed.</summary>
	public class S5ProviderTests
	{
		private const string Alias = "ESZ6";
		// tests/App.config points S5.Host, S5.DemoHost and S5.Port at this machine.
		private static readonly int Port = int.Parse(ConfigurationManager.AppSettings["S5.Port"], CultureInfo.InvariantCulture);

		private static Server Start()
		{
			var server = new Server(Market.Open(), Port);
			server.Start(100);
			return server;
		}

		[Fact]
		public void ConnectsSelectsTheAccountAndStreamsUntilUnsubscribed()
		{
			var listener = new Listener();
			using (Start())
			{
				IS5Provider provider = Create(listener);
				try
				{
					provider.subscribe(Alias, "CME", "FUT");
					provider.Connect("trader", "secret", true);
					listener.Wait("on_warn Logon/failover completed");
					listener.Wait("AccountSelected SIM1");
					listener.Account.AddListener(listener);
					listener.Wait("OnAccountSummaryChanged USD 100000 0");
					listener.Wait("OnCurrencyRateChanged USD USD 1");
					listener.Wait("add_instrument ESZ6 ESZ6 0.25 50");
					listener.Wait("on_snapshot ESZ6 ");
					listener.Wait("on_depth_incr ESZ6 True ");
					listener.Wait("on_depth_incr ESZ6 False ");
					listener.Wait("on_trade ESZ6 ");
					provider.subscribe("NQZ6", "CME", "FUT");
					listener.Wait("instrument_not_found NQZ6 ");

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
			}
		}

		[Fact]
		public void OrdersOfEachTypeAndDurationReportTheirLife()
		{
			var listener = new Listener();
			using (Start())
			{
				IS5Provider provider = Create(listener);
				try
				{
					provider.Connect("trader", "secret", false);
					listener.Wait("on_warn Logon/failover completed");
					listener.Wait("AccountSelected SIM1");
					listener.Account.AddListener(listener);
					provider.subscribe(Alias, "CME", "FUT");
					listener.Wait("on_snapshot ESZ6 ");

					provider.send_order(Alias, true, double.NaN, double.NaN, 1, "FOK");
					// A market order is reported at the last trade price.
					string market = Id(listener.Wait("on_order_submitted ESZ6 "));
					listener.Wait("on_execution ESZ6 " + market + " ESZ6 1 ", " True");
					listener.Wait("on_order_filled ESZ6 " + market);
					listener.Wait("on_status ESZ6 1 0 0 1 ");
					listener.Wait("OnOrderChanged " + market + " FILLED MKT FOK 0");
					listener.Wait("OnOrderFilled " + market + " 1 ");
					listener.Wait("OnPositionChanged ESZ6 1");

					provider.send_order(Alias, true, 4400, double.NaN, 2, "GTC");
					string limit = Id(listener.Wait("on_order_submitted ESZ6 ", " True 2 4400"));
					listener.Wait("on_status ESZ6 1 2 0 1 ");
					provider.ModifyOrderPrice(Alias, limit, 4401);
					listener.Wait("on_order_updated ESZ6 " + limit + " 0 2 4401");
					provider.ModifyOrderSize(Alias, limit, 3);
					listener.Wait("on_order_updated ESZ6 " + limit + " 0 3 4401");
					provider.cancel_order(Alias, limit);
					listener.Wait("on_order_deleted ESZ6 " + limit);

					provider.send_order(Alias, false, 4600, double.NaN, 1, "IOC");
					listener.Wait("on_order_deleted ESZ6 " + Id(listener.Wait("on_order_submitted ESZ6 ", " False 1 4600")));

					provider.send_order(Alias, false, double.NaN, 4400, 1, "DAY");
					string stop = Id(listener.Wait("on_order_submitted ESZ6 ", " False 1 4400"));
					provider.send_order(Alias, true, 4601, 4600, 1, "DAY");
					string stopLimit = Id(listener.Wait("on_order_submitted ESZ6 ", " True 1 4600"));
					provider.ModifyOrderPrice(Alias, stopLimit, 4602);
					listener.Wait("on_order_updated ESZ6 " + stopLimit + " 0 1 4602");
					listener.Wait("OnOrderChanged " + stopLimit + " ", " STP_LMT DAY 1 4603 4602");
					provider.cancel_all(Alias);
					listener.Wait("on_order_deleted ESZ6 " + stop);
					listener.Wait("on_order_deleted ESZ6 " + stopLimit);

					provider.send_order(Alias, true, 4400.1, double.NaN, 1, "DAY");
					listener.Wait("on_order_rejected ESZ6 ", " True");

					provider.send_order(Alias, true, 4300, double.NaN, 1, "DAY");
					string cancelled = Id(listener.Wait("on_order_submitted ESZ6 ", " True 1 4300"));
					listener.Account.CancelOrder(cancelled);
					listener.Wait("on_order_deleted ESZ6 " + cancelled);
					provider.send_order(Alias, true, 4300, double.NaN, 2, "DAY");
					string converted = Id(listener.Wait("on_order_submitted ESZ6 ", " True 2 4300"));
					listener.Account.ConvertToMarket(converted);
					listener.Wait("on_order_deleted ESZ6 " + converted);
					listener.Wait("on_status ESZ6 3 0 0 3 ");

					provider.close_positions(Alias);
					listener.Wait("on_status ESZ6 0 0 0 ");
					listener.Wait("OnPositionChanged ESZ6 0");
				}
				finally
				{
					provider.shut_down();
				}
			}
		}

		[Fact]
		public void ReconnectsAndLooksTheSymbolsUpAgainWhenTheServerComesBack()
		{
			var listener = new Listener();
			Server server = Start();
			IS5Provider provider = Create(listener);
			try
			{
				provider.Connect("trader", "secret", true);
				provider.subscribe(Alias, "CME", "FUT");
				listener.Wait("on_snapshot ESZ6 ");
				server.Stop();
				listener.Wait("on_warn API disconnected");
				listener.Clear();
				server.Start(100);
				listener.Wait("on_warn Logon/failover completed");
				listener.Wait("on_snapshot ESZ6 ");
			}
			finally
			{
				provider.shut_down();
				server.Stop();
			}
			Thread.Sleep(300);
			listener.Clear();
			Thread.Sleep(1000);
			Assert.Empty(listener.Lines);
		}

		private static IS5Provider Create(Listener listener)
		{
			// Through ProvidersFactory once it is in the build; until then the provider's constructor, as the factory calls it.
			Assembly adapter = typeof(IS5Provider).Assembly;
			Type factory = adapter.GetType("DallaNix.Adapter.ProvidersFactory");
			if (factory != null)
				return (IS5Provider)factory.GetMethod("CreateS5Provider").Invoke(null, new object[] { listener });
			return (IS5Provider)Activator.CreateInstance(adapter.GetType("DallaNix.Adapter.S5.S5Provider"),
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { listener }, null);
		}

		private static string Id(string line)
		{
			return line.Split(' ')[2];
		}

		private sealed class Listener : IS5Listener, IAccountListener
		{
			public readonly List<string> Lines = new List<string>();
			public IAccount Account;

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

			public void AccountSelected(IAccount anAccount) { Account = anAccount; Add("AccountSelected", anAccount.Name); }
			public void add_listener(IS5Provider provider) { }
			public void add_listener(IProviderBase provider) { }
			public void add_instrument(string alias, string requested, double pips, double multiplier) { Add("add_instrument", alias, requested, pips, multiplier); }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) { Add("add_instrument", symbol, exchange, type, pips, multiplier); }
			public void instrument_not_found(string symbol, string message) { Add("instrument_not_found", symbol, message); }
			public void instrument_not_found(string symbol, string exchange, string type, string msg) { Add("instrument_not_found", symbol, exchange, type, msg); }
			public void on_depth_incr(string alias, bool isBid, int[] prices, int[] sizes) { Add("on_depth_incr", alias, isBid, string.Join(",", prices), string.Join(",", sizes)); }
			public void on_snapshot(string alias, double bid, int bidSize, double ask, int askSize) { Add("on_snapshot", alias, bid, bidSize, ask, askSize); }
			public void on_trade(string alias, double price, int size, int aggr, int volume) { Add("on_trade", alias, price, size, aggr, volume); }
			public void on_aux(string aux) { Add("on_aux", aux); }
			public void on_warn(string msg, bool showPopup) { Add("on_warn", msg); }
			// Position, working buy and sell quantities and volume first: the P&L and average price depend on the feed.
			public void on_status(string alias, double pnl, int position, string avgPrice, int workingLong, int workingShort, int volume) { Add("on_status", alias, position, workingLong, workingShort, volume, avgPrice, pnl); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int q) { Add("on_order_rejected", alias, oid, isBuy); }
			public void on_order_submitted(string alias, string oid, bool isBuy, int action, int qty, double price, string type, string traits) { Add("on_order_submitted", alias, oid, isBuy, qty, price); }
			public void on_order_updated(string alias, string oid, int state, int action, int filled, int remaining, double price, string type, string traits) { Add("on_order_updated", alias, oid, filled, remaining, price); }
			public void on_order_filled(string alias, string oid, int state, int fillQty, int remainedQty) { Add("on_order_filled", alias, oid); }
			public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool isBuy) { Add("on_execution", alias, oid, fillTime, fillQty, fillPrice, isBuy); }
			public void on_order_deleted(string alias, string oid, int state, int action, int qty) { Add("on_order_deleted", alias, oid); }

			public void OnAccountSummaryChanged(IAccountSummary aSummary) { Add("OnAccountSummaryChanged", aSummary.Currency, aSummary.PreviousDayBalance, aSummary.RealizedProfitLoss); }
			public void OnCurrencyRateChanged(ICurrencyRate aRate) { Add("OnCurrencyRateChanged", aRate.MasterCurrency, aRate.TargetCurrency, aRate.CurrentRate); }
			public void OnPositionChanged(IPosition aPosition) { Add("OnPositionChanged", aPosition.Symbol, aPosition.Size); }
			public void OnOrderChanged(IOrder anOrder) { Add("OnOrderChanged", anOrder.Id, anOrder.Status, anOrder.OrderType, anOrder.Duration, anOrder.RemainingQuantity, anOrder.LimitPrice, anOrder.StopPrice); }
			public void OnOrderFilled(IOrder anOrder, IFill aFill) { Add("OnOrderFilled", anOrder.Id, aFill.Quantity, aFill.AveragePrice); }
		}
	}
}
