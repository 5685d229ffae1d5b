using System;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Represents execution instruction flags.
    /// </summary>
    [Flags]
    public enum ExecInst
    {
        /// <summary>
        /// No flags.
        /// </summary>
        None  = 0x0,

        /// <summary>
        /// All Or None.
        /// </summary>
        AON = 0x1
    }
}
