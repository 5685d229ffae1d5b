/*
 * Holds one price for one instrument and converts it between four forms: the integer price, a tick
 * count, a double and a display string. A Set call clears every form and stores only the one
 * given. Each Get call builds its form on first use from the first stored form it finds in a fixed
 * order, marks it computed, and returns the stored value on later calls. Conversions use static
 * Price helpers with the current rounding, precision and decimals, and LRU-named caches serve the
 * int and double paths. Arithmetic and offsets overwrite the value and return this for chaining.
 */
using System;
using LanvoVan.Utils;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Abstracts the Price formatting, rounding and calculation functionalities in a way that the user does not 
    /// have to be concerned on the underlying InstrumentDetails. Moreover it allows 
    /// a easy shifting of Price by ticks.
    /// </summary>
    internal class PriceCalculator
    {
        /// <summary>
        /// This capacity is passed to each of the four conversion caches.
        /// </summary>
        private const int CacheCapacity = 64;
        private static readonly int InvalidValue = Field.InvalidValue;

        /// <summary>
        /// Each stored form uses InvalidValue to mean absent; the double uses NaN and the string
        /// uses null. A Set call fills one form directly, and the getters fill in the others.
        /// </summary>
        private int _lastIntPrice = InvalidValue;
        private int _lastTickPrice = InvalidValue;
        private double _lastDoublePrice = Double.NaN;
        private InstrumentDetails _instrumentDetails;
        private string _lastStringPrice;
        private int _decimals = InvalidValue;
        private int _precision = InvalidValue;

        /// <summary>
        /// A flag is set once a getter has produced its form, so later reads return the field
        /// without converting or rounding again. Reset clears these flags, and so does a rounding
        /// change away from Rounding.None.
        /// </summary>
        private bool _hasString;
        private bool _hasInt;
        private bool _hasTick;
        private bool _hasDouble;
        private Rounding _rounding;

        /// <summary>
        /// Cached results depend on the instrument, rounding, precision and decimals in force. For
        /// that reason, each setter of those four clears all the caches.
        /// </summary>
        private readonly LruFixedSizeCache<int, string> _cacheIntToString;
        private readonly LruFixedSizeCache<int, double> _cacheIntToDouble;
        private readonly LruFixedSizeCache<int, int> _cacheIntToTicks;
        private readonly LruFixedSizeCache<double, int> _cacheDoubleToInt;

        public PriceCalculator(InstrumentDetails instrumentDetails)
        {
            // The caches must exist before SetInstrumentDetails runs, because with a non-null
            // instrument its first call sees a null field and calls resetCache.
            _cacheIntToString = new LruFixedSizeCache<int, string>(CacheCapacity);
            _cacheIntToDouble = new LruFixedSizeCache<int, double>(CacheCapacity);
            _cacheIntToTicks = new LruFixedSizeCache<int, int>(CacheCapacity);
            _cacheDoubleToInt = new LruFixedSizeCache<double, int>(CacheCapacity);
            SetInstrumentDetails(instrumentDetails);
        }

        public InstrumentDetails InstrumentDetails
        {
            get
            {
                return GetInstrumentDetails();
            }
            set
            {
                SetInstrumentDetails(value);
            }
        }

        public PriceCalculator SetInstrumentDetails(InstrumentDetails instrumentDetails)
        {
            // Only an instrument that differs by != clears the stored price and the caches.
            // Passing the current instrument again keeps both.
            if (_instrumentDetails != instrumentDetails)
            {
                Reset();
                resetCache();
                _instrumentDetails = instrumentDetails;
            }
            return this;
        }

        public InstrumentDetails GetInstrumentDetails()
        {
            return _instrumentDetails;
        }

        public Price Price
        {
            get
            {
                return GetPrice();
            }
            set
            {
                SetPrice(value);
            }
        }

        public Price GetPrice()
        {
            return Price.GetNewPrice(_instrumentDetails, GetPriceAsInt());
        }

        public PriceCalculator SetPrice(Price price)
        {
            // The price is copied through its integer form. A price whose instrument
            // TickingEqualityComparer does not consider equal is rejected with ArgumentException.
            if (!InstrumentDetails.TickingEqualityComparer.Equals(price.InstrumentDetails, _instrumentDetails))
                throw new ArgumentException("InstrumentDetails mismatched", "price");
            return SetPriceAsInt(price.ToInt());
        }

        public string GetPriceAsString()
        {
            if (!_hasString)
            {
                // A string that was set directly is returned as it is, or reformatted with offset
                // 0 when the rounding is not None.
                if (IsValidValue(_lastStringPrice))
                {
                    if (_rounding != Rounding.None)
                    {
                        _lastStringPrice = Price.convertPriceStringToString(_instrumentDetails, _lastStringPrice, 0 /* no offset */, _rounding);
                    }
                }
                else if (IsValidValue(_lastIntPrice)  || IsValidValue(_lastTickPrice))
                {
                    // Int and tick sources both go through GetPriceAsInt first, which fills
                    // _lastIntPrice from the ticks if needed, so the cache is always keyed by the
                    // integer price. If the integer form is still invalid, no string is produced.
                    if (GetPriceAsInt() != InvalidValue && !_cacheIntToString.TryGetValue(_lastIntPrice, out _lastStringPrice))
                    {
                        _lastStringPrice =
                            _cacheIntToString[_lastIntPrice] = Price.convertPriceIntToString(_instrumentDetails,
                                                                         _lastIntPrice,
                                                                         _rounding,
                                                                        _precision,
                                                                        _decimals);
                    }
                }
                else if (IsValidValue(_lastDoublePrice))
                {
                    _lastStringPrice = Price.convertPriceDoubleToString(_instrumentDetails, _lastDoublePrice, _rounding);
                }

                // The flag is set even when no form was valid. An empty calculator therefore keeps
                // returning the absent string without retrying, until a Set, Reset or rounding
                // change clears the flag.
                _hasString = true;
            }
            return _lastStringPrice;
        }

        public int GetPriceAsInt()
        {
            if (!_hasInt)
            {
                // The integer form is looked up in this order: int, ticks, double, then string.
                // Only an int source is re-rounded in place; the other sources round inside their
                // own conversion with _rounding.
                if (IsValidValue(_lastIntPrice))
                {
                    if (_rounding != Rounding.None)
                    {
                        _lastIntPrice = Price.convertPriceIntToInt(_instrumentDetails, _lastIntPrice, 0 /* no offset */, _rounding);
                    }
                }
                else if (IsValidValue(_lastTickPrice))
                {
                    _lastIntPrice = Price.convertPriceTicksToInt(_instrumentDetails,
                                                                _lastTickPrice,
                                                                _rounding,
                                                                _precision,
                                                                _decimals);
                }
                else if (IsValidValue(_lastDoublePrice))
                {
                    // Double-to-int results are cached by the exact double value, so two doubles
                    // that differ only in the last bit are separate entries.
                    if (!_cacheDoubleToInt.TryGetValue(_lastDoublePrice, out _lastIntPrice))
                    {
                        _lastIntPrice =
                            _cacheDoubleToInt[_lastDoublePrice] = Price.convertPriceDoubleToInt(_instrumentDetails,
                                                                            _lastDoublePrice,
                                                                            _rounding,
                                                                            _precision,
                                                                            _decimals);
                    }
                }
                else if (IsValidValue(_lastStringPrice))
                {
                    _lastIntPrice = Price.convertPriceStringToInt(_instrumentDetails,
                                                                 _lastStringPrice,
                                                                 _rounding,
                                                                _precision,
                                                                _decimals);
                }
                _hasInt = true;
            }
            return _lastIntPrice;
        }

        public int GetPriceAsTicks()
        {
            if (!_hasTick)
            {
                // The tick form is looked up in this order: ticks, int, double, then string. A
                // tick count set directly is snapped by GetTradeableTickValue only when a rounding
                // is set.
                if (IsValidValue(_lastTickPrice))
                {
                    if (_rounding != Rounding.None)
                    {
                        _lastTickPrice = GetTradeableTickValue(_lastTickPrice);
                    }
                }
                else if (IsValidValue(_lastIntPrice))
                {
                    if (!_cacheIntToTicks.TryGetValue(_lastIntPrice, out _lastTickPrice))
                    {
                        _lastTickPrice =
                            _cacheIntToTicks[_lastIntPrice] = Price.convertPriceIntToTicks(_instrumentDetails,
                                                                        _lastIntPrice,
                                                                     _rounding,
                                                                    _precision,
                                                                    _decimals);
                    }
                }
                else if (IsValidValue(_lastDoublePrice))
                {
                    _lastTickPrice = Price.convertPriceDoubleToTicks(_instrumentDetails,
                                                                     _lastDoublePrice,
                                                                     _rounding,
                                                                    _precision,
                                                                    _decimals);
                }
                else if (IsValidValue(_lastStringPrice))
                {
                    _lastTickPrice = Price.convertPriceStringToTicks(_instrumentDetails,
                                                                     _lastStringPrice,
                                                                     _rounding,
                                                                    _precision,
                                                                    _decimals);
                }
                
                _hasTick = true;
            }
            return _lastTickPrice;
        }

        public double GetPriceAsDouble()
        {
            if (!_hasDouble)
            {
                // The double form is looked up in this order: double, then int or ticks, then
                // string. The int route goes through GetPriceAsInt and the int-to-double cache, as
                // GetPriceAsString does for strings.
                if (IsValidValue(_lastDoublePrice))
                {
                    if (_rounding != Rounding.None)
                    {
                        _lastDoublePrice = Price.convertPriceDoubleToDouble(_instrumentDetails, _lastDoublePrice, 0 /* no offset */, _rounding);
                    }
                }
                else if (IsValidValue(_lastIntPrice) || IsValidValue(_lastTickPrice))
                {
                    if (GetPriceAsInt() != InvalidValue && !_cacheIntToDouble.TryGetValue(_lastIntPrice, out _lastDoublePrice))
                    {
                        _lastDoublePrice =
                            _cacheIntToDouble[_lastIntPrice] = Price.convertPriceIntToDouble(_instrumentDetails,
                                                                          _lastIntPrice,
                                                                          _rounding,
                                                                        _precision,
                                                                        _decimals);
                    }
                }
                else if (IsValidValue(_lastStringPrice))
                {
                    _lastDoublePrice = Price.convertPriceStringToDouble(_instrumentDetails, _lastStringPrice, _rounding);
                }

                _hasDouble = true;
            }
            return _lastDoublePrice;
        }

        private static bool IsValidValue(int value)
        {
            return !(value == InvalidValue);
        }

        /// <summary>
        /// Rejects NaN and also any double equal to the integer sentinel. So InvalidValue passed to
        /// SetPriceAsDouble, or produced by arithmetic, counts as absent.
        /// </summary>
        private static bool IsValidValue(double value)
        {
            return !double.IsNaN(value) && !(value == InvalidValue);
        }

        private static bool IsValidValue(string value)
        {
            return !String.IsNullOrEmpty(value);
        }

        public bool IsValidPrice
        {
            get
            {
                // A stored tick count counts as valid without asking the instrument. The int,
                // string and double forms are checked by Price.isValidPrice, in an order that
                // differs from the getters'. Forms filled in by earlier Get calls count as well,
                // since they live in the same fields.
                if (IsValidValue(_lastTickPrice))
                {
                    return true;
                }
                else if (IsValidValue(_lastIntPrice))
                {
                    return Price.isValidPrice(_instrumentDetails, _lastIntPrice);
                }
                else if (IsValidValue(_lastStringPrice))
                {
                    return Price.isValidPrice(_instrumentDetails, _lastStringPrice);
                }
                else if (IsValidValue(_lastDoublePrice))
                {
                    return Price.isValidPrice(_instrumentDetails, _lastDoublePrice);
                }
                return false;
            }
        }

        private void resetCache()
        {
            _cacheIntToString.Clear();
            _cacheIntToTicks.Clear();
            _cacheIntToDouble.Clear();
            _cacheDoubleToInt.Clear();
        }

        public void Reset()
        {
            _lastStringPrice = null;
            _lastIntPrice = InvalidValue;
            _lastTickPrice = InvalidValue;
            _lastDoublePrice = Double.NaN;
            // Clears only the stored price. The caches, rounding, precision and decimals stay
            // until their own setters change them.
            _hasInt = _hasTick = _hasDouble = _hasString = false;
        }

        public PriceCalculator SetPriceAsInt(int price)
        {
            // Every Set call discards all other forms first, so the new value becomes the only
            // source the getters convert from.
            Reset();
            _lastIntPrice = price;
            return this;
        }

        public PriceCalculator SetPriceAsDouble(double price)
        {
            Reset();
            _lastDoublePrice = price;
            return this;
        }

        public PriceCalculator SetPriceAsString(string price)
        {
            Reset();
            _lastStringPrice = price;
            return this;
        }

        public PriceCalculator SetPriceAsTicks(int ticks)
        {
            Reset();
            _lastTickPrice = ticks;
            return this;
        }

        public PriceCalculator AddPriceAsInt(int price)
        {
            // Arithmetic works in doubles, in three steps. The current value is read before the
            // Set call below wipes it. The operand is then stored as the calculator's own price
            // and read back as a double, and the result is stored as a double. If the current
            // value is invalid nothing changes; if the operand is invalid the calculator is left
            // empty.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                // The int operand is treated as an integer price. So adding 4 adds whatever double
                // price 4 converts to under the current settings, not 4 in double units.
                double addPrice = SetPriceAsInt(price).GetPriceAsDouble();
                if (IsValidValue(addPrice))
                {
                    SetPriceAsDouble(curPrice + addPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator AddPriceAsDouble(double price)
        {
            // Unlike the int, string and tick variants, an invalid current value here also resets
            // the calculator.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice) && IsValidValue(price))
            {
                SetPriceAsDouble(curPrice + price);
            }
            else
            {
                Reset();
            }
            return this;
        }

        public PriceCalculator AddPriceAsString(string price)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double addPrice = SetPriceAsString(price).GetPriceAsDouble();
                if (IsValidValue(addPrice))
                {
                    SetPriceAsDouble(curPrice + addPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator AddPriceAsTicks(int ticks)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double addPrice = SetPriceAsTicks(ticks).GetPriceAsDouble();
                if (IsValidValue(addPrice))
                {
                    SetPriceAsDouble(curPrice + addPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator SubPriceAsInt(int price)
        {
            // Subtraction is done by negating the operand. int.MinValue has no positive
            // counterpart and stays unchanged under unchecked negation.
            return AddPriceAsInt(-price);
        }

        public PriceCalculator SubPriceAsDouble(double price)
        {
            return AddPriceAsDouble(-price);
        }

        public PriceCalculator SubPriceAsString(string price)
        {
            // A string cannot be negated, so this method subtracts the two doubles itself instead
            // of forwarding to AddPriceAsString.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double subPrice = SetPriceAsString(price).GetPriceAsDouble();
                if (IsValidValue(subPrice))
                {
                    SetPriceAsDouble(curPrice - subPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator SubPriceAsTicks(int ticks)
        {
            return AddPriceAsTicks(-ticks);
        }

        public PriceCalculator MulPriceAsInt(int price)
        {
            // The operand is converted as a price, so MulPriceAsInt(2) multiplies by the double
            // that integer price 2 converts to, not by 2. MulPriceAsDouble and Scale take a plain
            // factor instead.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double mulPrice = SetPriceAsInt(price).GetPriceAsDouble();
                if (IsValidValue(mulPrice))
                {
                    SetPriceAsDouble(curPrice * mulPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator MulPriceAsDouble(double price)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice) && IsValidValue(price))
            {
                SetPriceAsDouble(curPrice * price);
            }
            else
            {
                Reset();
            }
            return this;
        }

        public PriceCalculator MulPriceAsString(string price)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double mulPrice = SetPriceAsString(price).GetPriceAsDouble();
                if (IsValidValue(mulPrice))
                {
                    SetPriceAsDouble(curPrice * mulPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator MulPriceAsTicks(int ticks)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double mulPrice = SetPriceAsTicks(ticks).GetPriceAsDouble();
                if (IsValidValue(mulPrice))
                {
                    SetPriceAsDouble(curPrice * mulPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator DivPriceAsInt(int price)
        {
            // Dividing a nonzero double by zero gives Infinity, which passes IsValidValue and is
            // stored. Zero divided by zero gives NaN, which later reads treat as absent.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double divPrice = SetPriceAsInt(price).GetPriceAsDouble();
                if (IsValidValue(divPrice))
                {
                    SetPriceAsDouble(curPrice / divPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator DivPriceAsDouble(double price)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice) && IsValidValue(price))
            {
                SetPriceAsDouble(curPrice / price);
            }
            else
            {
                Reset();
            }
            return this;
        }

        public PriceCalculator DivPriceAsString(string price)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double divPrice = SetPriceAsString(price).GetPriceAsDouble();
                if (IsValidValue(divPrice))
                {
                    SetPriceAsDouble(curPrice / divPrice);
                }
                else
                {
                    Reset();
                }
            }
            return this;
        }

        public PriceCalculator DivPriceAsTicks(int ticks)
        {
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                double divPrice = SetPriceAsTicks(ticks).GetPriceAsDouble();
                if (IsValidValue(divPrice))
                {
                    SetPriceAsDouble(curPrice / divPrice);
                }
            }
            return this;
        }

        public PriceCalculator Scale(double factor)
        {
            // Unlike MulPriceAsDouble, the factor is not checked, and an invalid current value is
            // left as it is rather than reset.
            double curPrice = GetPriceAsDouble();
            if (IsValidValue(curPrice))
            {
                SetPriceAsDouble(curPrice * factor);
            }
            return this;
        }

        public PriceCalculator Offset(int nthTradeablePrice)
        {
            // Shifts the integer price by the given number of tradeable prices through
            // convertPriceIntToInt, under the current rounding, and stores the result as the only
            // form. Offset(0) only snaps the price without moving it, which GetTickPrice relies
            // on.
            return SetPriceAsInt(
                    Price.convertPriceIntToInt(_instrumentDetails,
                                               GetPriceAsInt(),
                                               nthTradeablePrice,
                                               _rounding));
        }

        /// <summary>
        /// Sets the rounding convention useful when converting prices between types 
        /// using a specific rounding
        /// </summary>
        /// <param name="rounding">the new rounding type to use <see>Rounding</see></param>
        /// <returns>a self reference <see>PriceCalculator</see>. For method chaining</returns>
        public PriceCalculator SetRounding(Rounding rounding)
        {
            // Only a change away from Rounding.None clears the computed flags, so the next reads
            // re-round. A change between two roundings other than None keeps forms already
            // computed and affects only forms read later. The caches are cleared in both cases.
            if (_rounding != rounding)
            {
                if (_rounding == Rounding.None)
                {
                    _hasInt = _hasTick = _hasDouble = _hasString = false;
                }
                resetCache();
                _rounding = rounding;
            }

            return this;
        }

        /// <summary>
        /// Gets the current rounding type
        /// </summary>
        /// <returns>current rounding type <see>Rounding</see></returns>
        public Rounding GetRounding()
        {
            return _rounding;
        }

        public int GetPrecision()
        {
            // A negative stored precision means none was set, so the instrument's
            // StrikePricePrecision is reported instead. The conversions themselves receive the raw
            // field.
            if ( _precision >= 0 )
            {
                return _precision;
            }
            else
            {
                return _instrumentDetails.StrikePricePrecision;
            }
        }

        public int GetDecimals()
        {
            if (_decimals >= 0)
            {
                return _decimals;
            }
            else
            {
                return _instrumentDetails.StrikePriceDecimals;
            }
        }

        /// <summary>
        /// Clears the caches because cached results used the old precision. The stored price and
        /// the computed forms are kept; SetDecimals below does the same for decimals.
        /// </summary>
        public PriceCalculator SetPrecision( int precision )
        {
            if (_precision != precision)
            {
                resetCache();
                _precision = precision;   
            }
            return this;
        }

        public PriceCalculator SetDecimals( int decimals )
        {
            if (_decimals != decimals)
            {
                resetCache();
                _decimals = decimals;  
            }
            return this;
        }

        public int Precision { get { return GetPrecision(); } set { SetPrecision(value); } }

        public int Decimals { get { return GetDecimals(); } set { SetDecimals(value); } }

        public PriceCalculator SetDefaultPrecision()
        {
            return SetPrecision(InvalidValue);
        }
        
        public PriceCalculator SetDefaultDecimals()
        {
            return SetDecimals(InvalidValue);
        }

        /// <summary>
        /// Snaps a tick count to a multiple of SmallestTickIncrement by dropping the remainder; Up
        /// then adds one increment back, and roundings other than Up and Nearest keep the lower
        /// value. With an increment of 5, 13 gives 15 under Up and 10 under Down. A negative count
        /// has a non-positive remainder in C#, so it comes back unchanged, and an increment of 0
        /// throws DivideByZeroException.
        /// </summary>
        public int GetTradeableTickValue(int ticks)
        {
            int result = ticks;
            int smallestTickIncrement = _instrumentDetails.SmallestTickIncrement;
            int ticks2 = result % smallestTickIncrement;
            if (ticks2 > 0)
            {
                result -= ticks2;
                switch (_rounding)
                {
                    case Rounding.Up:
                        result += smallestTickIncrement;
                        break;
                    case Rounding.Nearest:
                        // With an increment of 5, a remainder of 3 or more rounds up: 13 becomes
                        // 15 and 12 becomes 10.
                        if (ticks2 * 2 >= smallestTickIncrement)
                            result += smallestTickIncrement;
                        break;
                }
            }
            return result;
        }
        
        public PriceCalculator GetTickPrice(int nthTradeablePrice)
        {
            if (_rounding != Rounding.None) // with rounding specified, we want a snapped value to start with...
            {
                this.Offset(0);
            }
            else if (!IsValidPrice)
            {
                Rounding rnd = _rounding;
                SetRounding(Rounding.Nearest);
                this.Offset(0);
                SetRounding(rnd);
            }
            return this.Offset(nthTradeablePrice);
        }
    }
}
