/*
 * Converts prices and quantities by passing the instrument's native series id and a rounding mode
 * to the core's price calculator; currency rates come straight from the core. Each helper casts
 * Rounding to the calculator's rounding enum, so the two enums must share numeric values.
 * GC.KeepAlive runs after each native call because only the raw series id reaches native code; it
 * keeps instrumentDetails from being collected before the call returns.
 */
using System;

namespace LanvoVan.JALVOZO
{
	public partial struct Price
	{
		// String conversions go through the core's price formatter of the instrument, like the
		// numeric conversions in Price.cs.

		internal static unsafe string convertPriceIntToString(InstrumentDetails instrumentDetails, int price, Rounding rounding, int precision, int decimals)
		{
			// precision and decimals are passed to the core unchanged.
			string result = NativePriceCalculator.ConvertPriceIntToString(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe string convertPriceDoubleToString(InstrumentDetails instrumentDetails, double price, Rounding rounding)
		{
			string result = NativePriceCalculator.ConvertPriceDoubleToString(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe string convertPriceStringToString(InstrumentDetails instrumentDetails, string price, int offset, Rounding rounding)
		{
			// The string result comes from the core after it applies the offset to the parsed
			// price.
			string result = NativePriceCalculator.ConvertPriceStringToString(instrumentDetails.GetNativeSeriesID(), price, offset, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe int convertPriceStringToInt(InstrumentDetails instrumentDetails, string price, Rounding rounding, int precision, int decimals)
		{
			int result = NativePriceCalculator.ConvertPriceStringToInt(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe int convertPriceStringToTicks(InstrumentDetails instrumentDetails, string price, Rounding rounding, int precision, int decimals)
		{
			// Returns a tick count, unlike convertPriceStringToInt, which returns the price's int
			// form.
			int result = NativePriceCalculator.ConvertPriceStringToTicks(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding, precision, decimals);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe double convertPriceStringToDouble(InstrumentDetails instrumentDetails, string price, Rounding rounding)
		{
			double result = NativePriceCalculator.ConvertPriceStringToDouble(instrumentDetails.GetNativeSeriesID(), price, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}
	}

	public partial struct Quantity
	{
		internal static unsafe int convertQuantityIntToInt(InstrumentDetails instrumentDetails, int quantity, int offset, Rounding rounding)
		{
			// The core applies offset to quantity under the given rounding.
			int result = NativePriceCalculator.ConvertQuantityIntToInt(instrumentDetails.GetNativeSeriesID(), quantity, offset, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static unsafe int convertQuantityFlowToInt(InstrumentDetails instrumentDetails, int flow, Rounding rounding)
		{
			int result = NativePriceCalculator.ConvertQuantityFlowToInt(instrumentDetails.GetNativeSeriesID(), flow, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		/// <summary>
		/// Flow here is the core's flow unit; convertQuantityFlowToInt is the reverse conversion.
		/// </summary>
		internal static unsafe int convertQuantityIntToFlow(InstrumentDetails instrumentDetails, int quantity, Rounding rounding)
		{
			int result = NativePriceCalculator.ConvertQuantityIntToFlow(instrumentDetails.GetNativeSeriesID(), quantity, (NativeContracts.PriceCalculator.RoundingTypeEnum)rounding);
			GC.KeepAlive(instrumentDetails);
			return result;
		}

		internal static int convertQuantityIntToFlow(InstrumentDetails instrumentDetails, int quantity)
		{
			// Defaults to Rounding.None, so the core applies no rounding.
			return convertQuantityIntToFlow(instrumentDetails, quantity, Rounding.None);
		}
	}

	public partial struct Currency
	{
		/// <summary>
		/// The rate that converts an amount in the source currency into the target currency, as the
		/// core keeps it.
		/// </summary>
		public static unsafe double GetConversionRate(Currency sourceCurrency, Currency targetCurrency)
		{
			// Only the two currency codes are passed; the rate is whatever the core holds for that
			// pair.
			return NativeModule.GetConversionRate(sourceCurrency.m_code, targetCurrency.m_code);
		}
	}
}

namespace xt_interop
{
	internal partial struct XTInfo
	{
		/// <summary>
		/// Errors of the link to the desktop trading program, combined as flags.
		/// </summary>
		[System.Flags]
		internal enum CommunicationErrorCodes
		{
			/// <summary>
			/// In a Flags enum the zero value means no error bits are set.
			/// </summary>
			None = 0,
		}
	}
}
