/*
 * Drives the S5 provider from ProvidersFactory against a Server that plays a fresh Market on the
 * configured port, with a Recorder as its listener. Each test starts its own server and creates a
 * provider. It then acts through the provider and waits, through the Recorder, for text lines that
 * match regular expressions; where a pattern has a capture group, the string Wait returns is used
 * as an order id. The provider is always stopped in a finally block, with fini or shut_down,
 * before the server's using block disposes it.
 */
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using DallaNix.Adapter;
using DallaNix.Adapter.Common;
using DallaNix.Adapter.S5;
using DallaNix.Tests.Support;
using SimMarket;
using TORLAFEN.CommLib;
using TORLAFEN.Protocol;
using TorlafenServer;
using Xunit;
using Data = TORLAFEN.Data;

namespace DallaNix.Tests.S5
{
	/// <summary>The S5 provider and its TORLAFEN client against the TORLAFEN server stand-in, which plays stubs/SimMarket's default feed.</summary>
	public class S5ProviderTests
	{
		/// <summary>
		/// Used both as the symbol to subscribe and as the alias that opens every expected listener
		/// line.
		/// </summary>
		private const string Alias = "ESZ6";
		// tests/App.config points S5.Host, S5.DemoHost and S5.Port at this machine.
		private static readonly int Port = int.Parse(ConfigurationManager.AppSettings["S5.Port"], CultureInfo.InvariantCulture);

		/// <summary>
		/// Each call opens a new Market, so no orders or positions carry over between tests;
		/// callers dispose the returned server.
		/// </summary>
		private static Server Start()
		{
			var server = new Server(Market.Open(), Port);
			server.Start(100);
			return server;
		}

		[Fact]
		public void ConnectsSelectsTheAccountAndStreamsUntilUnsubscribed()
		{
			var listener = new Recorder();
			using (Start())
			{
				// The provider is created after the server has started, so Connect finds it
				// listening.
				IS5Provider provider = ProvidersFactory.CreateS5Provider(listener.As<IS5Listener>());
				try
				{
					// Subscribing before Connect is allowed: the later add_instrument and market
					// data show the request is kept until the session is up.
					provider.subscribe(Alias, "CME", "FUT");
					provider.Connect("trader", "secret", true);
					listener.Wait("on_warn Logon/failover completed");
					listener.Wait(@"AccountSelected \S* SIM1 ");
					((IAccount)listener.Last["AccountSelected"][0]).AddListener(listener.As<IAccountListener>());
					listener.Wait("OnAccountSummaryChanged USD 100000 0");
					listener.Wait("OnCurrencyRateChanged USD USD 1");
					listener.Wait("add_instrument ESZ6 ESZ6 0.25 50");
					listener.Wait("on_snapshot ESZ6 ");
					listener.Wait("on_depth_incr ESZ6 True ");
					listener.Wait("on_depth_incr ESZ6 False ");
					listener.Wait("on_trade ESZ6 ");
					// NQZ6 is expected to be unknown to the feed, so it must end in
					// instrument_not_found rather than add_instrument.
					provider.subscribe("NQZ6", "CME", "FUT");
					listener.Wait("instrument_not_found NQZ6 ");

					provider.unsubscribe(Alias);
					// For 1500 ms after unsubscribing, no snapshot, depth or trade line may arrive
					// at all.
					Assert.DoesNotContain(listener.LinesIn(1500), l => l.StartsWith("on_depth_incr") || l.StartsWith("on_snapshot") || l.StartsWith("on_trade"));
				}
				finally
				{
					// In finally, so the provider stops even when a Wait fails.
					provider.fini();
				}
			}
		}

