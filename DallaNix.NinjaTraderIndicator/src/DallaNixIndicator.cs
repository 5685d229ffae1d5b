/*
 * Bridges one chart instrument in NinjaTrader to an external application through a DallaNixProxy.
 * OnStartUp builds the proxy from the instrument's details and hooks its order-command events. It
 * then has the proxy choose an account and hooks that account's execution, order and position
 * events. Market data and depth are forwarded only after the first OnBarUpdate sets
 * _initialDataReported. Proxy commands become order actions on the chosen account for this
 * instrument, and account events return as order status and an aggregated position report;
 * OnTermination unhooks both sides and clears the proxy and the flag.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using DallaNix.WcfProxy;
using NinjaTrader.Strategy;

namespace NinjaTrader.Indicator
{
	[Description("Indicator for connecting to DallaNix application")]
	public class DallaNixIndicator : Indicator
	{		
		/// <summary>
		/// Draws on the price panel, needs no history bars, and with CalculateOnBarClose false
		/// OnBarUpdate runs on every incoming tick instead of once per closed bar.
		/// </summary>
		protected override void Initialize()
		{
			Name					= "DallaNix xRay";
			Overlay					= true;
			BarsRequired			= 0;
			CalculateOnBarClose		= false;
		}

		protected override void OnBarUpdate()
		{
			// The first update after startup only flips the flag; OnMarketData and OnMarketDepth
			// forward nothing until it is set.
			if (_proxy == null || _initialDataReported)
				return;

			_initialDataReported = true;
		}
		
		protected override void OnStartUp()
		{
			// A restart first tears down the existing proxy and its subscriptions so handlers are
			// not attached twice.
			if (_proxy != null)
				OnTermination();

			try
			{
				_proxy = new DallaNixProxy(Instrument.FullName,
				                          Instrument.Exchange.ToString(),
				                          Instrument.MasterInstrument.InstrumentType.ToString(),
				                          Instrument.MasterInstrument.TickSize,
				                          Instrument.MasterInstrument.PointValue);
				_proxy.OnStartUp();
				_proxy.OnSendOrder			+= OnSendOrder;
				_proxy.OnModifyOrderPrice	+= OnModifyOrderPrice;
				_proxy.OnModifyOrderSize	+= OnModifyOrderSize;
				_proxy.OnCancelOrder		+= OnCancelOrder;
				_proxy.OnCancelAll			+= OnCancellAll;
				_proxy.OnClosePositions		+= OnClosePositions;
				
				// SelectAccount calls into _proxy, so it must run after the proxy has been
				// created.
				SelectAccount();
			}
			catch (Exception ex)
			{
				Print(string.Format("DallaNixIndicator.OnStartUp({0}): Error - {1}", Instrument.FullName, ex.ToString()));
				// A null proxy makes every handler return early, so the indicator stays inert
				// until the next OnStartUp.
				_proxy = null;
			}
		}
	
		/// <summary>
		/// Account events are unhooked before the proxy is shut down. If anything throws, the
		/// remaining unsubscribes are skipped, but the flag and proxy are still reset below.
		/// </summary>
		protected override void OnTermination()
		{
			if (_proxy == null)
				return;

			try
			{
				if (_account != null)
				{
					_account.Execution	-= OnExecution;
					_account.OrderStatus -= OnOrderStatus;
					_account.PositionUpdate -= OnPosition;
				}
				
				_proxy.OnTermination();
				
				_proxy.OnSendOrder			-= OnSendOrder;
				_proxy.OnModifyOrderPrice	-= OnModifyOrderPrice;
				_proxy.OnModifyOrderSize	-= OnModifyOrderSize;
				_proxy.OnCancelOrder		-= OnCancelOrder;
				_proxy.OnCancelAll			-= OnCancellAll;
				_proxy.OnClosePositions		-= OnClosePositions;				
			}
			catch(Exception ex)
			{
				Print(string.Format("DallaNixIndicator.OnTermination({0}): Unable to open WCF communication channel.", Instrument.FullName));
			}

			_initialDataReported = false;
			_proxy = null;
		}
	
		protected override void OnMarketData(MarketDataEventArgs ea)
		{
			if (_proxy == null || !_initialDataReported)
				return;

			try
			{
				// Each tick also re-sends the position, so its profit, computed from Close[0],
				// tracks the market.
				_proxy.OnMarketData((int)ea.MarketDataType, ea.Price, ea.Volume);
				ReportPosition();
			}
			catch (Exception ex)
			{
				Print(ex.ToString());
				Print(string.Format("DallaNixIndicator.OnMarketData({0}): Unable to open WCF communication channel.", Instrument.FullName));
				// A failed call drops the proxy, which stops all later forwarding.
				_proxy = null;
			}
		}

		protected override void OnMarketDepth(MarketDepthEventArgs ea)
		{
			if (_proxy == null || !_initialDataReported)
				return;

			try
			{
				_proxy.OnMarketDepth((int)ea.MarketDataType, ea.Position, (int)ea.Operation, ea.Price, ea.Volume);
			}
			catch (Exception ex)
			{
				Print(ex.ToString());
				Print(string.Format("DallaNixIndicator.OnMarketDepth({0}): Unable to open WCF communication channel.", Instrument.FullName));
				_proxy = null;
			}
		}

		private void OnExecution(object sender, ExecutionUpdateEventArgs ea)
		{
			if (_proxy == null)
				return;

			try
			{
				// Account events arrive for every instrument on the account, so only those
				// matching this chart's FullName are passed on.
				if (ea.Instrument.FullName == Instrument.FullName)
				{
					// The fill flag comes from the state of the execution's parent order, so it is
					// true only once the whole order is filled.
					_proxy.OnExecution(ea.OrderId, ea.ExecutionId, ea.Execution.Order.OrderState == OrderState.Filled, ea.Price, ea.Quantity);
					ReportPosition();
				}
			}
			catch(Exception ex)
			{
				Print(string.Format("DallaNixIndicator.OnExecution({0}): Unable to open WCF communication channel.", Instrument.FullName));
			}
		}
		
		private void OnOrderStatus(object sender, OrderStatusEventArgs ea)
		{
			if (_proxy == null)
				return;

			try
			{
				if (ea.Order.Instrument.FullName == Instrument.FullName)
				{
					ReportOrder(ea.Order, ea.OrderState);
					ReportPosition();
				}
			}
			catch(Exception ex)
			{
				Print(string.Format("DallaNixIndicator.OnOrderStatus({0}): Unable to open WCF communication channel.", Instrument.FullName));
			}
		}

		private void OnPosition(object sender, PositionUpdateEventArgs ea)
		{
			if (_proxy == null)
				return;

			try
			{
				if (ea.Instrument.FullName == Instrument.FullName)
				{
					ReportPosition(ea.Position);
				}
			}
			catch(Exception ex)
			{
				Print(string.Format("DallaNixIndicator.OnPosition({0}): Unable to open WCF communication channel.", Instrument.FullName));
			}
		}
		
		/// <summary>
		/// The sign of size gives the side and NaN marks an absent price. For example, limit
		/// 100.25, stop NaN and size -2 submit a Sell Limit for 2.
		/// </summary>
		private void OnSendOrder(double limitPrice, double stopPrice, int size, string duration)
		{
			if (_account == null)
				return;

			OrderAction action = size > 0 ? OrderAction.Buy : OrderAction.Sell;
			OrderType type = double.IsNaN(stopPrice) ? (double.IsNaN(limitPrice) ? OrderType.Market : OrderType.Limit) : (double.IsNaN(limitPrice) ? OrderType.Stop : OrderType.StopLimit);
			TimeInForce tif = getDuration(duration);
			_account.CreateOrder(Instrument, action, type, tif, Math.Abs(size), limitPrice, stopPrice, string.Empty, string.Empty).Submit();
		}
		
		/// <summary>
		/// Any text other than GTC or IOC, including null, falls back to a Day order.
		/// </summary>
		private static TimeInForce getDuration(string duration)
		{
			switch(duration)
			{
				case "GTC":
					return TimeInForce.Gtc;
				case "IOC":
					return TimeInForce.Ioc;
			}
			return TimeInForce.Day;
		}

		void OnModifyOrderPrice(string orderId, double newPrice)
		{
			if (_account == null)
				return;

			Order order = _account.Orders.FindByOrderId(orderId);
			if (order == null || order.Instrument.FullName != Instrument.FullName)
				return;

			switch (order.OrderType)
			{
				case OrderType.Limit:
					order.LimitPrice = newPrice;
					break;
				case OrderType.Stop:
					order.StopPrice = newPrice;
					break;
				case OrderType.StopLimit:
					// Moving a stop-limit keeps the gap between its two prices. With stop 101,
					// limit 100.5 and newPrice 102, the gap is 0.5 and the limit becomes 101.5.
					double priceDiff = order.StopPrice - order.LimitPrice;
					order.StopPrice = newPrice;
					order.LimitPrice = newPrice - priceDiff;
					break;
				case OrderType.Market:
				// Market and unknown order types return before Change, so nothing is sent.
				default:
					return;
			}
			
			order.Change();
		}
		
		void OnModifyOrderSize(string orderId, int newSize)
		{
			if (_account == null)
				return;

			Order order = _account.Orders.FindByOrderId(orderId);
			if (order == null || order.Instrument.FullName != Instrument.FullName)
				return;
			
			// newSize counts the contracts still open. With quantity 5, filled 2 and newSize 4,
			// the total becomes 6.
			order.Quantity = newSize + order.Filled;
			order.Change();
		}
		
		void OnCancelOrder(string orderId)
		{
			if (_account == null)
				return;

			Order order = _account.Orders.FindByOrderId(orderId);
			if (order == null || order.Instrument.FullName != Instrument.FullName)
				return;

			order.Cancel();
		}

		void OnCancellAll()
		{
			if (_account == null)
				return;

			foreach (Order order in _account.Orders)
			{
				if (order.Instrument.FullName != Instrument.FullName)
					continue;
				
				// Only orders in Working, PartFilled or Accepted state are cancelled; filled or
				// already cancelled orders are left alone.
				if (order.OrderState == OrderState.Working || order.OrderState == OrderState.PartFilled || order.OrderState == OrderState.Accepted)
					order.Cancel();
			}
		}

		void OnClosePositions()
		{
			if (_account == null)
				return;

			// Open orders are cancelled first, so none can reopen exposure once the position is
			// closed.
			OnCancellAll();

			foreach (Position position in _account.Positions)
			{
				if (position.Instrument.FullName != Instrument.FullName)
					continue;
				
				position.Close();
				break;	// only 1 position per account per instrument possible
			}
		}
		
		private void SelectAccount()
		{
			try
			{
				// The account names are handed to the proxy, and its answer is used as the key
				// into Globals.Accounts.
				string[] accounts = Globals.Accounts.OfType<Account>().Select(account => account.Name).ToArray();
				_account = Globals.Accounts[_proxy.SelectAccount(accounts)];
				if (_account != null)
				{
					_account.Execution		+= OnExecution;
					_account.OrderStatus	+= OnOrderStatus;
					_account.PositionUpdate += OnPosition;
					
					ReportPosition();
					
					foreach (Order order in _account.Orders)
					{
						if (order.Instrument.FullName != Instrument.FullName)
							continue;
						
						// Orders already live when the account is chosen are reported with state
						// PendingSubmit instead of their actual state.
						if (order.OrderState == OrderState.Working || order.OrderState == OrderState.PartFilled)
							ReportOrder(order, OrderState.PendingSubmit);
					}
				}
			}
			catch (Exception ex)
			{
				Print(string.Format("DallaNixIndicator.SelectAccont({0}): Exception occurred: {1}", Instrument.FullName, ex.ToString()));
			}
		}
		
		private void ReportOrder(Order order, OrderState orderState)
		{
			double price = 0.0;
			// Market orders report LimitPrice, stop types report StopPrice, and Accepted stop
			// orders are reported as Working.
			switch (order.OrderType)
			{
				case OrderType.Market:
					price = order.LimitPrice;
					break;
				case OrderType.Limit:
					price = order.LimitPrice;
					break;
				case OrderType.Stop:
				case OrderType.StopLimit:
					price = order.StopPrice;
					orderState = orderState == OrderState.Accepted ? OrderState.Working : orderState;
					break;
			}
				
			// The size sent is the quantity still unfilled, not the original order size.
			_proxy.OnOrderStatus((int)orderState, order.OrderId, order.Long, price, order.Quantity - order.Filled);
		}

		/// <summary>
		/// Reports the first position for this instrument, or null when the account holds none.
		/// </summary>
		private void ReportPosition()
		{
			if (_account == null)
				return;

			foreach (Position position in _account.Positions)
			{
				if (position.Instrument.FullName != Instrument.FullName)
					continue;
				
				ReportPosition(position);
				return;
			}
			
			ReportPosition(null);
		}
		
		/// <summary>
		/// Totals pending size per side from Working and PartFilled orders. It also builds a cash
		/// figure from Filled orders: buys subtract and sells add filled times average price. For
		/// example, buying 1 at 100 and selling 1 at 101 with point value 50 gives 50.
		/// </summary>
		private void ReportPosition(Position position)
		{
			try {
			int longPending		= 0;
			int shortPending	= 0;
			int filledVolume	= 0;
			double fillPricePL	= 0;
			foreach (Order order in _account.Orders)
			{
				if (order.Instrument.FullName != Instrument.FullName)
					continue;

				switch (order.OrderState)
				{
					case OrderState.Working:
					case OrderState.PartFilled:
						if (order.Long)
							longPending += order.Quantity - order.Filled;
						else
							shortPending += order.Quantity - order.Filled;
						break;
					case OrderState.Filled:
						if (order.Long)
							fillPricePL -= order.Filled * order.AvgFillPrice;
						else
							fillPricePL += order.Filled * order.AvgFillPrice;
						filledVolume += order.Filled;
						break;
					default:
						continue;
				}
			}

			fillPricePL *= Instrument.MasterInstrument.PointValue;
			// Rounds to cents using banker's rounding, so a value exactly halfway goes to the even
			// digit.
			fillPricePL = Math.Round(fillPricePL, 2, MidpointRounding.ToEven);

			// Adds the open position's profit at the last close. A long position is sent as a
			// negative quantity and a short as a positive one; with no position or no bars, the
			// quantity is 0 and the price text is empty.
			if (position != null && Close.Count > 0)
				_proxy.OnPosition(fillPricePL + position.GetProfitLoss(Close[0], PerformanceUnit.Currency), (position.MarketPosition == MarketPosition.Long) ? -position.Quantity : position.Quantity, longPending, shortPending, filledVolume, Instrument.MasterInstrument.FormatPrice(position.AvgPrice));
			else
				_proxy.OnPosition(fillPricePL, 0, longPending, shortPending, filledVolume, string.Empty);
			} catch (Exception ex) { Print(string.Format("DallaNixIndicator.ReportPosition({0}): Exception occurred: {1}", Instrument.FullName, ex.ToString())); }
		}

		/// <summary>
		/// Runs the same teardown as OnTermination before the base class releases its resources.
		/// </summary>
		public override void Dispose()
		{
			OnTermination();
			base.Dispose();
		}

		private readonly Guid _id = Guid.NewGuid();
		/// <summary>
		/// Null means disconnected, and every event path checks this before calling the proxy.
		/// </summary>
		private DallaNixProxy _proxy;
		private Account _account;
		/// <summary>
		/// Reset by OnTermination, so after a restart forwarding again waits for the next bar
		/// update.
		/// </summary>
		bool _initialDataReported;
	}
}
