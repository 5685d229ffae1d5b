// Stands in for the native core of LanvoVan.JALVOZO on the simulated market (stubs/SimMarket), written for this project; only what the
// Tt provider's path calls: the names table (the markets are SimMarket's exchanges, ids from 1 in file order, one gateway each; the
// product types), the universal login or, in X_TRADER mode, a running X_TRADER, then the status of the price and order servers, the
// core's event queues, contract lookup with series details, prices in whole ticks, the price server (inside market, depth, time and
// sales) fed by SimMarket, and the order server on SimMarket's orders.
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
	/// Logs the user in, then brings up the price and order servers: the login status comes first.
	/// </summary>
	internal static void LoginPriceAndOrderServers(UniversalLoginJALVOZO api, string userName, string password)
	{
		bool ok = !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password);
		api.OnCoreLoginStatus(ok ? AuthenticationResultCode.Success : AuthenticationResultCode.InvalidUsernameOrPassword,
			ok ? "Logged in to the simulated market" : "Invalid user name or password", ok);
		if (!ok)
			return;
		api.Session.IsUserAllowedToTrade = true;
		StartPriceAndOrderServers(api);
	}

	private static bool s_xtMonitorRunning;

	/// <summary>
	/// X_TRADER mode follows a running X_TRADER, which here is always up on the simulated market: the
	/// monitor reports the connection, then the price and order servers come up as after a login.
	/// </summary>
	internal static void StartXTMonitor(XTraderModeJALVOZO api)
	{
		lock (s_lock)
			s_xtMonitorRunning = true;
		api.OnXTMonitorConnected();
		StartPriceAndOrderServers(api);
	}

	internal static bool IsXTMonitorRunning()
	{
		lock (s_lock)
			return s_xtMonitorRunning;
	}

	internal static void StopXTMonitor()
	{
		lock (s_lock)
			s_xtMonitorRunning = false;
	}

	/// <summary>Each market's price server, then its order server, reports itself up on a connection the core made for the user.</summary>
	private static void StartPriceAndOrderServers(JALVOZO api)
	{
		int markets = MarketNames.Count;
		api.DefaultDispatcher.BeginInvoke(new Action(() =>
		{
			api.Session.MarketCatalog.Start();
			GatewayStatusTracker tracker = api.GatewayStatusTracker;
			for (int id = 1; id <= markets; id++)
			{
				foreach (GatewayFeed feed in new[] { GatewayFeed.Undefined, GatewayFeed.Order })
				{
					var status = new GatewayStatusTracker.ServerStatus { ConnectionKey = new InternalFeedConnectionKey(id, 0, 0, string.Empty, "001", "AUTO", feed, 0, 0), IsUp = true };
					tracker.raise_StatusChanged(tracker, new GatewayStatusTracker.StatusChangedEventArgs(status));
				}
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
	private static readonly Dictionary<int, System.Threading.Timer> s_tasks = new Dictionary<int, System.Threading.Timer>();

	/// <summary>Runs the runnable on the queue after the delay, then at each interval until the task is cancelled.</summary>
	internal static unsafe int ScheduleRecurringTask(NativeContracts.EventQueue* queue, NativeContracts.IRunnable* runnable, uint delay, uint count, uint interval, bool p5)
	{
		ManagedRunnable task = GetManagedRunnable((msclr.InteropHandle*)runnable);
		FreeManagedRunnableHandle((msclr.InteropHandle*)runnable);
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)runnable);
		IntPtr q = (IntPtr)queue;
		lock (s_tasks)
		{
			int id = s_tasks.Count == 0 ? 1 : s_tasks.Keys.Max() + 1;
			s_tasks[id] = new System.Threading.Timer(_ => CoreQueue.Of((NativeContracts.EventQueue*)q).Post(task.CreateWrapper(), null), null, delay, interval);
			return id;
		}
	}

	internal static void CancelScheduledTask(int taskId)
	{
		System.Threading.Timer timer;
		lock (s_tasks)
			if (s_tasks.TryGetValue(taskId, out timer) && s_tasks.Remove(taskId))
				timer.Dispose();
	}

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

	public sealed partial class XTraderModeJALVOZO
	{
		/// <summary>The monitor's answer: X_TRADER is up and the API is connected to it.</summary>
		internal void OnXTMonitorConnected()
		{
			CheckLoginStatus(ConnectionResultCode.Success, "X_TRADER is running on the simulated market", true);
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
		SimMarket.Instrument instrument = Market.Find(contractName);
		int index = instrument != null && MarketId(instrument.Exchange) == marketId && ProductTypeId(instrument.Type) == productTypeId ? Index(instrument) : -1;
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
	internal static unsafe bool FieldHasChanged(NativeContracts.Field* field)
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

	/// <summary>Quantities are whole lots of one.</summary>
	internal static int ConvertQuantityIntToInt(norreza.SeriesID* seriesID, int quantity, int offset, NativeContracts.PriceCalculator.RoundingTypeEnum rounding)
	{
		return quantity + offset;
	}

	internal static string ConvertPriceIntToString(norreza.SeriesID* seriesID, int price, NativeContracts.PriceCalculator.RoundingTypeEnum rounding, int precision, int decimals)
	{
		SimMarket.Instrument instrument = NativeModule.Market.Instruments[seriesID->m_instrument];
		return (price * instrument.TickSize).ToString("F" + instrument.Decimals, System.Globalization.CultureInfo.InvariantCulture);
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

// The order server: a core order is a norreza.Order block (the basic order points at it), a handle or record is a block holding the
// pointer to its order. Orders go to SimMarket under the order's account, else the market's first account (the user's account);
// SimMarket's order events and fills come back to the order subscriptions on their dispatchers.
internal static unsafe partial class NativeModule
{
	private static readonly List<OrdersSubscription> s_orderObservers = new List<OrdersSubscription>();
	private static readonly Dictionary<long, IntPtr> s_lastOrders = new Dictionary<long, IntPtr>();
	private static bool s_orderServerStarted;

	private static norreza.Order* NewOrder(norreza.Order* from)
	{
		var order = (norreza.Order*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(norreza.Order));
		*order = from != null ? *from : default(norreza.Order);
		return order;
	}

	private static void** NewHandle(void* target)
	{
		var handle = (void**)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(void*));
		*handle = target;
		return handle;
	}

	/// <summary>A new order is good for the day.</summary>
	internal static boost.BklHandle* CreateOrderHandle()
	{
		norreza.Order* order = NewOrder(null);
		order->time_in_force = (int)TimeInForceCode.GoodTillDay;
		return (boost.BklHandle*)NewHandle(order);
	}

	/// <summary>A copy of the order; a new identity clears its site order key.</summary>
	internal static boost.BklHandle* CopyOrderHandle(void* order, bool startNewOrderIdentity)
	{
		norreza.Order* copy = NewOrder((norreza.Order*)order);
		if (startNewOrderIdentity)
			copy->site_order_key = null;
		return (boost.BklHandle*)NewHandle(copy);
	}

	internal static boost.OrderRecord* CreateOrderRecord(norreza.Order* order)
	{
		return (boost.OrderRecord*)NewHandle(NewOrder(order));
	}

	internal static void SetOrderSeries(ofh_ns.BasicOrder* order, norreza.SeriesID* seriesID, int gatewayId)
	{
		norreza.Order* o = (norreza.Order*)order;
		o->series_id.m_instrument = seriesID->m_instrument;
		o->gateway_id = gatewayId;
		o->order_action = (int)OrderAction.Add;
	}

	/// <summary>The order feed of the user: its instrument's market, an auto connection.</summary>
	internal static FeedConnectionKey OrderConnectionKey(NativeContracts.Contract* contract)
	{
		return new InternalFeedConnectionKey(MarketId(Market.Instruments[contract->m_instrument].Exchange), 0, 0, string.Empty, "001", "AUTO", GatewayFeed.Order, 0, 0).FeedConnectionKey;
	}

	/// <summary>Adds, changes or deletes the order on SimMarket; its outcome comes back as order events.</summary>
	internal static bool SendOrder(OrderFeedHandling.IOrderFeed* feed, ofh_ns.BasicOrder* order, bool skipRiskManager, bool checkTradability, bool priceCheck, bool checkPriceTradable, sbyte** error)
	{
		StartOrderServer();
		norreza.Order* o = (norreza.Order*)order;
		SimMarket.Instrument instrument = Market.Instruments[o->series_id.m_instrument];
		Func<int, double> price = ticks => ticks == 0 ? double.NaN : Math.Round(ticks * instrument.TickSize, 10);
		long id;
		if ((OrderAction)o->order_action == OrderAction.Add)
		{
			bool stop = ((OrderModifiers)o->modifiers & OrderModifiers.Stop) != 0, limit = (OrderType)o->order_type == OrderType.Limit;
			var kind = stop ? (limit ? SimMarket.OrderKind.StopLimit : SimMarket.OrderKind.Stop) : (limit ? SimMarket.OrderKind.Limit : SimMarket.OrderKind.Market);
			string duration = o->time_in_force == (int)TimeInForceCode.GoodTillCancel ? "GTC" : "DAY";
			string account = o->account != null && Market.Accounts.Contains(new string(o->account)) ? new string(o->account) : Market.Accounts.FirstOrDefault();
			Market.Submit(account, instrument, (BuySell)o->buy_sell == BuySell.Buy, kind, o->order_qty, price(o->limit_price), price(o->stop_price), duration, (IntPtr)NewOrder(o));
			return true;
		}
		if (o->site_order_key == null || !long.TryParse(new string(o->site_order_key), out id))
		{
			*error = Native("Unknown order");
			return false;
		}
		bool done = (OrderAction)o->order_action == OrderAction.Delete ? Market.Cancel(id) : Market.Modify(id, o->order_qty, price(o->limit_price), price(o->stop_price));
		if (!done)
			*error = Native("The order is not working");
		return done;
	}

	private static void StartOrderServer()
	{
		lock (s_lock)
		{
			if (s_orderServerStarted)
				return;
			s_orderServerStarted = true;
			Market.OrderChanged += OnOrderChanged;
			Market.Filled += OnFilled;
		}
		StartPriceFeed();
	}

	/// <summary>The core order of SimMarket's order: the sent order with SimMarket's state.</summary>
	private static norreza.Order* CoreOrder(SimMarket.Order order, int fillQuantity)
	{
		norreza.Order* o = NewOrder((norreza.Order*)(IntPtr)order.Tag);
		o->site_order_key = Native(order.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
		o->account = Native(order.Account);
		o->order_qty = order.Quantity;
		o->fill_qty = fillQuantity;
		o->working_qty = order.IsWorking ? order.Quantity - fillQuantity : 0;
		o->limit_price = double.IsNaN(order.LimitPrice) ? 0 : Ticks(order.Instrument, order.LimitPrice);
		o->stop_price = double.IsNaN(order.StopPrice) ? 0 : Ticks(order.Instrument, order.StopPrice);
		o->message = Native(order.RejectReason);
		return o;
	}

	private static TradeState State(SimMarket.Order order, int fillQuantity)
	{
		return order.Status == SimMarket.OrderStatus.Cancelled ? TradeState.Deleted : order.Status == SimMarket.OrderStatus.Rejected ? TradeState.Dead
			: fillQuantity >= order.Quantity ? TradeState.FullyFilled : fillQuantity > 0 ? TradeState.PartiallyFilled : TradeState.Working;
	}

	private static void ToOrderObservers(Action<OrdersSubscription> report)
	{
		OrdersSubscription[] observers;
		lock (s_orderObservers)
			observers = s_orderObservers.ToArray();
		foreach (OrdersSubscription observer in observers)
			observer.Dispatcher.BeginInvoke(new Action(() => report(observer)));
	}

	/// <summary>A new order is added (or rejected); a change of quantity or price, a cancel, a reject are reported; fills come with OnFilled.</summary>
	private static void OnOrderChanged(SimMarket.Order order)
	{
		IntPtr last;
		lock (s_lastOrders)
			s_lastOrders.TryGetValue(order.Id, out last);
		norreza.Order* old = (norreza.Order*)last;
		int filled = old != null ? old->fill_qty : order.FilledQuantity;
		norreza.Order* now = CoreOrder(order, filled);
		if (old != null && (order.IsWorking || order.Status == SimMarket.OrderStatus.Filled) && now->order_qty == old->order_qty && now->limit_price == old->limit_price && now->stop_price == old->stop_price)
			return;
		lock (s_lastOrders)
			s_lastOrders[order.Id] = (IntPtr)now;
		TradeState state = State(order, filled);
		string message = order.RejectReason ?? string.Empty;
		ToOrderObservers(s =>
		{
			Session session = s.Session;
			Order newOrder = OrderFactory.CreateOrder(session, now, state);
			if (order.Status == SimMarket.OrderStatus.Rejected)
				s.Observer.OrderRejected(newOrder, message, false);
			else if (old == null)
				s.Observer.OrderAdded(newOrder, message, false);
			else if (order.Status == SimMarket.OrderStatus.Cancelled)
				s.Observer.OrderDeleted(newOrder, OrderFactory.CreateOrder(session, old, State(order, old->fill_qty)), message, false);
			else
				s.Observer.OrderUpdated(newOrder, OrderFactory.CreateOrder(session, old, TradeState.Working), message);
		});
	}

	/// <summary>A fill of an order comes with the order; the fill subscriptions hear only of fills without an order, none here.</summary>
	private static void OnFilled(SimMarket.Fill fill)
	{
		IntPtr last;
		lock (s_lastOrders)
			s_lastOrders.TryGetValue(fill.Order.Id, out last);
		norreza.Order* old = (norreza.Order*)last;
		norreza.Order* now = CoreOrder(fill.Order, fill.Order.FilledQuantity);
		lock (s_lastOrders)
			s_lastOrders[fill.Order.Id] = (IntPtr)now;
		var f = (OrderFeedHandling.Fill*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(OrderFeedHandling.Fill));
		*f = default(OrderFeedHandling.Fill);
		f->gateway_id = now->gateway_id;
		f->series_id = now->series_id;
		f->confirmed = true;
		f->series_fill.site_order_key = now->site_order_key;
		f->series_fill.fill_key = Native("F" + fill.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
		f->series_fill.buy_sell = fill.Order.Buy ? BuySell.Buy : BuySell.Sell;
		f->series_fill.account = now->account;
		f->series_fill.transaction_time = fill.Time.Ticks;
		f->series_fill.fill_qty = fill.Quantity;
		f->series_fill.match_price = Ticks(fill.Order.Instrument, fill.Price);
		TradeState state = State(fill.Order, fill.Order.FilledQuantity);
		FillType type = state == TradeState.FullyFilled ? FillType.Full : FillType.Partial;
		ToOrderObservers(s => s.Observer.OrderFilled(OrderFactory.CreateOrder(s.Session, now, state),
			OrderFactory.CreateOrder(s.Session, old, TradeState.Working), new Fill(s.Session, (boost.FillRecord*)NewHandle(f)), type, string.Empty));
	}

	internal static OrderFeedHandling.IOrderFillObserver* AddOrderObserver(OrdersSubscription subscription, OrderFeedHandling.IOrderFeed* feed, bool realFills, bool prioritizeOptimizedEvents)
	{
		StartOrderServer();
		lock (s_orderObservers)
			s_orderObservers.Add(subscription);
		return (OrderFeedHandling.IOrderFillObserver*)GCHandle.ToIntPtr(GCHandle.Alloc(subscription));
	}

	internal static void RemoveOrderObserver(OrderFeedHandling.IOrderFeed* feed, OrderFeedHandling.IOrderFillObserver* observer)
	{
		GCHandle handle = GCHandle.FromIntPtr((IntPtr)observer);
		lock (s_orderObservers)
			s_orderObservers.Remove((OrdersSubscription)handle.Target);
		handle.Free();
	}
}

internal static unsafe partial class boost_ns
{
	internal static norreza.Order* ToCoreOrder(OrderFeedHandling.BasicOrder* order, bool pushAgile)
	{
		return (norreza.Order*)order;
	}
}

namespace ofh_ns
{
	internal unsafe partial struct BasicOrder
	{
		internal norreza.Order* Native(bool pushAgile)
		{
			fixed (BasicOrder* self = &this)
				return (norreza.Order*)self;
		}
	}
}

namespace OrderFeedHandling
{
	internal unsafe partial struct BasicOrder
	{
		internal norreza.Order* Native(bool pushAgile)
		{
			fixed (BasicOrder* self = &this)
				return (norreza.Order*)self;
		}
	}
}

namespace LanvoVan.JALVOZO
{
	internal partial class OrdersSubscription
	{
		internal IOrderSubscriptionObserver Observer => m_ManagedObserver;
	}
}

// The P&L calculator of an instrument: bought and sold lots and their value; open P&L is valued at the direct bid (long) or ask (short),
// else at the last trade. Kinds: 0 total, 1 realized, 2 open; units: 0 quantity times price, 1 and 2 currency, 3 ticks.
namespace OrderFeedHandling
{
	internal unsafe partial struct PLCalculator
	{
		private int m_instrument, m_buy, m_sell, m_fills, m_openMode, m_calculationType;
		private double m_buyValue, m_sellValue;

		internal static PLCalculator* Create(int instrument)
		{
			var calculator = (PLCalculator*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(PLCalculator));
			*calculator = default(PLCalculator);
			calculator->m_instrument = instrument;
			return calculator;
		}

		private SimMarket.Instrument Instrument => NativeModule.Market.Instruments[m_instrument];

		internal void clear() { m_buy = m_sell = m_fills = 0; m_buyValue = m_sellValue = 0; }
		internal int getLots() { return m_buy + m_sell; }
		internal int getOpenProfitLossMode() { return m_openMode; }
		internal int getCalculationType() { return m_calculationType; }
		internal void setOpenProfitLossMode(int mode) { m_openMode = mode; }
		internal void setCalculationType(int type) { m_calculationType = type; }
		internal int getBuyPosition() { return m_buy; }
		internal int getSellPosition() { return m_sell; }
		internal double getTotalBuyPrice() { return m_buyValue; }
		internal double getTotalSellPrice() { return m_sellValue; }
		internal int getFillCount() { return m_fills; }
		internal bool isRecalculationNeeded(InterestedFields fields) { return true; }
		internal void addFill(Fill* fill) { Add(fill, 1); }
		internal void removeFill(Fill* fill) { Add(fill, -1); }

		private void Add(Fill* fill, int sign)
		{
			int quantity = fill->series_fill.fill_qty * sign;
			double value = quantity * fill->series_fill.match_price * Instrument.TickSize;
			if (fill->series_fill.buy_sell == LanvoVan.JALVOZO.BuySell.Buy)
			{
				m_buy += quantity;
				m_buyValue += value;
			}
			else
			{
				m_sell += quantity;
				m_sellValue += value;
			}
			m_fills += sign;
		}

		internal double getProfitLoss(int kind, int unit)
		{
			int net = m_buy - m_sell, matched = Math.Min(m_buy, m_sell);
			double buyAverage = m_buy == 0 ? 0 : m_buyValue / m_buy, sellAverage = m_sell == 0 ? 0 : m_sellValue / m_sell;
			double realized = matched * (sellAverage - buyAverage), open = 0;
			if (net != 0)
			{
				SimMarket.Book book = NativeModule.Market.GetBook(Instrument);
				SimMarket.Tick last = NativeModule.Market.LastTrade(Instrument);
				double mark = m_calculationType == (int)LanvoVan.JALVOZO.ProfitLossCalculationType.DirectBidOrAskPrice ? (net > 0 ? book.BestBid : book.BestAsk) : double.NaN;
				if (double.IsNaN(mark))
					mark = last != null ? last.Price : net > 0 ? buyAverage : sellAverage;
				open = net * (mark - (net > 0 ? buyAverage : sellAverage));
			}
			double points = kind == 1 ? realized : kind == 2 ? open : realized + open;
			return unit == 0 ? points : unit == 3 ? points / Instrument.TickSize : points * Instrument.PointValue;
		}
	}
}

internal static unsafe partial class NativeModule
{
	internal static OrderFeedHandling.PLCalculator* CreatePLCalculator(norreza.SeriesID* seriesID)
	{
		return OrderFeedHandling.PLCalculator.Create(seriesID->m_instrument);
	}

	internal static void DeletePLCalculator(OrderFeedHandling.PLCalculator* calculator)
	{
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)calculator);
	}
}
