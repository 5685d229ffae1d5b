/*
 * Builds one chunk for every calendar month in expiration order. Each chunk stops rule.Delta days
 * before the expiration day plus borderTime and starts at the previous stop, with the first one
 * starting at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLAFEN.Data.Continuous.Slicers
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TimeSlicer : Slicer
	{
		private readonly ContinuousContracts.SpotMonthSplicingRule rule;

		private readonly TimeSpan borderTime;

		public TimeSlicer(List<ContractMonth> productCalendar, TimeSpan borderTime, ContinuousContracts.SpotMonthSplicingRule rule)
		{
			this.rule = rule;
			this.borderTime = borderTime;
			InitRanges(PrepareProductCalendar(productCalendar));
		}

		private void InitRanges(List<ContractMonth> productCalendar)
		{
			Chunks = new Slicer.Chunk[productCalendar.Count];
			DateTime startDate = DateTime.MinValue;
			for (int i = 0; i < Chunks.Length; i++)
			{
				ContractMonth contractMonth = productCalendar[i];
				// Date drops the expiration's time of day. Example: Jun 15 14:30, borderTime 16h,
				// Delta 3 gives Jun 12 16:00. Subtraction clamps at MinValue.
				DateTime stopDate = SubtractWithBoundaries(contractMonth.ExpirationDate.Date + borderTime, TimeSpan.FromDays(rule.Delta));
				Chunks[i] = new Slicer.Chunk(startDate, stopDate, contractMonth);
				startDate = stopDate;
			}
		}

		public override void Update(List<ContractMonth> productCalendar)
		{
			InitRanges(PrepareProductCalendar(productCalendar));
		}
	}
}
