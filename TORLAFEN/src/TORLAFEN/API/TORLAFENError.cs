using System;

namespace TORLAFEN.API
{
    /// <summary>
    /// Errors that occur within the API framework.
    /// </summary>
    public class TORLAFENError: Exception
    {
        /// <summary>
        /// A reference to the trader object
        /// that the error occured in.
        /// </summary>
        public readonly Trader Trader;

        /// <summary>
        /// Keeps the trader so handlers can tell which session raised the error.
        /// </summary>
        internal TORLAFENError(Trader trader, string message)
            : base(message)
        { Trader = trader; }
    }
}
