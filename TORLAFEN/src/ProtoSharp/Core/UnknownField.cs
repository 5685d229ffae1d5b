namespace ProtoSharp.Core
{
	/// <summary>
	/// A field the target type has no tag for.
	/// </summary>
	public class UnknownField
	{
	}
}
