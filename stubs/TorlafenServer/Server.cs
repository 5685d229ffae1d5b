// A stand-in for the TORLAFEN server, written for this project. A TCP server on 127.0.0.1 that speaks
// the protocol of TORLAFEN with its own message classes and frames (TORLAFEN.CommLib, TORLAFEN.Protocol)
// over the shared simulated market (SimMarket): the main port carries the login, symbol lookup and
// orders, the price port (main port + 1) carries quotes, depth and ticks. It sends no AuthChallenge:
// answering the client's reply to one needs the private key of the server key the client checks,
// which this stand-in does not have; without a challenge the client sends no credentials.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using SimMarket;
using TORLAFEN.CommLib;
using TORLAFEN.Protocol;
using D = TORLAFEN.Data;

namespace TorlafenServer
{
	public sealed class Server : IDisposable
	{
		/// <summary>The cash each account opens with.</summary>
		private const double Deposit = 100000;

		private sealed class Conn
		{
			public ProtoClient<ClientRequest, ClientResponse> Client;
			public Socket Socket;
			public readonly HashSet<int> Quotes = new HashSet<int>(), Doms = new HashSet<int>();
			public readonly Dictionary<int, int> Ticks = new Dictionary<int, int>();	// subscription -> contract
		}

		/// <summary>One order and everything sent about it, so a new login gets the whole day.</summary>
		private sealed class OrderRec
		{
			public long SimId;
			public string Reason;
			public D.Order Order;
			public readonly List<D.OrderVersion> Versions = new List<D.OrderVersion>();
			public readonly List<D.OrderCommand> Commands = new List<D.OrderCommand>();
			public readonly List<D.State> States = new List<D.State>();
			public readonly List<D.Fill> Fills = new List<D.Fill>();
		}

		private readonly Market _market;
		private readonly int _port;
		private readonly object _lock = new object();
		private readonly List<Conn> _main = new List<Conn>(), _price = new List<Conn>();
		private readonly Dictionary<int, OrderRec> _orders = new Dictionary<int, OrderRec>();
		private readonly Dictionary<long, OrderRec> _bySim = new Dictionary<long, OrderRec>();
		// market events of the call in progress, sent after the answer to the request itself
		private readonly List<Action> _events = new List<Action>();
		private readonly APIData _static = new APIData();
		private readonly List<D.BaseContract> _bases = new List<D.BaseContract>();
		private readonly List<D.Contract> _contracts = new List<D.Contract>();
		private TcpListener _mainListener, _priceListener;
		private Timer _stepTimer, _keepAliveTimer;
		private SimMarket.Fill _fill;
		private int _nextId = 1;

		public Server(Market aMarket, int aPort)
		{
			_market = aMarket;
			_port = aPort;
			var currencies = new[] {"USD"}.Concat(aMarket.Instruments.Select(i => i.Currency)).Distinct().ToList();
			var exchanges = aMarket.Instruments.Select(i => i.Exchange).Distinct().ToList();
			_static.Currencies = currencies.Select((c, n) => new D.Currency {ID = n + 1, Name = c}).ToList();
			_static.CurrencyRates = currencies.Select((c, n) => new D.CurrencyRate {CurrencyID = n + 1, Rate = 1, Date = DateTime.UtcNow}).ToList();
			_static.Exchanges = exchanges.Select((e, n) => new D.Exchange {ID = n + 1, Name = e}).ToList();
			_static.ContractGroups = new List<D.ContractGroup> {new D.ContractGroup {ID = 1, Name = "All"}};
			for (int n = 0; n < aMarket.Instruments.Count; n++)
				describe(aMarket.Instruments[n], n + 1, exchanges.IndexOf(aMarket.Instruments[n].Exchange) + 1, currencies.IndexOf(aMarket.Instruments[n].Currency) + 1);
			_static.BaseContracts = _bases;
			_static.Contracts = _contracts;
			_static.Accounts = aMarket.Accounts.Select((a, n) => new D.Account {ID = n + 1, Spec = a, Type = D.AccountType.Customer, BaseCurrencyID = 1, Active = true, InitialAmount = Deposit}).ToList();
			aMarket.BookChanged += b => _events.Add(() => onBook(b));
			aMarket.Traded += t => _events.Add(() => onTrade(t));
			aMarket.OrderChanged += o => _events.Add(() => onOrder(o));
			// A fill comes with the position it makes; the position goes out first, so no report shows the
			// fill without it.
			aMarket.Filled += f => _fill = f;
			aMarket.PositionChanged += p =>
			{
				var fill = _fill;
				_fill = null;
				_events.Add(() =>
				{
					send(_main, new ClientResponse {Account = new AccountRequest {Position = position(p), Balance = balance(p.Account, p.Instrument.Currency)}});
					if (fill != null) onFill(fill);
				});
			};
		}

