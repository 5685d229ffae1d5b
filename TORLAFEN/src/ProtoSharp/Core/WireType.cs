namespace ProtoSharp.Core
{
	/// <summary>
	/// The wire type sits in the low three bits of a tag, hence Mask = 7.
	/// </summary>
	public enum WireType
	{
		Unknown = -1,

		/// <summary>
		/// Variable-length integer
		/// </summary>
		Varint = 0,

		/// <summary>
		/// 64-bit value
		/// </summary>
		Fixed64 = 1,

		/// <summary>
		/// Collection byes or nested messages
		/// </summary>
		String = 2,

		/// <summary>
		/// Deprecated group wrapper
		/// </summary>
		StartGroup = 3,

		/// <summary>
		/// Deprecated group wrapper
		/// </summary>
		EndGroup = 4,

		/// <summary>
		/// 32-bit value
		/// </summary>
		Fixed32 = 5,

		/// <summary>
		/// Values above 5 are not valid wire types.
		/// </summary>
		MaxValid = 5,
        Mask = 7,
    }
}
