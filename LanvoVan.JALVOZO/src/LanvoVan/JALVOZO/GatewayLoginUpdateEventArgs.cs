using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// 
	/// Gateway Login Settings to indicate whether a login to this gateway will be created.
	/// 
	/// </summary>
	struct GatewayLoginSettings
	{
		/// <summary>
		/// The mode is kept as an int, 0, 1 or 2, matching the GatewayLoginMode values; the enum
		/// field is derived from it.
		/// </summary>
		private System.Enum m_gatewayUpdateType;
		private System.Enum m_gatewayLoginMode;
		private int m_gatewayLoginValue;

		/// <summary>
		/// 
		/// Determines if a login to this gateway is enabled or disabled.
		/// 
		/// </summary>
		public System.Enum LoginMode
		{
			get
			{
				// A value outside 0..2 leaves the cached mode as it was. A struct built by the
				// constructor has none yet, so it returns null.
				switch (m_gatewayLoginValue)
				{
					case 0:
						m_gatewayLoginMode = GatewayLoginMode.AutoUnchecked;
						break;
					case 1:
						m_gatewayLoginMode = GatewayLoginMode.AutoChecked;
						break;
					case 2:
						m_gatewayLoginMode = GatewayLoginMode.Mandatory;
						break;
				}

				return m_gatewayLoginMode;
			}

			private set 
			{
				m_gatewayLoginMode = value;

				// An enum other than the three modes updates the cached mode but leaves the int
				// unchanged, so the getter can then report a different mode.
				if (value.Equals(GatewayLoginMode.AutoUnchecked))
					m_gatewayLoginValue = 0;
				else if (value.Equals(GatewayLoginMode.AutoChecked))
					m_gatewayLoginValue = 1;
				else if (value.Equals(GatewayLoginMode.Mandatory))
					m_gatewayLoginValue = 2;
			}
		}

		/// <summary>
		/// 
		/// Determines whether a gateway was added, updated, or deleted based on new administration data.
		/// 
		/// </summary>
		public System.Enum UpdateType
		{
			get { return m_gatewayUpdateType; }
		}

		/// <summary>
		/// loginMode is expected to be 0, 1 or 2, for example 2 for Mandatory.
		/// </summary>
		internal GatewayLoginSettings(System.Enum updateType, int loginMode)
		{
			m_gatewayUpdateType = updateType;
			m_gatewayLoginValue = loginMode;
		}

		internal int LoginValue { get { return m_gatewayLoginValue; } }

		/// <summary>
		///
		/// <para>
		/// 
		/// Determines the update type of a gateway
		/// 
		/// </para>
		/// <para>
		/// 
		/// <list type="bullet">
		/// <listheader>
		/// <term>
		/// 
		/// <see cref="GatewayUpdateType"/> Name
		/// 
		/// </term>
		/// <description>
		/// 
		/// Descriptioon
		/// 
		/// </description>
		/// </listheader>
		/// <item> 
		/// <term>Added</term> 
		/// <description>A new gateway login has been added.</description> 
		/// </item>
		/// <item> 
		/// <term>Updated</term>
		/// <description>A gateway login update has occured with this login instance.</description> 
		/// </item>
		/// <item> 
		/// <term>Deleted</term> 
		/// <description>A gateway login has been deleted from this login instance.</description> 
		/// </item>
		/// </list>
		/// 
		/// </para>
		///</summary>
		public enum GatewayUpdateType
		{
			Deleted = 2, /*!< A gateway login has been deleted from this login instance. */
			Updated = 1, /*!< A gateway login update has occured with this login instance. */
			Added = 0	 /*!< A new gateway login has been added.*/
		}
		/// <summary>
		/// 
		/// <para>
		/// Determines whether a gateway login is enabled or disabled
		/// </para>
		/// </summary>
		public enum GatewayLoginMode
		{
			Mandatory = 2, /*!< Mandatory*/
			AutoChecked = 1, /*!< AutoChecked */
			AutoUnchecked = 0 /*!< AutoUnchecked*/
		}
	}

	/// <summary>
	/// Handlers set Cancel to true to stop the login process.
	/// </summary>
	internal class GatewayLoginsUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Gateways owned by this universal login information.
		/// </summary>
		private IDictionary<GatewayKey, GatewayLoginSettings> m_Gateways;
        private bool m_Cancel;

		public GatewayLoginsUpdateEventArgs(IDictionary<GatewayKey, GatewayLoginSettings> gateways)
		{
			m_Gateways = gateways;
		}

		/// <summary>
		/// 
		/// Gets login settings for all gateways.
		/// 
		/// </summary>
		public IDictionary<GatewayKey, GatewayLoginSettings> Gateways
		{
			get { return m_Gateways; }
		}


		/// <summary>
		/// 
		/// <para>
		/// Indicates whether or not to continue the login process.
		/// </para>
		/// <para>
		/// When set to true, the login process will be terminated.
		/// </para>
		/// <para>
		/// When set to false, the login process will continue, based upon the
		/// actions the developer has taken. 
		/// </para>
		/// </summary>
		public bool Cancel
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Cancel; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Cancel = value; }
		}
	}


}