		/// <summary>A futures symbol such as ESZ6 becomes base ES, December 2026; any other symbol stands alone.</summary>
		private void describe(Instrument i, int id, int exchangeId, int currencyId)
		{
			var m = Regex.Match(i.Symbol, "^(.+)([FGHJKMNQUVXZ])([0-9])$");
			bool future = i.Type == "FUT" && m.Success;
			var b = new D.BaseContract {ID = id, Name = i.Description, Symbol = future ? m.Groups[1].Value : i.Symbol, ProviderName = i.Symbol, Description = i.Description,
				PriceFormat = i.Decimals, PriceMultiplier = 0, GroupID = 1, Active = true, Type = D.ContractType.Electronic, TickSize = i.TickSize,
				ExchangeID = exchangeId, ExchangeName = i.Exchange, CurrencyID = currencyId, CurrencyName = i.Currency, ContractSize = i.PointValue};
			b.ContractKind = future ? D.ContractKind.Future : D.ContractKind.Equity;
			var c = new D.Contract {ID = id, Symbol = i.Symbol, BaseSymbol = b.Symbol, BaseContractID = id, CurrencyID = currencyId, CurrencyName = i.Currency,
				TickSize = i.TickSize, ContractSize = i.PointValue, ContractKind = b.ContractKind};
			if (future)
			{
				int year = 2020 + int.Parse(m.Groups[3].Value), month = D.Contract.Months.IndexOf(m.Groups[2].Value[0]) + 1;
				c.ExpirationMonth = year * 100 + month;
				c.ExpirationDate = new DateTime(year, month, 15);
			}
			_bases.Add(b);
			_contracts.Add(c);
		}

		/// <summary>Opens both ports and plays the market feed every aStepMs milliseconds.</summary>
		public void Start(int aStepMs)
		{
			_mainListener = listen(_port, _main);
			_priceListener = listen(_port + 1, _price);
			_stepTimer = new Timer(_ => run(() => _market.Step()), null, 0, aStepMs);
			_keepAliveTimer = new Timer(_ => keepAlive(), null, 1000, 1000);
		}

		/// <summary>Closes the ports and every connection; the market, accounts and orders stay for the next Start.</summary>
		public void Stop()
		{
			_stepTimer.Dispose();
			_keepAliveTimer.Dispose();
			_mainListener.Stop();
			_priceListener.Stop();
			lock (_lock)
				foreach (var conn in _main.Concat(_price).ToList())
				{
					conn.Socket.Close();
					conn.Client.Stop();
				}
		}

		public void Dispose()
		{
			Stop();
		}

