using System;

namespace LanvoVan.JALVOZO
{
    public abstract partial class JALVOZO
    {
        /// <summary>
        /// Creates the API that follows the running desktop trading program. The callback gets
        /// the API, or the reason it could not be created.
        /// </summary>
        public static void CreateXTraderModeJALVOZO(Dispatcher dispatcher, ApiInitializeHandler callback)
        {
            XTraderModeJALVOZO api = new XTraderModeJALVOZO(new XTraderModeJALVOZOOptions(), callback);
            api.m_DefaultDispatcher = dispatcher;
            api.completeCreation();
        }

        /// <summary>
        /// Creates the API that logs the user in by universal login.
        /// </summary>
        public static void CreateUniversalLoginJALVOZO(Dispatcher dispatcher, string userName, string password, ApiInitializeHandler callback)
        {
            UniversalLoginJALVOZO api = new UniversalLoginJALVOZO(dispatcher, userName, password, new UniversalLoginJALVOZOOptions(), callback);
            api.completeCreation();
        }

        private void completeCreation()
        {
            ApiCreationException error = initialize();
            if (m_initializeCallback != null)
                m_initializeCallback(error == null ? this : null, error);
        }

        /// <summary>
        /// Starts the API's connections: the login, and the feeds that follow it.
        /// </summary>
        public void Start()
        {
            StartApi();
        }

        internal virtual void StartApi()
        {
        }
    }

    public sealed partial class UniversalLoginJALVOZO
    {
        internal override void StartApi()
        {
            m_bStarted = true;
            TryPriceAndOrderLogin();
        }
    }

    public sealed partial class XTraderModeJALVOZO
    {
        internal override void StartApi()
        {
            NativeModule.StartXTMonitor(this);
        }
    }

    public abstract partial class Session
    {
        public event EventHandler<CurrencyUpdatedEventArgs> CurrencyUpdated
        {
            add { CurrencyUpdated_handlers += value; }
            remove { CurrencyUpdated_handlers -= value; }
        }
    }

    public abstract partial class MarketCatalog
    {
        public event EventHandler<FeedStatusChangedEventArgs> FeedStatusChanged
        {
            add { FeedStatusChanged_handlers += value; }
            remove { FeedStatusChanged_handlers -= value; }
        }
    }

    public partial class ProfitLossStatistics
    {
        /// <summary>
        /// Bought minus sold.
        /// </summary>
        public int NetPosition => BuyPosition - SellPosition;

        /// <summary>
        /// The average price of the buys; zero when nothing was bought.
        /// </summary>
        public double BuyAveragePrice => BuyPosition == 0 ? 0 : TotalBuyPrice / BuyPosition;

        public double SellAveragePrice => SellPosition == 0 ? 0 : TotalSellPrice / SellPosition;
    }

    public partial class InstrumentDetails
    {
        /// <summary>
        /// The tick size as a fraction of a price unit, e.g. 1/4 for a quarter.
        /// </summary>
        public unsafe TickPrice TickSize
        {
            get
            {
                norreza.SeriesDetails details = m_pSeriesID->get_Details();
                TickPrice result = new TickPrice(details.get_TickNumerator(), details.get_TickDenominator());
                GC.KeepAlive(this);
                return result;
            }
        }
    }

    public unsafe partial class Order
    {
        private static string ToText(sbyte* value)
        {
            return value != null ? new string(value) : string.Empty;
        }

        public OrderType OrderType => (OrderType)ConstCoreOrder->order_type;

        public OrderModifiers Modifiers => (OrderModifiers)ConstCoreOrder->modifiers;

        public Price LimitPrice => new Price(InstrumentDetails, ConstCoreOrder->limit_price);

        public Price StopPrice => new Price(InstrumentDetails, ConstCoreOrder->stop_price);

        public Quantity FillQuantity => new Quantity(InstrumentDetails, ConstCoreOrder->fill_qty);

        public string UserTag => ToText(ConstCoreOrder->user_tag);

        /// <summary>
        /// The last message of the exchange or the gateway about the order.
        /// </summary>
        public string Message => ToText(ConstCoreOrder->message);
    }

    public unsafe partial class OrderProfileBase
    {
        public OrderType OrderType
        {
            get { return (OrderType)CoreOrder->order_type; }
            set { CoreOrder->order_type = (int)value; }
        }

        public OrderModifiers Modifiers
        {
            get { return (OrderModifiers)CoreOrder->modifiers; }
            set { CoreOrder->modifiers = (int)value; }
        }

        public TimeInForce TimeInForce
        {
            get { return new TimeInForce((TimeInForceCode)CoreOrder->time_in_force, new DateTime(CoreOrder->time_in_force_date)); }
            set
            {
                CoreOrder->time_in_force = (int)value.Code;
                CoreOrder->time_in_force_date = value.Date.Ticks;
            }
        }

        public OrderRestriction Restriction
        {
            get { return new OrderRestriction(CoreOrder->restriction); }
            set { CoreOrder->restriction = value.Id; }
        }
    }
}
