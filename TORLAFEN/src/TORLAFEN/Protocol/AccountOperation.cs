/*
 * Account operation codes carry explicit values 0 to 10, so each number stays fixed even if
 * members are reordered; None, 0, is the default.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum AccountOperation
    {
        None = 0,
        CreateOrUpdate = 1,
        Change = 2,
        Delete = 3,
        Recreate = 4,
        ResetBalance = 5,
        AdjustBalance = 6,
        SetMargins = 7,
        ZeroOutBalance = 8,
        ZeroOutPositions = 9,
        UpdateCurrencyRate = 10,
    }
}
