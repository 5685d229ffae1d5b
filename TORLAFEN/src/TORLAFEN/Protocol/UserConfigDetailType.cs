/*
 * User configuration detail categories, numbered implicitly: General is 0 and the default, and
 * DataFeedEntitlements is 12, so adding members anywhere but the end shifts existing numbers.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum UserConfigDetailType
    {
        General,
        Commissions,
        Fees,
        Channels,
        Software,
        Relation,
        ExtendedParameter,
        Property,
        ContractGroup,
        ContactInformation,
        PitGroup,
        Exchange,
        DataFeedEntitlements,
    }
}
