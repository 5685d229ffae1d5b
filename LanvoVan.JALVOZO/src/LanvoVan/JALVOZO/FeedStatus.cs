namespace LanvoVan.JALVOZO
{
	using System.Net;

	/// <summary>
	/// Encapsulates feed status.
	/// </summary>
	public struct FeedStatus : System.IEquatable<FeedStatus>
	{
		#region Properties

		/// <summary>
		/// <see cref="FeedAvailability"/>
		/// </summary>
		public FeedAvailability Availability
		{
			get
			{
				return m_Availability;
			}

			set
			{
				m_Availability = value;
			}
		}

		private FeedAvailability m_Availability;

		/// <summary>
		/// IP address
		/// </summary>
		public IPAddress IPAddress
		{
			get
			{
				return m_IPAddress;
			}

			set
			{
				m_IPAddress = value;
			}
		}

		private IPAddress m_IPAddress;

		/// <summary>
		/// Version of the feed.
		/// </summary>
		public string Version
		{
			get
			{
				return m_Version;
			}

			set
			{
				m_Version = value;
			}
		}

		private string m_Version;
		#endregion


		#region Methods

		/// <summary>
		/// Returns the availability, IP address and version as text.
		/// </summary>
		public override string ToString()
        {
        	// A null version prints as empty text and a null address as "<null>". A status with
        	// neither set ends in "IP: <null> Version:".
        	string version = m_Version != null ? m_Version : string.Empty;
        	IPAddress ipAddress = m_IPAddress;
        	string ipAddressString = ipAddress != null ? ipAddress.ToString() : "<null>";

            return string.Format("{0}; IP: {1} Version:{2}", m_Availability, ipAddressString, version);
        }

		#endregion


		#region IEquatable<FeedStatus> Members
		/// <summary>
		/// Compares for equivalence with another object
		/// </summary>
		/// <param name="rhs">right side argument</param>
		/// <returns>true if this object is equal to the <paramref name="rhs"/></returns>
		public bool Equals(FeedStatus rhs)
		{
			// All three fields must match for two statuses to be equal. Version uses string value
			// equality.
			return this.m_Availability == rhs.m_Availability &&
				object.Equals(this.m_IPAddress, rhs.m_IPAddress) &&
				this.m_Version == rhs.m_Version;
		}

		/// <summary>
		/// Returns a hash code built from the availability, version and IP address.
		/// </summary>
		public override int GetHashCode()
		{
			// A null version or address contributes 0. A status with only Availability set hashes
			// to Availability's own hash.
			int version = (this.m_Version != null) ? this.m_Version.GetHashCode() : 0;

			int ipAddress = (this.m_IPAddress != null) ? this.m_IPAddress.GetHashCode() : 0;

			// The parts are combined with XOR. Equal statuses always give equal hashes, but
			// unequal ones may collide.
			return this.m_Availability.GetHashCode() ^ version ^ ipAddress;
		}

		#endregion


		#region Operators

		/// <summary>
		/// Compares for equivalence with the <paramref name="rhs"/> argument
		/// </summary>
		/// <param name="rhs">right side argument</param>
		/// <returns>true if <b>lhs == rhs</b> otherwise false</returns>
		public static bool operator ==(FeedStatus lhs, FeedStatus rhs)
		{
			// Equality goes through Equals. FeedStatus is a struct, so neither side can be null.
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Compares for non-equivalence with the <paramref name="rhs"/> argument
		/// </summary>
		/// <param name="rhs">right side argument</param>
		/// <returns>true if <b>lhs != rhs</b> otherwise false</returns>
		public static bool operator !=(FeedStatus lhs, FeedStatus rhs)
		{
			return !lhs.Equals(rhs);
		}

		#endregion
	}


	#region Event Args

	/// <summary>
	/// Encapsulates information for status change events.
	/// </summary>
	public class FeedStatusChangedEventArgs
		: System.EventArgs
	{
		#region Fields
		/// <summary>
		/// Stores the Feed that triggered this event
		/// </summary>
		private Feed m_Feed;
		#endregion


		#region Properties
		/// <summary>
		/// <see cref="Feed"/> that triggered this event
		/// </summary>
		public Feed Feed { get { return m_Feed; } }
		#endregion


		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FeedStatusChangedEventArgs"/> class.
		/// </summary>
		/// <param name="feed">The feed whose status changed.</param>
		public FeedStatusChangedEventArgs(Feed feed)
		{
			// The feed may be a price, order or fill feed. A catalog snapshot sends one of these
			// per feed.
			m_Feed = feed;
		}
		#endregion
	}

	/// <summary>
	/// Encapsulates information for <see cref="OrderFeed"/> ready state change events.
	/// </summary>
	public class TradingEnabledChangedEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// Stores the <see cref="OrderFeed"/> that triggered this event
		/// </summary>
		private OrderFeed m_OrderFeed;

		/// <summary>
		/// <see cref="OrderFeed"/> that triggered this event
		/// </summary>
		public OrderFeed OrderFeed { get { return m_OrderFeed; } }


		/// <summary>
		/// Initializes a new instance of the <see cref="JALVOZO.TradingEnabledChangedEventArgs"/> class.
		/// </summary>
		/// <param name="orderFeed">The order feed whose ready state changed.</param>
		public TradingEnabledChangedEventArgs( OrderFeed orderFeed)
		{
			// The catalog snapshot sends one of these for every order feed.
			m_OrderFeed = orderFeed;
		}
	}
	#endregion
}
