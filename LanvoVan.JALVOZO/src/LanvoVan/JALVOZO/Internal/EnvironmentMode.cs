/*
 * Reads a local-mode flag once from a native query and caches it; bit 1 of the init flags marks
 * the cached value as filled.
 */
using System.Runtime.InteropServices;

// Token: 0x020002AB RID: 683
namespace LanvoVan.JALVOZO.Internal
{
	internal static class EnvironmentMode
	{
		private static uint s_localModeInitFlags;

		private static bool s_isLocalModeEnabled;

		// Token: 0x1700083E RID: 2110
		public static bool IsTTSIMLocalModeEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if ((s_localModeInitFlags & 1u) == 0u)
				{
					s_localModeInitFlags |= 1u;
					bool initialized = false;
					try
					{
						s_isLocalModeEnabled = Module1.IsLocalModeEnabled();
						initialized = true;
					}
					finally
					{
						if (!initialized)
						{
							// If the query threw, the bit is cleared so the next read calls the
							// query again instead of returning the default false.
							s_localModeInitFlags &= ~1u;
						}
					}
				}
				return s_isLocalModeEnabled;
			}
		}

		private static string s_EnvironmentName = null;
	}
}
