namespace LanvoVan.JALVOZO.Internal
{
	/// <summary>
	/// Gives access to the native fill behind a managed fill.
	/// </summary>
	internal static class FillFactory
	{
		public static unsafe OrderFeedHandling.Fill* GetNativeFill(Fill fill)
		{
			// Returns the fill's native pointer as is; the managed fill must stay alive while the
			// pointer is used.
			return fill.NativeConst;
		}
	}
} //namespace LanvoVan.JALVOZO.Internal
