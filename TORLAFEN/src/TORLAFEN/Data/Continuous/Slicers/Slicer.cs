/*
 * Base for splitting a product calendar into Chunks, each a date range tied to one contract month.
 * Subclasses fill Chunks in stop-date order; GetIndex binary-searches by stop date and so relies
 * on that order. Create picks the subclass from the rule's Splicing type. HistoricalChunks walks
 * chunks up to the current UTC time and leaves the current one open-ended. The two boundary
 * helpers clamp date arithmetic to the DateTime range instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.ContinuousContracts;

namespace TORLAFEN.Data.Continuous.Slicers
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class Slicer
	{
		public struct Chunk : IComparable<Chunk>
		{
			private readonly ContractMonth contractMonth;
			private readonly Range range;

			public ContractMonth ContractMonth => contractMonth;

			public Range Range => range;

			public DateTime StartDate => range.Start;

			public DateTime StopDate => range.End;

			public Chunk(DateTime startDate, DateTime stopDate, ContractMonth contractMonth)
			{
				this.contractMonth = contractMonth;
				range = new Range(startDate, stopDate);
			}
			/// <summary>
			/// A search probe for GetIndex: CompareTo looks only at StopDate, so the start date and
			/// contract month are left at their defaults.
			/// </summary>
			internal Chunk(DateTime stopDate) : this()
			{
				range = new Range(DateTime.MinValue, stopDate);
			}
			public int CompareTo(Chunk other)
			{
				return StopDate.CompareTo(other.StopDate);
			}
		}
		public Chunk[] Chunks { get; protected set; }
		public IEnumerable<Chunk> ReverseChunks
		{
			get
			{
				for (int i = Chunks.Length - 1; i >= 0; --i)
				{
					yield return Chunks[i];
				}
			}
		}
		public IEnumerable<Chunk> HistoricalChunks
		{
			get
			{
				// The current time is read once, when enumeration starts. Chunks starting after it
				// end the sequence, and the chunk still running then is returned with its stop
				// moved to MaxValue.
				DateTime utcNow = DateTime.UtcNow;
				Chunk[] chunks = Chunks;
				foreach (Chunk chunk in chunks)
				{
					if (chunk.StartDate > utcNow)
					{
						yield break;
					}
					if (chunk.StopDate >= utcNow)
					{
						yield return new Chunk(chunk.StartDate, DateTime.MaxValue, chunk.ContractMonth);
					}
					else
					{
						yield return chunk;
					}
				}
			}
		}
		public abstract void Update(List<ContractMonth> productCalendar);

		/// <summary>
		/// Works on a copy, so the caller's list keeps its order; the sort is by ExpirationDate,
		/// with null entries first.
		/// </summary>
		protected List<ContractMonth> PrepareProductCalendar(List<ContractMonth> productCalendar)
		{
			List<ContractMonth> list = new List<ContractMonth>(productCalendar);
			list.Sort(Comparision);
			return list;
		}

		/// <summary>
		/// A rule whose runtime type does not match its Splicing value reaches the subclass as null
		/// through the as cast; an unknown Splicing value returns null.
		/// </summary>
		public static Slicer Create(List<ContractMonth> productCalendar, TimeSpan borderTime, SplicingRule rule)
		{
			switch (rule.Splicing) {
			case SplicingRuleType.Schedule:
				return new ScheduleSlicer(productCalendar, borderTime, rule as ScheduleSplicingRule);
			case SplicingRuleType.Volume:
				return new VolumeSlicer(productCalendar, rule as VolumeSplicingRule);
			case SplicingRuleType.SpotMonth:
				return new TimeSlicer(productCalendar, borderTime, rule as SpotMonthSplicingRule);
			default:
				return null;
			}
		}

		private int Comparision(ContractMonth x, ContractMonth y)
		{
			if (x == null)
			{
				if (y == null)
				{
					return 0;
				}
				return -1;
			}
			if (y != null)
			{
				return x.ExpirationDate.CompareTo(y.ExpirationDate);
			}
			return 1;
		}

		public int GetIndex(DateTime date)
		{
			// Returns the first chunk whose stop is at or after the date. Example: stops Mar 15
			// and Jun 15 with date Apr 1 gives complement 1; a date after every stop gives
			// Chunks.Length.
			int num = Array.BinarySearch(Chunks, new Chunk(date));
			if (num < 0)
			{
				num = ~num;
			}
			return num;
		}

		protected DateTime AddWithBoundaries(DateTime dateTime, TimeSpan value)
		{
			if (value < TimeSpan.Zero)
			{
				// Negative spans are passed to the opposite helper, so both helpers clamp in
				// either direction.
				return SubtractWithBoundaries(dateTime, -value);
			}
			// Written as MaxValue minus value so that the test itself cannot overflow.
			if (DateTime.MaxValue.Ticks - value.Ticks < dateTime.Ticks)
			{
				return DateTime.MaxValue;
			}
			return dateTime.Add(value);
		}

		protected DateTime SubtractWithBoundaries(DateTime dateTime, TimeSpan value)
		{
			if (value < TimeSpan.Zero)
			{
				return AddWithBoundaries(dateTime, -value);
			}
			if (dateTime.Ticks < value.Ticks)
			{
				return DateTime.MinValue;
			}
			return dateTime.Subtract(value);
		}
	}
}
