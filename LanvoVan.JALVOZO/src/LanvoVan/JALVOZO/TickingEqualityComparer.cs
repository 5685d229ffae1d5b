/*
 * An equality comparer over InstrumentDetails, usable wherever an IEqualityComparer is accepted;
 * creating it takes no arguments.
 */
using System.Collections.Generic;
using XTAPI_UTILS_DOTNET_35;

namespace LanvoVan.JALVOZO
{
    internal partial class TickingEqualityComparer : IEqualityComparer<InstrumentDetails>
    {
        public TickingEqualityComparer()
        {
        }
    }
}
