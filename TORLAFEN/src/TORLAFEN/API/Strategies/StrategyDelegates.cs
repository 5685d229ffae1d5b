/*
 * Declares callback signatures for server strategy events. All of them are hidden from editor
 * completion by EditorBrowsable Never, yet they stay public.
 */
using System.ComponentModel;

namespace TORLAFEN.API.Strategies 
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnServerStrategyConfirmedEvent(ServerStrategy strategy, int localID);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnServerStrategyChangedEvent(ServerStrategy strategy);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnServerStrategyStartedEvent(ServerStrategy strategy);
    /// <summary>
    /// Also passes a ServerStrategyStopReason, such as ClientRequest or ExecutionCompleted, giving
    /// why the strategy stopped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnServerStrategyStoppedEvent(ServerStrategy strategy, TORLAFEN.Data.ServerStrategyStopReason reason);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnServerStrategyPhantomOrdersChangedEvent(ServerStrategy strategy);
}
