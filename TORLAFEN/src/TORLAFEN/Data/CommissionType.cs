namespace TORLAFEN.Data
{
	/// <summary>
	/// Lists all commission types.
	/// </summary>
	public enum CommissionType
	{
		/// <summary>
		/// Electronic commission type.
		/// </summary>
		Electronic,
		/// <summary>
		/// Pit commission type.
		/// </summary>
		Pit
	}
}
