namespace TORLAFEN.Data
{
	/// <summary>
	/// The only command which can be send from supervisor to post
	/// </summary>
	public enum LoggedUserSessionCommandType
	{
		/// <summary>
		/// Disconnect user
		/// </summary>
		Disconnect
	}

}
