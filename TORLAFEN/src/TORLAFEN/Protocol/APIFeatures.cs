/*
 * Flags enum of API features whose bits combine, so LightReconnect|ContinuousContracts equals 5,
 * while None, 0, means no feature.
 */
using System;
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Flags]
    public enum APIFeatures
    {
        None = 0,
        LightReconnect = 1,
        PasswordExpiration = 2,
        ContinuousContracts = 4,
    }
}