		[Fact]
		public void OrdersOfEachTypeAndDurationReportTheirLife()
		{
			var listener = new Recorder();
			using (Start())
			{
				IS5Provider provider = ProvidersFactory.CreateS5Provider(listener.As<IS5Listener>());
				try
				{
					provider.Connect("trader", "secret", false);
					listener.Wait("on_warn Logon/failover completed");
					listener.Wait(@"AccountSelected \S* SIM1 ");
					var account = (IAccount)listener.Last["AccountSelected"][0];
					account.AddListener(listener.As<IAccountListener>());
					// The arguments of on_order_submitted: id, side, action, quantity, price; of on_order_updated: state and action first.
					const string Submitted = @"on_order_submitted ESZ6 (\S+) ", Updated = @"on_order_updated ESZ6 {0} \S* \S* ";
					provider.subscribe(Alias, "CME", "FUT");
					listener.Wait("on_snapshot ESZ6 ");

					// NaN for both price and stop makes a market order; FOK with size 1 is
					// expected to fill in full.
					provider.send_order(Alias, true, double.NaN, double.NaN, 1, "FOK");
					// A market order is reported at the last trade price.
					string market = listener.Wait(Submitted);
					listener.Wait("on_execution ESZ6 " + market + " ESZ6 1 .* True$");
					listener.Wait("on_order_filled ESZ6 " + market);
					// The status's P&L and average price depend on the feed.
					listener.Wait(@"on_status ESZ6 \S* 1 \S* 0 0 1$");
					listener.Wait("OnOrderChanged " + market + " .* 0 MKT FOK FILLED ");
					listener.Wait("OnOrderFilled " + market + " .* " + market + @" 1 \S+ \S+$");
					listener.Wait(@"OnPositionChanged 1 \S* ESZ6 ");

					provider.send_order(Alias, true, 4400, double.NaN, 2, "GTC");
					string limit = listener.Wait(Submitted + @"True \S* 2 4400 ");
					listener.Wait(@"on_status ESZ6 \S* 1 \S* 2 0 1$");
					// The expected lines are the price moved to 4401 at size 2, then size 3 at
					// 4401, then the deletion.
					listener.ModifyAndCancel(provider, Alias, limit, 4401, string.Format(Updated, limit) + "0 2 4401 ",
						string.Format(Updated, limit) + "0 3 4401 ", "on_order_deleted ESZ6 " + limit);

					provider.send_order(Alias, false, 4600, double.NaN, 1, "IOC");
					// The IOC sell at 4600 is expected to be deleted right after submission, never
					// working.
					listener.Wait("on_order_deleted ESZ6 " + listener.Wait(Submitted + @"False \S* 1 4600 "));

					// NaN price with stop 4400 makes a stop order; the stop is the price reported
					// on submission.
					provider.send_order(Alias, false, double.NaN, 4400, 1, "DAY");
					string stop = listener.Wait(Submitted + @"False \S* 1 4400 ");
					// Stop-limit buy: limit 4601, stop 4600, so the limit sits 1 above the stop.
					provider.send_order(Alias, true, 4601, 4600, 1, "DAY");
					string stopLimit = listener.Wait(Submitted + @"True \S* 1 4600 ");
					provider.ModifyOrderPrice(Alias, stopLimit, 4602);
					listener.Wait(string.Format(Updated, stopLimit) + "0 1 4602 ");
					// Moving the stop to 4602 keeps the gap: the limit becomes 4602 + 1 = 4603.
					listener.Wait("OnOrderChanged " + stopLimit + @" .* 4603 4602 \S* 1 STP_LMT DAY ");
					// cancel_all on the alias deletes both the stop and the stop-limit.
					provider.cancel_all(Alias);
					listener.Wait("on_order_deleted ESZ6 " + stop);
					listener.Wait("on_order_deleted ESZ6 " + stopLimit);

					// 4400.1 is not a multiple of the 0.25 tick from add_instrument, so the order
					// is rejected.
					provider.send_order(Alias, true, 4400.1, double.NaN, 1, "DAY");
					listener.Wait(@"on_order_rejected ESZ6 \S* True ");

					provider.send_order(Alias, true, 4300, double.NaN, 1, "DAY");
					string cancelled = listener.Wait(Submitted + @"True \S* 1 4300 ");
					// Cancelling through the account, not the provider, must still reach
					// on_order_deleted.
					account.CancelOrder(cancelled);
					listener.Wait("on_order_deleted ESZ6 " + cancelled);
					provider.send_order(Alias, true, 4300, double.NaN, 2, "DAY");
					string converted = listener.Wait(Submitted + @"True \S* 2 4300 ");
					// Converting the 2-lot to market fills it: the position goes from 1 to 3 and
					// the volume to 3, with nothing working.
					account.ConvertToMarket(converted);
					listener.Wait("on_order_deleted ESZ6 " + converted);
					listener.Wait(@"on_status ESZ6 \S* 3 \S* 0 0 3$");

					// Closing brings the position back to 0, reported both by on_status and by
					// OnPositionChanged.
					provider.close_positions(Alias);
					listener.Wait(@"on_status ESZ6 \S* 0 \S* 0 0 ");
					listener.Wait(@"OnPositionChanged 0 \S* ESZ6 ");
				}
				finally
				{
					provider.shut_down();
				}
			}
		}

