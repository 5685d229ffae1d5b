using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
	[DebuggerDisplay("{ToString()}, IsValid={IsValid}, Ticks={ToTicks(),nq}")]
	public partial struct Price : IEquatable<Price>, IEquatable<double>, IEquatable<int>, IComparable<Price>, IComparable<double>, IComparable<int>, IInstrumentDetailsProvider
	{
		#region fields =======

		internal static int eInvalidValue = -268435456;
		/// <summary>
		/// Empty and Invalid are built the same way, with null details and the sentinel value, so
		/// Equals treats them as the same price and IsEmpty(Invalid) is true.
		/// </summary>
		public static readonly Price Empty = new Price(null, eInvalidValue);
		public static readonly Price Invalid = new Price(null, eInvalidValue);

		/// <summary>
		/// Raw price in the native calculator's integer encoding; it only has meaning when
		/// m_instrumentDetails is set and m_isAutospreaderFill is false.
		/// </summary>
		private int m_price;

		/// <summary>
		/// Price read from an autospreader fill; used only when m_isAutospreaderFill is true,
		/// otherwise left at 0.
		/// </summary>
		private double m_priceDouble;
		/// <summary>
		/// Chooses which of the two value fields is live; when true, ToInt, ToTicks, currency
		/// conversion and most arithmetic give the sentinel or Invalid.
		/// </summary>
		private bool m_isAutospreaderFill;

		/// <summary>
		/// Instrument whose native series ID is handed to each native conversion; null for Empty
		/// and Invalid, and most members return the sentinel or Invalid early when it is null.
		/// </summary>
		private InstrumentDetails m_instrumentDetails;

		#endregion

		#region private construction ========

		/// <summary>
		/// Builds an autospreader price. Chaining to this() zeroes every field first, so m_price
		/// stays 0 and only m_priceDouble carries the value fetched from the fill's native handle.
		/// </summary>
		internal unsafe Price(Fill autospreaderFill) : this()
		{
			m_priceDouble = NativePriceCalculator.GetPriceAsDouble(autospreaderFill.NativeConst);

			this.m_isAutospreaderFill = true;

			this.m_instrumentDetails = autospreaderFill.InstrumentDetails;
		}

		/// <summary>
		/// Wraps an already-encoded raw integer with no conversion and no sentinel check; callers
		/// that may hold the sentinel go through GetNewPrice instead.
		/// </summary>
		internal Price(InstrumentDetails instrumentDetails, int price) : this()
		{
			this.m_price                = price;
			this.m_isAutospreaderFill   = false;
			this.m_instrumentDetails    = instrumentDetails;
		}

		/// <summary>
		/// Rebuilds a price for this instance's instrument from a raw integer. For the sentinel it
		/// returns Invalid, which has null details, so the instrument is not carried over in that
		/// case.
		/// </summary>
		internal Price GetNewPrice(int intPrice)
		{
			Price price;
			InstrumentDetails instrumentDetails = m_instrumentDetails;

			if (eInvalidValue == intPrice)
				price = Invalid;
			else
			{
				price = new Price(instrumentDetails, intPrice);
			}

			return price;
		}

		/// <summary>
		/// Static form of the same rule; the factories end here so that a sentinel result from the
		/// native converter becomes Invalid rather than a price with details attached.
		/// </summary>
		internal static Price GetNewPrice(InstrumentDetails instrumentDetails, int price)
		{
			if (eInvalidValue == price)
				return Invalid;

			else
				return new Price(instrumentDetails, price);
		}

		#endregion

		#region factories =============

		/// <summary>
		/// Passes the raw integer through the native calculator with a zero offset and no rounding,
		/// so it is re-encoded for the instrument before being wrapped.
		/// </summary>
		internal static Price FromInt(InstrumentDetails instrumentDetails, int price)
		{
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, Rounding.None);
			// Keeps instrumentDetails reachable until the native call has returned, so the garbage
			// collector cannot collect or finalize it while its series ID is in use.
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// Same path, but the caller's rounding is handed to the native conversion.
		/// </summary>
		internal static Price FromInt(InstrumentDetails instrumentDetails, int price, Rounding rounding)
		{
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, rounding);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// The overloads that take an order profile, fill, order or instrument differ only in where
		/// InstrumentDetails is read from; the conversion path is the same.
		/// </summary>
		internal static Price FromInt(OrderProfileBase orderProfile, int price)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, Rounding.None);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// A synthetic autospreader fill has no raw integer encoding, so each Fill overload returns
		/// Invalid for it before touching the native calculator.
		/// </summary>
		internal static Price FromInt(Fill fill, int price)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			InstrumentDetails instrumentDetails = fill.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, Rounding.None);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(Order order, int price)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, Rounding.None);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(Instrument instrument, int price)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, Rounding.None);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(OrderProfileBase orderProfile, int price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, rounding);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(Fill fill, int price, Rounding rounding)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			InstrumentDetails instrumentDetails = fill.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, rounding);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(Order order, int price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, rounding);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromInt(Instrument instrument, int price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceIntToInt(instrumentDetails, price, 0, rounding);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// Converts a double to the raw encoding, passing eInvalidValue for both precision and
		/// decimals; a result equal to the sentinel becomes Invalid in GetNewPrice.
		/// </summary>
		public static Price FromDouble(InstrumentDetails instrumentDetails, double price)
		{
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// The rounding is passed to the native converter unchanged.
		/// </summary>
		public static Price FromDouble(InstrumentDetails instrumentDetails, double price, Rounding rounding)
		{
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(OrderProfileBase orderProfile, double price)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(Fill fill, double price)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			InstrumentDetails instrumentDetails = fill.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(Order order, double price)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(Instrument instrument, double price)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails, price, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(OrderProfileBase orderProfile, double price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails,
				price, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// Delegates to the InstrumentDetails overload once the synthetic-fill case is ruled out.
		/// </summary>
		public static Price FromDouble(Fill fill, double price, Rounding rounding)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			return FromDouble(fill.InstrumentDetails, price, rounding);
		}

		public static Price FromDouble(Order order, double price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails,
				price, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromDouble(Instrument instrument, double price, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceDoubleToInt(instrumentDetails,
				price, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// Shorthand for the rounding overload with Rounding.None.
		/// </summary>
		internal static Price FromString(InstrumentDetails instrumentDetails, string price)
		{
			return FromString(instrumentDetails, price, LanvoVan.JALVOZO.Rounding.None);
		}

		/// <summary>
		/// Null or empty input gives Invalid at once. Other input is trimmed first, so a
		/// whitespace-only string reaches the native converter as an empty string.
		/// </summary>
		public static Price FromString(InstrumentDetails instrumentDetails, string price, Rounding rounding)
		{
			if (string.IsNullOrEmpty(price))
				return Invalid;

			price = price.Trim();

			int priceFromString = convertPriceStringToInt(instrumentDetails, price, rounding, eInvalidValue, eInvalidValue);
			return GetNewPrice(instrumentDetails, priceFromString);
		}

		/// <summary>
		/// The remaining string overloads read InstrumentDetails and forward to the three-argument
		/// form; the Fill overloads first run the synthetic-fill check.
		/// </summary>
		public static Price FromString(OrderProfileBase orderProfile, string price)
		{
			return Price.FromString(orderProfile.InstrumentDetails, price, LanvoVan.JALVOZO.Rounding.None);
		}

		public static Price FromString(Fill fill, string price)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			return Price.FromString(fill.InstrumentDetails, price, LanvoVan.JALVOZO.Rounding.None);
		}

		public static Price FromString(Order order, string price)
		{
			return Price.FromString(order.InstrumentDetails, price, LanvoVan.JALVOZO.Rounding.None);
		}

		public static Price FromString(Instrument instrument, string price)
		{
			return Price.FromString(instrument.InstrumentDetails, price, LanvoVan.JALVOZO.Rounding.None);
		}

		public static Price FromString(OrderProfileBase orderProfile, string price, Rounding rounding)
		{
			return Price.FromString(orderProfile.InstrumentDetails, price, rounding);
		}

		public static Price FromString(Fill fill, string price, Rounding rounding)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			return Price.FromString(fill.InstrumentDetails, price, rounding);
		}

		public static Price FromString(Order order, string price, Rounding rounding)
		{
			return Price.FromString(order.InstrumentDetails, price, rounding);
		}

		public static Price FromString(Instrument instrument, string price, Rounding rounding)
		{
			return Price.FromString(instrument.InstrumentDetails, price, rounding);
		}

		/// <summary>
		/// Static counterpart of the autospreader constructor: the default struct leaves m_price at
		/// 0, and the flag marks m_priceDouble as the live value.
		/// </summary>
		internal static unsafe Price FromAutospreaderFill(Fill fill)
		{
			Price price = new Price();

			price.m_priceDouble = NativePriceCalculator.GetPriceAsDouble(fill.NativeConst);

			price.m_isAutospreaderFill = true;
			price.m_instrumentDetails = fill.InstrumentDetails;
			return price;
		}

		/// <summary>
		/// Converts a tick count to the raw encoding through the native calculator. Multiply,
		/// Divide and operator / use FromTick to turn a tick result back into a price.
		/// </summary>
		internal static Price FromTick(InstrumentDetails instrumentDetails, int tickPrice)
		{
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		internal static Price FromTick(InstrumentDetails instrumentDetails, int tickPrice, Rounding rounding)
		{
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(OrderProfileBase orderProfile, int tickPrice)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(Fill fill, int tickPrice)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			InstrumentDetails instrumentDetails = fill.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(Order order, int tickPrice)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(Instrument instrument, int tickPrice)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, Rounding.None, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(OrderProfileBase orderProfile, int tickPrice, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		/// <summary>
		/// Delegates to the InstrumentDetails overload after the synthetic-fill check.
		/// </summary>
		public static Price FromTick(Fill fill, int tickPrice, Rounding rounding)
		{
			if (fill.IsAutospreaderSyntheticFill)
				return Invalid;

			return FromTick(fill.InstrumentDetails, tickPrice, rounding);
		}

		public static Price FromTick(Order order, int tickPrice, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		public static Price FromTick(Instrument instrument, int tickPrice, Rounding rounding)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			int intPrice = convertPriceTicksToInt(instrumentDetails, tickPrice, rounding, eInvalidValue, eInvalidValue);
			GC.KeepAlive(instrumentDetails);
			return GetNewPrice(instrumentDetails, intPrice);
		}

		#endregion

		#region properties =======

		/// <summary>
		/// Null for Empty and Invalid; most members test this before converting anything.
		/// </summary>
		public InstrumentDetails InstrumentDetails
		{
			get { return m_instrumentDetails; }
		}

		/// <summary>
		/// Returns the raw encoding, or the sentinel when the price is an autospreader fill or has
		/// no instrument. The price-with-price forms of Add, Subtract, Multiply and Divide combine
		/// these raw values directly.
		/// </summary>
		internal int ToInt()
		{
			if (m_isAutospreaderFill)
				return eInvalidValue;
			else if (m_instrumentDetails != null)
			{
				return m_price;
			}
			return eInvalidValue;
		}

		/// <summary>
		/// Autospreader prices return their stored double with no native call; others are decoded
		/// from m_price. With no instrument, the sentinel comes back as a double, -268435456.0.
		/// </summary>
		public double ToDouble()
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
					return m_priceDouble;

				double price = convertPriceIntToDouble(instrumentDetails, m_price, Rounding.None, eInvalidValue, eInvalidValue);
				GC.KeepAlive(instrumentDetails);
				return price;
			}
			return eInvalidValue;
		}

		/// <summary>
		/// Counts ticks through the native calculator. The sentinel is returned for autospreader
		/// prices and for prices with no instrument, and that is the value the int comparisons and
		/// Equals(int) then compare against.
		/// </summary>
		public int ToTicks()
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
					return eInvalidValue;

				int ticks = convertPriceIntToTicks(instrumentDetails, m_price, Rounding.None, eInvalidValue, eInvalidValue);
				GC.KeepAlive(instrumentDetails);
				return ticks;
			}
			return eInvalidValue;
		}

		/// <summary>
		/// A factor of 1.0 leaves the amount in the instrument's own currency.
		/// </summary>
		public decimal ToNativeCurrency()
		{
			return ToCurrency(1.0);
		}

		/// <summary>
		/// Looks up the rate from the instrument's currency to Currency.PrimaryCurrency and scales
		/// the valuation by it; with no instrument, the sentinel is returned as a decimal.
		/// </summary>
		public decimal ToPrimaryCurrency()
		{
			if (m_instrumentDetails != null)
			{
				double conversionFactor = m_instrumentDetails.Currency.GetConversionRate(LanvoVan.JALVOZO.Currency.PrimaryCurrency);
				return ToCurrency(conversionFactor);
			}
			return eInvalidValue;
		}
		
		/// <summary>
		/// Values the price as ticks times tick value times the factor, in decimal. For example, 40
		/// ticks at a tick value of 12.5 with factor 2 gives 40 * 12.5 * 2 = 1000. Autospreader
		/// prices and prices with no instrument keep the sentinel as the result.
		/// </summary>
		private decimal ToCurrency(double conversionFactor)
		{
			InstrumentDetails instrumentDetails;
			decimal num = eInvalidValue;

			instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null && !m_isAutospreaderFill)
			{
				double tickValue = instrumentDetails.TickValue;
				int ticks = convertPriceIntToTicks(instrumentDetails, m_price, Rounding.None, eInvalidValue, eInvalidValue);
				GC.KeepAlive(instrumentDetails);
				// Each double is cast to decimal before multiplying, so the product is formed in
				// decimal arithmetic; a double that is NaN, infinite or outside decimal's range
				// makes the cast throw OverflowException.
				num = ((decimal)ticks) * ((decimal)tickValue) * ((decimal)conversionFactor);
			}
			GC.KeepAlive(instrumentDetails);
			return num;

		}

		/// <summary>
		/// Same valuation, using the rate from the instrument's currency to targetCurrency.
		/// </summary>
		public decimal ToCurrency(Currency targetCurrency)
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				double conversionFactor = instrumentDetails.Currency.GetConversionRate(targetCurrency);
				return ToCurrency(conversionFactor);
			}

			return eInvalidValue;
		}

		#endregion

		#region abstract overrides =====

		/// <summary>
		/// Autospreader prices print their double with the current culture's default format. The
		/// sentinel and a missing instrument both print as an empty string, and everything else is
		/// formatted by the native calculator.
		/// </summary>
		public override string ToString()
		{
			if (m_instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
				{
					double temp = m_priceDouble;
					return temp.ToString();
				}

				return (m_price != eInvalidValue) ? convertPriceIntToString(m_instrumentDetails, m_price, Rounding.None, eInvalidValue, eInvalidValue) : string.Empty;
			}

			return string.Empty;
		}

		#endregion

		#region miscellaneous ========

		/// <summary>
		/// The U1 attribute makes the bool cross interop as a single byte. An autospreader price
		/// with an instrument is reported valid. Otherwise the raw value must not be the sentinel,
		/// and the native calculator must accept it for the series.
		/// </summary>
		public bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (m_instrumentDetails != null)
				{
					if (m_isAutospreaderFill)
					{
						return true;
					}
					int temp = m_price;
					if (temp != eInvalidValue)
					{
						// temp is an int, so this binds to the int overload of isValidPrice.
						bool validPrice = isValidPrice(m_instrumentDetails, temp);
						GC.KeepAlive(m_instrumentDetails);
						return validPrice;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Returns whether price is considered valid, and within the tradable range of the product specification.
		/// </summary>
		public unsafe bool IsTradable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// IsValid is checked first, so Empty, Invalid and sentinel prices are never
				// tradable; an autospreader price that passes IsValid is reported tradable without
				// a native check.
				if (IsValid)
				{
					InstrumentDetails instrumentDetails = m_instrumentDetails;
					if (instrumentDetails != null)
					{
						if (m_isAutospreaderFill)
							return true;

						bool tradable = NativePriceCalculator.IsTradablePrice(instrumentDetails.GetNativeSeriesID(), m_price);
						GC.KeepAlive(m_instrumentDetails);
						return tradable;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Returns a new <see cref="Price"/> which is offset by the given
		/// amount of ticks, rounding according to the given <see cref="Rounding"/>.
		/// </summary>
		/// <param name="offset">Number of ticks to offset</param>
		/// <param name="rounding">Which way to round</param>
		/// <param name="negateInvertedMarket">Whether to 'negate' sell-high markets by the opposite `offset`</param>
		/// <returns>A new <see cref="Price"/> object</returns>
		public Price Offset(int offset, Rounding rounding, [MarshalAs(UnmanagedType.U1)] bool negateInvertedMarket)
		{
			// Returns Invalid for autospreader prices and prices with no instrument. When
			// negateInvertedMarket is set and the instrument has an inverted market, the offset is
			// negated first, so an offset of 3 moves the price by -3 ticks. The move and the
			// rounding happen in one native call, and a sentinel result becomes Invalid.
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
					return Invalid;
				if (negateInvertedMarket && instrumentDetails.HasInvertedMarket)
					offset = -offset;
				int intPrice = convertPriceIntToInt(instrumentDetails, m_price, offset, rounding);
				GC.KeepAlive(instrumentDetails);
				
				Price newPrice = GetNewPrice(m_instrumentDetails, intPrice);
				GC.KeepAlive(m_instrumentDetails);
				return newPrice;
			}
			return Invalid;
		}

		/// <summary>
		/// Calls the three-argument form with negateInvertedMarket false, so inverted markets are
		/// not negated.
		/// </summary>
		public Price Offset(int offset, Rounding rounding)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			return Offset(offset, rounding, false);
		}

		/// <summary>
		/// Re-encodes the raw value with a zero tick offset so only the rounding applies; a
		/// sentinel result becomes Invalid.
		/// </summary>
		public Price Round(Rounding rounding)
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
					return Invalid;
				int intPrice = convertPriceIntToInt(instrumentDetails, m_price, 0, rounding);
				GC.KeepAlive(instrumentDetails);
				Price newPrice =  GetNewPrice(m_instrumentDetails, intPrice);
				GC.KeepAlive(m_instrumentDetails);
				return newPrice;
			}
			return Invalid;
		}

		/// <summary>
		/// Moves the price by tick ticks through GetTickPrice, with no inverted-market negation.
		/// </summary>
		public Price Add(int tick)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null)
			{
				return GetTickPrice(tick);
			}
			return Invalid;
		}

		/// <summary>
		/// Sums the raw encodings of two prices. ThrowOnNonLikeInstrument raises
		/// InvalidOperationException when the two hold different InstrumentDetails references, and
		/// the result is Invalid if either side has no instrument. The sum is wrapped as it is, so
		/// it becomes Invalid only when it equals the sentinel exactly.
		/// </summary>
		public Price Add(Price price)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null && price.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(price);

				int result = ToInt() + price.ToInt();
				return GetNewPrice(m_instrumentDetails, result);
			}
			return Invalid;
		}

		/// <summary>
		/// Both int-and-price plus operators step the price by tick ticks through GetTickPrice, so
		/// 2 + p and p + 2 give the same result.
		/// </summary>
		public static Price operator +(int tick, Price price)
		{
			if (price.m_isAutospreaderFill)
				return Invalid;
			if (price.m_instrumentDetails != null)
			{
				return price.GetTickPrice(tick);
			}
			return Invalid;
		}

		public static Price operator +(Price price, int tick)
		{
			if (price.m_isAutospreaderFill)
				return Invalid;
			if (price.m_instrumentDetails != null)
			{
				return price.GetTickPrice(tick);
			}
			return Invalid;
		}

		/// <summary>
		/// Delegates to Add, so the same-instrument rule and its exception apply.
		/// </summary>
		public static Price operator +(Price lhs, Price rhs)
		{
			return lhs.Add(rhs);
		}

		/// <summary>
		/// Negates the tick count and reuses GetTickPrice, so Subtract(2) is GetTickPrice(-2).
		/// </summary>
		public Price Subtract(int tick)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null)
			{
				return GetTickPrice(-tick);
			}
			return Invalid;
		}

		/// <summary>
		/// Difference of the raw encodings of two prices, with the same exception and Invalid rules
		/// as Add(Price).
		/// </summary>
		public Price Subtract(Price price)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null && price.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(price);

				int result = ToInt() - price.ToInt();
				return GetNewPrice(m_instrumentDetails, result);
			}
			return Invalid;
		}

		/// <summary>
		/// Both int-and-price minus operators step the price down by tick ticks, so 3 - p and p - 3
		/// give the same result.
		/// </summary>
		public static Price operator -(int tick, Price price)
		{
			if (price.m_isAutospreaderFill)
				return Invalid;
			if (price.m_instrumentDetails != null)
			{
				return price.GetTickPrice(-tick);
			}
			return Invalid;
		}

		public static Price operator -(Price price, int tick)
		{
			if (price.m_isAutospreaderFill)
				return Invalid;
			if (price.m_instrumentDetails != null)
			{
				return price.GetTickPrice(-tick);
			}
			return Invalid;
		}

		/// <summary>
		/// Delegates to Subtract, so prices for different instruments throw
		/// InvalidOperationException.
		/// </summary>
		public static Price operator -(Price lhs, Price rhs)
		{
			return lhs.Subtract(rhs);
		}

		/// <summary>
		/// Works in ticks: the tick count is multiplied and turned back into a price through
		/// FromTick, so 12 ticks times 3 gives the price for 36 ticks.
		/// </summary>
		public Price Multiply(int tick)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
				return FromTick(instrumentDetails, ToTicks() * tick);
			return Invalid;
		}

		/// <summary>
		/// Multiplies the raw encodings, not the tick counts, then wraps the product for this
		/// instrument; different instruments throw InvalidOperationException.
		/// </summary>
		public Price Multiply(Price price)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null && price.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(price);

				int result = ToInt() * price.ToInt();
				return GetNewPrice(m_instrumentDetails, result);
			}
			return Invalid;
		}

		public static Price operator *(int tick, Price price)
		{
			return price.Multiply(tick);
		}

		public static Price operator *(Price price, int tick)
		{
			return price.Multiply(tick);
		}

		public static Price operator *(Price lhs, Price rhs)
		{
			return lhs.Multiply(rhs);
		}

		/// <summary>
		/// Integer tick division truncates toward zero, so 7 ticks divided by 2 gives the price for
		/// 3 ticks; a tick of 0 throws DivideByZeroException.
		/// </summary>
		public Price Divide(int tick)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
				return FromTick(instrumentDetails, ToTicks() / tick);
			return Invalid;
		}

		/// <summary>
		/// Divides the raw encodings. Different instruments throw InvalidOperationException first,
		/// and a right-hand raw value of 0 throws DivideByZeroException.
		/// </summary>
		public Price Divide(Price price)
		{
			if (m_isAutospreaderFill)
				return Invalid;
			if (m_instrumentDetails != null && price.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(price);

				int result = ToInt() / price.ToInt();
				return GetNewPrice(m_instrumentDetails, result);
			}
			return Invalid;
		}

		/// <summary>
		/// Divides the int by the price's tick count, so 10 divided by a 4-tick price gives the
		/// price for 2 ticks; a 0-tick price throws DivideByZeroException.
		/// </summary>
		public static Price operator /(int tick, Price price)
		{
			InstrumentDetails instrumentDetails = price.m_instrumentDetails;
			if (instrumentDetails != null)
				return FromTick(instrumentDetails, tick / price.ToTicks());
			return Invalid;
		}

		public static Price operator /(Price price, int tick)
		{
			return price.Divide(tick);
		}

		public static Price operator /(Price lhs, Price rhs)
		{
			return lhs.Divide(rhs);
		}

		/// <summary>
		/// Returns a new <see cref="Price"/> which is offset by the given
		/// amount of ticks.
		/// </summary>
		/// <param name="negateInvertedMarket">
		/// Whether to 'negate' sell-high markets by the opposite `offset`.
		/// </param>
		/// <param name="offset">The number of ticks to offset</param>
		/// <returns>A new Price</returns>
		public Price GetTickPrice(int offset, [MarshalAs(UnmanagedType.U1)] bool negateInvertedMarket)
		{
			// Works on a fresh copy with the flag cleared. For a non-zero move from a raw value
			// the native calculator does not accept, the value is first snapped with a zero
			// offset: up for a positive move, down for a negative one. The last step offsets by
			// the full tick count with Nearest rounding and applies negateInvertedMarket. An
			// offset of 0 skips the snap and applies only Nearest rounding.
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
					return Invalid;
				Price price = new Price();
				price.m_price               = m_price;
				price.m_isAutospreaderFill  = false;
				price.m_instrumentDetails   = instrumentDetails;

				if (offset != 0 && !price.IsValid)
				{
					Rounding rounding = (offset > 0) ? LanvoVan.JALVOZO.Rounding.Up : LanvoVan.JALVOZO.Rounding.Down;
					price = price.m_isAutospreaderFill ? Invalid : price.Offset(0, rounding);
				}

				return price.Offset(offset, LanvoVan.JALVOZO.Rounding.Nearest, negateInvertedMarket);
			}
			return Invalid;
		}
		/// <summary>
		/// Shorthand with negateInvertedMarket false.
		/// </summary>
		public Price GetTickPrice(int offset)
		{
			return GetTickPrice(offset, false);
		}

		/// <summary>
		/// Returns the price one tick higher through GetTickPrice; as with any C# ++ overload, the
		/// caller's variable receives the new value.
		/// </summary>
		public static Price operator ++(Price price)
		{
			Price temp = price;

			if (temp.m_isAutospreaderFill)
				return Invalid;
			if (temp.m_instrumentDetails != null)
			{
				return temp.GetTickPrice(1);
			}
			return Invalid;
		}

		/// <summary>
		/// Mirror of ++, one tick lower.
		/// </summary>
		public static Price operator --(Price price)
		{
			Price temp = price;

			if (temp.m_isAutospreaderFill)
				return Invalid;
			if (temp.m_instrumentDetails != null)
			{
				return temp.GetTickPrice(-1);
			}
			return Invalid;
		}

		#endregion

		#region IComparable members ======

		/// <summary>
		/// Compares the tick count, not the raw encoding, with rhs; a price with no instrument
		/// counts as the sentinel number of ticks.
		/// </summary>
		public int CompareTo(int rhs)
		{
			int ticks = ToTicks();
			return ticks.CompareTo(rhs);
		}

		public int CompareTo(double rhs)
		{
			double temp = ToDouble();
			return temp.CompareTo(rhs);
		}

		/// <summary>
		/// Prices that share the same InstrumentDetails reference, including two with none, compare
		/// by stored double when this one is an autospreader price, and by raw encoding otherwise.
		/// Prices for different instruments are ordered by GetHashCode rather than by value.
		/// </summary>
		public int CompareTo(Price rhs)
		{
			InstrumentDetails instrumentDetails = rhs.m_instrumentDetails;

			if (m_instrumentDetails == instrumentDetails)
			{
				if (m_isAutospreaderFill)
				{
					double temp = m_priceDouble;
					return temp.CompareTo(rhs.m_priceDouble);
				}
				int price = m_price;
				return price.CompareTo(rhs.m_price);
			}

			int hashcode = GetHashCode();
			return hashcode.CompareTo(rhs.GetHashCode());
		}

		#endregion

		#region comparison operators ======

		/// <summary>
		/// The int operators compare tick counts. Where the int is on the left the comparison is
		/// flipped, so 5 &lt; p holds when p has more than 5 ticks.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(Price lhs, int rhs)
		{
			int ticks = lhs.ToTicks();
			return ticks.CompareTo(rhs) < 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(int lhs, Price rhs)
		{
			int ticks = rhs.ToTicks();
			return ticks.CompareTo(lhs) > 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(Price lhs, double rhs)
		{
			double temp = lhs.ToDouble();
			return temp.CompareTo(rhs) < 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(double lhs, Price rhs)
		{
			double temp = rhs.ToDouble();
			return temp.CompareTo(lhs) > 0;
		}

		/// <summary>
		/// The price-with-price operators defer to CompareTo(Price), so prices for different
		/// instruments are ordered by hash code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(Price lhs, Price rhs)
		{
			return lhs.CompareTo(rhs) < 0;
		}

		/// <summary>
		/// Built as less-than or equal on tick counts; a price with no instrument compares as the
		/// sentinel tick count, so it is &lt;= any larger int.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(Price lhs, int rhs)
		{
			int ticks = lhs.ToTicks();
			return ticks.CompareTo(rhs) < 0 || ((lhs.ToTicks()) == rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(int lhs, Price rhs)
		{
			int ticks = rhs.ToTicks();
			return ticks.CompareTo(lhs) > 0 || (rhs.ToTicks() == lhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(Price lhs, double rhs)
		{
			double temp = lhs.ToDouble();
			return temp.CompareTo(rhs) < 0 || 0 == lhs.ToDouble().CompareTo(rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(double lhs, Price rhs)
		{
			double temp = rhs.ToDouble();
			// !(0 != x) is the same as x == 0, so this holds when the price is above lhs or
			// exactly equal to it.
			return temp.CompareTo(lhs) > 0 || !(0 != temp.CompareTo(lhs));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <=(Price lhs, Price rhs)
		{
			return lhs.CompareTo(rhs) < 0 || (0 == lhs.CompareTo(rhs));
		}

		/// <summary>
		/// The &gt; operators mirror the &lt; operators with the direction of comparison reversed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(Price lhs, int rhs)
		{
			int ticks = lhs.ToTicks();
			return ticks.CompareTo(rhs) > 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(int lhs, Price rhs)
		{
			int ticks = rhs.ToTicks();
			return ticks.CompareTo(lhs) < 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(Price lhs, double rhs)
		{
			double temp = lhs.ToDouble();
			return temp.CompareTo(rhs) > 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(double lhs, Price rhs)
		{
			double temp = rhs.ToDouble();
			return temp.CompareTo(lhs) < 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(Price lhs, Price rhs)
		{
			return lhs.CompareTo(rhs) > 0;
		}

		/// <summary>
		/// The &gt;= operators mirror the &lt;= operators, combining strictly-greater with
		/// equality.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(Price lhs, int rhs)
		{
			int ticks = lhs.ToTicks();
			return ticks.CompareTo(rhs) > 0 || ((lhs.ToTicks()) == rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(int lhs, Price rhs)
		{
			int ticks = rhs.ToTicks();
			return ticks.CompareTo(lhs) < 0 || (rhs.ToTicks() == lhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(Price lhs, double rhs)
		{
			double temp = lhs.ToDouble();
			return temp.CompareTo(rhs) > 0 || 0 == lhs.ToDouble().CompareTo(rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(double lhs, Price rhs)
		{
			double temp = rhs.ToDouble();
			return temp.CompareTo(lhs) < 0 || !(0 != temp.CompareTo(lhs));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >=(Price lhs, Price rhs)
		{
			return lhs.CompareTo(rhs) > 0 || (0 == lhs.CompareTo(rhs));
		}

		#endregion

		#region IEquatable members and overrides ======

		/// <summary>
		/// Combines the instrument's hash with the hash of the live value field using XOR; every
		/// price with no instrument, Empty and Invalid included, hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				if (m_isAutospreaderFill)
				{
					double temp = m_priceDouble;
					return instrumentDetails.GetHashCode() ^ temp.GetHashCode();
				}
				int price = m_price;
				return instrumentDetails.GetHashCode() ^ price.GetHashCode();
			}
			return 0;
		}

		/// <summary>
		/// Compares tick counts, matching the int comparison operators.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(int rhs)
		{
			return ToTicks() == rhs;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(double rhs)
		{
			return Math.Abs(ToDouble() - rhs) < 1e-12;
		}

		/// <summary>
		/// Instruments are compared by reference only when both are set, so a price with no
		/// instrument can equal a price with one if the live values match. Only this side's flag
		/// decides whether the doubles or the raw integers are compared.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(Price rhs)
		{
			if ((m_instrumentDetails != null) &&
				(rhs.m_instrumentDetails != null))
			{
				if (m_instrumentDetails != rhs.m_instrumentDetails)
					return false;
			}

			if (m_isAutospreaderFill)
				return m_priceDouble == rhs.m_priceDouble;

			return (m_price == rhs.m_price);
		}

		/// <summary>
		/// The int and double equality operators use the same rules as Equals(int) and
		/// Equals(double).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Price lhs, int rhs)
		{
			return lhs.ToTicks() == rhs;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(int lhs, Price rhs)
		{
			return rhs.ToTicks() == lhs;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Price lhs, double rhs)
		{
			return Math.Abs(lhs.ToDouble() - rhs) < 1e-12;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(double lhs, Price rhs)
		{
			return Math.Abs(rhs.ToDouble() - lhs) < 1e-12;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Price lhs, Price rhs)
		{
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Each != operator is the negation of the matching == test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Price lhs, int rhs)
		{
			return ((lhs.ToTicks()) == rhs) == false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(int lhs, Price rhs)
		{
			return ((rhs.ToTicks()) == lhs) == false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Price lhs, double rhs)
		{
			return (Math.Abs(lhs.ToDouble() - rhs) < 1e-12) == false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(double lhs, Price rhs)
		{
			return (Math.Abs(rhs.ToDouble() - lhs) < 1e-12) == false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Price lhs, Price rhs)
		{
			return lhs.Equals(rhs) == false;
		}

		/// <summary>
		/// Compares with Empty through Equals(Price). Empty has no instrument, so any
		/// non-autospreader price whose raw value is the sentinel counts as empty, whatever its
		/// instrument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsEmpty(Price price)
		{
			return price.Equals(Empty);
		}

		#endregion

		#region helpers =================

		/// <summary>
		/// Compares InstrumentDetails by reference; the price-with-price arithmetic calls it before
		/// mixing raw encodings.
		/// </summary>
		internal void ThrowOnNonLikeInstrument(Price price)
		{
			if (m_instrumentDetails != price.m_instrumentDetails)
			{
				throw new System.InvalidOperationException("Operation not permitted on prices with different InstrumentDetails.");
			}
		}

		/// <summary>
		/// Applies a tick offset and rounding to a raw value in one native call. The Rounding cast
		/// is by numeric value, so Rounding must keep the same underlying values as the native
		/// RoundingTypeEnum.
		/// </summary>
		internal static unsafe int convertPriceIntToInt(InstrumentDetails instrumentDetails, int price, int offset, Rounding rounding)
		{
			int result = NativePriceCalculator.ConvertPriceIntToInt(instrumentDetails.GetNativeSeriesID(), price, offset, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Converts a raw value to a tick count; the callers in this struct pass eInvalidValue for
		/// both precision and decimals.
		/// </summary>
		internal static unsafe int convertPriceIntToTicks(InstrumentDetails instrumentDetails, int price, Rounding rounding, int precision, int decimals)
		{
			int result = NativePriceCalculator.ConvertPriceIntToTicks(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe double convertPriceIntToDouble(InstrumentDetails instrumentDetails, int price, Rounding rounding, int precision, int decimals)
		{
			double result = NativePriceCalculator.ConvertPriceIntToDouble(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Converts a tick count to a raw value; the FromTick factories use it.
		/// </summary>
		internal static unsafe int convertPriceTicksToInt(InstrumentDetails instrumentDetails, int price, Rounding rounding, int precision, int decimals)
		{
			int result = NativePriceCalculator.ConvertPriceTicksToInt(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Converts a double to a raw value; the FromDouble factories use it.
		/// </summary>
		internal static unsafe int convertPriceDoubleToInt(InstrumentDetails instrumentDetails, double price, Rounding rounding, int precision, int decimals)
		{
			int result = NativePriceCalculator.ConvertPriceDoubleToInt(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Converts a double straight to a tick count, with no intermediate raw value.
		/// </summary>
		internal static unsafe int convertPriceDoubleToTicks(InstrumentDetails instrumentDetails, double price, Rounding rounding, int precision, int decimals)
		{
			int result = NativePriceCalculator.ConvertPriceDoubleToTicks(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Applies a tick offset and rounding to a double and returns a double.
		/// </summary>
		internal static unsafe double convertPriceDoubleToDouble(InstrumentDetails instrumentDetails, double price, int offset, Rounding rounding)
		{
			double result = NativePriceCalculator.ConvertPriceDoubleToDouble(instrumentDetails.GetNativeSeriesID(), price, offset, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe double priceDoubleToTickAsDouble(InstrumentDetails instrumentDetails, double price, int precision, int decimals)
		{
			double result = NativePriceCalculator.PriceDoubleToTickAsDouble(instrumentDetails.GetNativeSeriesID(), price, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Overload for a double price; IsValid calls the int overload below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool isValidPrice(InstrumentDetails instrumentDetails, double price)
		{
			bool result = NativePriceCalculator.IsValidPrice(instrumentDetails.GetNativeSeriesID(), price);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Asks the native calculator whether the raw value is valid for the series; IsValid relies
		/// on this after ruling out the sentinel.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool isValidPrice(InstrumentDetails instrumentDetails, int price)
		{
			bool result = NativePriceCalculator.IsValidPrice(instrumentDetails.GetNativeSeriesID(), price);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		#endregion
	}
}
