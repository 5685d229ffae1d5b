/*
 * Defines the contract data model: individual Contract records and their expiration months,
 * multi-leg Compound definitions, margins per base contract and per contract, and ContractKey, an
 * id paired with a pit/electronic flag. Contract renders itself through an IFormatProvider
 * formatter chosen by its ContractKind and falls back to Symbol. It derives display codes from the
 * yyyymm ExpirationMonth. Forex forwards encode their tenor as a day offset in ExpirationDate. The
 * static CacheItem, DeleteItem and CacheList keep a symbol-keyed cache in step with the entity
 * cache, and Cache.CQGSymbolCaching decides which symbol is the key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    #region Contract classes

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractMonth : NameChildEntity
    {
        [Tag(2)]
        public string BaseSymbol;

        [Tag(3)]
        public DateTime ExpirationDate;

        /// <summary> Date like this 200609 </summary>
        [Tag(4)]
        public int ExpirationMonth;

        /// <summary>
        /// The parent key is the base symbol, as it is for Contract.
        /// </summary>
        public override string ParentKey { get { return BaseSymbol; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Contract : NameChildEntity, IFormattable
    {
        /// <summary> Display code (letter) for futures contract month names. </summary>
        public const string Months = "FGHJKMNQUVXZ";
        /// <summary>
        /// Serves as the text that ToString falls back to, and as the cache key whenever CQG symbol
        /// caching is off.
        /// </summary>
        [Tag(2)]
        public string Symbol;

        [Tag(3)]
        public string BaseSymbol;

        [Tag(4)]
        public int CurrencyID;

        [Tag(6)]
        public double TickSize;

        [Tag(7)]
        public double ContractSize;

        [Tag(8)]
        public DateTime ExpirationDate;

        /// <summary> Date like this 200609 </summary>
        [Tag(9)]
        public int ExpirationMonth;

        [Tag(10)]
        public int ParentID;

        [Tag(11)]
        public ContractKind ContractKind;

        [Tag(12)]
        public double Strike;

        [Tag(13)]
        public bool Put;

        [Tag(14)]
        public bool European;

        #region runtime fields

        /// <summary>
        /// Clone copies this reference, so a clone and its source share one Compound object.
        /// </summary>
        [Tag(16)]
        public Compound Compound;

        [Tag(17)]
        public int BaseContractID;

        /// <summary> Electronic Symbol on the exchange floor. </summary>
        [Tag(18)]
        public string EleSymbol;

        /// <summary> Pit Symbol on the exchange floor. </summary>
        [Tag(19)]
        public string PitSymbol;

        [Tag(20)]
        public string ParentSymbol;

        [Tag(22)]
        public string CurrencyName;

        [Tag(23)]
        public int FirstChildOptionsID;

        [Tag(24)]
        public ExpirationType ExpirationType;

        [Tag(25)]
        public EquityOptionsType EquityOptionsType;

        [Tag(26)]
        /// <summary>
        /// Contract's been deleted either by exchange (and no expected to be used in further trading)
        /// or has been obsoleted by changes made by TORLAFEN managers. Please consider not to use such instruments in
        /// in orders, watchlists, etc.
        /// </summary>
        public bool Deleted;

        [Tag(27)]
        public DateTime ExpirationTime;

        [Tag(28)]
        public double Initial;

        [Tag(29)]
        public double Maintenance;

        /// <summary>
        /// Serves as the cache key when Cache.CQGSymbolCaching is on; a contract with an empty
        /// value is then left out of the symbol cache.
        /// </summary>
        [Tag(30)]
        ///<summary> aka 'Front Month Symbol'</summary>
        public string CQGSymbol;

        [Tag(31)]
        public DateTime Timestamp;
        #endregion

        /// <summary>
        /// Carries no Tag, unlike the fields above; IsAvailable requires it to be true and Deleted
        /// to be false.
        /// </summary>
        public bool IsValid;

        public bool IsAvailable
        {
            get { return IsValid && !Deleted; }
        }


        /// <summary>
        /// A null provider means no formatter is found, so this always returns Symbol.
        /// </summary>
        public override string ToString()
        {
            return ToString(null);
        }

        /// <summary>
        /// The format string is ignored; only the provider affects the result.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString(formatProvider);
        }

        /// <summary>
        /// Picks the formatter type from ContractKind. The ?? falls back to Symbol when the
        /// provider is null, when it offers no ContractInfo, or when the formatter itself returns
        /// null.
        /// </summary>
        public string ToString(IFormatProvider formatProvider)
        {
            Type symbolType = GetSymbolTypeFormatProvider();
            return ToStringInternal(symbolType, formatProvider) ?? Symbol;
        }

        /// <summary>
        /// Any object from GetFormat that is not a ContractInfo, or a null, yields null, and the
        /// caller then substitutes Symbol.
        /// </summary>
        private string ToStringInternal(Type formatType, IFormatProvider formatProvider)
        {
            if (formatProvider == null)
                return null;
            ContractInfo format = formatProvider.GetFormat(formatType) as ContractInfo;
            return format == null ? (string)null : format.ContractToString(this);
        }

        /// <summary>
        /// The three compound kinds share CompoundContractInfo. Every kind not listed gets null,
        /// and what GetFormat then returns depends on the provider.
        /// </summary>
        private Type GetSymbolTypeFormatProvider()
        {
            switch (ContractKind)
            {
                case ContractKind.Future:
                    return typeof(FuturesContractInfo);
                case ContractKind.Option:
                    return typeof(OptionsContractInfo);
                case ContractKind.GenericCompound:
                case ContractKind.FutureCompound:
                case ContractKind.OptionsCompound:
                    return typeof(CompoundContractInfo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Equity options use the month-name style with a week or quarter marker. All other kinds
        /// use the one-letter month code followed by the last digit of the year.
        /// </summary>
        public string MonthYear
        {
            get
            {
                if (ContractKind == ContractKind.EquityOption)
                {
                    return GetEquityOptionsExpiration(ExpirationType, ExpirationMonth);
                }

                return GetMonthYear(ExpirationMonth);
            }
        }

        /// <summary>
        /// A forex forward stores its tenor as ExpirationDate equal to this base date plus the
        /// tenor's integer value in days.
        /// </summary>
        private static DateTime TenorBaseExpirationDate = new DateTime(2100, 1, 1);

        /// <summary>
        /// Reverses GetDateFromTenor. A date maps to a tenor only if it is strictly after the base
        /// and fewer whole days beyond it than there are Tenor values. Days drops the time of day,
        /// so base plus 2 days 6 hours gives (Tenor)2. Earlier dates, the base itself and dates too
        /// far out give Unknown.
        /// </summary>
        public static Tenor GetTenorFromDate(DateTime dt)
        {
            if (dt > TenorBaseExpirationDate)
            {
                var distance = dt - TenorBaseExpirationDate;
                var distanceDays = distance.Days;
                if (distanceDays < Enum<Tenor>.GetValues().Length)
                {
                    return (Tenor)distanceDays;
                }
            }
            return Tenor.Unknown;
        }

        static DateTime GetDateFromTenor(Tenor tenor)
        {
            return TenorBaseExpirationDate.AddDays((int)tenor);
        }

        /// <summary>
        /// Meaningful only for ForexForward: reading gives Unknown for any other kind, and setting
        /// throws for it.
        /// </summary>
        public Tenor Tenor
        {
            get
            {
                if (ContractKind == ContractKind.ForexForward)
                {
                    return GetTenorFromDate(ExpirationDate);
                }
                else
                {
                    return Tenor.Unknown;
                }
            }
            set
            {
                if (ContractKind == Data.ContractKind.ForexForward)
                {
                    ExpirationDate = GetDateFromTenor(value);
                }
                else
                    throw new Exception("Cannot set tenor for " + ContractKind);
            }
        }

        /// <summary>
        /// ExpirationMonth is yyyymm, and its month part must be 1 to 12 because 0 indexes -1 and
        /// throws. Weekly types give the upper-case month name, WK and the enum's integer value.
        /// Quarterly gives the quarter number, Q, and ExpirationMonth / 100 padded to at least two
        /// digits. Other types give the month name plus that same year part. Example: month part 09
        /// gives SEP and quarter (9 - 1) / 3 + 1 = 3.
        /// </summary>
        public static string GetEquityOptionsExpiration(ExpirationType ExpirationType, int ExpirationMonth)
        {
            string m = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames[ExpirationMonth % 100 - 1].ToUpper();
            switch (ExpirationType)
            {
                case Data.ExpirationType.Week1:
                case Data.ExpirationType.Week2:
                case Data.ExpirationType.Week3:
                case Data.ExpirationType.Week4:
                case Data.ExpirationType.Week5:
                    return String.Format("{0}WK{1}", m, (int)ExpirationType + 1 - 1);
                case Data.ExpirationType.Quarterly:
                    return String.Format("{0}Q{1:d2}", ((ExpirationMonth % 100 - 1) / 3 + 1), (ExpirationMonth / 100));
                default:
                    return String.Format("{0}{1:d2}", m, (ExpirationMonth / 100));
            }
        }

        /// <summary>
        /// Builds the futures-style code from the month letter and the last digit of the year.
        /// Example: 200609 gives Months[8] = 'U' and 2006 % 10 = 6, so the result is "U6". Zero, or
        /// a month part of 00, gives an empty string; a month part above 12 indexes past Months and
        /// throws.
        /// </summary>
        public static string GetMonthYear(int ExpirationMonth)
        {
            if (ExpirationMonth == 0 || ExpirationMonth % 100 == 0)
            {
                return string.Empty;
            }
            else
            {
                return String.Concat(Months[ExpirationMonth % 100 - 1], (ExpirationMonth / 100 % 10).ToString());
            }
        }

        /// <summary>
        /// Same code with the digit first, so 200609 gives "6U"; the same empty and range rules
        /// apply.
        /// </summary>
        public string YearMonth
        {
            get
            {
                if (ExpirationMonth == 0 || ExpirationMonth % 100 == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return String.Concat((ExpirationMonth / 100 % 10).ToString(), Months[ExpirationMonth % 100 - 1]);
                }
            }
        }


        /// <summary> Calculates the contract suffix when this contract does not yet exist on the managed contract pool. </summary>
        public string Suffix(BaseContract baseContract)
        {
            // A null base contract uses a display factor of 1, and GetSuffix multiplies the
            // rounded strike by that factor.
            return GetSuffix(ContractKind, Put, Strike, baseContract == null ? 1d : baseContract.StrikeDisplayFactor);
        }

        /// <summary>
        /// Only options get a suffix: P or C, then the strike rounded to five decimals and
        /// multiplied by the display factor, formatted with the current culture. Math.Round uses
        /// its default round-half-to-even on strike × 100000. A factor that Tools.EqualDouble
        /// treats as 0 becomes 1. Example: a call with strike 102.5 and factor 1 gives "C102.5".
        /// Every other kind returns an empty string.
        /// </summary>
        public static string GetSuffix(ContractKind contractKind, bool put, double strike, double displayFactor)
        {
            switch (contractKind)
            {
                case ContractKind.Option:
                    displayFactor = Tools.EqualDouble(displayFactor, 0d) ? 1d : displayFactor;
                    return string.Format("{0}{1}", put ? "P" : "C", displayFactor * Math.Round(strike * 100000) / 100000);
                default:
                    return string.Empty;
            }
        }

        public override string ParentKey { get { return BaseSymbol; } }

        /// <summary>
        /// Makes a shallow copy, so reference fields such as Compound point to the same objects as
        /// the source.
        /// </summary>
        public Contract Clone()
        {
            return (Contract)this.MemberwiseClone();
        }

        /// <summary>
        /// Registers the item in the entity cache, then in the symbol cache. The key is CQGSymbol
        /// when Cache.CQGSymbolCaching is set, and items without one are skipped; otherwise the key
        /// is Symbol.
        /// </summary>
        public static void CacheItem<T>(T item)
        where T : Contract
        {
            ChildEntity<string>.CacheItem(item);
            if (Cache.CQGSymbolCaching)
            {
                if (!string.IsNullOrEmpty(item.CQGSymbol))
                {
                    Cache.Put(item.CQGSymbol, item);
                }
            }
            else
            {
                Cache.Put(item.Symbol, item);
            }
        }

        /// <summary>
        /// Repeats CacheItem's key choice. The flag must have the same value as when the item was
        /// cached; otherwise the removal uses the other key and the original symbol entry stays
        /// behind.
        /// </summary>
        public static void DeleteItem<T>(T item)
        where T : Contract
        {
            ChildEntity<string>.DeleteItem(item);
            if (Cache.CQGSymbolCaching)
            {
                if (!string.IsNullOrEmpty(item.CQGSymbol))
                {
                    Cache<string, T>.Remove(item.CQGSymbol);
                }
            }
            else
            {
                Cache<string, T>.Remove(item.Symbol);
            }
        }

        /// <summary>
        /// A null list is ignored; each item goes through CacheItem in turn.
        /// </summary>
        public static void CacheList<T>(IEnumerable<T> list)
        where T : Contract
        {
            if (list != null)
            {
                foreach (var item in list)
                {
                    CacheItem(item);
                }
            }
        }
    }
    #endregion

    public class Compound
    {
        /// <summary>
        /// Per-leg input to ComposeContractName. MonthYear and Suffix are ready-made strings that
        /// are copied into the name as they are.
        /// </summary>
        public struct CommonLegDeclaration
        {
            public int Quantity;
            public DateTime ExpirationDate;
            public bool IsOption;
            public bool IsFuture;
            public bool IsEquity;
            public bool IsForex;

            public string MonthYear;
            public string Suffix;
        }

        [Tag(1)]
        public int ID;

        [Tag(10)]
        public CompoundType CompoundType;

        [Tag(11)]
        public List<CompoundLeg> Legs;

        [Tag(12)]
        public int BaseContractID;

        /// <summary>
        /// Builds a display name in two passes over the Legs parameter, which hides the Legs field.
        /// The first pass records whether all non-empty MonthYear values match, whether every
        /// quantity is ±1, whether all quantities are positive, and whether any equity or forex
        /// legs appear. The second pass writes the base symbol cut at its first space, then the
        /// shared MonthYear if there is one, then the CompoundType abbreviation from
        /// Tools.MakeAbbrev (or only a space when forex is present), then each leg.
        /// </summary>
        public string ComposeContractName(string baseSymbol, DateTime expirationDate, List<CommonLegDeclaration> Legs)
        {
            bool isMonthYearCommon = true;
            bool isQuantityCommon = true;
            bool isQuantityAbsOne = true;
            string monthYearValue = string.Empty;
            bool equitiesPresent = false;
            bool forexPresent = false;
            foreach (var leg in Legs)
            {

                var decl = leg;
                int qty = leg.Quantity;

                // Legs without a MonthYear do not affect the common-month test; the first
                // non-empty value becomes the reference that the others are compared with.
                if (!string.IsNullOrEmpty(decl.MonthYear))
                {
                    if (monthYearValue == string.Empty)
                        monthYearValue = decl.MonthYear;
                    isMonthYearCommon &= decl.MonthYear == monthYearValue;
                }
                if (decl.IsEquity) equitiesPresent = true;
                if (decl.IsForex) forexPresent = true;
                isQuantityAbsOne &= Math.Abs(qty) == 1;
                // A zero or negative quantity switches off the all-positive shortcut, so every leg
                // is then written with a sign, and zero gets "-".
                isQuantityCommon &= qty > 0;
            }

            StringBuilder targetValue = new StringBuilder();
            string targetBaseValue = baseSymbol;
            // Only a space after the first character truncates the symbol; a leading space (index
            // 0) leaves it whole. A null baseSymbol throws here.
            if (targetBaseValue.IndexOf(' ') > 0)
                targetBaseValue = targetBaseValue.Remove(targetBaseValue.IndexOf(' '));
            targetValue.AppendFormat("{0}", targetBaseValue);
            if (isMonthYearCommon)
            {
                if (equitiesPresent)
                    targetValue.Append(" ");
                targetValue.Append(monthYearValue);
            }
            if (forexPresent)
                targetValue.Append(" ");
            else
                targetValue.AppendFormat(" {0} ", Tools.MakeAbbrev(CompoundType.ToString()));
            // Example: base "ES", abbreviation X, and legs (+1, "U6") and (-1, "Z6") with empty
            // suffixes. The month-years differ and one quantity is negative, but both quantities
            // are ±1, so the result is "ES X +U6,-Z6".
            int index = 0;
            foreach (var leg in Legs)
            {
                var decl = leg;
                int qty = leg.Quantity;
                if (!isQuantityCommon)
                    targetValue.Append(qty > 0 ? "+" : "-");
                if (!isQuantityAbsOne)
                    targetValue.Append(Math.Abs(qty));
                // A leg without a MonthYear adds neither a month-year nor its Suffix, only its
                // sign and size.
                if (!string.IsNullOrEmpty(decl.MonthYear))
                {
                    if (!isQuantityAbsOne)
                        targetValue.Append(" ");
                    if (!isMonthYearCommon)
                    {
                        targetValue.Append(decl.MonthYear);
                        if (decl.IsEquity)
                            targetValue.Append(" ");
                    }
                    targetValue.Append(decl.Suffix);
                }
                // Commas go between legs only, never after the last one. An empty leg list yields
                // just the base symbol and the type segment, for example "ES X ".
                if (++index < Legs.Count)
                {
                    targetValue.Append(",");
                }
            }
            return targetValue.ToString();
        }
    }

    public class CompoundLeg
    {
        [Tag(1)]
        public int ContractID;

        [Tag(2)]
        public int Quantity;

        public int CompoundID;

        public int LegNo;

        [Tag(3)]
        public string ContractSymbol;

        [Tag(5)]
        public double Weight;

        /// <summary>
        /// A positive quantity buys; zero and negative quantities sell.
        /// </summary>
        public OrderSide Side
        {
            get
            {
                return Quantity > 0 ? OrderSide.Buy : OrderSide.Sell;
            }
        }
    }
    #region Margins

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Margin : IDEntityEx
    {
        [Tag(1)]
        public int BaseContractID;

        [Tag(2)]
        public double Initial;

        [Tag(3)]
        public double Maintenance;

        /// <summary>
        /// The base contract id serves as the key, so margins are looked up per base contract.
        /// </summary>
        public override int PrimaryKey
        {
            get { return BaseContractID; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContractMargin : IDEntityEx
    {
        [Tag(1)]
        public int ContractID;

        [Tag(2)]
        public double Initial;

        [Tag(3)]
        public double Maintenance;

        /// <summary>
        /// The per-contract counterpart of Margin, keyed by ContractID.
        /// </summary>
        public override int PrimaryKey
        {
            get { return ContractID; }
        }
    }
    #endregion

    /// <summary>
    /// Identifies the electronic or pit listing of a contract. Equality and ordering compare
    /// ContractID first and then Pit, so for the same ID the electronic key (false) sorts before
    /// the pit key.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct ContractKey : IComparable<ContractKey>
    {
        public readonly int ContractID;
        public readonly bool Pit;

        public ContractKey(int contractID, bool pit)
        {
            this.ContractID = contractID;
            this.Pit = pit;
        }

        /// <summary>
        /// The same contract on the other listing.
        /// </summary>
        public ContractKey Inverse
        {
            get { return new ContractKey(ContractID, !Pit); }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ContractKey)) return false;
            ContractKey other = (ContractKey)obj;
            return CompareTo(other) == 0;
        }
        /// <summary>
        /// A pit key negates the id, so pit 42 gives -42. For ID 0 both listings give 0, so the
        /// hash and the int conversion cannot tell them apart, though Equals still can.
        /// </summary>
        public int SignedContractID { get { return (Pit ? -1 : 1) * ContractID; } }
        public override int GetHashCode()
        {
            return SignedContractID;
        }

        public static explicit operator int(ContractKey contractKey)
        {
            return contractKey.SignedContractID;
        }

        #region IComparable<ContractKey> Members

        public int CompareTo(ContractKey other)
        {
            int res = ContractID.CompareTo(other.ContractID);
            if (res == 0)
                res = Pit.CompareTo(other.Pit);
            return res;
        }

        #endregion

        public static ContractKey GetElectronic(int id) { return new ContractKey(id, false); }

        public static ContractKey GetPit(int id) { return new ContractKey(id, true); }

        public override string ToString()
        {
            // Example: the pit key for 42 prints "42(pit)" and the electronic key prints "42".
            return ContractID.ToString() + (Pit ? "(pit)" : string.Empty);
        }
    }
}