		[Fact]
		public void OrdersLoadedAtLoginWorkOnTheirSideAndCancelAllKeepsTheOtherAccounts()
		{
			var listener = new Recorder();
			Market market = Market.Open();
			using (var server = new Server(market, Port))
			{
				server.Start(100);
				// Another session, open until the end, leaves a working sell on SIM2, then a buy to cover on SIM1: a buy with the short flag.
				using (var other = new TcpClient("127.0.0.1", Port))
				{
					// A raw protocol session next to the provider, reading and writing
					// ClientRequest and ClientResponse directly.
					var proto = new ProtoSocket(new PacketSocket(other.Client));
					// The first response carries the contract list; the id of Alias is taken from
					// it.
					int contract = proto.Read<ClientResponse>().InitializationResponse.Contracts.First(c => c.Symbol == Alias).ID;
					// Account 2 sells at 4600; account 1 buys at 4400 with Short set, since Short
					// is account == 1.
					foreach (var (account, side, price) in new[] { (2, Data.OrderSide.Sell, 4600.0), (1, Data.OrderSide.Buy, 4400.0) })
					{
						proto.Write(new ClientRequest { Order = new OrderRequest {
							Order = new Data.Order { AccountID = account, ContractID = contract, Side = side, Short = account == 1 },
							Version = new Data.OrderVersion { Type = Data.OrderType.Limit, Price = price, Quantity = 1 },
							Command = new Data.OrderCommand { Type = Data.CommandType.Create } } });
						ClientResponse answer;
						// Responses are read until this order's command is Executed, skipping null
						// and unrelated messages, so both orders exist before the provider logs
						// in.
						do answer = proto.Read<ClientResponse>();
						while (answer == null || answer.Order == null || answer.Order.Command == null || answer.Order.Command.State != Data.CommandState.Executed);
					}
					IS5Provider provider = ProvidersFactory.CreateS5Provider(listener.As<IS5Listener>());
					try
					{
						provider.Connect("trader", "secret", true);
						provider.subscribe(Alias, "CME", "FUT");
						// The SIM1 buy loaded at login counts as 1 working long, with position 0
						// and volume 0.
						listener.Wait(@"on_status ESZ6 \S* 0 \S* 1 0 0$");
						provider.cancel_all(Alias);
						listener.Wait("on_order_deleted ESZ6 ");
						// The SIM2 sell placed by the other session is still working after
						// cancel_all.
						Assert.Equal(OrderStatus.Working, market.Orders("SIM2").Single().Status);
					}
					finally
					{
						provider.shut_down();
					}
				}
			}
		}

		[Fact]
		public void ReconnectsAndLooksTheSymbolsUpAgainWhenTheServerComesBack()
		{
			var listener = new Recorder();
			using (Server server = Start())
			{
				IS5Provider provider = ProvidersFactory.CreateS5Provider(listener.As<IS5Listener>());
				try
				{
					provider.Connect("trader", "secret", true);
					provider.subscribe(Alias, "CME", "FUT");
					listener.Wait("on_snapshot ESZ6 ");
					server.Stop();
					// Stopping the server must surface as this warning.
					listener.Wait("on_warn API disconnected: unexpected disconnection");
					// Cleared so that the waits below cannot match lines from before the
					// disconnect.
					listener.Clear();
					server.Start(100);
					listener.Wait("on_warn Logon/failover completed");
					// The snapshot returns without a new subscribe call, so the provider
					// subscribes again by itself.
					listener.Wait("on_snapshot ESZ6 ");
				}
				finally
				{
					provider.shut_down();
				}
			}
			// After shut_down and disposal, no further line may arrive within 1000 ms.
			Assert.Empty(listener.LinesIn(1000));
		}
	}
}
