/*
 * Holds one identifier string as a const, so its value is compiled into each caller.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class UUID
    {
        public const string TORLAFEN = "3601AE3E-1A73-4243-8D85-9A91A4992DB4";
    }
}
