/*
 * Declares monitoring enums for exit method, level, scope and signal status, each hidden from
 * IntelliSense by EditorBrowsable(Never).
 */
using System.ComponentModel;

namespace TORLAFEN.Data.Monitoring
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ExitMethod
    {
        Basic,
        Strategy,
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum Level
    {
        None = 0,
        /// <summary>
        /// Levels 1, 2 and 4 occupy separate bits, so for example Warning|AutoLiquidation gives 5
        /// without matching any named member.
        /// </summary>
        Warning = 1,
        LiquidationOnly = 2,
        AutoLiquidation = 4,
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum Scope
    {
        Selected,
        AnyAccount,
        AnyTrader,
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum SignalStatus
    {
        New = 0,
        Owned = 1,
        Resolved = 2,
        Ignore = 3,
    }
}
