/*
 * Slicer that Slicer.Create selects for volume splicing; it keeps the rule and calls InitRanges at
 * construction and on each Update.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.ContinuousContracts;

namespace TORLAFEN.Data.Continuous.Slicers
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class VolumeSlicer : Slicer
	{
		private readonly VolumeSplicingRule rule;

		public VolumeSlicer(List<ContractMonth> productCalendar, VolumeSplicingRule rule)
		{
			this.rule = rule;
			InitRanges();
		}

		private void InitRanges()
		{
		}

		public override void Update(List<ContractMonth> productCalendar)
		{
			InitRanges();
		}
	}
}
