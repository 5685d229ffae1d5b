// Stands in for the native core of LanvoVan.JALVOZO on the simulated market (stubs/SimMarket), written for this project; only what the
// Tt provider's path calls: the names table (the markets are SimMarket's exchanges, ids from 1 in file order, one gateway each; the
// product types), the universal login and its price servers' status, the core's event queues, contract lookup with series details,
// prices in whole ticks, and the price server (inside market, depth, time and sales) fed by SimMarket. The order server is not here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using LanvoVan.JALVOZO;

internal static unsafe partial class NativeModule
{
	private static readonly object s_lock = new object();
	private static SimMarket.Market s_market;
	private static readonly Dictionary<string, IntPtr> s_strings = new Dictionary<string, IntPtr>();

	// The core's product type names, by the ids of ProductType.
	private static readonly KeyValuePair<int, string>[] s_productTypes =
	{
		new KeyValuePair<int, string>(2, "FUT"), new KeyValuePair<int, string>(3, "SPREAD"), new KeyValuePair<int, string>(4, "OPT"),
		new KeyValuePair<int, string>(5, "STRATEGY"), new KeyValuePair<int, string>(6, "STK"), new KeyValuePair<int, string>(7, "BOND"),
		new KeyValuePair<int, string>(18, "FOREX"),
	};

	internal static SimMarket.Market Market
	{
		get
		{
			lock (s_lock)
				return s_market ?? (s_market = SimMarket.Market.Open());
		}
	}

	/// <summary>The market names (exchanges), id = index + 1.</summary>
	private static IList<string> MarketNames
	{
		get { return Market.Instruments.Select(i => i.Exchange).Distinct(StringComparer.OrdinalIgnoreCase).ToList(); }
	}

	/// <summary>A native string that lives as long as the process, one per text.</summary>
	internal static sbyte* Native(string text)
	{
		if (text == null)
			return null;
		lock (s_strings)
		{
			IntPtr p;
			if (!s_strings.TryGetValue(text, out p))
				s_strings[text] = p = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(text);
			return (sbyte*)p;
		}
	}

	// Names table: kind 0 markets, 1 product types, 2 order restrictions (none are named here).
	internal static int GetEnumeratedCount(int kind)
	{
		return kind == 0 ? MarketNames.Count : kind == 1 ? s_productTypes.Length : 0;
	}

	internal static int GetEnumeratedId(int kind, int index)
	{
		return kind == 0 ? index + 1 : s_productTypes[index].Key;
	}

	internal static sbyte* GetEnumeratedName(int kind, int id)
	{
		if (kind == 0)
		{
			IList<string> names = MarketNames;
			return id >= 1 && id <= names.Count ? Native(names[id - 1]) : null;
		}
		if (kind == 1)
			return Native(s_productTypes.Where(t => t.Key == id).Select(t => t.Value).FirstOrDefault());
		return null;
	}

	internal static int GetGatewayMarketId(int gatewayId)
	{
		return gatewayId;
	}

	/// <summary>
	/// Logs the user in and connects the price server of every market: the login status comes
	/// first, then each price server reports itself up on a connection the core made for the user.
	/// </summary>
	internal static void LoginPriceAndOrderServers(UniversalLoginJALVOZO api, string userName, string password)
	{
		bool ok = !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password);
		int markets = MarketNames.Count;
		api.OnCoreLoginStatus(ok ? AuthenticationResultCode.Success : AuthenticationResultCode.InvalidUsernameOrPassword,
			ok ? "Logged in to the simulated market" : "Invalid user name or password", ok);
		if (!ok)
			return;
		api.DefaultDispatcher.BeginInvoke(new Action(() =>
		{
			api.Session.MarketCatalog.Start();
			GatewayStatusTracker tracker = api.GatewayStatusTracker;
			for (int id = 1; id <= markets; id++)
			{
				var status = new GatewayStatusTracker.ServerStatus { ConnectionKey = new InternalFeedConnectionKey(id, 0, 0, string.Empty, "001", "AUTO", GatewayFeed.Undefined, 0, 0), IsUp = true };
				tracker.raise_StatusChanged(tracker, new GatewayStatusTracker.StatusChangedEventArgs(status));
			}
		}));
	}
}

