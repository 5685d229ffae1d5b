/*
 * User roles with explicit values 0 through 5; Admin, at 0, is the default.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum UserType
    {
        Admin   = 0,
        Trader  = 1,
        Research= 2,
        PitBroker=3,
        TraderManager=4,
        UserAdmin=5,
    }
}
