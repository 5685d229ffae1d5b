namespace TORLAFEN.Data
{
	/// <summary>
	/// All possible command states.
	/// </summary>
	public enum CommandState
	{
		/// <summary>
		/// Command is sent.
		/// </summary>
		Sent,
		/// <summary>
		/// Command is executed.
		/// </summary>
		Executed,
		/// <summary>
		/// Command is did not completed because of possiable failure.
		/// </summary>
		Failed
	}
}
