using System;

namespace LanvoVan.JALVOZO.Internal
{
	// Token: 0x020000E6 RID: 230
	internal static partial class MiniDumpHelper
	{
		public static void GenerateMiniDump(string reason)
		{
			// Uses the shared default, which a caller can change for all later dumps since the
			// field is public and not readonly.
			MiniDumpHelper.GenerateMiniDump(MiniDumpHelper.DefaultDumpType, reason);
		}

		// Token: 0x04000482 RID: 1154
		public static MiniDumpHelper.MiniDumpType DefaultDumpType = (MiniDumpHelper.MiniDumpType.WithThreadInfo | MiniDumpHelper.MiniDumpType.WithFullMemory);

		// Token: 0x02000264 RID: 612
		[Flags]
		public enum MiniDumpType : uint
		{
			// Token: 0x04000979 RID: 2425
			WithTokenInformation = 262144u,
			// Token: 0x0400097A RID: 2426
			IgnoreInaccessibleMemory = 131072u,
			// Token: 0x0400097B RID: 2427
			WithPrivateWriteCopyMemory = 65536u,
			// Token: 0x0400097C RID: 2428
			WithFullAuxiliaryState = 32768u,
			// Token: 0x0400097D RID: 2429
			WithoutAuxiliaryState = 16384u,
			// Token: 0x0400097E RID: 2430
			WithCodeSegs = 8192u,
			// Token: 0x0400097F RID: 2431
			WithThreadInfo = 4096u,
			// Token: 0x04000980 RID: 2432
			WithFullMemoryInfo = 2048u,
			// Token: 0x04000981 RID: 2433
			WithoutOptionalData = 1024u,
			// Token: 0x04000982 RID: 2434
			WithPrivateReadWriteMemory = 512u,
			// Token: 0x04000983 RID: 2435
			WithProcessThreadData = 256u,
			// Token: 0x04000984 RID: 2436
			FilterModulePaths = 128u,
			// Token: 0x04000985 RID: 2437
			WithIndirectlyReferencedMemory = 64u,
			// Token: 0x04000986 RID: 2438
			WithUnloadedModules = 32u,
			// Token: 0x04000987 RID: 2439
			ScanMemory = 16u,
			// Token: 0x04000988 RID: 2440
			FilterMemory = 8u,
			// Token: 0x04000989 RID: 2441
			WithHandleData = 4u,
			// Token: 0x0400098A RID: 2442
			WithFullMemory = 2u,
			// Token: 0x0400098B RID: 2443
			WithDataSegs = 1u,
			// Token: 0x0400098C RID: 2444
			Normal = 0u
		}
	}
}
