using System.Collections.Generic;
using System;
namespace TORLAFEN
{
	/// <summary>
	/// Helper structure to keep start and end times
	/// </summary>
	public struct Range:IComparable<Range>
	{
		/// <summary>
		/// The start time
		/// </summary>
		public readonly DateTime Start;
		/// <summary>
		/// The end time
		/// </summary>
		public readonly DateTime End;

		/// <summary>
		/// Gets the max range (min..max)
		/// </summary>
		/// <value>The max.</value>
		public static Range Max { get { return new Range(DateTime.MinValue, DateTime.MaxValue); } }

		/// <summary>
		/// Gets the ages range. [utcnow-100years..utcnow+100years].
		/// </summary>
		/// <value>The ages.</value>
		public static Range Ages
		{
			get
			{
				DateTime utcnow = DateTime.UtcNow;
				// Both ends are truncated to midnight, e.g. now 14:30 on a day yields that day 100
				// years back to that day 100 years ahead at 00:00.
				return new Range(utcnow.AddYears(-100).Date, DateTime.UtcNow.AddYears(100).Date);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Range"/> struct.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		public Range(DateTime start, DateTime end)
		{
			Start=start;
			End=end;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Range"/> struct.
		/// </summary>
		/// <param name="source">Source range to copy</param>
		public Range(Range source)
		{
			Start = source.Start;
			End = source.End;
		}

		#region Enumerations

		/// <summary>
		/// Enumerates days of the range from end to start
		/// </summary>
		public IEnumerable<DateTime> BackDays
		{
			get
			{
				// Both ends are inclusive and compared by date only, so a range inside one day
				// yields that day once; an invalid range yields nothing.
				for(DateTime day = End.Date; day >= Start.Date; day -= TimeSpan.FromDays(1))
					yield return day;
			}
		}

		/// <summary>
		/// Enumerates days of the range from start to end
		/// </summary>
		public IEnumerable<DateTime> Days
		{
			get
			{
				for(DateTime day = Start.Date; day <= End.Date; day += TimeSpan.FromDays(1))
					yield return day;
			}
		}
		#endregion

		#region Holidays
		/// <summary>
		/// Gets the number of weekend days in the range.
		/// </summary>
		/// <value>The holiday.</value>
		public int Holidays
		{
			get
			{
				int cnt=0;
				Tools.ForEach(Days, delegate(DateTime d)
				{
					// Counts only Saturdays and Sundays; public holidays are not considered.
					cnt += (d.DayOfWeek == DayOfWeek.Sunday || d.DayOfWeek == DayOfWeek.Saturday) ? 1 : 0;
				});
				return cnt;
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Range"/> class.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		public Range(long start, long end)
		{
			Start=new DateTime(start);
			End=new DateTime(end);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Range"/> struct.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="interval">The interval.</param>
		public Range(DateTime start, TimeSpan interval)
		{
			// A negative interval is swapped so Start is never after End, e.g. 10:00 with -2h
			// gives 08:00-10:00.
			if(interval.Ticks >= 0)
			{ // positive
				Start=start;
				End=start+interval;
			}
			else
			{ // negative
				End=start;
				Start=start+interval;
			}
		}

		/// <summary>
		/// Determines whether this instance is valid.
		/// </summary>
		/// <value>
		/// 	Returns <c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </value>
		public bool Valid {get {return End>=Start;}}

		/// <summary>
		/// Determines whether the specified moment is in the range.
		/// </summary>
		/// <param name="moment">The moment.</param>
		/// <returns>
		/// 	<c>true</c> if the specified moment is in; otherwise, <c>false</c>.
		/// </returns>
		public bool In(DateTime moment)
		{
			// Half-open: Start is inside, End is not. EndIn includes End, for testing another
			// range's end point.
			return Start<=moment && moment<End;
		}

		/// <summary>
		/// Determines whether the specified moment is before the end of range.
		/// </summary>
		/// <param name="moment">The end.</param>
		/// <returns>
		/// 	<c>true</c> if the specified end is in; otherwise, <c>false</c>.
		/// </returns>
		public bool EndIn(DateTime moment)
		{
			return Start<=moment && moment<=End;
		}


		/// <summary>
		/// Determines whether the specified range is in.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>
		/// 	<c>true</c> if the specified range is in; otherwise, <c>false</c>.
		/// </returns>
		public bool In(Range range)
		{
			// A range lies within another when its start is in [S,E) and its end in [S,E].
			return range.In(Start) && range.EndIn(End);
		}

		/// <summary>
		/// Determines whether the specified range is intersects.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>
		/// 	<c>true</c> if the specified range is intersects; otherwise, <c>false</c>.
		/// </returns>
		public bool Intersects(Range range)
		{
			// Strict comparisons mean ranges that only touch, such as 08-10 and 10-12, do not
			// intersect; IntersectsOrAdjacent accepts them.
			return range.Start<End && Start<range.End;
		}

		/// <summary>
		/// Checks if range intersects or adjacent to other range.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>
		/// 	<c>true</c> if this instance intersacts or adjacent to the specified range; otherwise, <c>false</c>.
		/// </returns>
		public bool IntersectsOrAdjacent(Range range)
		{
			return range.Start <= End && Start <= range.End;
		}

		/// <summary>
		/// Checks if range adjacent to other range.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>
		/// 	<c>true</c> if this instance is adjacent to the specified range; otherwise, <c>false</c>.
		/// </returns>
		public bool Adjacent(Range range)
		{
			return Start == range.End || End == range.Start;
		}

		/// <summary>
		/// Intersects this instance with other specified instance.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns></returns>
		public Range Intersect(Range range)
		{
			// Disjoint inputs give End before Start; check Valid on the result.
			return new Range(Math.Max(Start.Ticks, range.Start.Ticks), Math.Min(End.Ticks, range.End.Ticks));
		}

		/// <summary>
		/// Combines this instance with other without checking runs intersection.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns></returns>
		public Range Combine(Range range)
		{
			// The result also covers any gap between the two ranges.
			return new Range(Math.Min(Start.Ticks, range.Start.Ticks), Math.Max(End.Ticks, range.End.Ticks));
		}

		#region IComparable<Range> Members

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this instance.</param>
		/// <returns>
		/// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This instance is less than <paramref name="other"/>. Zero This instance is equal to <paramref name="other"/>. Greater than zero This instance is greater than <paramref name="other"/>.
		/// </returns>
		public int CompareTo(Range other)
		{
			// Orders by Start only, so ranges with equal starts compare as equal whatever their
			// ends.
			return Start.CompareTo(other.Start);
		}

		#endregion

		#region ToString

		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </returns>
		public override string ToString()
		{
			// The R format writes RFC 1123 text but does not convert the time to UTC.
			return string.Format("{0:R}-{1:R}", Start, End);
		}

		#endregion
	}
}
