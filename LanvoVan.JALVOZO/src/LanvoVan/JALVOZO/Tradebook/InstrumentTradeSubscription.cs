/*
 * Narrows a trade subscription to one instrument: orders and fills pass only when their instrument
 * key equals the instrument's key. The bulk Modify and Move methods walk every order in the trade
 * book and check that each belongs to this instrument and session. They turn each order into an
 * order profile and send the whole list in one Session.SendOrder call. A mismatch throws
 * InvalidOperationException before anything is sent.
 */
namespace LanvoVan.JALVOZO.Tradebook
{
    using System;
    using System.Collections.Generic;

    using LanvoVan.JALVOZO;

    public class InstrumentTradeSubscription : TradeSubscription
    {
        protected Instrument m_instrument;

        /// <summary>
        /// Passes false for P&amp;L calculation, own-orders-only and trade tracking, and true for
        /// position reserve, following the parameter order of the second constructor.
        /// </summary>
        public InstrumentTradeSubscription(Session session, Dispatcher dispatcher, Instrument instrument)
            : base(session, dispatcher, false, false, false, true)
        {
            m_instrument = instrument;
            Initialize();
        }
        
        public InstrumentTradeSubscription(Session session, Dispatcher dispatcher, Instrument instrument, bool enablePNLCalculation, bool ownOrdersOnly, bool enableTrackTrades, bool includePositionReserve)
            : base(session, dispatcher, enablePNLCalculation, ownOrdersOnly, enableTrackTrades, includePositionReserve)
        {
            m_instrument = instrument;
            Initialize();
        }

        private void Initialize()
        {
            // The check compares the exact runtime type name, so subclasses skip it and may take
            // autospreader instruments. A plain InstrumentTradeSubscription throws
            // ArgumentException for one.
            if (this.GetType().Name == "InstrumentTradeSubscription")
            {
                // Disallow Autospreaders
                if (m_instrument.Key.IsAutospreader)
                {
                    throw new ArgumentException("Invalid instrument argument. Please use ASInstrumentTradeSubscription class for an Autospreader Instrument");
                }
            }
            // LogId combines the session, the instrument name and the hash code, so two
            // subscriptions on the same instrument log under different ids.
            LogId = string.Format("[{0} ITSub {1} h{2}]", Session, m_instrument.Name, GetHashCode());
        }

        /// <summary>
        /// Accepts any non-null filter except a TradeSubscriptionInstrumentFilter.
        /// </summary>
        private bool ValidFilter(TradeSubscriptionFilter filter)
        {
            if (filter == null)
            {
                return false;
            }
            else if (filter is TradeSubscriptionInstrumentFilter)
            {
                return false;
            }
            return true;
        }

        internal override bool PassFilterInternal(Order order)
        {
            // Order and fill matching compare keys with ==, so the result follows whatever
            // equality the key type defines.
            return m_instrument.Key == order.InstrumentKey;
        }

        internal override bool PassFilterInternal(Fill fill)
        {
            return m_instrument.Key == fill.InstrumentKey;
        }

        // this modifies all orders
        public bool ModifyPrice(Price price)
        {
            // Modifies every order the trade book holds, each to the same price.
            return ModifyPrice(m_tradeBook.Orders.Values, price);
        }

        // this modifies all orders specified. if any of these orders has another instrument or session, an exception is thrown.
        private bool ModifyPrice(IEnumerable<Order> orders, Price price)
        {
            List<OrderProfileBase> orderProfiles = new List<OrderProfileBase>();

            foreach (Order order in orders)
            {
                if (order.InstrumentKey != m_instrument.Key)
                {
                    throw new InvalidOperationException("The Instrument for all of the orders needs to be the same.");
                }
                if (Session != order.Session)
                {
                    throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
                }

                // Profiles are collected first and sent together only after the loop. If the third
                // order fails a check, the first two are never sent.
                OrderProfileBase orderProfile = order.PrepareModifyPrice(price);
                orderProfiles.Add(orderProfile);
            }
            
            return Session.SendOrder(orderProfiles);
        }