// Event queues: a worker queue runs its events in order on its own thread, the UI queue on the message loop of the thread that made it.
internal sealed unsafe class CoreQueue
{
	private readonly System.Collections.Concurrent.BlockingCollection<Action> m_events = new System.Collections.Concurrent.BlockingCollection<Action>();
	private readonly System.Windows.Forms.Control m_window;
	private readonly System.Threading.Thread m_thread;

	private CoreQueue(System.Windows.Forms.Control window)
	{
		m_window = window;
		m_thread = System.Threading.Thread.CurrentThread;
		if (window == null)
		{
			m_thread = new System.Threading.Thread(() => { foreach (Action e in m_events.GetConsumingEnumerable()) e(); }) { IsBackground = true, Name = "core queue" };
			m_thread.Start();
		}
	}

	internal static NativeContracts.EventQueue* Create(System.Windows.Forms.Control window)
	{
		return (NativeContracts.EventQueue*)GCHandle.ToIntPtr(GCHandle.Alloc(new CoreQueue(window)));
	}

	internal static CoreQueue Of(NativeContracts.EventQueue* queue)
	{
		return queue == null ? null : (CoreQueue)GCHandle.FromIntPtr((IntPtr)queue).Target;
	}

	internal bool IsCurrentThread
	{
		get { return m_thread == System.Threading.Thread.CurrentThread; }
	}

	/// <summary>A destroyed worker queue ends its thread after the event it runs and takes no more.</summary>
	internal void Stop()
	{
		if (m_window == null)
			m_events.CompleteAdding();
	}

	/// <summary>Queues the runnable (a destroyed queue runs it at once); its exception goes to the API's unhandled-exception handlers.</summary>
	internal void Post(RunnableWrapper* wrapper, System.Threading.ManualResetEvent done)
	{
		IntPtr runnable = (IntPtr)wrapper;
		Action run = () =>
		{
			try
			{
				ManagedRunnable.RunWrapper((RunnableWrapper*)runnable);
			}
			catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
			{
				JALVOZO.ShouldRethrowException(null, ex);
			}
			finally
			{
				if (done != null)
					done.Set();
			}
		};
		if (m_window != null)
			m_window.BeginInvoke(run);
		else if (!m_events.IsAddingCompleted)
			m_events.Add(run);
		else
			run();
	}
}

internal static unsafe partial class NativeModule
{
	private static NativeContracts.EventQueue* s_contractFinderQueue;

	internal static NativeContracts.EventQueue* CreateUIEventQueue()
	{
		// a hidden window of the calling thread receives the queue's events
		var window = new System.Windows.Forms.Control();
		window.CreateControl();
		return CoreQueue.Create(window);
	}

	internal static NativeContracts.EventQueue* CreateEventQueue()
	{
		return CoreQueue.Create(null);
	}

	internal static NativeContracts.EventQueue* GetContractFinderEventQueue(void* threadsManager)
	{
		lock (s_lock)
			return s_contractFinderQueue != null ? s_contractFinderQueue : (s_contractFinderQueue = CreateEventQueue());
	}

	internal static bool InitializeContractFinder()
	{
		return true;
	}

	internal static void PostRunnable(NativeContracts.EventQueue* queue, RunnableWrapper* wrapper, int delay, bool p3)
	{
		CoreQueue q = CoreQueue.Of(queue);
		if (q != null)
			q.Post(wrapper, null);
	}
}

namespace NativeContracts
{
	internal unsafe partial struct EventQueue
	{
		internal static bool isCurrentThread(EventQueue* queue)
		{
			CoreQueue q = CoreQueue.Of(queue);
			return q != null && q.IsCurrentThread;
		}

		/// <summary>Runs the runnable on the queue and waits for it: the callers read its result next.</summary>
		internal static void addEvent(EventQueue* queue, RunnableWrapper* wrapper, int delay, bool p3)
		{
			CoreQueue q = CoreQueue.Of(queue);
			if (q == null)
				return;
			if (q.IsCurrentThread)
			{
				ManagedRunnable.RunWrapper(wrapper);
				return;
			}
			using (var done = new System.Threading.ManualResetEvent(false))
			{
				q.Post(wrapper, done);
				done.WaitOne();
			}
		}

