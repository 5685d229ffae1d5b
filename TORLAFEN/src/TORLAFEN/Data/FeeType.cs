namespace TORLAFEN.Data
{
	/// <summary>
	/// Fee type.
	/// </summary>
	public enum FeeType
	{
		/// <summary>
		/// Fee for clearing.
		/// </summary>
		Clearing , 
		/// <summary>
		/// Brokerage fee.
		/// </summary>
		Brokerage, 
		/// <summary>
		/// Exchange fee.
		/// </summary>
		Exchange, 
		/// <summary>
		/// Fee for using electronic platform.
		/// </summary>
		Electronic, 
        /// <summary>
        /// NFA
        /// </summary>
        NFA
	}
}
