/*
 * Info request kinds numbered implicitly 0 to 2; QuoteDetails is the default.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum InfoRequestType
    {
        QuoteDetails,
        IndexComponents,
        ProductCalendar,
    }
}
