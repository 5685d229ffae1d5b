using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The part of a session that hands orders to the core.
    /// </summary>
    public abstract partial class Session
    {
        internal Session(JALVOZO api, Dispatcher dispatcher)
        {
            m_api = api;
            m_DefaultDispatcher = dispatcher;
            m_marshal = new Marshal();
            m_DisposableObjectTracker = new DisposableObjectTracker();
            m_MarketCatalog = new Internal.MarketCatalogImpl(this);
        }

        /// <summary>
        /// Disposes what the session's subscriptions and objects left registered with it.
        /// </summary>
        private void dispose()
        {
            m_DisposableObjectTracker.DisposeAll();
        }

        /// <summary>
        /// Stamps an order with what the session adds to every order it sends: the synthetic
        /// site order key and the sender's country and region codes.
        /// </summary>
        private unsafe void initializeOrderFields(OrderProfileBase orderProfile)
        {
            NativeModule.InitializeOrderFields(orderProfile.getNativeOrderRef(), m_pSyntheticSiteOrderKey, m_pSyntheticSenderCountryCode, m_pSyntheticSenderRegionCode);
        }

        /// <summary>
        /// Sends each order and returns those that failed; the reason is in each RoutingStatus.
        /// </summary>
        private IList<OrderProfileBase> sendOrders(List<OrderProfileBase> orderProfiles, bool skipRiskManager, bool checkTradability, bool priceCheck, bool checkPriceTradable)
        {
            List<OrderProfileBase> failed = new List<OrderProfileBase>();
            foreach (OrderProfileBase orderProfile in orderProfiles)
            {
                if (!sendSingleOrder(orderProfile, skipRiskManager, checkTradability, priceCheck, checkPriceTradable))
                    failed.Add(orderProfile);
            }
            return failed;
        }

        /// <summary>
        /// Hands one order to the core's order feed. The core's answer becomes the routing status.
        /// </summary>
        private unsafe bool sendSingleOrder(OrderProfileBase orderProfile, bool skipRiskManager, bool checkTradability, bool priceCheck, bool checkPriceTradable)
        {
            if (!m_IsUserAllowedToTrade && !IsInternalSession())
            {
                orderProfile.RoutingStatus.SetError("Not allowed to Trade.");
                return false;
            }
            sbyte* error = null;
            bool sent = NativeModule.SendOrder(OrderFeed, orderProfile.getNativeOrderRef(), skipRiskManager, checkTradability, priceCheck, checkPriceTradable, &error);
            if (sent)
                orderProfile.RoutingStatus.SetSuccess();
            else
                orderProfile.RoutingStatus.SetError(error != null ? new string(error) : null);
            GC.KeepAlive(orderProfile);
            return sent;
        }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class InternalSession
    {
        internal InternalSession(InternalTTAPI api, Dispatcher dispatcher)
            : base(api, dispatcher)
        {
            m_ToStringMessage = string.Format("[I {0}]", GetHashCode());
        }
    }
}
