// The simulated market the platform stand-ins share, written for this project's tests and example:
// instruments, accounts and a feed of books and trades read from a file, orders matched against the
// current book, fills and positions. Nothing is canned; every answer is computed from the file and the orders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace SimMarket
{
    public sealed class Instrument
    {
        public string Symbol, Exchange, Type, Currency, Description;
        public double TickSize, PointValue;

        /// <summary>As many decimals as the tick size has.</summary>
        public int Decimals
        {
            get
            {
                string tick = TickSize.ToString("0.##########", CultureInfo.InvariantCulture);
                return tick.Contains(".") ? tick.Length - tick.IndexOf('.') - 1 : 0;
            }
        }
    }

    public struct Level
    {
        public double Price;
        public int Size;
    }

    public sealed class Book
    {
        public Instrument Instrument;
        public Level[] Bids = new Level[0];
        public Level[] Asks = new Level[0];
        public double BestBid { get { return Bids.Length > 0 ? Bids[0].Price : double.NaN; } }
        public double BestAsk { get { return Asks.Length > 0 ? Asks[0].Price : double.NaN; } }
        public int BidSize { get { return Bids.Length > 0 ? Bids[0].Size : 0; } }
        public int AskSize { get { return Asks.Length > 0 ? Asks[0].Size : 0; } }
    }

    public sealed class Tick
    {
        public Instrument Instrument;
        public double Price;
        public int Size;
        public DateTime Time;
    }

    public enum OrderKind { Market, Limit, Stop, StopLimit }

    public enum OrderStatus { Working, PartFilled, Filled, Cancelled, Rejected }

    public sealed class Order
    {
        public long Id;
        public string Account;
        public Instrument Instrument;
        public bool Buy;
        public OrderKind Kind;
        public double LimitPrice, StopPrice;
        public int Quantity, FilledQuantity;
        public double AvgFillPrice;
        public OrderStatus Status;
        public string Duration;
        public string RejectReason;
        public object Tag;
        public bool Triggered;
        public bool IsWorking { get { return Status == OrderStatus.Working || Status == OrderStatus.PartFilled; } }
        internal Order Copy() { return (Order)MemberwiseClone(); }
    }

    public sealed class Fill
    {
        public long Id;
        public Order Order;
        public double Price;
        public int Quantity;
        public DateTime Time;
    }

    public sealed class Position
    {
        public string Account;
        public Instrument Instrument;
        public int Net;
        public double AvgPrice;
        public double RealizedPnL;

        internal Position Copy() { return (Position)MemberwiseClone(); }

        public double OpenPnL(double mark)
        {
            return Net == 0 || double.IsNaN(mark) ? 0 : Net * (mark - AvgPrice) * Instrument.PointValue;
        }
    }

    public sealed class Market
    {
        private readonly object _lock = new object();
        private readonly List<Instrument> _instruments = new List<Instrument>();
        private readonly List<string> _accounts = new List<string>();
        private readonly List<string[]> _feed = new List<string[]>();
        private readonly Dictionary<Instrument, Book> _books = new Dictionary<Instrument, Book>();
        private readonly Dictionary<Instrument, Tick> _last = new Dictionary<Instrument, Tick>();
        private readonly List<Order> _orders = new List<Order>();
        private readonly List<Fill> _fills = new List<Fill>();
        private readonly List<Position> _positions = new List<Position>();
        // events found under the lock, raised after it is released, in order, on the calling thread;
        // order, fill and position events carry a copy of the object as it was at that moment
        private readonly List<Action> _pending = new List<Action>();
        private int _next;
        private long _nextOrderId = 1, _nextFillId = 1;
        private Timer _timer;

        public IList<Instrument> Instruments { get { return _instruments.AsReadOnly(); } }
        public IList<string> Accounts { get { return _accounts.AsReadOnly(); } }

        public event Action<Book> BookChanged;
        public event Action<Tick> Traded;
        public event Action<Order> OrderChanged;
        public event Action<Fill> Filled;
        public event Action<Position> PositionChanged;

        /// <summary>SIMMARKET_FILE, else simmarket.txt beside this assembly's original location (a test runner may load a shadow copy).</summary>
        public static Market Open()
        {
            string path = Environment.GetEnvironmentVariable("SIMMARKET_FILE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Market).Assembly.CodeBase).LocalPath), "simmarket.txt");
            return Load(path);
        }

        public static Market Load(string path)
        {
            var m = new Market();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (f[0])
                {
                    case "instrument":
                        var i = new Instrument
                        {
                            Symbol = f[1], Exchange = f[2], Type = f[3], TickSize = Num(f[4]), PointValue = Num(f[5]),
                            Currency = f[6], Description = string.Join(" ", f.Skip(7))
                        };
                        m._instruments.Add(i);
                        m._books[i] = new Book { Instrument = i };
                        break;
                    case "account":
                        m._accounts.Add(f[1]);
                        break;
                    case "book":
                    case "trade":
                        m._feed.Add(f);
                        break;
                    default:
                        throw new FormatException("Unknown feed line: " + line);
                }
            }
            return m;
        }

        private static double Num(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public Instrument Find(string symbol)
        {
            return _instruments.FirstOrDefault(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
        }

        public Book GetBook(Instrument i)
        {
            lock (_lock)
                return _books[i];
        }

        public Tick LastTrade(Instrument i)
        {
            lock (_lock)
            {
                Tick t;
                return _last.TryGetValue(i, out t) ? t : null;
            }
        }

        /// <summary>Plays the next feed line, raises its event, then matches the working orders.</summary>
        public bool Step()
        {
            lock (_lock)
            {
                if (_feed.Count == 0)
                    return false;
                string[] f = _feed[_next];
                _next = (_next + 1) % _feed.Count;
                Instrument i = Find(f[1]);
                if (i == null)
                    throw new FormatException("Unknown instrument in feed: " + f[1]);
                if (f[0] == "book")
                {
                    int bar = Array.IndexOf(f, "|");
                    var book = new Book
                    {
                        Instrument = i,
                        Bids = f.Skip(2).Take((bar < 0 ? f.Length : bar) - 2).Select(ParseLevel).ToArray(),
                        Asks = bar < 0 ? new Level[0] : f.Skip(bar + 1).Select(ParseLevel).ToArray()
                    };
                    SetBook(book);
                }
                else
                {
                    var t = new Tick { Instrument = i, Price = Num(f[2]), Size = int.Parse(f[3]), Time = DateTime.Now };
                    _last[i] = t;
                    _pending.Add(() => Traded?.Invoke(t));
                }
                Match(i);
            }
            Flush();
            return true;
        }

        private static Level ParseLevel(string s)
        {
            string[] p = s.Split('x');
            return new Level { Price = Num(p[0]), Size = int.Parse(p[1]) };
        }

        private void SetBook(Book book)
        {
            _books[book.Instrument] = book;
            _pending.Add(() => BookChanged?.Invoke(book));
        }

        public void Start(int intervalMs)
        {
            lock (_lock)
            {
                if (_timer == null)
                    _timer = new Timer(_ => Step(), null, intervalMs, intervalMs);
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_timer != null)
                    _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>Tag is set on the order before its first event. Durations IOC/FAK cancel what does not fill at once, FOK cancels unless it all fills at once.</summary>
        public Order Submit(string account, Instrument i, bool buy, OrderKind kind, int qty, double limit, double stop, string duration, object tag = null)
        {
            Order o;
            lock (_lock)
            {
                o = new Order
                {
                    Id = _nextOrderId++, Account = account, Instrument = i, Buy = buy, Kind = kind, Quantity = qty,
                    LimitPrice = limit, StopPrice = stop, Duration = duration, Status = OrderStatus.Working, Tag = tag
                };
                _orders.Add(o);
                string reason = null;
                if (i == null)
                    reason = "Unknown instrument";
                else if (qty <= 0)
                    reason = "Quantity must be positive";
                else if (!_accounts.Contains(account))
                    reason = "Unknown account " + account;
                else if ((kind == OrderKind.Limit || kind == OrderKind.StopLimit) && double.IsNaN(limit))
                    reason = "Limit price missing";
                else if ((kind == OrderKind.Stop || kind == OrderKind.StopLimit) && double.IsNaN(stop))
                    reason = "Stop price missing";
                else if (kind == OrderKind.Market && (buy ? _books[i].Asks : _books[i].Bids).Length == 0)
                    reason = "No market";
                if (reason != null)
                {
                    o.Status = OrderStatus.Rejected;
                    o.RejectReason = reason;
                    Changed(o);
                }
                else if (duration == "FOK" && (kind == OrderKind.Stop || kind == OrderKind.StopLimit || Available(o) < qty))
                {
                    Changed(o);
                    o.Status = OrderStatus.Cancelled;
                    Changed(o);
                }
                else
                {
                    Changed(o);
                    Match(i);
                    // immediate-or-cancel: what did not fill at once is cancelled
                    if (o.IsWorking && (duration == "IOC" || duration == "FAK"))
                    {
                        o.Status = OrderStatus.Cancelled;
                        Changed(o);
                    }
                }
            }
            Flush();
            return o;
        }

        /// <summary>Sets a working order's total quantity (qty &lt;= 0 keeps it) and prices (NaN keeps them); false when not working.</summary>
        public bool Modify(long orderId, int qty, double limit, double stop)
        {
            lock (_lock)
            {
                Order o = _orders.FirstOrDefault(x => x.Id == orderId);
                if (o == null || !o.IsWorking || (qty > 0 && qty <= o.FilledQuantity))
                    return false;
                if (qty > 0)
                    o.Quantity = qty;
                if (!double.IsNaN(limit))
                    o.LimitPrice = limit;
                if (!double.IsNaN(stop))
                    o.StopPrice = stop;
                Changed(o);
                Match(o.Instrument);
            }
            Flush();
            return true;
        }

        public bool Cancel(long orderId)
        {
            lock (_lock)
            {
                Order o = _orders.FirstOrDefault(x => x.Id == orderId);
                if (o == null || !o.IsWorking)
                    return false;
                o.Status = OrderStatus.Cancelled;
                Changed(o);
            }
            Flush();
            return true;
        }

        /// <summary>Cancels the account's working orders in the instrument.</summary>
        public void CancelAll(string account, Instrument i)
        {
            lock (_lock)
            {
                foreach (Order o in _orders.Where(x => x.IsWorking && x.Account == account && x.Instrument == i))
                {
                    o.Status = OrderStatus.Cancelled;
                    Changed(o);
                }
            }
            Flush();
        }

        public Order GetOrder(long id)
        {
            lock (_lock)
                return _orders.FirstOrDefault(x => x.Id == id);
        }

        public IList<Order> Orders(string account)
        {
            lock (_lock)
                return _orders.Where(x => account == null || x.Account == account).ToList();
        }

        public Position GetPosition(string account, Instrument i)
        {
            lock (_lock)
            {
                Position p = _positions.FirstOrDefault(x => x.Account == account && x.Instrument == i);
                if (p == null)
                    _positions.Add(p = new Position { Account = account, Instrument = i });
                return p;
            }
        }

        public IList<Position> Positions(string account)
        {
            lock (_lock)
                return _positions.Where(x => account == null || x.Account == account).ToList();
        }

        public IList<Fill> Fills(string account)
        {
            lock (_lock)
                return _fills.Where(x => account == null || x.Order.Account == account).ToList();
        }

        private void Changed(Order o)
        {
            Order copy = o.Copy();
            _pending.Add(() => OrderChanged?.Invoke(copy));
        }

        private int Available(Order o)
        {
            Book b = _books[o.Instrument];
            return (o.Buy ? b.Asks : b.Bids).Where(l => o.Kind == OrderKind.Market || (o.Buy ? l.Price <= o.LimitPrice : l.Price >= o.LimitPrice)).Sum(l => l.Size);
        }

        /// <summary>Triggers stops and fills marketable working orders of the instrument against the book, taking the displayed size.</summary>
        private void Match(Instrument i)
        {
            Book book = _books[i];
            Tick last;
            _last.TryGetValue(i, out last);
            bool bookTaken = false;
            foreach (Order o in _orders.Where(x => x.Instrument == i && x.IsWorking).ToList())
            {
                if ((o.Kind == OrderKind.Stop || o.Kind == OrderKind.StopLimit) && !o.Triggered)
                {
                    double opposite = o.Buy ? book.BestAsk : book.BestBid;
                    bool hit = o.Buy
                        ? (last != null && last.Price >= o.StopPrice) || opposite >= o.StopPrice
                        : (last != null && last.Price <= o.StopPrice) || opposite <= o.StopPrice;
                    if (!hit)
                        continue;
                    o.Triggered = true;
                    Changed(o);
                }
                bool market = o.Kind == OrderKind.Market || o.Kind == OrderKind.Stop;
                Level[] side = o.Buy ? book.Asks : book.Bids;
                int filledBefore = o.FilledQuantity;
                for (int k = 0; k < side.Length && o.FilledQuantity < o.Quantity; k++)
                {
                    if (side[k].Size <= 0)
                        continue;
                    if (!market && (o.Buy ? side[k].Price > o.LimitPrice : side[k].Price < o.LimitPrice))
                        break;
                    int q = Math.Min(side[k].Size, o.Quantity - o.FilledQuantity);
                    if (!bookTaken)
                    {
                        book = new Book { Instrument = i, Bids = (Level[])book.Bids.Clone(), Asks = (Level[])book.Asks.Clone() };
                        side = o.Buy ? book.Asks : book.Bids;
                        bookTaken = true;
                    }
                    side[k].Size -= q;
                    Execute(o, side[k].Price, q);
                }
                if (o.FilledQuantity != filledBefore)
                {
                    o.Status = o.FilledQuantity >= o.Quantity ? OrderStatus.Filled : OrderStatus.PartFilled;
                    Changed(o);
                }
            }
            if (bookTaken)
            {
                book.Bids = book.Bids.Where(l => l.Size > 0).ToArray();
                book.Asks = book.Asks.Where(l => l.Size > 0).ToArray();
                SetBook(book);
            }
        }

        private void Execute(Order o, double price, int q)
        {
            o.AvgFillPrice = (o.AvgFillPrice * o.FilledQuantity + price * q) / (o.FilledQuantity + q);
            o.FilledQuantity += q;
            var fill = new Fill { Id = _nextFillId++, Order = o.Copy(), Price = price, Quantity = q, Time = DateTime.Now };
            _fills.Add(fill);
            Position p = GetPosition(o.Account, o.Instrument);
            int signed = o.Buy ? q : -q;
            if (p.Net == 0 || Math.Sign(p.Net) == Math.Sign(signed))
            {
                p.AvgPrice = (p.AvgPrice * Math.Abs(p.Net) + price * q) / (Math.Abs(p.Net) + q);
            }
            else
            {
                int closed = Math.Min(q, Math.Abs(p.Net));
                p.RealizedPnL += closed * (price - p.AvgPrice) * Math.Sign(p.Net) * o.Instrument.PointValue;
                if (q > closed)
                    p.AvgPrice = price;
                else if (q == Math.Abs(p.Net))
                    p.AvgPrice = 0;
            }
            p.Net += signed;
            Position copy = p.Copy();
            _pending.Add(() => Filled?.Invoke(fill));
            _pending.Add(() => PositionChanged?.Invoke(copy));
        }

        private void Flush()
        {
            Action[] todo;
            lock (_lock)
            {
                todo = _pending.ToArray();
                _pending.Clear();
            }
            foreach (Action a in todo)
                a();
        }
    }
}
