namespace TORLAFEN.Data
{
	/// <summary>
	/// Price adjustment when rolling to another contract in continuous contract.
	/// </summary>
	public enum SplicingRulePriceAdjustment
	{
		/// <summary>
		/// No adjustment.
		/// </summary>
		None,

		/// <summary>
		/// Adjust new contract's price like old one.
		/// </summary>
		Backward,

		/// <summary>
		/// Adjust old contract's like new one.
		/// </summary>
		Forward
	}

	/// <summary>
	/// Defines how to resolve current contract in some moment of time.
	/// </summary>
	public enum SplicingRuleType
	{
		/// <summary>
		/// Resolve by spotmonth.
		/// </summary>
		SpotMonth = 0,
		
		/// <summary>
		/// Resolve by schedule. 
		/// </summary>
		Schedule = 1,
		
		/// <summary>
		/// Resolve by trade volume of back month.
		/// </summary>
		Volume = 2
	}
}
