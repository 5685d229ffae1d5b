// A stand-in for the Transact API's common enumerations, written for this project: only the members the Ta provider uses,
// and the error codes this stand-in returns.
namespace Transact.CommonEnums
{
    public enum enumAPIMode { modeLive, modePaper }

    public enum enumErrors { okay, errInvalidLogin, errNotLoggedOn, errUnknownAccount, errUnknownContract, errUnknownOrder, errOrderNotWorking, errRejected }

    public enum enumPriceLevel { pricingLevelLatest }

    public enum enumPriceType { otDepth, otTrade }

    public enum enumBuySell { osBuy = 'B', osSell = 'S' }

    // Same order as SimMarket.OrderKind.
    public enum enumOrderTypes { otMarket, otLimit, otStop, otStopLimit }

    public enum enumOrderRestrictions { orDAY, orGoodTillCancel, orIOC }

    public enum enumOrderStatus { osWorking, osPartFilled, osFilled, osCancelled, osRejected }

    public enum enumsOrderEvent { oeNewOrder, oeOrderWorking, oeFilled, oeOrderCancelled, oeRejected, oeModifyRejected, oeCancelRejected }
}
