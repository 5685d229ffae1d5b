using System.CodeDom.Compiler;

namespace LanvoVan.JALVOZO
{
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public enum BuySell
    {
        Sell = 83,
        Buy = 66,
        Unknown = 32,
    }
}
