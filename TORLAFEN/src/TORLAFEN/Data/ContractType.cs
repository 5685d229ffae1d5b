namespace TORLAFEN.Data
{
	/// <summary>
	/// Specifies a contract type, i.e. listed contract or generated one.
	/// </summary>
	public enum ContractType
	{
		/// <summary>
		/// Regular futures contract.
		/// </summary>
		Electronic,

		/// <summary>
		/// (pit) Regular futures contract.
		/// </summary>
		Pit,

		/// <summary>
		/// Routed (away market).
		/// </summary>
		Routed,

		/// <summary>
		/// Side-by-side futures contract.
		/// </summary>
		SideBySide,
		DontCare = -1
	}
}