		internal static void destroy(EventQueue* queue)
		{
			CoreQueue q = CoreQueue.Of(queue);
			if (q != null)
				q.Stop();
		}
	}
}

internal partial class Module1
{
	internal static unsafe ManagedRunnable GetGcRootTarget(agz* handle)
	{
		return (ManagedRunnable)GCHandle.FromIntPtr((IntPtr)(*(long*)handle)).Target;
	}

	internal static unsafe void FreeManagedRunnableHandle(msclr.InteropHandle* handle)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)handle)).Free();
	}
}

internal static unsafe partial class NativeMethods
{
	internal static sbyte* GetGatewayName(int gatewayId)
	{
		return NativeModule.GetEnumeratedName(0, gatewayId);
	}
}

namespace LanvoVan.JALVOZO
{
	public sealed partial class UniversalLoginJALVOZO
	{
		/// <summary>The core's answer to the login.</summary>
		internal void OnCoreLoginStatus(AuthenticationResultCode code, string message, bool isSuccess)
		{
			CheckLoginStatus(code, message, isSuccess);
		}
	}
}

// Contracts and series: a contract and a series id are blocks that hold the index of their SimMarket instrument.
namespace NativeContracts
{
	internal unsafe partial struct Contract
	{
		internal int m_instrument;

		/// <summary>The contract's own series id: both blocks start with the instrument.</summary>
		internal norreza.SeriesID* getKey()
		{
			fixed (Contract* self = &this)
				return (norreza.SeriesID*)self;
		}
	}
}

namespace norreza
{
	internal unsafe partial struct SeriesID
	{
		internal int m_instrument;

		internal SeriesDetails get_Details()
		{
			return new SeriesDetails { m_instrument = m_instrument };
		}
	}

	/// <summary>The series details the core reads from its instrument.</summary>
	internal unsafe partial struct SeriesDetails
	{
		internal int m_instrument;

		private SimMarket.Instrument Instrument { get { return NativeModule.Market.Instruments[m_instrument]; } }

		internal bool get_IsTradedInFlow() { return false; }
		internal int get_DeliveryUnit() { return 1; }
		internal int get_LotSize() { return 1; }
		internal double get_TickValue() { return Instrument.TickSize * Instrument.PointValue; }
		internal int get_SmallestTickIncrement() { return 1; }
		internal bool get_AllTicksTradable() { return true; }
		internal int get_ActualTickSize() { return 1; }
		internal int get_MarketId() { return NativeModule.MarketId(Instrument.Exchange); }
		internal int get_ProductTypeId() { return NativeModule.ProductTypeId(Instrument.Type); }
		internal sbyte* get_ProductName() { return NativeModule.Native(Instrument.Symbol); }
		internal sbyte* get_SeriesKey() { return NativeModule.Native(Instrument.Symbol); }
		internal sbyte* get_Name() { return NativeModule.Native(Instrument.Symbol); }
		internal string get_GatewayId() { return Instrument.Exchange; }
		internal sbyte* get_CurrencyCode() { return NativeModule.Native(Instrument.Currency); }
		internal bool get_HasInvertedMarket() { return false; }
		internal int get_StrikePriceDecimals() { return 0; }
		internal int get_StrikePricePrecision() { return 0; }
		internal int get_TickNumerator() { return (int)Math.Round(Instrument.TickSize * get_TickDenominator()); }

		/// <summary>The smallest denominator that makes the tick size whole, e.g. 4 for 0.25.</summary>
		internal int get_TickDenominator()
		{
			int denominator = 1;
			while (denominator < 100000000 && Math.Abs(Instrument.TickSize * denominator - Math.Round(Instrument.TickSize * denominator)) > 1e-9)
				denominator++;
			return denominator;
		}
	}
}

internal static unsafe partial class NativeModule
{
	internal static int MarketId(string exchange)
	{
		return MarketNames.IndexOf(exchange) + 1;
	}

	internal static int ProductTypeId(string type)
	{
		return s_productTypes.Where(t => t.Value == type).Select(t => t.Key).FirstOrDefault();
	}

	internal static int GetGatewayId(string gatewayName)
	{
		return MarketId(gatewayName);
	}

