// Stand-in for the NinjaTrader host's instruments, accounts, orders, executions and positions (NinjaTrader.Cbi), written for this project.
// An account trades on the shared simulated market: its orders fill against the market's quotes and raise OrderStatus, Execution and PositionUpdate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SimMarket;

namespace NinjaTrader.Cbi
{
	// Numbered as the indicator's partner reads them (enOrderOrExecutionStatus: Cancelled 1, Initialized 7 = PendingSubmit, Rejected 8).
	public enum OrderState { Accepted, Cancelled, Filled, Initialized, PartFilled, PendingCancel, PendingChange, PendingSubmit, Rejected, Working }

	public enum OrderAction { Buy, Sell }

	// Same order as SimMarket.OrderKind.
	public enum OrderType { Market, Limit, Stop, StopLimit }

	public enum TimeInForce { Day, Gtc, Ioc }

	public enum MarketPosition { Flat, Long, Short }

	public enum PerformanceUnit { Currency }

	public sealed class MasterInstrument
	{
		private readonly SimMarket.Instrument _sim;

		internal MasterInstrument(SimMarket.Instrument sim) { _sim = sim; }

		public string InstrumentType { get { return _sim.Type; } }
		public double TickSize { get { return _sim.TickSize; } }
		public double PointValue { get { return _sim.PointValue; } }

		/// <summary>The price rounded to the tick, with as many decimals as the tick size has.</summary>
		public string FormatPrice(double price)
		{
			return (Math.Round(price / TickSize) * TickSize).ToString("F" + _sim.Decimals, CultureInfo.InvariantCulture);
		}
	}

	public sealed class Instrument
	{
		private static readonly Dictionary<SimMarket.Instrument, Instrument> _all = new Dictionary<SimMarket.Instrument, Instrument>();

		internal readonly SimMarket.Instrument Sim;

		private Instrument(SimMarket.Instrument sim)
		{
			Sim = sim;
			MasterInstrument = new MasterInstrument(sim);
		}

		public string FullName { get { return Sim.Symbol; } }
		public string Exchange { get { return Sim.Exchange; } }
		public MasterInstrument MasterInstrument { get; private set; }

		internal static Instrument Of(SimMarket.Instrument sim)
		{
			lock (_all)
			{
				Instrument i;
				if (!_all.TryGetValue(sim, out i))
					_all[sim] = i = new Instrument(sim);
				return i;
			}
		}
	}

	public sealed class Order
	{
		private readonly Account _account;
		internal long SimId;

		internal Order(Account account, Instrument instrument, OrderAction action, OrderType type, TimeInForce tif, int quantity, double limitPrice, double stopPrice)
		{
			_account = account;
			OrderId = Guid.NewGuid().ToString("N");
			Instrument = instrument;
			Long = action == OrderAction.Buy;
			OrderType = type;
			TimeInForce = tif;
			Quantity = quantity;
			LimitPrice = limitPrice;
			StopPrice = stopPrice;
			OrderState = OrderState.Initialized;
		}

		public string OrderId { get; private set; }
		public Instrument Instrument { get; private set; }
		public bool Long { get; private set; }
		public OrderType OrderType { get; private set; }
		public TimeInForce TimeInForce { get; private set; }
		public int Quantity { get; set; }
		public double LimitPrice { get; set; }
		public double StopPrice { get; set; }
		public int Filled { get; internal set; }
		public double AvgFillPrice { get; internal set; }
		public OrderState OrderState { get; internal set; }

		public void Submit() { _account.Submit(this); }
		public void Change() { _account.Change(this); }
		public void Cancel() { _account.Cancel(this); }
	}

	public sealed class OrderCollection : List<Order>
	{
		public Order FindByOrderId(string orderId)
		{
			return this.FirstOrDefault(o => o.OrderId == orderId);
		}
	}

	public sealed class Position
	{
		private readonly Account _account;
		internal SimMarket.Position Sim;

		internal Position(Account account, SimMarket.Position sim)
		{
			_account = account;
			Sim = sim;
		}

		public Instrument Instrument { get { return Instrument.Of(Sim.Instrument); } }
		public MarketPosition MarketPosition { get { return Sim.Net > 0 ? MarketPosition.Long : Sim.Net < 0 ? MarketPosition.Short : MarketPosition.Flat; } }
		public int Quantity { get { return Math.Abs(Sim.Net); } }
		public double AvgPrice { get { return Sim.AvgPrice; } }

