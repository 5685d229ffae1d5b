using System;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// A monetary denomination.
	/// </summary>
	public partial struct Currency : IEquatable<Currency>
	{
		/// <summary>
		/// Null for default(Currency) and Empty; a null code and an empty-string code compare
		/// unequal.
		/// </summary>
		private string m_code;

		/// <summary>
		/// Get the primary currency of the user's account.
		/// </summary>
		public static unsafe Currency PrimaryCurrency 
		{ 
			get 
			{ 
				string code;
				// Module1.GetPrimaryCurrencyCode yields a null-terminated ANSI string or null; null is treated the
				// same as an empty code.
				sbyte* pCode = Module1.GetPrimaryCurrencyCode();
				if (pCode != null)
				{
					code = new string(pCode);
				}
				else
				{
					code = string.Empty;
				}
				// An empty or missing code maps to Currency.Empty, so callers can test the result
				// against Empty.
				if (string.IsNullOrEmpty(code))
				{
					return Currency.Empty;
				}
				else
				{
					return new Currency(code);
				}
			} 
		}

		/// <summary>
		/// Get the conversion rate between the current currency and another currency.
		/// </summary>
		/// <param name="targetCurrencyCode">The ISO 3-character code of the other currency.</param>
		/// <returns>The conversion rate between the currencies.</returns>
		public double GetConversionRate(string targetCurrencyCode)
		{
			// The code is not validated here; an unknown or null code is passed on unchanged to
			// the two-currency overload.
			Currency targetCurrency = new Currency(targetCurrencyCode);
			return GetConversionRate(this, targetCurrency);
		}

		/// <summary>
		/// Get the conversion rate between the current currency and another currency.
		/// </summary>
		/// <param name="targetCurrency">The other currency.</param>
		/// <returns>The conversion rate between the currencies.</returns>
		public double GetConversionRate(Currency targetCurrency)
		{
			return GetConversionRate(this, targetCurrency);
		}

		/// <summary>
		/// Get the conversion rate between two other currencies.
		/// </summary>
		/// <param name="sourceCurrencyCode">First currency's ISO 3-character code.</param>
		/// <param name="targetCurrencyCode">Second currency's ISO 3-character code.</param>
		/// <returns>The conversion rate between the two currencies.</returns>
		public static double GetConversionRate(string sourceCurrencyCode, string targetCurrencyCode)
		{
			// Both codes are wrapped as given, with no case folding or trimming, so "usd" and
			// "USD" stay distinct.
			Currency sourceCurrency = new Currency(sourceCurrencyCode);
			Currency targetCurrency = new Currency(targetCurrencyCode);
			return GetConversionRate(sourceCurrency, targetCurrency);
		}

		/// <summary>
		/// Create a currency out of the given ISO 3-character code.
		/// </summary>
		/// <param name="currencyCode">The currency code.</param>
		public Currency(string currencyCode)
		{
			// No check on length or format is made; null and codes of any length are accepted.
			m_code = currencyCode;
		}

		/// <summary>
		/// Get/set the code of the currency.
		/// </summary>
		public string Code
		{
			get
			{
				return m_code;
			}
			set
			{
				m_code = value;
			}
		}
	
		/// <summary>
		/// Return a string representation of this object.
		/// </summary>
		/// <returns>String representation of this object.</returns>
		public override string ToString()
		{
			// Null codes print as an empty string, so Empty and a currency built from "" look the
			// same when printed.
			if (m_code != null)
			{
				return m_code;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Check if two currencies are equal.
		/// </summary>
		/// <param name="other">The object to compare.</param>
		/// <returns>True if the two objects are equal, False otherwise.</returns>
		public bool Equals(Currency other)
		{
			// Ordinal and case-sensitive comparison; null equals only null, so Empty differs from
			// new Currency("").
			string code = other.m_code;
			return string.Equals(m_code, code);
		}

		/// <summary>
		/// Returns a hash code representing this object.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			if (m_code != null)
			{
				return m_code.GetHashCode();
			}
			else
			{
				// Zero keeps hashing safe for Empty; it may collide with other codes, which Equals
				// resolves.
				return 0;
			}
		}

		/// <summary>
		/// Equality is by code only, so operators agree with Equals and GetHashCode.
		/// </summary>
		public static bool operator==(Currency left, Currency right)
		{
			return left.Equals(right);
		}

		public static bool operator!=(Currency left, Currency right)
		{
            return !left.Equals(right);
		}

		/// <summary>
		/// An empty currency, which contains an empty, unrecognized currency code.
		/// </summary>
		public static readonly Currency Empty = default(Currency);
	}
}