	private static T* Block<T>(int instrument) where T : unmanaged
	{
		int* block = (int*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(T));
		*block = instrument;
		return (T*)block;
	}

	internal static norreza.SeriesID* CopySeriesID(NativeContracts.Contract* contract)
	{
		return Block<norreza.SeriesID>(contract->m_instrument);
	}

	internal static void DeleteSeriesID(norreza.SeriesID* seriesID)
	{
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)seriesID);
	}

	internal static sbyte* GetContractName(NativeContracts.Contract* contract)
	{
		return Native(Market.Instruments[contract->m_instrument].Symbol);
	}

	internal static sbyte* FormatSeriesName(norreza.SeriesID* seriesID, int format)
	{
		return Native(Market.Instruments[seriesID->m_instrument].Symbol);
	}

	/// <summary>The contract of the market's instrument with this name, or not found.</summary>
	internal static void FindContractByName(FindContract finder, int marketId, int productTypeId, string productName, string contractName)
	{
		IList<SimMarket.Instrument> instruments = Market.Instruments;
		int index = -1;
		for (int i = 0; i < instruments.Count && index < 0; i++)
			if (string.Equals(instruments[i].Symbol, contractName, StringComparison.OrdinalIgnoreCase)
				&& MarketId(instruments[i].Exchange) == marketId && ProductTypeId(instruments[i].Type) == productTypeId)
				index = i;
		if (index < 0)
		{
			finder.OnContractNotFound();
			return;
		}
		int status = 0;
		finder.OnCreateContractObject((NativeContracts.Status*)&status, (NativeContracts.ExchangeContract*)Block<NativeContracts.Contract>(index));
	}

	internal static void FindContractByKey(FindContract finder, int marketId, int productTypeId, string productName, string seriesKey)
	{
		FindContractByName(finder, marketId, productTypeId, productName, seriesKey);
	}
}

// The price server: the fields of each contract (prices in ticks, quantities) with their changed flags, written from SimMarket's
// books, and the trades of each contract; subscribers hear of them on their dispatchers.
internal static unsafe partial class NativeModule
{
	private static readonly Dictionary<long, IntPtr> s_fields = new Dictionary<long, IntPtr>();
	private static readonly Dictionary<int, int[]> s_depth = new Dictionary<int, int[]>();
	private static readonly List<PriceSubscription> s_priceSubscribers = new List<PriceSubscription>();
	private static readonly List<TimeAndSalesSubscription> s_tradeSubscribers = new List<TimeAndSalesSubscription>();
	private static bool s_feedStarted;

	/// <summary>Starts the feed of the simulated market once; its books and trades come in on its timer.</summary>
	private static void StartPriceFeed()
	{
		lock (s_lock)
		{
			if (s_feedStarted)
				return;
			s_feedStarted = true;
			Market.BookChanged += OnBook;
			Market.Traded += OnTrade;
			Market.Start(250);
		}
	}

	private static int Index(SimMarket.Instrument instrument)
	{
		return Market.Instruments.IndexOf(instrument);
	}