		/// <summary>
		/// The unit argument is ignored, so the result is always the open profit in currency: Net ×
		/// (price − AvgPrice) × PointValue, or 0 when flat or when price is NaN. In NinjaTrader the
		/// unit picks currency, points, ticks, pips or percent, and this stub's PerformanceUnit
		/// offers only Currency.
		/// </summary>
		public double GetProfitLoss(double price, PerformanceUnit unit)
		{
			return Sim.OpenPnL(price);
		}

		/// <summary>Closes the position with a market order.</summary>
		public void Close()
		{
			_account.CreateOrder(Instrument, MarketPosition == MarketPosition.Long ? OrderAction.Sell : OrderAction.Buy, OrderType.Market, TimeInForce.Day, Quantity, double.NaN, double.NaN, string.Empty, "Close").Submit();
		}
	}

	public sealed class Execution
	{
		/// <summary>
		/// This stub's Execution carries only its order. NinjaTrader's Execution also has the
		/// fill's own price, quantity and time, which here come only on ExecutionUpdateEventArgs.
		/// </summary>
		internal Execution(Order order) { Order = order; }

		public Order Order { get; private set; }
	}

	public class OrderStatusEventArgs : EventArgs
	{
		internal OrderStatusEventArgs(Order order, OrderState state) { Order = order; OrderState = state; }

		public Order Order { get; private set; }
		public OrderState OrderState { get; private set; }
	}

	public class ExecutionUpdateEventArgs : EventArgs
	{
		public Execution Execution { get; internal set; }
		public Instrument Instrument { get; internal set; }
		public string OrderId { get; internal set; }
		public string ExecutionId { get; internal set; }
		public double Price { get; internal set; }
		public int Quantity { get; internal set; }
	}

	public class PositionUpdateEventArgs : EventArgs
	{
		internal PositionUpdateEventArgs(Position position) { Position = position; }

		public Position Position { get; private set; }
		public Instrument Instrument { get { return Position.Instrument; } }
	}

	public static class Globals
	{
		// The host runs indicators and account events one at a time; the driver and the accounts take this lock.
		internal static readonly object Sync = new object();
		private static Market _market;

		public static List<Account> Accounts { get; } = new List<Account>();

		/// <summary>Opens the accounts of the market, once per market.</summary>
		internal static void Connect(Market market)
		{
			lock (Sync)
			{
				if (_market == market)
					return;
				foreach (Account a in Accounts)
					a.Disconnect();
				Accounts.Clear();
				_market = market;
				Accounts.AddRange(market.Accounts.Select(name => new Account(market, name)));
			}
		}
	}

	public sealed class Account
	{
		private readonly Market _market;
		private readonly Dictionary<long, Order> _bySimId = new Dictionary<long, Order>();
		private readonly Dictionary<SimMarket.Instrument, Position> _positions = new Dictionary<SimMarket.Instrument, Position>();
		private Order _submitting;

		internal Account(Market market, string name)
		{
			_market = market;
			Name = name;
			Orders = new OrderCollection();
			market.OrderChanged += OnOrderChanged;
			market.Filled += OnFilled;
			market.PositionChanged += OnPositionChanged;
		}

		public string Name { get; private set; }
		public OrderCollection Orders { get; private set; }
		public IEnumerable<Position> Positions { get { lock (Globals.Sync) return _positions.Values.Where(p => p.Quantity != 0).ToList(); } }

		public event EventHandler<OrderStatusEventArgs> OrderStatus;
		public event EventHandler<ExecutionUpdateEventArgs> Execution;
		public event EventHandler<PositionUpdateEventArgs> PositionUpdate;

		/// <summary>
		/// The oco and name arguments are ignored, so orders here carry no name and are never
		/// linked. One order filling or being cancelled leaves every other order working, unlike
		/// NinjaTrader, where orders that share an OCO id cancel one another.
		/// </summary>
		public Order CreateOrder(Instrument instrument, OrderAction action, OrderType type, TimeInForce tif, int quantity, double limitPrice, double stopPrice, string oco, string name)
		{
			var order = new Order(this, instrument, action, type, tif, quantity, limitPrice, stopPrice);
			lock (Globals.Sync)
				Orders.Add(order);
			return order;
		}

