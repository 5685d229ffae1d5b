using System;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Defines the Margin Account Type.
    /// </summary>
    public enum MarginAccountType
    {
        /// <summary>
        /// The Margin Account Type has not been determined.
        /// </summary>
        Unspecified,
        /// <summary>
        /// Margin Account Type is Hedger.
        /// </summary>
        Hedger,
        /// <summary>
        /// Margin Account Type is Speculator.
        /// </summary>
        Speculator,
        /// <summary>
        /// Margin Account Type is Omnibus.
        /// </summary>
        Omnibus,
        /// <summary>
        /// Margin Account Type is Other.
        /// </summary>
        Other
    }
}
