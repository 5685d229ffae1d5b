using System.Collections.Generic;
using System.Globalization;
using DallaNix.Adapter;
using DallaNix.Adapter.Tt;
using DallaNix.Tests.Support;
using Xunit;

namespace DallaNix.Tests.Tt
{
	/// <summary>The Tt jobs: the start, format_price and fini; then, on the native core's stand-in, universal login, lookups, X_TRADER mode and orders.</summary>
	public class TtProviderTests
	{
		[Fact]
		public void StartsThroughTheFactoryConnectsFormatsOnlyKnownAliasesAndFinis()
		{
			var listener = new Listener();
			ITtProvider provider = ProvidersFactory.CreateTtProvider(listener);

			// The pump thread attached the API's dispatcher without a warning, and calls reach it.
			Assert.Same(provider, listener.Provider);
			Assert.Empty(listener.Lines);
			Assert.Equal(string.Empty, provider.format_price("CME ESZ6", 4500.25));
			provider.fini();

			// Universal login on the simulated market: the login warning, then lookups by the markets' names once their price feeds are up.
			var recorder = new Recorder();
			ITtProvider tt = ProvidersFactory.CreateTtProvider(recorder.As<ITtListener>());
			tt.Connect("user", "pw", true);
			recorder.Wait("on_warn TT API logged in");
			tt.subscribe("ESZ6", "XYZ", "FUT");
			recorder.Wait("instrument_not_found ESZ6 XYZ FUT Invalid exchange name");
			tt.subscribe("NOPE", "CME", "FUT");
			recorder.Wait("instrument_not_found NOPE CME FUT Instrument not found");
			tt.subscribe("ESZ6", "CME", "FUT");
			recorder.Wait("add_instrument ESZ6 CME FUT 0.25 50$");
			// Quotes, depth in ticks and trades with their aggressor follow from the market's feed.
			recorder.Wait(@"on_snapshot CME ESZ6 4\d{3}(\.\d+)? \d+ 4\d{3}");
			recorder.Wait(@"on_depth_incr CME ESZ6 True 1\d{4}");
			recorder.Wait(@"on_trade CME ESZ6 4\d{3}(\.\d+)? \d+ -?[01] ");
			tt.fini();
		}

		[Fact]
		public void ConnectsInXTraderModeAndSubscribes()
		{
			// An empty user name creates the API that follows a running X_TRADER; the subscription waits for its price feeds.
			var recorder = new Recorder();
			ITtProvider tt = ProvidersFactory.CreateTtProvider(recorder.As<ITtListener>());
			tt.Connect(string.Empty, string.Empty, false);
			tt.subscribe("ESZ6", "CME", "FUT");
			recorder.Wait("add_instrument ESZ6 CME FUT 0.25 50$");
			recorder.Wait(@"on_snapshot CME ESZ6 4\d{3}");
			// Its shutdown in fini frees native memory.
			tt.fini();
		}

		[Fact]
		public void OrdersFillWorkChangeAndCancelOnTheSimulatedMarket()
		{
			const string Alias = "CME ESZ6", Submitted = @"on_order_submitted CME ESZ6 (\S+) ", Updated = "on_order_updated CME ESZ6 {0} 1 65 ", Deleted = "on_order_deleted CME ESZ6 {0} 1 65 ";
			var recorder = new Recorder();
			ITtProvider tt = ProvidersFactory.CreateTtProvider(recorder.As<ITtListener>());
			tt.Connect("user", "pw", true);
			recorder.Wait("on_warn TT API logged in");
			tt.subscribe("ESZ6", "CME", "FUT");
			recorder.Wait("on_snapshot CME ESZ6 ");
			// A market order fills at once; the status shows the position, its average price (the buys' only) and the volume.
			tt.send_order(Alias, true, double.NaN, double.NaN, 2, "DAY");
			string market = recorder.Wait(Submitted + "True 65 2 0 Market");
			string filled = recorder.Wait("on_execution CME ESZ6 " + market + @" CME ESZ6 2 (4\d{3}(?:\.\d+)?) True$");
			recorder.Wait("on_order_filled CME ESZ6 " + market + " 3 2 2$");
			string average = recorder.Wait(@"on_status CME ESZ6 \S+ 2 (\S+) 0 0 2$");
			Assert.Equal(double.Parse(filled, CultureInfo.InvariantCulture), double.Parse(average, CultureInfo.InvariantCulture));
			// A limit order works until its price and size change and it is cancelled; a stop-limit keeps its gap when its stop moves.
			tt.send_order(Alias, false, 4510, double.NaN, 1, "GTC");
			string limit = recorder.Wait(Submitted + "False 65 1 4510 Limit");
			recorder.ModifyAndCancel(tt, Alias, limit, 4511, string.Format(Updated, limit) + "0 1 4511 ",
				string.Format(Updated, limit) + "0 3 4511 ", string.Format(Deleted, limit) + "3");
			tt.send_order(Alias, true, 4519, 4520, 1, "DAY");
			string stopLimit = recorder.Wait(Submitted + "True 65 1 4520 Limit");
			tt.ModifyOrderPrice(Alias, stopLimit, 4521);
			recorder.Wait(string.Format(Updated, stopLimit) + "0 1 4521 ");
			tt.cancel_all(Alias);
			recorder.Wait(string.Format(Deleted, stopLimit) + "1");
			tt.send_order(Alias, true, 4400, double.NaN, 0, "DAY");
			recorder.Wait("on_order_rejected CME ESZ6 .* True 4400 0$");
			tt.close_positions(Alias);
			recorder.Wait(@"on_status CME ESZ6 \S+ 0 -- 0 0 4$");
			tt.fini();
		}

		private sealed class Listener : ITtListener
		{
			public readonly List<string> Lines = new List<string>();
			public ITtProvider Provider;

			public void add_listener(ITtProvider provider) { Provider = provider; }
			public void add_listener(IProviderBase provider) { Lines.Add("add_listener"); }
			public void add_instrument(string symbol, string exchange, string type, double pips, double multiplier) { Lines.Add("add_instrument " + symbol); }
			public void instrument_not_found(string symbol, string exchange, string type, string msg) { Lines.Add("instrument_not_found " + msg); }
			public void on_depth_incr(string alias, bool isBid, int[] prices, int[] sizes) { Lines.Add("on_depth_incr"); }
			public void on_snapshot(string alias, double bid, int bidSize, double ask, int askSize) { Lines.Add("on_snapshot"); }
			public void on_trade(string alias, double price, int size, int aggr, int volume) { Lines.Add("on_trade"); }
			public void on_aux(string aux) { Lines.Add("on_aux " + aux); }
			public void on_warn(string msg, bool showPopup) { Lines.Add("on_warn " + msg); }
			public void on_status(string alias, double pnl, int position, string avgPrice, int workingLong, int workingShort, int volume) { Lines.Add("on_status"); }
			public void on_order_rejected(string alias, string oid, bool isBuy, double price, int q) { Lines.Add("on_order_rejected"); }
			public void on_order_submitted(string alias, string oid, bool isBuy, int action, int qty, double price, string type, string traits) { Lines.Add("on_order_submitted"); }
			public void on_order_updated(string alias, string oid, int state, int action, int filled, int remaining, double price, string type, string traits) { Lines.Add("on_order_updated"); }
			public void on_order_filled(string alias, string oid, int state, int fillQty, int remainedQty) { Lines.Add("on_order_filled"); }
			public void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool isBuy) { Lines.Add("on_execution"); }
			public void on_order_deleted(string alias, string oid, int state, int action, int qty) { Lines.Add("on_order_deleted"); }
		}
	}
}
