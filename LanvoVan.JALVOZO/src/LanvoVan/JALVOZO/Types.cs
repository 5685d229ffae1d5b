/*
 * Date and time helpers. DateTimeExtensions converts between DateTime and whole seconds since the
 * Unix epoch, counted in UTC. Date stores optional year, month and day parts: equality works on
 * the raw parts, while ordering and printing go through ToDateTime, which falls back to the first
 * of the month or DateTime.MinValue. TimeInForce pairs a code with a DateTime and can write that
 * DateTime's clock fields into a caller-supplied native time structure.
 */
using System;
using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
	internal static class DateTimeExtensions
	{
		/// <summary>
		/// Local and Unspecified values are first converted to UTC. Convert.ToInt64 rounds
		/// fractional seconds to the nearest whole second, with halves going to the even number, so
		/// 1.5 s gives 2 and 2.5 s also gives 2.
		/// </summary>
		internal static long GetUnixEpochTime(this DateTime me)
		{
			TimeSpan timeSpan = me.ToUniversalTime() - DateTimeExtensions.s_epoch;
			return Convert.ToInt64(timeSpan.TotalSeconds);
		}

		/// <summary>
		/// Inverse of GetUnixEpochTime, except that the result is in local time. For example, 86400
		/// becomes one day after the epoch in UTC, then shifted to the machine's time zone.
		/// </summary>
		internal static DateTime FromUnixEpochTime(long t)
		{
			DateTime dateTime = DateTimeExtensions.s_epoch.AddSeconds((double)t);
			return dateTime.ToLocalTime();
		}

		static DateTimeExtensions()
		{
			
			// Kind must be Utc so that ToLocalTime in FromUnixEpochTime actually shifts the value.
			s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		}

		internal static readonly DateTime s_epoch;
	}
	/// <summary>
	/// Every part is nullable, so a Date can hold just a year and a month. Equals compares the raw
	/// parts, but the ordering operators compare ToDateTime results. As a result, a month-only Date
	/// and the same month with Day 1 compare as 0 yet are not Equal.
	/// </summary>
	public struct Date : IComparable<Date>, IEquatable<Date>
	{
		
		private int? m_Day;

		
		private int? m_Month;

		
		private int? m_Year;

		
		internal Date(DateTime dt)
		{
			this.m_Day = new int?(dt.Day);
			this.m_Month = new int?(dt.Month);
			this.m_Year = new int?(dt.Year);
		}

		
		
		internal Date(int year, int month, int day)
		{
			this.m_Year = new int?(year);
			this.m_Month = new int?(month);
			this.m_Day = new int?(day);
		}

		
		internal Date(int year, int month)
		{
			this.m_Year = new int?(year);
			this.m_Month = new int?(month);
			this.m_Day = null;
		}

		/// <summary>Day</summary>
		public int? Day
		{
			
			get
			{
				return this.m_Day;
			}
			
			set
			{
				this.m_Day = value;
			}
		}

		/// <summary>Month</summary>
		public int? Month
		{
			
			get
			{
				return this.m_Month;
			}
			
			set
			{
				this.m_Month = value;
			}
		}

		/// <summary>Year</summary>
		public int? Year
		{
			
			get
			{
				return this.m_Year;
			}
			
			set
			{
				this.m_Year = value;
			}
		}

		private bool IsYearValid
		{
			
			get
			{
				return this.m_Year != null && this.m_Year >= 1 && this.m_Year <= 9999;
			}
		}

		private bool IsMonthValid
		{
			get
			{
				return this.m_Month != null && this.m_Month >= 1 && this.m_Month <= 12;
			}
		}

		private bool IsDayValid
		{
			get
			{
				// The day must be at least 1. The upper limit is checked only when both month and
				// year are valid, so Day 31 with a null Month passes. Day 29 in month 2 of a
				// non-leap year fails, because DaysInMonth returns 28.
				return this.m_Day != null && this.m_Day >= 1 && (!this.IsMonthValid || !this.IsYearValid || this.m_Day <= DateTime.DaysInMonth(this.m_Year.Value, this.m_Month.Value));
			}
		}

		private bool IsValid
		{
			get
			{
				return this.IsDayValid && this.IsMonthValid && this.IsYearValid;
			}
		}

		
		public override int GetHashCode()
		{
			int? year = this.m_Year;
			int? month = this.m_Month;
			int? day = this.m_Day;
			// A null part has a hash of 0. All three parts are XORed, which matches Equals because
			// both use the raw parts.
			int num2 = day.GetHashCode() ^ month.GetHashCode();
			return year.GetHashCode() ^ num2;
		}

		public int CompareTo(Date rhs)
		{
			DateTime dt = rhs.ToDateTime();
			return DateTime.Compare(this.ToDateTime(), dt);
		}

		
		public bool Equals(Date rhs)
		{
			return this.m_Day == rhs.m_Day && this.m_Month == rhs.m_Month && this.m_Year == rhs.m_Year;
		}

		
		public static bool operator ==(Date lhs, Date rhs)
		{
			return lhs.Equals(rhs);
		}

		
		public static bool operator !=(Date lhs, Date rhs)
		{
			return !lhs.Equals(rhs);
		}

		
		public static bool operator <(Date lhs, Date rhs)
		{
			DateTime dt = rhs.ToDateTime();
			return DateTime.Compare(lhs.ToDateTime(), dt) < 0;
		}

		
		public static bool operator <=(Date lhs, Date rhs)
		{
			DateTime right = rhs.ToDateTime();
			return DateTime.Compare(lhs.ToDateTime(), right) < 0 || 0 == DateTime.Compare(lhs.ToDateTime(), rhs.ToDateTime());
		}

		
		public static bool operator >(Date lhs, Date rhs)
		{
			DateTime dt = rhs.ToDateTime();
			return DateTime.Compare(lhs.ToDateTime(), dt) > 0;
		}

		
		public static bool operator >=(Date lhs, Date rhs)
		{
			DateTime right = rhs.ToDateTime();
			return DateTime.Compare(lhs.ToDateTime(), right) > 0 || 0 == DateTime.Compare(lhs.ToDateTime(), rhs.ToDateTime());
		}

		/// <summary>
		/// The text comes from ToDateTime, so a month-only Date prints as day 1 and an invalid Date
		/// prints as DateTime.MinValue.
		/// </summary>
		public string ToString(string format)
		{
			DateTime dateTime = this.ToDateTime();
			return dateTime.ToString(format);
		}

		
		public override string ToString()
		{
			DateTime dateTime = this.ToDateTime();
			return dateTime.ToString();
		}

		
		/// <summary>
		/// A valid month and year with a missing or out-of-range day gives the first of that month;
		/// for example, Month 2 Day 30 gives the first of February. If month and year are valid and
		/// the day fits, the exact date is returned. Any other combination, or an exception, gives
		/// DateTime.MinValue.
		/// </summary>
		public DateTime ToDateTime()
		{
			DateTime result;
			try
			{
				if (this.IsMonthValid && this.IsYearValid && !this.IsDayValid)
				{
					result = new DateTime(this.m_Year.Value, this.m_Month.Value, 1);
				}
				else if (this.IsMonthValid && this.IsYearValid)
				{
					result = new DateTime(this.m_Year.Value, this.m_Month.Value, this.m_Day.Value);
				}
				else
				{
					result = DateTime.MinValue;
				}
			}
			catch (Exception)
			{
				result = DateTime.MinValue;
			}
			return result;
		}
	}
	public struct TimeInForce : IEquatable<TimeInForce>
	{
		
		public TimeInForce(TimeInForceCode timeInforceCode, DateTime date)
		{
			this.m_code = timeInforceCode;
			this.m_date = date;
		}

		
		/// <summary>
		/// DateTime.MinValue stands for "no date". Equals and GetHashCode include the date, so
		/// codes that are equal but have different dates are not equal.
		/// </summary>
		public TimeInForce(TimeInForceCode timeInforceCode)
		{
			this.m_code = timeInforceCode;
			this.m_date = DateTime.MinValue;
		}

		public DateTime Date
		{
			
			get
			{
				return this.m_date;
			}
		}

		public TimeInForceCode Code
		{
			
			get
			{
				return this.m_code;
			}
		}

		
		public override int GetHashCode()
		{
			return ((Enum)this.m_code).GetHashCode() ^ this.m_date.GetHashCode();
		}

		public bool Equals(TimeInForce rhs)
		{
			return this.m_date.Equals(rhs.m_date) && this.m_code == rhs.m_code;
		}

		
		public override string ToString()
		{
			return string.Format("{0} {1}", (m_date), (m_code));
		}

		/// <summary>
		/// Resets the caller-owned native structure, then passes m_date's millisecond, second,
		/// minute and hour, in that order. The calendar date is not passed. The same pointer is
		/// returned, so the call can be used inline.
		/// </summary>
		internal unsafe NativeContracts.Time* GetTTTime( NativeContracts.Time* time)
		{
			NativeTimeFunctions.Reset(time);
			NativeTimeFunctions.Set(time, this.m_date.Millisecond, this.m_date.Second, this.m_date.Minute, this.m_date.Hour);
			return time;
		}

		
		private TimeInForceCode m_code;

		
		private DateTime m_date;
	}
}
