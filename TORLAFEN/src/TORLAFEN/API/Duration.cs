/*
 * Describes the time window of a price request in one of two ways, as a record count with an end
 * date or as a start and end date, plus an open-end flag. The static factories build the two
 * nested subclasses. FillSubscribe writes the window into a PriceRequest, and the open-end flag
 * picks Subscribe over Restore. Update widens the window when a later call asks for a larger count
 * or an earlier start, and otherwise returns the same instance.
 */
using System;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
	public abstract class Duration
	{
		public bool IsOpenEnd { get; set; }

		internal Duration(bool isOpenEnd)
		{
			IsOpenEnd = isOpenEnd;
		}
		
		public static Duration Amount(int amount, DateTime endDate, bool isOpenEnd = false)
		{
			return new AmountDuration(amount, endDate, isOpenEnd);
		}

		public static Duration Amount(int amount, bool isOpenEnd = true)
		{
			return new AmountDuration(amount, isOpenEnd);
		}

		public static Duration Date(DateTime start)
		{
			// A start-only range always runs to DateTime.MaxValue and is always open-ended.
			return new DateDuration(start, DateTime.MaxValue, true);
		}

		public static Duration Date(DateTime start, DateTime end, bool isOpenEnd = false)
		{
			return new DateDuration(start, end, isOpenEnd);
		}

		public abstract Duration Update(DateTime startDate, int amount); 

		internal virtual void FillSubscribe(PriceRequest request, DateTime lastUpdate)
		{
			request.Subscribe = IsOpenEnd ? SubscribeType.Subscribe : SubscribeType.Restore;
		}

		/// <summary>
		/// A closed window whose end is DateTime.MaxValue is sent one second earlier, so MaxValue
		/// becomes MaxValue minus 1s. Open-ended windows and any other end date pass through
		/// unchanged.
		/// </summary>
		internal DateTime PrepareEndDate(DateTime date)
		{
			return !IsOpenEnd && date == DateTime.MaxValue ? date - TimeSpan.FromSeconds(1) : date;
		}

		public override string ToString()
		{
			return string.Format("Is OpenEnd: {0}", IsOpenEnd);
		}

		internal class AmountDuration : Duration
		{
			public AmountDuration(int amount, bool isOpenEnd)
				: this(amount, DateTime.MaxValue, isOpenEnd)
			{
			}

			public AmountDuration(int amount, DateTime endDate, bool isOpenEnd) : base(isOpenEnd)
			{
				Amount = amount;
				EndDate = endDate;
			}

			public int Amount { get; set; }
			public DateTime EndDate { get; set; }

			internal override void FillSubscribe(PriceRequest request, DateTime lastUpdate)
			{
				base.FillSubscribe(request, lastUpdate);

				request.Amount = Amount;
				request.EndDate = PrepareEndDate(EndDate);
			}

			public override Duration Update(DateTime startDate, int count)
			{
				// Only a larger count replaces this instance. For example, with Amount 100, a
				// count of 150 gives a new AmountDuration(150) and a count of 80 keeps this one.
				// The replacement takes the DateTime.MaxValue end date, so any explicit EndDate is
				// not carried over.
				return count > Amount ? new AmountDuration(count, IsOpenEnd) : this;
			}

			public override string ToString()
			{
				return string.Format("Amount: {0}; End: {1}; {2}", Amount, EndDate, base.ToString());
			}
		}

		internal class DateDuration : Duration
		{
			public DateDuration(DateTime start, DateTime end, bool isOpenEnd) : base(isOpenEnd)
			{
				StartDate = start;
				EndDate = end;
			}

			public DateTime StartDate { get; set; }
			public DateTime EndDate { get; set; }

			internal override void FillSubscribe(PriceRequest request, DateTime lastUpdate)
			{
				base.FillSubscribe(request, lastUpdate);

				// A lastUpdate of DateTime.MinValue means nothing has arrived yet, so the request
				// starts at StartDate. Otherwise it resumes from lastUpdate.
				request.StartDate = lastUpdate == DateTime.MinValue ? StartDate : lastUpdate;
				request.EndDate = PrepareEndDate(EndDate);
			}

			public override Duration Update(DateTime startDate, int count)
			{
				// Only an earlier start widens the range. The end date and the open-end flag are
				// kept.
				return startDate < StartDate ? new DateDuration(startDate, EndDate, IsOpenEnd) : this;
			}

			public override string ToString()
			{
				return string.Format("Start: {0}; End: {1}; {2}", StartDate, EndDate, base.ToString());
			}
		}
	}
}
