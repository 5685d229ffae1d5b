/*
 * List of data-feed entitlements; it adds no members to BasicList.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    public class DataFeedEntitlementList: BasicList<DataFeedEntitlement>
    {
    }
}
