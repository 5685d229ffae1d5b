using System;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Data type of an OSM parameter.
	/// </summary>
	public enum OsmParamDataType
	{
		/// <summary>
		/// 32-bit integer value.
		/// </summary>
		Integer  = 0,
		/// <summary>
		/// 64-bit integer value.
		/// </summary>
		Long     = 1,
		/// <summary>
		/// 64-bit floating point value.
		/// </summary>
		Double   = 2,
		/// <summary>
		/// Boolean value.
		/// </summary>
		Bool     = 3,
		/// <summary>
		/// String value.
		/// </summary>
		String   = 4,
		/// <summary>
		/// DateTime value.
		/// </summary>
		DateTime = 5,
		/// <summary>
		/// Enum value.
		/// </summary>
		Enum     = 6
	}
}
