/*
 * Declares fixed-size value types marked as native C++ classes, so managed code can hold them by
 * value at the byte size set in each StructLayout attribute. It also gives three
 * instrument-details classes a reference to the fill, order or order profile they belong to.
 */
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LanvoVan.JALVOZO;
using LanvoVan.Logging;
using LanvoVan.Utils.Enums;
using Microsoft.VisualC;

[assembly: AssemblyVersion("7.17.68.0")]

namespace LanvoVan.JALVOZO {
	/// <summary>
	/// Size = 56 fixes this struct at 56 bytes, and the one declared long covers only the first 8,
	/// so any copy or allocation of these observer types depends on the attribute sizes rather than
	/// on their fields.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 56), DebugInfoInPDB, MiscellaneousBits(64)]
	internal struct FillsSubscriptionNativeObserver
	{
		private long bmrx;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 72), MiscellaneousBits(64), DebugInfoInPDB]
	internal struct FindContract_NativeObserver
	{
		private long blpg;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(64)]
	internal struct FindProduct_NativeObserver
	{
		private long blpz;
	}

	[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 64), MiscellaneousBits(64)]
	internal struct GatewayStatusTracker_ChObserver
	{
		private long blqw;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 72), MiscellaneousBits(64), DebugInfoInPDB]
	internal struct GatewayStatusTracker_OfhObserver
	{
		private long blqx;
	}

	/// <summary>
	/// Unlike most types here, this one is public, and at 208 bytes it is the largest.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 208), NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
	public struct GatewayListData
	{
		private long bkhm;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48), MiscellaneousBits(64), DebugInfoInPDB]
	internal struct OrdersSubscriptionNativeObserver
	{
		private long bmvl;
	}

	[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
	internal struct PriceFeedInstrumentCache_NativeObserver
	{
		private long bmhk;
	}

	[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 56), MiscellaneousBits(64)]
	internal struct PriceSubscriptionNativeObserver
	{
		private long bmcu;
	}

	[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 40), MiscellaneousBits(64)]
	public struct NativeUserManagerObserver
	{
		private long blus;
	}

	[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 72), MiscellaneousBits(64)]
	internal struct OfhObserver
	{
		private long bmfy;
	}

	internal partial class FillInstrumentDetails : InstrumentDetails
	{
		/// <summary>
		/// Fill whose instrument these details describe.
		/// </summary>
		private Fill m_Fill;
	}

	internal partial class OrderInstrumentDetails : InstrumentDetails
	{
		/// <summary>
		/// Order whose instrument these details describe.
		/// </summary>
		private Order m_Order;
	}

	internal partial class OrderProfileInstrumentDetails : InstrumentDetails
	{
		/// <summary>
		/// Order profile whose instrument these details describe.
		/// </summary>
		private OrderProfileBase m_OrderProfile;
	}
}
