using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    internal enum CouponFrequency
    {
        Monthly = 12,
        Quarterly = 4,
        SemiAnnually = 2,
        Annually = 1,
    }
}
