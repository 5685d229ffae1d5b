using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The root of the API: XTraderModeJALVOZO, UniversalLoginJALVOZO and InternalTTAPI derive from it.
    /// </summary>
    public abstract partial class JALVOZO : IDisposable
    {
        /// <summary>
        /// How the API logs in: following the running desktop trading program or by its own universal login.
        /// </summary>
        internal enum LoginModeType
        {
            None,
            FollowXT,
            UniversalLogin,
        }
    }
}
