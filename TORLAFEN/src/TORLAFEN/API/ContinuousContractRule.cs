/*
 * Pairs a base contract with a splicing rule and a price adjustment. An instance is either loaded
 * from a data-layer record, whose rule text is parsed on first access to Rule, or built by user
 * code with a ready SplicingRule. The static converters turn it back into a data record for price
 * requests.
 */
using TORLAFEN.ContinuousContracts;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	public class ContinuousContractRule
	{
		/// <summary>
		/// Holds the parsed rule. For record-backed instances it stays null until Rule is first
		/// read.
		/// </summary>
		private SplicingRule _rule;

		/// <summary>
		/// _rule is left null here, so Rule deserializes Source.Splicing and Source.Rule on demand.
		/// </summary>
		internal ContinuousContractRule(TORLAFEN.Data.ContinuousContractRule rule, BaseContract baseContract, bool isUserDefined)
		{
			if (baseContract == null)
				throw new System.ArgumentNullException("baseContract");
			BaseContract = baseContract;
			Adjustment = rule.Adjustment;
			Source = rule;
			IsUserDefined = isUserDefined;
		}

		public ContinuousContractRule(BaseContract baseContract, SplicingRule ruleSplicing)
			: this(baseContract, ruleSplicing, SplicingRulePriceAdjustment.None)
		{
			
		}

		/// <summary>
		/// Source is never set on this path, so Rule returns the given rule. Instances built here
		/// are always marked user-defined.
		/// </summary>
		public ContinuousContractRule(BaseContract baseContract, SplicingRule ruleSplicing, SplicingRulePriceAdjustment adjustment)
		{
			BaseContract = baseContract;
			Adjustment = adjustment;
			_rule = ruleSplicing;
			IsUserDefined = true;
		}

		public BaseContract BaseContract { get; private set; }
		public SplicingRulePriceAdjustment Adjustment { get; private set; }
		public bool IsUserDefined { get; private set; }
		public SplicingRule Rule { get { return _rule ?? (_rule = SplicingRule.Deserialize(Source.Splicing, Source.Rule)); } }
		internal TORLAFEN.Data.ContinuousContractRule Source { get; private set; }

		public SplicingRuleType Splicing { get { return Rule.Splicing; } }

		internal static TORLAFEN.Data.ContinuousContractRule ToEmptyContinuousContractRule(ContinuousContractRule rule)
		{
			if (rule == null)
				return null;

			// The record is keyed by the base contract ID and carries empty rule text.
			// ToContinuousContractRule fills that text in.
			return new TORLAFEN.Data.ContinuousContractRule
			{
				ID = rule.BaseContract.ID,
				Adjustment = rule.Adjustment,
				Splicing = rule.Rule.Splicing,
				Rule = string.Empty
			};
		}

		internal static TORLAFEN.Data.ContinuousContractRule ToContinuousContractRule(ContinuousContractRule rule)
		{
			// Both converters return null for a null rule.
			var emptyRule = ToEmptyContinuousContractRule(rule);
			if (rule == null)
				return null;

			emptyRule.Rule = rule.Rule.Serialize();

			return emptyRule;
		}
	}
}
