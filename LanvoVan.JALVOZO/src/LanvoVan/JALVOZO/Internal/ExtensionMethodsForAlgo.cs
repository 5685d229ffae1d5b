using System.Collections.Generic;
using LanvoVan.JALVOZO.Tradebook;
#pragma warning disable CS0618
namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// Extension methods that map deprecated methods to the methods that should be used instead. Required to remove references to
    /// deprecated methods in calling code as the .NET compiler hard codes the call to the generated assemblies.
    /// </summary>
    internal static class ExtensionMethodsForAlgo
    {
        public static bool SendOrder(this TradeSubscription tradeSubscription, OrderProfileBase orderProfile, bool skipRiskManager, bool checkTradability)
        {
            return tradeSubscription.SendOrder(orderProfile, skipRiskManager, checkTradability);
        }

        public static bool SendOrder(this TradeSubscription tradeSubscription, IEnumerable<OrderProfileBase> orderProfiles, bool skipRiskManager, bool checkTradability)
        {
            return tradeSubscription.SendOrder(orderProfiles, skipRiskManager, checkTradability);
        }

        /// <summary>
        /// Passes a null ISendOrderBeforeAfterNotify, cast explicitly so the call binds to the
        /// overload that takes that interface. The last two arguments are fixed to true, and the
        /// caller's two flags fill the middle positions.
        /// </summary>
        public static bool SendOrder(this Session session, OrderProfileBase orderProfile, bool skipRiskManager, bool checkTradability)
        {
            return session.SendOrder(orderProfile, (ISendOrderBeforeAfterNotify)null, skipRiskManager, checkTradability, true, true);
        }

        /// <summary>
        /// Maps the arguments the same way as the single-profile overload, but for a sequence of
        /// profiles.
        /// </summary>
        public static bool SendOrder(this Session session, IEnumerable<OrderProfileBase> orderProfiles, bool skipRiskManager, bool checkTradability)
        {
            return session.SendOrder(orderProfiles, (ISendOrderBeforeAfterNotify)null, skipRiskManager, checkTradability, true, true);
        }

        public static OrderFeed GetOrderFeed(this MarketCatalog me, FeedConnectionKey connectionKey)
        {
            return me.GetOrderFeed(connectionKey);
        }

        public static FillFeed GetFillFeed(this MarketCatalog me, FeedConnectionKey connectionKey)
        {
            return me.GetFillFeed(connectionKey);
        }

        public static PriceFeed GetPriceFeed(this MarketCatalog me, FeedConnectionKey connectionKey)
        {
            return me.GetPriceFeed(connectionKey);
        }

        public static GatewayKey GetGatewayKey(this Feed me)
        {
            return me.GatewayKey;
        }

        /// <summary>
        /// The gateway key is read through the fill's InstrumentDetails rather than from the fill
        /// itself. The OrderProfileBase overload below does the same.
        /// </summary>
        public static GatewayKey GetGatewayKey(this Fill me)
        {
            return me.InstrumentDetails.GatewayKey;
        }

        public static GatewayKey GetGatewayKey(this Order me)
        {
            return me.GatewayKey;
        }

        public static GatewayKey GetTargetGatewayKey(this Order me)
        {
            return me.TargetGatewayKey;
        }

        public static GatewayKey GetGatewayKey(this OrderProfileBase me)
        {
            return me.InstrumentDetails.GatewayKey;
        }

        public static string GetContractName(this InstrumentDetails me)
        {
            return me.Name;
        }

        public static string GetFormattedContractName(this InstrumentDetails me, InstrumentNameFormat format)
        {
            return me.GetFormattedName(format);
        }

        /// <summary>
        /// Reads the supported product types from the GatewayStatusTracker, which is reached
        /// through the session's TTAPI property.
        /// </summary>
        public static HashSet<ProductType> GetSupportedProductTypes(this Session me, GatewayKey gatewayKey)
        {
            return me.TTAPI.GatewayStatusTracker.GetSupportedProductTypes(gatewayKey);
        }

        /// <summary>
        /// Constructs a new Product bound to this market on every call; nothing here looks up an
        /// existing product.
        /// </summary>
        public static Product CreateProduct(this Market me, GatewayKey gatewayKey, ProductKey productKey)
        {
            return new Product(me, gatewayKey, productKey);
        }

        /// <summary>
        /// Builds the key from the gateway and broker Ids, then the company, member, group, trader,
        /// MgtId and GmId values, in that order. The ExchangeGroup, ExchangeMember and
        /// ExchangeTrader values that Clone copies are not passed into the key.
        /// </summary>
        public static FeedConnectionKey ToFeedConnectionKey(this GatewayLoginInfo me)
        {
            return new FeedConnectionKey
                       (
                        me.Gateway.Id,
                        me.Broker.Id,
                        me.CompanyId,
                        me.Member,
                        me.Group,
                        me.Trader,
                        me.MgtId,
                        me.GmId
                       );
        }

        public static GatewayLoginInfo Clone(this GatewayLoginInfo me)
        {
            // Copies field by field; ExchangeGroup and similar fields share references with the
            // source rather than being deep copied.
            GatewayLoginInfo loginInfo =
                new GatewayLoginInfo
                ()
                    {
                        Gateway = me.Gateway,
                        Broker = me.Broker,
                        CompanyId = me.CompanyId,
                        ExchangeGroup = me.ExchangeGroup,
                        ExchangeMember = me.ExchangeMember,
                        ExchangeTrader = me.ExchangeTrader,
                        Trader = me.Trader,
                        Group = me.Group,
                        Member = me.Member,
                        MgtId = me.MgtId,
                        GmId = me.GmId
                    };
            loginInfo.Group = me.Group;

            return loginInfo;
        }
    }
}
