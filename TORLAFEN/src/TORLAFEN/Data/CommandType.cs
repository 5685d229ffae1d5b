namespace TORLAFEN.Data
{
	/// <summary>
	/// All possible values.
	/// </summary>
	public enum CommandType
	{
		/// <summary>
		/// Create command.
		/// </summary>
		Create,

		/// <summary>
		/// Modify command.
		/// </summary>
		Modify,

		/// <summary>
		/// Cancel command.
		/// </summary>
		Cancel
	}
}
