// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace OrderFeedHandling
{
	[NativeCppClass] internal unsafe partial struct AlgoExchangeChildOrder { }
	[NativeCppClass]
	internal unsafe partial struct AlgoSyntheticOrder
	{
		/// <summary>
		/// An instance method, so it is called through an AlgoSyntheticOrder value or pointer. Its
		/// body here returns default(bool), which is false.
		/// </summary>
		internal unsafe bool getIgnoreQuantities() { return default(bool); }
		internal unsafe void setIgnoreQuantities(bool p0) { }
	}
	[NativeCppClass] internal unsafe partial struct AutospreaderLegOrder { }
	[NativeCppClass] internal unsafe partial struct AutospreaderSyntheticOrder { }
	[NativeCppClass]
	internal unsafe partial struct BasicOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Fill
	{
		/// <summary>
		/// Both SeriesFill members are held by value, not by pointer, so each Fill carries two
		/// whole SeriesFill structs. Copying either field copies the char pointers inside it but
		/// not the text they point to.
		/// </summary>
		internal norreza.SeriesFill series_fill;
		internal norreza.SeriesFill counter_series_fill;
		internal norreza.InboundMessage inbound_message;
		internal norreza.ConfirmationMessage confirmation_message;
		internal int message_version;
		internal bool confirmed;
		internal int gateway_id;
		internal norreza.SeriesID series_id;
	}
	[NativeCppClass] internal unsafe partial struct IAuditTrail { }
	[NativeCppClass] internal unsafe partial struct IOrderFeed { }
	[NativeCppClass]
	internal unsafe partial struct IOrderFillObserver
	{
		/// <summary>
		/// ORDER starts at 1, so default(CallbackSource), which is 0, names no member. ofh_ns
		/// declares a type with the same name as an opaque struct, so the namespace decides which
		/// one a reference gets.
		/// </summary>
		internal enum CallbackSource
		{
			ORDER = 1,
			FILL = 2,
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PLCalculator
	{
		/// <summary>
		/// Members take 0 and 1 implicitly. There is no Flags attribute, and OR-ing the two gives
		/// 1, which is just OPEN_PROFIT_LOSS_INTERESTED_FIELDS.
		/// </summary>
		internal enum InterestedFields
		{
			PROFIT_LOSS_INTERESTED_FIELDS,
			OPEN_PROFIT_LOSS_INTERESTED_FIELDS,
		}
	}
	[NativeCppClass] internal unsafe partial struct SomSyntheticOrder { }
	[NativeCppClass] internal unsafe partial struct SyntheticOrder { }
}
