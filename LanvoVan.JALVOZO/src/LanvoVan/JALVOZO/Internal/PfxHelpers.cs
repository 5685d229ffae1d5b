using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO.Internal
{
	// Token: 0x02000064 RID: 100
	public static class PfxHelpers
	{
		// Token: 0x060003E7 RID: 999 RVA: 0x00011DE0 File Offset: 0x0000FFE0
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool IsPfx(this Instrument self)
		{
			// The native series is looked up by ID, and the details object is kept alive until
			// that lookup has returned.
			InstrumentDetails instrumentDetails = self.InstrumentDetails;
			void* nativeSeries = Module1.bhcr(instrumentDetails.GetNativeSeriesID());
			GC.KeepAlive(instrumentDetails);
			return Module1.bhcq(nativeSeries);
		}
	}
}