		internal void Disconnect()
		{
			_market.OrderChanged -= OnOrderChanged;
			_market.Filled -= OnFilled;
			_market.PositionChanged -= OnPositionChanged;
		}

		internal void Submit(Order order)
		{
			lock (Globals.Sync)
			{
				SetState(order, OrderState.PendingSubmit);
				_submitting = order;
				try
				{
					_market.Submit(Name, order.Instrument.Sim, order.Long, (OrderKind)order.OrderType, order.Quantity, order.LimitPrice, order.StopPrice, order.TimeInForce.ToString().ToUpperInvariant());
				}
				finally
				{
					_submitting = null;
				}
			}
		}

		internal void Change(Order order)
		{
			lock (Globals.Sync)
			{
				OrderState was = order.OrderState;
				SetState(order, OrderState.PendingChange);
				if (!_market.Modify(order.SimId, order.Quantity, order.LimitPrice, order.StopPrice))
					order.OrderState = was;
			}
		}

		internal void Cancel(Order order)
		{
			lock (Globals.Sync)
			{
				OrderState was = order.OrderState;
				SetState(order, OrderState.PendingCancel);
				if (!_market.Cancel(order.SimId))
					order.OrderState = was;
			}
		}

		private Order Find(SimMarket.Order sim)
		{
			Order order;
			if (sim.Account != Name)
				return null;
			if (!_bySimId.TryGetValue(sim.Id, out order) && _submitting != null)
			{
				order = _submitting;
				order.SimId = sim.Id;
				_bySimId[sim.Id] = order;
			}
			if (order != null)
			{
				order.Filled = sim.FilledQuantity;
				order.AvgFillPrice = sim.AvgFillPrice;
			}
			return order;
		}

		private void OnOrderChanged(SimMarket.Order sim)
		{
			lock (Globals.Sync)
			{
				Order order = Find(sim);
				if (order == null)
					return;
				switch (sim.Status)
				{
					case SimMarket.OrderStatus.Working:
					case SimMarket.OrderStatus.PartFilled:
						if (order.OrderState == OrderState.PendingSubmit || order.OrderState == OrderState.PendingChange)
						{
							SetState(order, OrderState.Accepted);
							SetState(order, sim.FilledQuantity > 0 ? OrderState.PartFilled : OrderState.Working);
						}
						break;
					case SimMarket.OrderStatus.Filled:
						SetState(order, OrderState.Filled);
						break;
					case SimMarket.OrderStatus.Cancelled:
						SetState(order, OrderState.Cancelled);
						break;
					case SimMarket.OrderStatus.Rejected:
						SetState(order, OrderState.Rejected);
						break;
				}
			}
		}

		private void OnFilled(Fill fill)
		{
			lock (Globals.Sync)
			{
				Order order = Find(fill.Order);
				if (order == null)
					return;
				// each fill reports the order's new state before its execution
				order.OrderState = order.Filled >= order.Quantity ? OrderState.Filled : OrderState.PartFilled;
				OrderStatus?.Invoke(this, new OrderStatusEventArgs(order, order.OrderState));
				Execution?.Invoke(this, new ExecutionUpdateEventArgs
				{
					Execution = new Execution(order), Instrument = order.Instrument, OrderId = order.OrderId,
					ExecutionId = fill.Id.ToString(CultureInfo.InvariantCulture), Price = fill.Price, Quantity = fill.Quantity
				});
			}
		}

		private void OnPositionChanged(SimMarket.Position sim)
		{
			if (sim.Account != Name)
				return;
			lock (Globals.Sync)
			{
				Position position;
				if (_positions.TryGetValue(sim.Instrument, out position))
					position.Sim = sim;
				else
					_positions[sim.Instrument] = position = new Position(this, sim);
				PositionUpdate?.Invoke(this, new PositionUpdateEventArgs(position));
			}
		}

		private void SetState(Order order, OrderState state)
		{
			if (order.OrderState == state)
				return;
			order.OrderState = state;
			OrderStatus?.Invoke(this, new OrderStatusEventArgs(order, state));
		}
	}
}
