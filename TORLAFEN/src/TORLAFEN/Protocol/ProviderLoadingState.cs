/*
 * Provider loading stage, with None, 0, as the default value.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ProviderLoadingState
    {
        None = 0,
        PreLoad = 1,
        PostLoad = 2,
    }
}
