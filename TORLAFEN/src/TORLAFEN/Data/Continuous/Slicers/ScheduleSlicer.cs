/*
 * Splits a product calendar into back-to-back time chunks, one per contract month, using a
 * schedule splicing rule. The base class copies the calendar and sorts it by expiration. Each
 * month's stop time then comes from the rule item with the same contract ID, or from the month's
 * expiration plus borderTime if no item matches. Update rebuilds Chunks the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLAFEN.ContinuousContracts;

namespace TORLAFEN.Data.Continuous.Slicers
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ScheduleSlicer : Slicer
	{
		private class RuleIDComparer : IComparer<ScheduleRuleItem>
		{
			public int Compare(ScheduleRuleItem x, ScheduleRuleItem y)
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
					return x.ContractID.CompareTo(y.ContractID);
				}
				return 1;
			}
		}

		private readonly ScheduleSplicingRule rule;

		private readonly TimeSpan borderTime;

		private static readonly IComparer<ScheduleRuleItem> RuleComparer = new RuleIDComparer();

		public ScheduleSlicer(List<ContractMonth> productCalendar, TimeSpan borderTime, ScheduleSplicingRule rule)
		{
			this.borderTime = borderTime;
			this.rule = rule;
			InitRanges(PrepareProductCalendar(productCalendar));
		}

		private void InitRanges(List<ContractMonth> productCalendar)
		{
			Slicer.Chunk[] array = new Slicer.Chunk[productCalendar.Count];
			int num = 0;
			DateTime chuckStart = DateTime.MinValue;
			// One probe item is reused; only its ContractID is set on each pass.
			ScheduleRuleItem scheduleRuleItem = new ScheduleRuleItem();
			// Sorts the rule's own item list in place by ContractID, which the BinarySearch below
			// requires; any other holder of that list sees the new order.
			rule.Items.Sort(RuleComparer);
			foreach (ContractMonth item in productCalendar)
			{
				scheduleRuleItem.ContractID = item.ID;
				int num2 = rule.Items.BinarySearch(scheduleRuleItem, RuleComparer);
				ScheduleRuleItem scheduleRuleItem2 = ((num2 >= 0 && num2 < rule.Items.Count) ? rule.Items[num2] : null);
				// A disabled rule item leaves MaxValue, so that month gets no chunk and the next
				// chunk starts at the previous stop, taking over its span.
				DateTime dateTime = DateTime.MaxValue;
				if (scheduleRuleItem2 == null)
				{
					dateTime = item.ExpirationDate + borderTime;
				}
				else if (!scheduleRuleItem2.Disabled)
				{
					dateTime = scheduleRuleItem2.SwitchDate.Date + borderTime;
				}
				if (dateTime < DateTime.MaxValue)
				{
					// Example: expirations Mar 15 and Jun 15, borderTime 16h, no rule items gives
					// [MinValue, Mar 15 16:00) and [Mar 15 16:00, Jun 15 16:00).
					array[num++] = new Slicer.Chunk(chuckStart, dateTime, item);
					chuckStart = dateTime;
				}

			}
			// Trims the result to the number of chunks actually filled.
			Chunks = new Slicer.Chunk[num];
			Array.Copy(array, Chunks, num);
		}

		public override void Update(List<ContractMonth> productCalendar)
		{
			InitRanges(PrepareProductCalendar(productCalendar));
		}
	}
}
