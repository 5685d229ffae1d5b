using System;
using System.Linq;
using LanvoVan.JALVOZO.Internal;
using LanvoVan.JALVOZO.Tradebook;

namespace LanvoVan.JALVOZO.Internal
{
	/// <summary>
	/// A managed wrapper to <code>OrderFeedHandling::BasicOrderResponse</code>.
	/// </summary>
	internal partial class BasicOrderResponse : IDisposable
	{
		internal unsafe boost.BklHandle* m_pBasicOrder;

		#region PInvoke methods

		/// <summary>
		/// Convert a sbyte* to a string.
		/// </summary>
		protected unsafe string ClrString(sbyte* pString)
		{
			// A null pointer yields String.Empty, never null.
			string result = String.Empty;

			// If the pointer is null, give back an empty string.
			// If not convert to a String.
			if (pString != null)
			{
				// Reads up to the first zero byte and decodes with the system's default ANSI code
				// page.
				result = new string(pString);
			}

			return result;
		}

		#endregion PInvoke methods

		#region Public properties

		/// <summary>
		/// Write an instrument key to this object.
		/// </summary>
		public InstrumentKey InstrumentKey
		{
			set
			{
				throw new NotImplementedException("Fix me!");
			}
		}

		/// <summary>
		/// Retrieve the instrument details from this object.
		/// </summary>
		public MutableInstrumentDetails InstrumentDetails
		{
			get
			{
				// Each get builds a new wrapper over this response, so two reads give distinct
				// objects.
				return new BasicOrderResponseInstrumentDetails(this);
			}
		}

		#endregion Public properties

		#region IDisposable implementation

		/// <summary>
		/// Dispose of this object and suppress subsequent finalization.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed only after Dispose(true) returns; if it throws, the
			// finalizer still runs.
			System.GC.SuppressFinalize(this);
		}

		#endregion IDisposable implementation

		/// <summary>
		/// Internal structure to capture member, group, trader from UserProfile.
		/// </summary>
		public struct MemberGroupTraderIds
		{
			/// <summary>
			/// Fields left unset stay null.
			/// </summary>
			public string MemberId;
			public string GroupId;
			public string TraderId;
		}
	}
} //namespace LanvoVan.JALVOZO.Internal