		private TcpListener listen(int aPort, List<Conn> aList)
		{
			var listener = new TcpListener(IPAddress.Loopback, aPort);
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
						accept(listener.AcceptSocket(), aList);
				}
				catch (SocketException)
				{
					// the listener was stopped
				}
			}) {IsBackground = true}.Start();
			return listener;
		}

		private void accept(Socket aSocket, List<Conn> aList)
		{
			var conn = new Conn {Client = new ProtoClient<ClientRequest, ClientResponse>(aSocket), Socket = aSocket};
			conn.Client.OnDisconnected += (c, e) => { lock (_lock) aList.Remove(conn); };
			conn.Client.OnNewMessage += (c, request) => run(() => process(conn, request));
			lock (_lock)
			{
				aList.Add(conn);
				conn.Client.WriteSync(new ClientResponse {InitializationResponse = aList == _main ? initData() : new APIData()});
			}
			conn.Client.StartSync(aList == _main ? "Main" : "Price");
		}

		/// <summary>
		/// Runs a request or a feed step under the one lock; what the market raised meanwhile goes out
		/// after the answer to the request, in order.
		/// </summary>
		private void run(Action anAction)
		{
			lock (_lock)
			{
				try
				{
					anAction();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("TorlafenServer: " + e);
				}
				var events = _events.ToList();
				_events.Clear();
				foreach (var action in events)
					action();
			}
		}

		private void keepAlive()
		{
			lock (_lock)
				foreach (var conn in _main.Concat(_price))
					conn.Client.WriteKeepAliveSync();
		}

		private void send(IEnumerable<Conn> aConns, ClientResponse aResponse)
		{
			foreach (var conn in aConns)
				conn.Client.WriteSync(aResponse);
		}

		private APIData initData()
		{
			var recs = _orders.Values.ToList();
			return new APIData
			{
				LoginStatus = D.FailReason.OK, Exchanges = _static.Exchanges, Currencies = _static.Currencies, CurrencyRates = _static.CurrencyRates,
				ContractGroups = _static.ContractGroups, BaseContracts = _bases, Contracts = _contracts, Accounts = _static.Accounts,
				CashHistory = _market.Accounts.SelectMany(a => _static.Currencies.Select(c => balance(a, c.Name))).ToList(),
				Positions = _market.Positions(null).Select(position).ToList(),
				Orders = recs.Select(r => r.Order).ToList(), Versions = recs.SelectMany(r => r.Versions).ToList(), Commands = recs.SelectMany(r => r.Commands).ToList(),
				States = recs.SelectMany(r => r.States).ToList(), Fills = recs.SelectMany(r => r.Fills).ToList(),
				// No server strategies: the client walks these three lists without a null check, and an
				// empty list does not reach it, so each holds one entry the client skips.
				ServerStrategyParamsList = new List<D.ServerStrategyParams> {new D.ServerStrategyParams()},
				ServerStrategies = new List<D.ServerStrategy> {new D.ServerStrategy {ID = -1}},
				ServerStrategyLinks = new List<D.ServerStrategyLink> {new D.ServerStrategyLink {Invisible = true}}
			};
		}

		/// <summary>The opening cash plus what the account's positions in that currency realized.</summary>
		private D.Balance balance(string anAccount, string aCurrency)
		{
			double cash = Deposit + _market.Positions(anAccount).Where(p => p.Instrument.Currency == aCurrency).Sum(p => p.RealizedPnL);
			return new D.Balance {AccountID = _market.Accounts.IndexOf(anAccount) + 1, CurrencyID = _static.Currencies.First(c => c.Name == aCurrency).ID,
				Amount = cash, Cash = cash, Date = DateTime.UtcNow};
		}

		private D.Position position(SimMarket.Position aPosition)
		{
			return new D.Position {AccountID = _market.Accounts.IndexOf(aPosition.Account) + 1, ContractID = contractId(aPosition.Instrument),
				LongPosition = Math.Max(aPosition.Net, 0), ShortPosition = Math.Max(-aPosition.Net, 0),
				AvgPriceLong = aPosition.Net > 0 ? aPosition.AvgPrice : 0, AvgPriceShort = aPosition.Net < 0 ? aPosition.AvgPrice : 0,
				Date = DateTime.UtcNow.Date, Timestamp = DateTime.UtcNow};
		}

		private void process(Conn aConn, ClientRequest aRequest)
		{
			if (aRequest.Price != null)
				processPrice(aConn, aRequest.Price);
			if (aRequest.Contracts != null && aRequest.Contracts.SymbolLookup != null)
			{
				var instrument = _market.Find(aRequest.Contracts.SymbolLookup.SearchText ?? "");
				int id = instrument == null ? 0 : _market.Instruments.IndexOf(instrument) + 1;
				aConn.Client.WriteSync(new ClientResponse {Contracts = new ContractResponse {SymbolLookup = new ContractMessage.SymbolLookupResponse
				{
					Request = aRequest.Contracts.SymbolLookup,
					Contracts = _contracts.Where(c => c.ID == id).ToList(),
					BaseContracts = _bases.Where(b => b.ID == id).ToList()
				}}});
			}
			if (aRequest.Order != null && aRequest.Order.Command != null)
				processOrder(aRequest.Order);
			if (aRequest.Message != null && aRequest.Message.ChatMessage != null)
				Console.Error.WriteLine("TorlafenServer: client says " + aRequest.Message.ChatMessage.Message);
		}

		private void processPrice(Conn aConn, PriceRequest aRequest)
		{
			bool on = aRequest.Subscribe == SubscribeType.Subscribe;
			if (aRequest.Subscribe != SubscribeType.Subscribe && aRequest.Subscribe != SubscribeType.Unsubscribe) return;
			if (aRequest.ContractID < 1 || aRequest.ContractID > _contracts.Count) return;
			var instrument = _market.Instruments[aRequest.ContractID - 1];
			switch (aRequest.Type)
			{
				case D.SubscriptionType.Price:
					if (!on) aConn.Quotes.Remove(aRequest.ContractID);
					else if (aConn.Quotes.Add(aRequest.ContractID)) aConn.Client.WriteSync(quote(_market.GetBook(instrument)));
					break;
				case D.SubscriptionType.DOM:
					if (!on) aConn.Doms.Remove(aRequest.ContractID);
					else if (aConn.Doms.Add(aRequest.ContractID)) aConn.Client.WriteSync(dom(_market.GetBook(instrument)));
					break;
				case D.SubscriptionType.Tick:
					if (on) aConn.Ticks[aRequest.SubscriptionID] = aRequest.ContractID;
					else aConn.Ticks.Remove(aRequest.SubscriptionID);
					break;
			}
		}

		private int contractId(Instrument anInstrument)
		{
			return _market.Instruments.IndexOf(anInstrument) + 1;
		}

		private ClientResponse quote(Book aBook)
		{
			var q = new D.Quote {ContractID = contractId(aBook.Instrument)};
			if (aBook.Bids.Length > 0) { q.BidPrice = aBook.BestBid; q.BidVol = aBook.BidSize; }
			if (aBook.Asks.Length > 0) { q.AskPrice = aBook.BestAsk; q.AskVol = aBook.AskSize; }
			var last = _market.LastTrade(aBook.Instrument);
			if (last != null) { q.LastPrice = last.Price; q.LastVol = last.Size; q.LastDateTime = last.Time.ToUniversalTime(); }
			return new ClientResponse {Price = new PriceResponse {ContractID = q.ContractID, Type = D.SubscriptionType.Price, Quote = q}};
		}

		private ClientResponse dom(Book aBook)
		{
			var d = new D.DOM {ContractID = contractId(aBook.Instrument), Timestamp = DateTime.UtcNow,
				Bids = aBook.Bids.Select(l => new D.PriceLevel {Price = (float)l.Price, Size = (uint)l.Size}).ToList(),
				Asks = aBook.Asks.Select(l => new D.PriceLevel {Price = (float)l.Price, Size = (uint)l.Size}).ToList()};
			return new ClientResponse {Price = new PriceResponse {ContractID = d.ContractID, Type = D.SubscriptionType.DOM, DOM = d}};
		}

		private void onBook(Book aBook)
		{
			int id = contractId(aBook.Instrument);
			send(_price.Where(c => c.Quotes.Contains(id)), quote(aBook));
			send(_price.Where(c => c.Doms.Contains(id)), dom(aBook));
		}

		private void onTrade(Tick aTick)
		{
			int id = contractId(aTick.Instrument);
			var book = _market.GetBook(aTick.Instrument);
			send(_price.Where(c => c.Quotes.Contains(id)), quote(book));
			var tick = new D.Tick {Timestamp = aTick.Time.ToUniversalTime(), Price = (float)aTick.Price, Volume = (ushort)Math.Min(aTick.Size, ushort.MaxValue), Volume32 = (uint)aTick.Size,
				BidPrice = (float)book.BestBid, AskPrice = (float)book.BestAsk};
			foreach (var conn in _price)
				foreach (var sub in conn.Ticks.Where(s => s.Value == id))
					conn.Client.WriteSync(new ClientResponse {Price = new PriceResponse {SubscriptionID = sub.Key, ContractID = id, Type = D.SubscriptionType.Tick, Ticks = new D.Ticks {Items = new List<D.Tick> {tick}}}});
		}

		private void processOrder(OrderRequest aRequest)
		{
			var command = aRequest.Command;
			if (command.Type == D.CommandType.Create)
			{
				submit(aRequest);
				return;
			}
			OrderRec rec;
			if (!_orders.TryGetValue(command.OrderID, out rec)) return;
			bool done;
			var v = aRequest.Version;
			if (command.Type == D.CommandType.Modify && v != null)
			{
				double limit, stop;
				prices(v, out limit, out stop);
				done = _market.Modify(rec.SimId, v.Quantity, limit, stop);
			}
			else done = command.Type == D.CommandType.Cancel && _market.Cancel(rec.SimId);
			// The local command (and its version) takes a server ID, then its result.
			int localId = command.ID;
			command.ID = _nextId++;
			command.Timestamp = command.ResultTimestamp = DateTime.UtcNow;
			if (v != null)
			{
				v.ID = command.ID;
				rec.Versions.Add(v);
			}
			send(_main, new ClientResponse {Order = new OrderRequest {ReplaceLocalID = localId, Command = command}});
			var result = command.Clone();
			result.State = done ? D.CommandState.Executed : D.CommandState.Failed;
			result.ResultComments = done ? null : "Order is not working";
			sendOrder(rec, new OrderRequest {Command = result});
			// A modified order reports the new version as accepted.
			if (done && command.Type == D.CommandType.Modify)
				state(rec, D.OrderState.Accepted, null);
		}

		private static void prices(D.OrderVersion aVersion, out double aLimit, out double aStop)
		{
			aLimit = aVersion.Type == D.OrderType.Limit ? aVersion.Price : aVersion.Type == D.OrderType.StopLimit ? aVersion.Price2 : double.NaN;
			aStop = aVersion.Type == D.OrderType.Stop || aVersion.Type == D.OrderType.StopLimit ? aVersion.Price : double.NaN;
		}

		private void submit(OrderRequest aRequest)
		{
			var order = aRequest.Order;
			var v = aRequest.Version;
			int localId = order.ID;
			var rec = new OrderRec {Order = order};
			order.ID = v.ID = v.OrderID = aRequest.Command.ID = aRequest.Command.OrderID = _nextId++;
			order.Timestamp = aRequest.Command.Timestamp = aRequest.Command.ResultTimestamp = DateTime.UtcNow;
			_orders[order.ID] = rec;
			rec.Versions.Add(v);
			var sent = new D.State {ID = _nextId++, OrderID = order.ID, NewState = D.OrderState.Sent, Timestamp = order.Timestamp};
			rec.States.Add(sent);
			send(_main, new ClientResponse {Order = new OrderRequest {ReplaceLocalID = localId, Order = order, State = sent}});
			double limit, stop;
			prices(v, out limit, out stop);
			var account = order.AccountID > 0 && order.AccountID <= _market.Accounts.Count ? _market.Accounts[order.AccountID - 1] : null;
			var instrument = order.ContractID > 0 && order.ContractID <= _market.Instruments.Count ? _market.Instruments[order.ContractID - 1] : null;
			string duration = v.Flags == D.OrderFlags.GTC ? "GTC" : v.Flags == D.OrderFlags.FOK ? "FOK" : v.Flags == D.OrderFlags.IOC ? "IOC" : "DAY";
			// What the market does not check itself is rejected here, by submitting for no account.
			Func<double, bool> offTick = p => instrument != null && !double.IsNaN(p) && Math.Abs(p / instrument.TickSize - Math.Round(p / instrument.TickSize)) > 1e-6;
			rec.Reason = v.Type > D.OrderType.StopLimit ? "Order type not supported" : offTick(limit) || offTick(stop) ? "Price is not a multiple of the tick size" : null;
			var sim = _market.Submit(rec.Reason == null ? account : null, instrument, order.Side == D.OrderSide.Buy || order.Side == D.OrderSide.BuyToCover,
				rec.Reason == null ? (OrderKind)v.Type : OrderKind.Market, v.Quantity, limit, stop, duration);
			rec.SimId = sim.Id;
			rec.Reason = rec.Reason ?? sim.RejectReason;
			_bySim[sim.Id] = rec;
			var command = aRequest.Command.Clone();
			command.State = sim.Status == OrderStatus.Rejected ? D.CommandState.Failed : D.CommandState.Executed;
			command.ResultComments = rec.Reason;
			sendOrder(rec, new OrderRequest {Command = command});
		}

		private void onOrder(SimMarket.Order anOrder)
		{
			OrderRec rec;
			if (!_bySim.TryGetValue(anOrder.Id, out rec)) return;
			switch (anOrder.Status)
			{
				// Only the first Working is a new state; a modify or a triggered stop keeps it.
				case OrderStatus.Working:
					if (!rec.States.Any(x => x.NewState == D.OrderState.Working)) state(rec, D.OrderState.Working, null);
					break;
				case OrderStatus.Filled: state(rec, D.OrderState.Completed, null); break;
				case OrderStatus.Cancelled: state(rec, D.OrderState.Cancelled, null); break;
				case OrderStatus.Rejected: state(rec, D.OrderState.Rejected, rec.Reason); break;
			}
		}

		private void onFill(SimMarket.Fill aFill)
		{
			OrderRec rec;
			if (!_bySim.TryGetValue(aFill.Order.Id, out rec)) return;
			sendOrder(rec, new OrderRequest {Fill = new D.Fill {ID = _nextId++, OrderID = rec.Order.ID, Quantity = aFill.Quantity, Price = aFill.Price, Active = true,
				Timestamp = aFill.Time.ToUniversalTime(), ContractID = rec.Order.ContractID}});
		}

		private void state(OrderRec aRec, D.OrderState aState, string aComment)
		{
			sendOrder(aRec, new OrderRequest {State = new D.State {ID = _nextId++, OrderID = aRec.Order.ID, NewState = aState, Comments = aComment, Timestamp = DateTime.UtcNow}});
		}

		/// <summary>Sends an order event to every session and keeps it for the next login.</summary>
		private void sendOrder(OrderRec aRec, OrderRequest anEvent)
		{
			if (anEvent.State != null) aRec.States.Add(anEvent.State);
			if (anEvent.Fill != null) aRec.Fills.Add(anEvent.Fill);
			if (anEvent.Command != null)
			{
				aRec.Commands.RemoveAll(c => c.ID == anEvent.Command.ID);
				aRec.Commands.Add(anEvent.Command);
			}
			send(_main, new ClientResponse {Order = anEvent});
		}
	}
}
