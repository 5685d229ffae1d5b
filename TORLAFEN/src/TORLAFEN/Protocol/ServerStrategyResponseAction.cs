/*
 * Response actions for server strategies, numbered implicitly from 0 with StrategyConfirmed first,
 * so member order fixes each value.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ServerStrategyResponseAction
    {
        StrategyConfirmed,
        StrategyStateChanged,
        StrategyDataLoaded,
        StrategyListPublished,
        StrategyOnHold,
        StrategyHoldingFailed,
    }
}
