using System;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Fill type.
	/// </summary>
	public enum FillType
	{
		/// <summary>
		/// General fill.
		/// </summary>
		General,

		/// <summary>
		/// Same side spread fill.
		/// </summary>
		SameSide,

		/// <summary>
		/// Opposite spread fill.
		/// </summary>
		Opposite,
		
		/// <summary>
		/// Main spread fill.
		/// </summary>
		[Obsolete]
		SpreadMain = SameSide,

		/// <summary>
		/// Pair spread fill.
		/// </summary>
		[Obsolete]
		SpreadPair = Opposite
	}
}
