/*
 * Two depth kinds; Market is zero, so it is the default.
 */
namespace LanvoVan.JALVOZO
{
    internal enum DepthType
    {
        Detailed = 1,
        Market = 0,
    }
}