	private static int* Field(int instrument, LanvoVan.JALVOZO.FieldId fieldId, int level)
	{
		long key = ((long)instrument << 40) | ((long)(int)fieldId << 20) | (uint)level;
		IntPtr field;
		if (!s_fields.TryGetValue(key, out field))
		{
			s_fields[key] = field = System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * sizeof(int));
			((int*)field)[0] = LanvoVan.JALVOZO.Field.InvalidValue;
			((int*)field)[1] = 0;
		}
		return (int*)field;
	}

	private static void Write(int instrument, LanvoVan.JALVOZO.FieldId fieldId, int level, int value)
	{
		int* field = Field(instrument, fieldId, level);
		field[1] = field[0] != value ? 1 : 0;
		field[0] = value;
	}

	private static int Ticks(SimMarket.Instrument instrument, double price)
	{
		return (int)Math.Round(price / instrument.TickSize);
	}

	private static void WriteSide(int instrument, SimMarket.Instrument i, SimMarket.Level[] levels, int side,
		LanvoVan.JALVOZO.FieldId best, LanvoVan.JALVOZO.FieldId bestQuantity, LanvoVan.JALVOZO.FieldId price, LanvoVan.JALVOZO.FieldId quantity)
	{
		int invalid = LanvoVan.JALVOZO.Field.InvalidValue;
		Write(instrument, best, 0, levels.Length > 0 ? Ticks(i, levels[0].Price) : invalid);
		Write(instrument, bestQuantity, 0, levels.Length > 0 ? levels[0].Size : invalid);
		int[] depth;
		if (!s_depth.TryGetValue(instrument, out depth))
			s_depth[instrument] = depth = new int[2];
		for (int level = 0; level < Math.Max(levels.Length, depth[side]); level++)
		{
			Write(instrument, price, level, level < levels.Length ? Ticks(i, levels[level].Price) : invalid);
			Write(instrument, quantity, level, level < levels.Length ? levels[level].Size : invalid);
		}
		depth[side] = levels.Length;
	}

	private static void OnBook(SimMarket.Book book)
	{
		int instrument = Index(book.Instrument);
		PriceSubscription[] subscribers;
		lock (s_fields)
		{
			WriteSide(instrument, book.Instrument, book.Bids, 0, LanvoVan.JALVOZO.FieldId.BestBidPrice, LanvoVan.JALVOZO.FieldId.BestBidQuantity,
				LanvoVan.JALVOZO.FieldId.DirectBidPrice, LanvoVan.JALVOZO.FieldId.DirectBidQuantity);
			WriteSide(instrument, book.Instrument, book.Asks, 1, LanvoVan.JALVOZO.FieldId.BestAskPrice, LanvoVan.JALVOZO.FieldId.BestAskQuantity,
				LanvoVan.JALVOZO.FieldId.DirectAskPrice, LanvoVan.JALVOZO.FieldId.DirectAskQuantity);
			subscribers = s_priceSubscribers.Where(p => p.Contract->m_instrument == instrument).ToArray();
		}
		foreach (PriceSubscription subscriber in subscribers)
			subscriber.Dispatcher.BeginInvoke(new Action(subscriber.OnCoreUpdate));
	}

	/// <summary>A trade is taken at the ask or above (Take), at the bid or below (Hit), else its side is unknown.</summary>
	private static void OnTrade(SimMarket.Tick tick)
	{
		SimMarket.Book book = Market.GetBook(tick.Instrument);
		TradeDirection direction = tick.Price >= book.BestAsk ? TradeDirection.Take : tick.Price <= book.BestBid ? TradeDirection.Hit : TradeDirection.Unknown;
		int instrument = Index(tick.Instrument);
		TimeAndSalesSubscription[] subscribers;
		lock (s_fields)
			subscribers = s_tradeSubscribers.Where(t => t.Contract->m_instrument == instrument).ToArray();
		foreach (TimeAndSalesSubscription subscriber in subscribers)
			subscriber.Dispatcher.BeginInvoke(new Action(() => subscriber.OnCoreTrade(Ticks(tick.Instrument, tick.Price), tick.Size, direction, tick.Time)));
	}

	internal static NativeContracts.Contract* GetContract(norreza.SeriesID* seriesID)
	{
		return Block<NativeContracts.Contract>(seriesID->m_instrument);
	}

	internal static NativeContracts.Field* GetContractField(NativeContracts.Contract* contract, int fieldId, int level, int depthType)
	{
		lock (s_fields)
			return (NativeContracts.Field*)Field(contract->m_instrument, (LanvoVan.JALVOZO.FieldId)fieldId, level);
	}

	internal static int GetFieldInt(NativeContracts.Field* field)
	{
		return *(int*)field;
	}

	internal static int GetLargestCurrentDepthLevel(NativeContracts.Contract* contract, int fieldId, int depthType)
	{
		int[] depth;
		lock (s_fields)
			return s_depth.TryGetValue(contract->m_instrument, out depth) ? depth[fieldId == (int)LanvoVan.JALVOZO.FieldId.DirectBidPrice || fieldId == (int)LanvoVan.JALVOZO.FieldId.DirectBidQuantity ? 0 : 1] : 0;
	}

	internal static void SubscribeContract(PriceSubscription subscription, NativeContracts.Contract* contract, XTObserver* observer, int priceData, bool implieds)
	{
		lock (s_fields)
			if (!s_priceSubscribers.Contains(subscription))
				s_priceSubscribers.Add(subscription);
		StartPriceFeed();
	}

	internal static void UnsubscribeContract(PriceSubscription subscription, NativeContracts.Contract* contract, XTObserver* observer)
	{
		lock (s_fields)
			s_priceSubscribers.Remove(subscription);
	}

	internal static XTObserver* SubscribeTimeAndSales(TimeAndSalesSubscription subscription, NativeContracts.Contract* contract)
	{
		lock (s_fields)
			s_tradeSubscribers.Add(subscription);
		StartPriceFeed();
		return (XTObserver*)GCHandle.ToIntPtr(GCHandle.Alloc(subscription));
	}

	internal static void UnsubscribeTimeAndSales(NativeContracts.Contract* contract, XTObserver* observer)
	{
		GCHandle handle = GCHandle.FromIntPtr((IntPtr)observer);
		lock (s_fields)
			s_tradeSubscribers.Remove((TimeAndSalesSubscription)handle.Target);
		handle.Free();
	}
}

