/*
 * Request actions for server strategies; values are implicit from 0, so inserting or reordering
 * members shifts their numbers.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ServerStrategyRequestAction
    {
        StartStrategy,
        ModifyStrategyParams,
        StopStrategy,
        AbortStrategy,
        StoreStrategy,
        HoldStrategy,
        ResumeStrategy,
    }
}
