/*
 * Collects display helpers for trading values: order type labels and formats, currency signs and
 * money text, price text built through PriceIntern, execution time text and parsing, and labels
 * for order sides and sessions. KiloNumberFormatter turns large quantities into short K, M and B
 * forms and back, and FormatQuantity uses it for forex forward contracts. The currency table is
 * filled once in the static constructor and only read after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLAFEN.API {
    public static class Strings
    {
        /// <summary>
        /// One letter per calendar month, January first, as in futures month codes.
        /// </summary>
        public const string ContractMonths = "FGHJKMNQUVXZ";
        public const string MoneyFormat = "#,0.00";
        public const string BaseCurrencyMoneyFormat = "$#,0.00";

        /// <summary>
        /// This array and OrderTypeFmts each hold 13 entries in the same order, so one index
        /// selects the same order type in both; the formats carry {0} and, for stop-limit types,
        /// {1} placeholders.
        /// </summary>
        public static string[] OrderTypeNames =
        {
            "Market", "Limit", "Stop", "Stop Limit", "Market If Touched",
            "Market To Limit", "Market On Open", "Market On Close", "Market On Pit Open",
            "Market On Pit Close", "Trailing Stop", "Trailing Stop Limit", "Iceberg"
        };

        public static string[] OrderTypeFmts =
        {
            "MKT", "LMT {0}", "STP {0}", "STP {0} LMT {1}", "MIT {0}",
            "MKT2LMT", "MOO", "MOC", "MOOPit", "MOCPit", "TrSTP {0}",
            "TrSTP {0} LMT {1}", "Iceberg {0}"
        };

        /// <summary>
        /// Filled only in the static constructor. The empty key makes a blank currency name show
        /// "$".
        /// </summary>
        static readonly Dictionary<string, string> CurrencySigns = new Dictionary<string, string>();

        public static string[] ContractTypeName =
        {
            "Electronic", "Pit", "Day/Night", "SideBySide"
        };

        static Strings()
        {
            CurrencySigns[string.Empty] = "$";
            CurrencySigns["USD"] = "$";
            CurrencySigns["GBP"] = "£";
            CurrencySigns["EUR"] = "€";
        }

        /// <summary>
        /// Asterisks are removed before the lookup, so "EUR*" gives "€"; an unknown name comes back
        /// exactly as passed, stars included.
        /// </summary>
        public static string GetCurrencySign(string currencyName)
        {
            string res;
            if (CurrencySigns.TryGetValue(currencyName.Replace("*", ""), out res))
                return res;
            else
                return currencyName;
        }

        /// <summary>
        /// For example, "USD" and 1234.5 give "$1,234.50" under a culture with comma grouping and a
        /// dot decimal.
        /// </summary>
        public static string MoneyToString(string currencyName, double value)
        {
            return GetCurrencySign(currencyName) + value.ToString(MoneyFormat);
        }
        
        /// <summary>
        /// Returns the last value that Enum.GetValues reports for T; if T is not an enum, GetValues
        /// throws.
        /// </summary>
        private static T MaxEnumVal<T>()
        {
            T[] enumValues = ((T[])Enum.GetValues(typeof(T)));
            return enumValues[enumValues.Length - 1];
        }

        /// <summary>
        /// Uses multiplier 0. A bad format such as -10 makes PriceIntern throw, and the exception
        /// message is returned in place of a mask.
        /// </summary>
        public static string GetPriceMask(int priceFormat, double tickSize)
        {
            try
            {
                var pi = new PriceIntern(priceFormat, 0, tickSize, 0);
                return pi.getPriceMask();
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }

        /// <summary>
        /// The short PriceIntern constructor caps the price at 1e9 and floors it at the smaller of
        /// 0 and the price, so a price above 1e9 prints as 1e9.
        /// </summary>
        public static string PriceToString(int priceFormat, int priceMultiplier, double tickSize, double price)
        {
            return new PriceIntern(priceFormat, priceMultiplier, tickSize, price).ToString();
        }

        public static string PriceToString(int priceFormat, int priceMultiplier, double tickSize, double price, System.Globalization.CultureInfo culture)
        {
            return new PriceIntern(priceFormat, priceMultiplier, tickSize, price).ToString(culture);
        }

        /// <summary>
        /// The tick is replaced by the smallest step the format can show, 10^-format or
        /// 1/denominator, unless a positive tickSize is smaller. So format 2 with tick 0.25 prints
        /// 10.37 instead of snapping it to 10.25.
        /// </summary>
        public static string AvgPriceToString(int priceFormat, int priceMultiplier, double tickSize, double price)
        {
            var fractPartLen = priceFormat >= 0 ? Math.Pow(10, -priceFormat) : 1d/-priceFormat;

            if (tickSize > 0 && fractPartLen > tickSize) fractPartLen = tickSize;

            return new PriceIntern(priceFormat, priceMultiplier, fractPartLen, price).ToString();
        }
        
        /// <summary>
        /// Returns the text before the first separator, or an empty string when the separator is
        /// absent.
        /// </summary>
        public static string Head(string str, string separator)
        {
            int idx = str.IndexOf(separator);
            if (idx == -1)
                return string.Empty;
            return str.Substring(0, idx);
        }

        /// <summary>
        /// Resumes one character after where the separator starts, or returns the whole string when
        /// it is absent; "a,b" with "," gives "b".
        /// </summary>
        public static string Tail(string str, string separator)
        {
            int idx = str.IndexOf(separator);
            if (idx == -1)
                return str;
            return str.Substring(idx + 1);
        }

        /// <summary>
        /// The two sentinel bounds are left unconverted so that ExecutionTimeToText still
        /// recognises them and prints "default".
        /// </summary>
        public static string UTCExecutionTimeToText(DateTime value)
        {
            if (value != Version.MinimumStart && value != Version.MaximumEnd) value = value.ToLocalTime();
            return ExecutionTimeToText(value);
        }

        /// <summary>
        /// Today's times show only the long time; other days show the full date and time, in the
        /// current culture.
        /// </summary>
        public static string ExecutionTimeToText(DateTime value)
        {
            if (value <= Version.MinimumStart || value >= Version.MaximumEnd) return "default";
            return (value.Date != DateTime.Today) ? value.ToString() : value.ToLongTimeString();
        }

        /// <summary>
        /// Any time more than 365 days from now, in either direction, counts as a default.
        /// </summary>
        public static bool IsDefaultTime(DateTime value)
        {
            var ts = value - DateTime.Now;
            return Math.Abs(ts.TotalDays) > 365; //reasonable difference
        }

        /// <summary>
        /// Unparseable text yields defaultvalue. A time before minimumtime moves forward by the
        /// whole days between them plus one, so it lands after minimumtime; a minimum of 10:00 with
        /// text 09:00 on the same day gives 09:00 the next day.
        /// </summary>
        public static DateTime TextToExecutionTime(string text, DateTime defaultvalue, DateTime minimumtime)
        {
            DateTime time;
            if( !DateTime.TryParse(text, out time) ) time = defaultvalue;
            else if( minimumtime > time )
                time = time.AddDays((int)(minimumtime - time).TotalDays + 1);
            return time;
        }

        internal static DateTime Max(DateTime x, DateTime y) { return x > y ? x : y; }

        internal static string FormatExectime(string prefix, DateTime timestamp)
        {
            // Default-range timestamps give an empty string; other timestamps are converted to
            // local time and written after the prefix.
            if (IsDefaultTime(timestamp)) return "";
            timestamp = timestamp.ToLocalTime();
            return prefix +( timestamp.Date == DateTime.Today ? timestamp.ToLongTimeString() : timestamp.ToString());
        }

        /// <summary>
        /// An empty string throws ArgumentNullException too, not only null.
        /// </summary>
        internal static void CheckStringArgNotEmpty(string arg, string argName)
        {
            if (string.IsNullOrEmpty(arg))
                throw new ArgumentNullException(argName);
        }

        /// <summary>
        /// Equity option contracts get open/close wording; any other contract, or null, gets the
        /// side name passed through ExpandCamelCasing.
        /// </summary>
        public static string FormatSide(Contract contract, TORLAFEN.Data.OrderSide side)
        {
            return (contract != null && contract.BaseContract.ContractKind == TORLAFEN.Data.ContractKind.EquityOption)
                ? FormatEquityOptionSide(side)
                : side.ToString().ExpandCamelCasing();
        }

        public static string FormatQuantity(Contract contract, int quantity)
        {
            return QuantityFormattingRequired(contract)
                       ? KiloNumberFormatter.Format(quantity)
                       : quantity.ToString();
        }

        /// <summary>
        /// True for a forex forward contract, or a compound contract whose first leg is one; only
        /// the first leg is checked, and a null contract gives false.
        /// </summary>
        public static bool QuantityFormattingRequired(Contract contract)
        {
            return contract == null ? false : (contract.CompoundType != TORLAFEN.Data.CompoundType.Unknown && contract.Legs != null
                                               && contract.Legs.Count > 0 && contract.Legs[0].Contract.BaseContract.ContractKind == TORLAFEN.Data.ContractKind.ForexForward)
                                              || contract.BaseContract.ContractKind == TORLAFEN.Data.ContractKind.ForexForward;
        }

        /// <summary>
        /// Maps the four sides to open/close wording; any other side prints its enum name.
        /// </summary>
        public static string FormatEquityOptionSide(TORLAFEN.Data.OrderSide side)
        {
            switch (side)
            {
                case TORLAFEN.Data.OrderSide.Buy:
                    return "Buy To Open";
                case TORLAFEN.Data.OrderSide.Sell:
                    return "Sell To Close";
                case TORLAFEN.Data.OrderSide.SellShort:
                    return "Sell To Open";
                case TORLAFEN.Data.OrderSide.BuyToCover:
                    return "Buy To Close";
                default:
                    return side.ToString();
            }
        }

        public static string FormatShortEquityOptionSide(TORLAFEN.Data.OrderSide side)
        {
            switch (side)
            {
                case TORLAFEN.Data.OrderSide.Buy:
                    return "BTO";
                case TORLAFEN.Data.OrderSide.Sell:
                    return "STC";
                case TORLAFEN.Data.OrderSide.SellShort:
                    return "STO";
                case TORLAFEN.Data.OrderSide.BuyToCover:
                    return "BTC";
                default:
                    return side.ToString();
            }
        }

        public static string FormatShortEquitySide(TORLAFEN.Data.OrderSide side)
        {
            switch(side)
            {
                case TORLAFEN.Data.OrderSide.Buy:
                    return "Buy";
                case TORLAFEN.Data.OrderSide.Sell:
                    return "Sell";
                case TORLAFEN.Data.OrderSide.SellShort:
                    return "Short";
                case TORLAFEN.Data.OrderSide.BuyToCover:
                    return "BuyToCover";
                default:
                    return side.ToString();
            }
        }

        /// <summary>
        /// Hidden from IntelliSense. Only AfterHours and PreMarket have labels, and any other
        /// session gives an empty string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string FormatTradingSession(TORLAFEN.Data.TradingSession tradingSession)
        {
            if (tradingSession == TORLAFEN.Data.TradingSession.AfterHours) return "Ext.PM";
            if (tradingSession == TORLAFEN.Data.TradingSession.PreMarket) return "Ext.AM";
            return string.Empty;
        }

        public static class KiloNumberFormatter
        {
            private class Level
            {
                /// <summary>
                /// Value is ten to DigitCount, the smallest magnitude the level applies to, such as
                /// 1,000 for K.
                /// </summary>
                public readonly int DigitCount;
                public readonly string Symbol;
                public readonly long Value;

                public Level(int digitCount, string symbol)
                {
                    Value = (long)Math.Pow(10.0, digitCount);
                    DigitCount = digitCount;
                    Symbol = symbol;
                }
            }

            private static readonly System.Text.RegularExpressions.Regex Regex =
                new System.Text.RegularExpressions.Regex(@"^([+-])?(\d+?)(\.(\d+?))?([BMK])?$");

            /// <summary>
            /// Ordered largest first so that Find in GetLevel(long) returns the biggest level the
            /// value reaches.
            /// </summary>
            private static readonly List<Level> Levels =
                new List<Level>
                    {
                        new Level(9, "B"), 
                        new Level(6, "M"), 
                        new Level(3, "K")
                    };

            /// <summary>
            /// Splits the digits at the level's position and trims trailing zeros. So 1,250,000
            /// gives "1.25M", -3000 gives "-3K", and values below 1,000 in magnitude print plainly.
            /// </summary>
            public static string Format(long value)
            {
                var level = GetLevel(value);
                if (level == null) return value.ToString();

                var abs = Math.Abs(value);
                var str = abs.ToString();
                var sign = value < 0 ? "-" : string.Empty;
                var integerLen = str.Length - level.DigitCount;
                var integer = str.Substring(0, integerLen);
                var fractional = str.Substring(integerLen).TrimEnd('0');
                return sign + integer + (fractional.Length > 0 ? "." + fractional : string.Empty) + level.Symbol;
            }

            private static Level GetLevel(string symbol)
            {
                if (string.IsNullOrEmpty(symbol))
                    return null;
                
                symbol = symbol.ToUpperInvariant();
                return Levels.Find(level => level.Symbol == symbol);
            }

            private static Level GetLevel(long value)
            {
                var ret = Levels.Find(level => Math.Abs(value) >= level.Value);
                return ret;
            }

            /// <summary>
            /// Parsing ignores case and returns null for empty text, for a failed match, or for a
            /// whole part too large for long. A fraction is padded or cut to the level's digits and
            /// takes the sign, so "1.25m" gives 1,250,000 and "-1.5K" gives -1500. Without a suffix
            /// the fraction is dropped, so "1.5" gives 1.
            /// </summary>
            public static long? Parse(string s)
            {
                if (string.IsNullOrEmpty(s)) return null;
                var match = Regex.Match(s.ToUpperInvariant());
                if (!match.Success) return null;
                var plusMinus = match.Groups[1].Value;
                var integer = match.Groups[2].Value;
                var fraq = match.Groups[4].Value;
                var levelSymbol = match.Groups[5].Value;
                long value;
                if (!long.TryParse(plusMinus + integer, out value)) return null;   
                var level = GetLevel(levelSymbol);
                if (level == null) return value;
                value *= level.Value;
                if (fraq.Length > 0)
                {
                    if (fraq.Length > level.DigitCount)
                        fraq = fraq.Substring(0, level.DigitCount);
                    else if (fraq.Length < level.DigitCount)
                        fraq = fraq.PadRight(level.DigitCount, '0');
                    var fraqValue = long.Parse(plusMinus + fraq);
                    value += fraqValue;
                }
                return value;
            }
        }
    }
}
