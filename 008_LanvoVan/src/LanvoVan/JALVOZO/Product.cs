using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// A product of a market, such as a future or a spread, whose instruments a session can look up.
    /// </summary>
    public partial class Product
    {
    }
}