        // this modifies all orders
        public bool ModifyQuantity(Quantity quantity)
        {
            return ModifyQuantity(m_tradeBook.Orders.Values, quantity);
        }

        // this modifies all orders specified. if any of these orders has another instrument or session, an exception is thrown.
        private bool ModifyQuantity(IEnumerable<Order> orders, Quantity quantity)
        {
            List<OrderProfileBase> orderProfiles = new List<OrderProfileBase>();

            foreach (Order order in orders)
            {
                if (order.InstrumentKey != m_instrument.Key)
                {
                    throw new InvalidOperationException("The Instrument for all of the orders needs to be the same.");
                }
                if (Session != order.Session)
                {
                    throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
                }

                // The quantity is rebuilt for each order with Quantity.FromInt, so the same
                // integer count is bound to that order rather than reusing the caller's Quantity
                // object.
                OrderProfileBase orderProfile = order.PrepareModifyQuantity(Quantity.FromInt(order, quantity.ToInt()));
                orderProfiles.Add(orderProfile);
            }

            return Session.SendOrder(orderProfiles);
        }

        // this modifies all orders
        public bool ModifyPriceAndQuantity(Price price, Quantity quantity)
        {
            return ModifyPriceAndQuantity(m_tradeBook.Orders.Values, price, quantity);
        }

        // this modifies all orders specified. if any of these orders has another instrument or session, an exception is thrown.
        private bool ModifyPriceAndQuantity(IEnumerable<Order> orders, Price price, Quantity quantity)
        {
            List<OrderProfileBase> orderProfiles = new List<OrderProfileBase>();

            foreach (Order order in orders)
            {
                if (order.InstrumentKey != m_instrument.Key)
                {
                    throw new InvalidOperationException("The Instrument for all of the orders needs to be the same.");
                }
                if (Session != order.Session)
                {
                    throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
                }

                // The price is passed as given, while the quantity is rebuilt for each order as in
                // ModifyQuantity.
                OrderProfileBase orderProfile = order.PrepareModifyPriceAndQuantity(price, Quantity.FromInt(order, quantity.ToInt()));
                orderProfiles.Add(orderProfile);
            }
            
            return Session.SendOrder(orderProfiles);
        }

        // this moves all orders
        public bool Move(int tickOffset)
        {
            return Move(m_tradeBook.Orders.Values, tickOffset);
        }

        // this moves all orders specified. if any of these orders has another instrument or session, an exception is thrown.
        private bool Move(IEnumerable<Order> orders, int tickOffset)
        {
            List<OrderProfileBase> orderProfiles = new List<OrderProfileBase>();

            foreach (Order order in orders)
            {
                if (order.InstrumentKey != m_instrument.Key)
                {
                    throw new InvalidOperationException("The Instrument for all of the orders needs to be the same.");
                }
                if (Session != order.Session)
                {
                    throw new InvalidOperationException("The Session for all of the orders needs to be the same.");
                }

                // Each order gets a profile with the same tick offset.
                OrderProfileBase orderProfile = order.PrepareMove(tickOffset);
                orderProfiles.Add(orderProfile);
            }
            
            return Session.SendOrder(orderProfiles);
        }

        /// <summary>
        /// All four support queries return true.
        /// </summary>
        internal override bool SupportAsPrimary()
        {
            return true;
        }

        internal override bool SupportAsNative()
        {
            return true;
        }

        internal override bool SupportAsQtyTimePrice()
        {
            return true;
        }

        internal override bool SupportAsTicks()
        {
            return true;
        }

        /// <summary>
        /// Every fill that reaches this override counts toward profit and loss; no further check is
        /// made here.
        /// </summary>
        internal override bool AddFillToProfitLossCalculation(Fill fill)
        {
            return true;
        }

        public Instrument Instrument
        {
            get
            {
                return m_instrument;
            }
        }
    }
}