internal partial class Module1
{
	/// <summary>Whether the field changed in the last update.</summary>
	internal static unsafe bool bapn(NativeContracts.Field* field)
	{
		return ((int*)field)[1] != 0;
	}
}

// Prices of a series are whole ticks of its tick size.
internal static unsafe partial class NativePriceCalculator
{
	private static double TickSize(norreza.SeriesID* seriesID)
	{
		return NativeModule.Market.Instruments[seriesID->m_instrument].TickSize;
	}

	internal static bool IsValidPrice(norreza.SeriesID* seriesID, int price)
	{
		return price != LanvoVan.JALVOZO.Field.InvalidValue;
	}

	internal static bool IsValidPrice(norreza.SeriesID* seriesID, double price)
	{
		double ticks = price / TickSize(seriesID);
		return Math.Abs(ticks - Math.Round(ticks)) < 1e-6;
	}

	internal static double ConvertPriceIntToDouble(norreza.SeriesID* seriesID, int price, NativeContracts.PriceCalculator.RoundingTypeEnum rounding, int precision, int decimals)
	{
		return Math.Round(price * TickSize(seriesID), 10);
	}

	/// <summary>Rounding 1 is up, 2 down; otherwise to the nearest tick.</summary>
	internal static int ConvertPriceDoubleToInt(norreza.SeriesID* seriesID, double price, NativeContracts.PriceCalculator.RoundingTypeEnum rounding, int precision, int decimals)
	{
		double ticks = Math.Round(price / TickSize(seriesID), 6);
		return (int)((int)rounding == 1 ? Math.Ceiling(ticks) : (int)rounding == 2 ? Math.Floor(ticks) : Math.Round(ticks));
	}

	internal static string ConvertPriceIntToString(norreza.SeriesID* seriesID, int price, NativeContracts.PriceCalculator.RoundingTypeEnum rounding, int precision, int decimals)
	{
		double tick = TickSize(seriesID);
		int places = 0;
		while (places < 8 && Math.Abs(tick * Math.Pow(10, places) - Math.Round(tick * Math.Pow(10, places))) > 1e-9)
			places++;
		return (price * tick).ToString("F" + places, System.Globalization.CultureInfo.InvariantCulture);
	}
}

namespace LanvoVan.JALVOZO
{
	public sealed partial class PriceSubscription
	{
		/// <summary>The core's update of the contract's fields.</summary>
		internal void OnCoreUpdate()
		{
			OnFieldsUpdated(new FieldsUpdatedEventArgs(this, null, UpdateType.Update, DateTime.UtcNow.Ticks));
		}
	}

	public sealed partial class TimeAndSalesSubscription
	{
		internal unsafe NativeContracts.Contract* Contract => m_pContract;

		/// <summary>The core's trade of the contract.</summary>
		internal void OnCoreTrade(int price, int quantity, TradeDirection direction, DateTime time)
		{
			var data = new TimeAndSalesData(m_instrument, false, new Price(m_instrument.InstrumentDetails, price), new Quantity(m_instrument.InstrumentDetails, quantity), direction, time);
			OnUpdate(new TimeAndSalesEventArgs(m_instrument, null, new List<TimeAndSalesData> { data }));
		}
	}
}
