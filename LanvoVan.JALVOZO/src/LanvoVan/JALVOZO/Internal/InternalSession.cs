/*
 * Specializes Session for an internal, strategy-driven session. It keeps user, contract and algo
 * names alongside native C-string copies, caches a bracketed description for ToString, and answers
 * broker-permission queries with fixed true values. Order sends pass through a NewOrdersProhibited
 * screen before reaching the base Session logic. Permissioned feed connections sit in a dictionary
 * guarded by a reader-writer lock. Disposal runs OnDispose and the base dispose, then releases
 * each native handle in a chain of finally blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Threading;

using LanvoVan.Utils.Enums;
using LanvoVan.JALVOZO.CustomerDefaults;
using LanvoVan.JALVOZO.Interfaces.Orders;
using LanvoVan.JALVOZO.Autospreader;

#pragma warning disable 1591		// Missing XML comment for publicly visible type or member

namespace LanvoVan.JALVOZO.Internal
{
	internal partial class InternalSession : Session
	{
		public delegate void RegisterUserHandler();

		void verifyThreadAccessInDebugMode()
		{
		}

		public override string UserName
		{
			get { return m_UserName; }
		}

		public string MonitoringUserName
		{
			get { return m_MonitoringUserName; }
		}

		/// <summary>
		/// Raised through raise_RegisterUserCompleted whenever OnRegisterUserOrders is called;
		/// handlers receive no arguments.
		/// </summary>
		public event RegisterUserHandler RegisterUserCompleted;

		#region CLR-to-Native-Dispatch Implementations

		internal void OnRegisterUserOrders()
		{
			raise_RegisterUserCompleted();
		}

		/// <summary>
		/// Accepts every spread without reading spreadDetails, just as IsBrokerAllowedToUseTTAPI
		/// below accepts any brokerId.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		override internal bool AreBrokersOfSpreadLegsAllowedToUseTTAPI(Autospreader.SpreadDetails spreadDetails)
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		override internal bool IsBrokerAllowedToUseTTAPI( int brokerId )
		{
			return true;
		}

		/// <summary>
		/// Ignores the key, so nothing is added to m_PermissionedConnections through this override.
		/// </summary>
		internal override void AddPermissionedConnection(InternalFeedConnectionKey feedConnectionKey)
		{ }

		#endregion

		#region Internal Implementation
		/// <summary>
		/// Builds the cached ToString text as "[SyntheticSiteOrderKey UserName]", with
		/// "&lt;null&gt;" in place of a missing part; for example, key "ABC" with a null user gives
		/// "[ABC &lt;null&gt;]". The ContractName and AlgoInstanceName setters also call it, though
		/// neither value appears in the text.
		/// </summary>
		private void rebuildToStringMessage()
		{
			string sndrCompId = SyntheticSiteOrderKey == null ? "<null>" : this.SyntheticSiteOrderKey;
			string userName = (UserName == null) ? "<null>" : this.UserName;

			m_ToStringMessage = string.Format("[{0} {1}]", sndrCompId, userName);
		}
		#endregion

		/// <summary>
		/// Holds the write lock so no reader sees the dictionary partway through clearing, logs
		/// each connection's internal and actual keys, then empties it.
		/// </summary>
		public void ClearAllFeeds()
		{
			m_PermissionedConnectionsLock.EnterWriteLock();
			try
			{
				foreach (var permConn in m_PermissionedConnections.Values)
				{
					var actualKey = permConn.ActualConnectionKey;
					var internalKey = permConn.InternalFeedConnectionKey;
					Log._LogInfo_General_114199_ClearPermissionedConnection(internalKey.ToString(), actualKey.ToString());
				}

				m_PermissionedConnections.Clear();
			}
			finally
			{
				m_PermissionedConnectionsLock.ExitWriteLock();
			}

			// Runs after the write lock has been released, so the catalog is cleared without
			// m_PermissionedConnectionsLock being held.
			MarketCatalog.ClearAllFeeds();
		}

		// fields
		GatewayKey m_Gateway;		// login information specific for this session
		/// <summary>
		/// Holds the text produced by rebuildToStringMessage and returned by ToString; it stays
		/// null until one of the rebuilding setters runs.
		/// </summary>
		string m_ToStringMessage;
        string m_UserName;
        string m_MonitoringUserName;
		CvcNativeHandle m_strUserName;
		CvcNativeHandle m_strMonitoringUserName;
        string m_ContractName;
        string m_AlgoInstanceName;
        string m_UserTag;
        Guid m_OwnerAppId = Guid.Empty;
		Guid m_CredentialsAppId = Guid.Empty;
		AvoidCrossing m_AvoidCrossing;
		Dictionary<int, AvoidCrossing> m_AvoidCrossingByBrokers;
		Dictionary<int, bool> m_jalvozoAllowedByBroker;
		Dictionary<int, bool> m_allowSodPublishByBroker;
		Dictionary<int, bool> m_allowManualFillPublishByBroker;
        CvdNativeHandle m_sourceHistory;

		BkxNativeHandle m_RoutingDataProvider;
		bool m_NewOrdersProhibited;
		bool m_ConflateExportMessages;
		
		CveNativeHandle m_AutoSpreaderRoutingDataProviders;

		/// <summary>
		/// Guards m_PermissionedConnections: ClearAllFeeds writes under it and the
		/// PermissionedConnections getter reads under it.
		/// </summary>
		ReaderWriterLockSlim m_PermissionedConnectionsLock;
		Dictionary<InternalFeedConnectionKey, PermissionedConnection> m_PermissionedConnections;
		// _native

		unsafe sbyte* m_pUserTag;
		/// <summary>
		/// These pointer fields, like m_pUserTag, hold native copies made by m_marshal.ToCString in
		/// the matching property setters and are replaced whenever the managed string changes.
		/// </summary>
		unsafe sbyte* m_pContractName;
		unsafe sbyte* m_pAlgoInstanceName;

		/// <summary>
		/// Checked in UnsubscribeObservers; when it is non-null, it is passed to the native
		/// unsubscribe call.
		/// </summary>
		unsafe OnRegisterUserListener_NativeObserver* m_RegisterUserObserver;

		uint m_color;
		bool m_colorSet = false;

		unsafe NativeLayouts.CvfCursor* m_ancestors;

		internal Dictionary<ProdKeyGatewayKeyPair, AlgoSessionCustDefaults> m_algoSessionCustDefaults;

		/// <summary>
		/// Copies the event into a local before the null check, so a handler removed by another
		/// thread between the check and the call cannot cause a null invocation.
		/// </summary>
		protected void raise_RegisterUserCompleted() { RegisterUserHandler local = RegisterUserCompleted; if (local != null) local(); }

		#region Override Control Properties
		public unsafe string ContractName
		{
			get { return m_ContractName; }
			set
			{
				m_ContractName = value;
				// The managed string and its native copy are set together, so the two always
				// describe the same value.
				m_pContractName = m_marshal.ToCString(value);
				rebuildToStringMessage();
			}
		}

		public unsafe string AlgoInstanceName
		{
			get { return m_AlgoInstanceName; }
			set 
			{ 
                m_AlgoInstanceName = value;
                m_pAlgoInstanceName = m_marshal.ToCString(value);
                rebuildToStringMessage();
			}
		}

		public GatewayKey Gateway
		{
			get { return m_Gateway; }
			set { m_Gateway = value; }
		}

		public unsafe string UserTag
		{
			get { return m_UserTag; }
			set {
				m_UserTag = value;
				m_pUserTag = m_marshal.ToCString(value);
			}
		}

		public bool NewOrdersProhibited 
		{ 
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_NewOrdersProhibited; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_NewOrdersProhibited = value; } 
		}

		public bool ConflateExportMessages
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_ConflateExportMessages; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_ConflateExportMessages = value; }
		}

		/// <summary>
		/// Hides the base property with new, so setting it through an InternalSession reference
		/// also refreshes the ToString text; setting it through a Session reference uses the base
		/// setter and skips that refresh.
		/// </summary>
		public new string SyntheticSiteOrderKey
		{
			get { return base.SyntheticSiteOrderKey; }
			set
			{
				base.SyntheticSiteOrderKey = value;
				rebuildToStringMessage();
			}
		}

		/// <summary>
		/// When new orders are prohibited and the check fails, this throws a
		/// TradingViolationException naming the synthetic site order key instead of forwarding.
		/// Otherwise every flag passes unchanged to the base SendOrder.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal override bool SendOrder(IEnumerable<OrderProfileBase> orderProfiles, ISendOrderBeforeAfterNotify owner, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool checkTradability, [MarshalAs(UnmanagedType.U1)] bool priceCheck, [MarshalAs(UnmanagedType.U1)] bool checkPriceTradable)
		{
			// While the strategy is paused, a batch is refused when any of its profiles is not
			// a management order; an empty batch goes on to the base send unchecked.
			if (m_NewOrdersProhibited)
			{
				// Picks the first non-null, non-management profile; null entries are skipped, so a
				// batch holding only nulls and management orders is still forwarded.
				var orderProfile = orderProfiles.FirstOrDefault(p => p != null && !p.IsManagement);
				if (orderProfile != null && !orderProfile.IsManagement)
				{
					var synSOK = this.SyntheticSiteOrderKey;
					throw new TradingViolationException(string.Format("New orders are prohibited for OrderKey: {0} because strategy has been paused", synSOK));
				}
			}

			return base.SendOrder(orderProfiles, owner, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal override bool SendOrder(OrderProfileBase orderProfile, ISendOrderBeforeAfterNotify owner, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool checkTradability, [MarshalAs(UnmanagedType.U1)] bool priceCheck, [MarshalAs(UnmanagedType.U1)] bool checkPriceTradable)
		{
			// Single-profile form of the same check; a null profile is not rejected here and goes
			// on to the base call.
			if (m_NewOrdersProhibited && orderProfile != null && !orderProfile.IsManagement)
			{
				var synSOK = this.SyntheticSiteOrderKey;
				throw new TradingViolationException(string.Format("New orders are prohibited for OrderKey: {0} because strategy has been paused", synSOK));
			}

			return base.SendOrder(orderProfile, owner, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
		}
		#endregion

		#region Extra overrides

		/// <summary>
		/// Releases only the register-user observer; a null pointer means there is nothing to
		/// unsubscribe.
		/// </summary>
		internal override void UnsubscribeObservers()
		{
			unsafe
			{
                OnRegisterUserListener_NativeObserver* pRegisterUserObserver = m_RegisterUserObserver;
				if (null != pRegisterUserObserver)
					Module1.JALVOZOSession_unsubscribe_UserSubscriptionReplies(pRegisterUserObserver);
			}
		}
		#endregion

		public Guid OwnerAppId
		{
			get { return m_OwnerAppId; }
			set { m_OwnerAppId = value; }
		}

		public Guid CredentialsAppId
		{
			get { return m_CredentialsAppId; }
			set { m_CredentialsAppId = value; }
		}
		public int SessionID
		{
			get { return m_sessionID; }
			set { m_sessionID = value; }
		}

		public override AvoidCrossing AvoidCrossing
		{
			get { return m_AvoidCrossing; }
			internal set { this.m_AvoidCrossing = value; }
		}

        /// <summary>
        /// Always throws NotSupportedException, so code holding an InternalSession must not read
        /// customer defaults through this property.
        /// </summary>
        internal override ReadOnlyCollection<CustomerDefaultEntry> CustomerDefaults
        {
            get
            {
                throw new NotSupportedException("Internal Session does not support CustomerDefaults getter.");
            }
        }

		/// <summary>
		/// Returns false and leaves avoidCrossing unchanged when brokerId has no entry; otherwise
		/// it copies the stored setting into the ref argument and returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
        internal override bool getAvoidCrossingByBroker(int brokerId, ref AvoidCrossing avoidCrossing)
        {
			if (!m_AvoidCrossingByBrokers.ContainsKey(brokerId))
				return false;
			avoidCrossing = m_AvoidCrossingByBrokers[brokerId];
			return true;
		}

		/// <summary>
		/// Builds the key only from the profile's gateway login info, copying the gateway and
		/// broker ids and then six identity fields in order; this session's own Gateway field is
		/// not consulted.
		/// </summary>
		override internal FeedConnectionKey GetFeedKeyForSendingOrders(OrderProfileBase orderProfile)
		{
			GatewayLoginInfo gateway = orderProfile.m_gatewayLoginInfo;

			return new FeedConnectionKey(
				gateway.Gateway.m_id,
				gateway.Broker.m_id,
				gateway.CompanyId,
				gateway.Member,
				gateway.Group,
				gateway.Trader,
				gateway.MgtId,
				gateway.GmId);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		override internal bool IsInternalSession()
		{
			return true;
		}

		public override string ToString()
		{ 
			return m_ToStringMessage;
		}

		internal override IDictionary<InternalFeedConnectionKey, PermissionedConnection> PermissionedConnections
		{
			get
			{
				m_PermissionedConnectionsLock.EnterReadLock();
				try
				{
					return m_PermissionedConnections;
				}
				finally
				{
					m_PermissionedConnectionsLock.ExitReadLock();
				}
			}
		}

		public int OrderCount
		{
			get { return m_sendOrderCount; }
		}

		public static int ContextOrderCount
		{
			get { return Session.s_tlsSendOrderCount; }
		}

        //-------------------------------------------------------------------------------------------------------------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        override protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Each release sits in its own finally block, so an exception from OnDispose, the base
            // dispose or an earlier handle still lets the later handles be disposed, running from
            // the autospreader providers down to the routing data provider. With disposing false,
            // only base.Dispose(false) runs and no handle field is touched.
            if (disposing)
            {
                try
                { OnDispose(); }
                finally
                {
                    try
                    {
                        base.Dispose(disposing);
                    }
                    finally
                    {
						try
                        { m_AutoSpreaderRoutingDataProviders.Dispose(); }
						finally
						{
							try
							{
								m_sourceHistory.Dispose();
							}
							finally
							{
								try
								{
									m_strMonitoringUserName.Dispose();
								}
								finally
								{
									try
									{
										m_strUserName.Dispose();
									}
									finally
									{
										try
										{
											m_RoutingDataProvider.Dispose();
										}
										finally
										{ }
									}
								}
							}			
						} 
                    }
                }
            }
            else
                base.Dispose(false);
        }
        //-------------------------------------------------------------------------------------------------------------------------------------
    }
}
